/*
 * Describes one weapon. The constructor loads its sounds and prefabs from Resources under a folder
 * named after the weapon, and reads numbers from its Weapon element in SpaceShipWeapons.xml.
 * Everything is exposed through read-only properties. CoolDown is a coroutine the caller must
 * start; it sets coolingDown for coolTime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;

public class WeaponsClass
{
	#region Private Vars
	private AudioClip _weaponSound;
	private AudioClip _hitSound;
	private GameObject _weaponPrefab;
	private GameObject _impactPrefab;
	private float _damageLevel;
	private float _weaponDuration;
	private float _coolTime;
	private string _WeaponName;
	private string _description;
	private float _projectileSpeed;
	private bool _homing;
	
	#endregion
	
	/// <summary>
	/// Changed only by CoolDown.
	/// </summary>
	public bool coolingDown {get; private set;}
	#region Public Vars
	public AudioClip weaponSound
	{
		get { return _weaponSound; }
	}
	
	public AudioClip hitSound
	{
		get { return _hitSound; }
	}
	
	public GameObject weaponPrefab
	{
		get { return _weaponPrefab; }
	}
	
	public GameObject impactPrefab
	{
		get { return _impactPrefab; }
	}
	
	public float damageLevel
	{
		get { return _damageLevel; }
	}
	
	public float weaponDuration
	{
		get { return _weaponDuration; }
	}
	
	public float coolTime
	{
		get { return _coolTime; }
	}
	
	public string weaponName
	{
		get { return _WeaponName; }
	}
	
	public string description
	{
		get { return _description; }
	}
	
	public float projectileSpeed
	{
		get { return _projectileSpeed; }
	}
	
	public bool homing
	{
		get { return _homing; }
	}
	#endregion
	
	public WeaponsClass (string weaponName)
	{	
		var xmlDoc = new XmlDocument();
		// A null resolver stops the parser from fetching external DTDs or entities.
		xmlDoc.XmlResolver = null;
		string t_xmlDoc = DialogueXmlReader.ReturnStringFromFile(DialogueXmlReader.PathToXmlDir + "SpaceShipWeapons.xml");
		
		xmlDoc.Load(new StringReader(t_xmlDoc));
		
		XmlNode nodeTemp = xmlDoc.DocumentElement;
		
		// For weapon "Laser" assets load from PreFabs/Space Objects/Weapons/Laser/Laser_FireSound,
		// Laser_HitSound, Laser_PreFab and Laser_ImpactPreFab; a missing asset leaves its field
		// null.
		string weaponNameTemp = "PreFabs/Space Objects/Weapons/"+weaponName+"/"+weaponName+"_";

		_weaponSound = Resources.Load(weaponNameTemp+"FireSound") as AudioClip;
		_hitSound= Resources.Load(weaponNameTemp+"HitSound") as AudioClip;
		_weaponPrefab = Resources.Load(weaponNameTemp+"PreFab") as GameObject;
		_impactPrefab = Resources.Load(weaponNameTemp+"ImpactPreFab") as GameObject;
		
		// The damage, duration, cooltime, description and speed elements are required; a missing
		// one throws on InnerText.
		_damageLevel = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(weaponName)+"/damage").InnerText);
		_weaponDuration = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(weaponName)+"/duration").InnerText);
		_coolTime = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(weaponName)+"/cooltime").InnerText);

		_description = nodeTemp.SelectSingleNode(nodePath(weaponName)+"/description").InnerText;
		_projectileSpeed = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(weaponName)+"/speed").InnerText);
		
		_WeaponName = weaponName;
		
		// homing is optional: if it is absent, or its text is anything other than true in any
		// letter case, the weapon does not home.
		if (nodeTemp.SelectSingleNode(nodePath(weaponName)+"/homing") != null)
		{
			if (nodeTemp.SelectSingleNode(nodePath(weaponName)+"/homing").InnerText.ToLower() == "true")
			{
				_homing = true;
			}
			else
			{
				_homing = false;
			}
		}
		else
		{
			_homing = false;
		}
	}

	private string nodePath(string name)
	{		
		// For "Laser" this yields //Weapon[@name='Laser'], matching at any depth.
		string submitString = "//Weapon[@name='"+name+"']";
		return submitString;
	}
	
	public IEnumerator CoolDown ()
	{
		coolingDown = true;
		// Based on Time.time: it ends on the first frame whose time reaches endTime. A zero or
		// negative coolTime sets and clears coolingDown in the same call without yielding.
		float endTime = Time.time + _coolTime;
		
		while (Time.time < endTime)
		{
			yield return null;
		}
		
		coolingDown = false;
	}
}
