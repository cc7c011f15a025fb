using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Breaks text into lines no wider than width, on word boundaries, as the exSpriteFont on this object measures them
public class Ex2dWrapText : MonoBehaviour 
{
	//widest line in the font's units
	public int width = 240;
	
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
				else if (LineWidth(line + " " + word) <= width)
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
	
	float LineWidth(string line)
	{
		exSpriteFont font = GetComponent<exSpriteFont>();
		string oldText = font.text;
		font.text = line;
		float lineWidth = font.boundingRect.width;
		font.text = oldText;
		return lineWidth;
	}
	
	public void displayWrapTextThisObject(string text)
	{
		GetComponent<exSpriteFont>().text = WrapText(text);
	}
}
