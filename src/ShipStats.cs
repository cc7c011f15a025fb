/*
 * Loads one ship's stats from ShipsAndSpaceObjects.xml. The constructor reads the file text,
 * parses it with external resolution disabled, and reads each child element of the Object whose
 * name attribute equals shipName, converting numbers with the AO parse helpers. Every element must
 * exist, since a missing one makes SelectSingleNode return null and InnerText throw. The file is
 * read and parsed again for every instance.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class ShipStats
{
	public float collisionDamage {get; private set;}
	
	public float hullStrength {get; private set;}
	public float defaultHullModifier {get; private set;}
	
	public string description {get; private set;}
	public int mountPoints {get; private set;}
	
	public float baseShieldStrength {get; private set;}
	
	public float maxPositiveSpeed {get; private set;}
	public float lowNegativeSpeed {get; private set;}
	
	public float turnSpeedModifier {get; private set;}
	public float speedModifier {get; private set;}
	public float accelerationTime {get; private set;}
	public float strafeModifier {get; private set;}
	
	public ShipStats (string shipName)
	{
		var xmlDoc = new XmlDocument();
		// A null resolver stops the parser from fetching external DTDs or entities.
		xmlDoc.XmlResolver = null;
		string t_xmlDoc = DialogueXmlReader.ReturnStringFromFile(DialogueXmlReader.PathToXmlDir + "ShipsAndSpaceObjects.xml");
		
		xmlDoc.Load(new StringReader(t_xmlDoc));
		
		XmlNode nodeTemp = xmlDoc.DocumentElement;
		
		// Each lookup rebuilds the XPath and searches the whole document again.
		collisionDamage = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/collisionDamage").InnerText);
		
		hullStrength = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/hullStrength").InnerText);
		defaultHullModifier = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/defaultHullModifier").InnerText);

		description = nodeTemp.SelectSingleNode(nodePath(shipName)+"/description").InnerText;
		mountPoints = AO.parseStringToInt(nodeTemp.SelectSingleNode(nodePath(shipName)+"/mountPoints").InnerText);
		
		baseShieldStrength = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/baseShieldStrength").InnerText);
		
		maxPositiveSpeed = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/maxPositiveSpeed").InnerText);
		lowNegativeSpeed = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/lowNegativeSpeed").InnerText);
		
		turnSpeedModifier = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/turnSpeedModifier").InnerText);
		speedModifier = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/speedModifier").InnerText);
		accelerationTime = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/accelerationTime").InnerText);
		strafeModifier = AO.parseStringToFloat(nodeTemp.SelectSingleNode(nodePath(shipName)+"/strafeModifier").InnerText);
	}
	
	private string nodePath(string name)
	{		
		// For "Fighter" this yields //Object[@name='Fighter'], matching at any depth;
		// SelectSingleNode takes the first match.
		string submitString = "//Object[@name='"+name+"']";

		return submitString;
	}
	
}
