/*
 * In Awake, reparents this object under the GameObject found by the name in parent.
 */
using UnityEngine;

public class ChangeParentOnAwake : MonoBehaviour
{

    public string parent;
    private void Awake()
    {
        transform.parent = GameObject.Find(parent).transform;
    }
}
