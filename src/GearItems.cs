using UnityEngine;
using System.Collections;

//One gear item a character can wear; GlobalVariablesHolder.gearItems lists them (set in editor)
[System.Serializable]
public class GearItems
{
}
