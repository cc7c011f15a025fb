using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Breaks text into lines of at most width characters, on word boundaries, for the exSpriteFont on this object
public class Ex2dWrapText : MonoBehaviour 
{
	//characters per line
	public int width = 30;
	
	public string WrapText(string text)
	{
		List<string> lines = new List<string>();
		
		// line breaks already in the text are kept; each paragraph is wrapped on its own
		foreach (string paragraph in text.Split('\n'))
		{
			string line = string.Empty;
			foreach (string word in paragraph.Split(' '))
			{
				if (word == string.Empty)
				{
					continue;
				}
				
				if (line == string.Empty)
				{
					line = word;
				}
				else if (line.Length + 1 + word.Length <= width)
				{
					line += " " + word;
				}
				else
				{
					lines.Add(line);
					// a word longer than a line gets a line of its own
					line = word;
				}
			}
			lines.Add(line);
		}
		
		return string.Join("\n", lines.ToArray());
	}
	
	public void displayWrapTextThisObject(string text)
	{
		GetComponent<exSpriteFont>().text = WrapText(text);
	}
}
