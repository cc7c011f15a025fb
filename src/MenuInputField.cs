/*
 * Single-line text entry with a blinking caret object, TextPlaceInd. The component's enabled flag
 * is the focus state, and Unity runs Update only while enabled, so keys are read only when
 * focused. Focus turns it on, clears the text and opens a touch keyboard on mobile; LoseFocus
 * turns it off. Update moves the caret with the arrows, deletes with Backspace and inserts
 * filtered characters. On mobile it mirrors the touch keyboard and presses the sibling save button
 * when input is done.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class MenuInputField : MonoBehaviour 
{
	Transform placeInd;
	int currentChar;
	SpriteFontTranslator spFont;
	TouchScreenKeyboard touchKeyboard;
	int characterLimit = 20;
	
	// Use this for initialization
	void Start () 
	{
		spFont = GetComponent<SpriteFontTranslator>();
		placeInd = transform.parent.Find("TextPlaceInd");
		placeInd.GetComponent<SpriteFontTranslator>().StartBlinking(0.5f);
		
		// Starts unfocused, with greyed text and a hidden caret.
		LoseFocus();
	}
	
	private void OnInputDown()
	{
		if( !enabled ) Focus();
	}
	
	private void OnInputEnter()
	{
		spFont.color = Color.white;
	}
	
	private void OnInputExit()
	{
		// Resets the colour only when not focused, undoing the white hover tint.
		if( !enabled ) LoseFocus();
	}

	public void Focus()
	{
		enabled = true;
		spFont.color = Color.white;
		spFont.text = string.Empty;
		currentChar = 0;
		// Local x -123 is the caret's start position; DecreasePlaceInd returns it there too.
		placeInd.localPosition = new Vector3(-123, placeInd.localPosition.y, placeInd.localPosition.z);
		placeInd.GetComponent<SpriteFontTranslator>().enabled = true;
		
		// MOBILE
		if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile )
		{
			touchKeyboard = TouchScreenKeyboard.Open( spFont.text );
		}
	}
	
	public void LoseFocus()
	{
		enabled = false;
		spFont.color = new Color32( 133, 133, 133, 255 );
		placeInd.GetComponent<SpriteFontTranslator>().enabled = false;
		touchKeyboard = null;
	}
	
	void IncreasePlaceInd()
	{
		currentChar += 1;
		// The caret index stays within 0..text length and below characterLimit, so it can reach at
		// most 19. A step past either bound is undone.
		if( currentChar == characterLimit || currentChar > spFont.text.Length )
		{
			currentChar -= 1;
			return;
		}

		placeInd.GetComponent<SpriteFontTranslator>().enabled = true;

		Vector3 currPos = placeInd.position;

		float targetPoint;
		
		// At the end of the text no character sits under the caret, so it is placed past the last
		// character by the first character's width. For "abc" at index 3 it sits at rect(2).x plus
		// rect(0).width.
		if( currentChar == spFont.text.Length )
		{
			targetPoint = spFont.characterRect(currentChar - 1).x + 
				spFont.characterRect(0).width;
		}
		else
		{
			targetPoint = spFont.characterRect(currentChar).x;
		}
		
		placeInd.position = new Vector3(transform.position.x + targetPoint, currPos.y, currPos.z);
	}
	
	void DecreasePlaceInd()
	{
		currentChar -= 1;
		// At or before index 0, the caret snaps back to its start position instead of a measured
		// one.
		if( currentChar <= 0 )
		{
			currentChar = 0;
			placeInd.localPosition = new Vector3(-123, placeInd.localPosition.y, placeInd.localPosition.z);
			return;
		}

		placeInd.GetComponent<SpriteFontTranslator>().enabled = true;

		Vector3 currPos = placeInd.position;

		float targetPoint;
		
		if( currentChar == spFont.text.Length )
		{
			targetPoint = spFont.characterRect(currentChar - 1).x + 
				spFont.characterRect(0).width;
		}
		else
		{
			targetPoint = spFont.characterRect(currentChar).x;
		}
		
		placeInd.position = new Vector3(transform.position.x + targetPoint, currPos.y, currPos.z);
	}

	void Update()
	{
		if( !renderer.isVisible ) return;

		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			IncreasePlaceInd();
		}
		
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			DecreasePlaceInd();
		}
		
		if(Input.GetKeyDown(KeyCode.Backspace))
		{
			DeletePrevious();
		}
		
		// Input.inputString holds only the characters typed this frame, so a held key inserts
		// once.
		if( Input.anyKey )
		{
			CharacterInput();
		}
		
		
		if( touchKeyboard != null )
		{
			spFont.text = touchKeyboard.text;
			
			string newString = touchKeyboard.text;
			
			// Cancelling keeps the typed text but drops focus. Finishing presses the save button,
			// then drops focus.
			if( touchKeyboard.wasCanceled ) 
			{
				LoseFocus();
				spFont.text = newString;
				return;
			}
			
			if( touchKeyboard.done && !touchKeyboard.wasCanceled )
			{
				transform.parent.Find("saveSaveButton").
					GetComponent<MenuSaveLoadButton>().OnInputDown();
					
				LoseFocus();
			}
		}
	}
	
	void DeletePrevious()
	{
		// For example, "abcd" with the caret at 2 removes index 1, giving "acd", and the caret
		// moves to 1.
		if( currentChar == 0 ) return;
		
		spFont.text = RemoveAt(spFont.text, currentChar - 1 );
		DecreasePlaceInd();
	}
	
    /// <summary>
    /// Copies every character except the one at index. An index outside the string returns an
    /// unchanged copy.
    /// </summary>
    string RemoveAt(string inputStr, int index)
    {
        string result = "";
        for (int i = 0; i <= inputStr.Length - 1; i++)
        {
            if(i != index)
            {
                result += inputStr[i];
            }
        }

        return result;
    }
	
	void CharacterInput()
	{
		string newString = Input.inputString;
		// Keeps letters, digits, space, underscore and hyphen. Only the first kept character from
		// this frame is inserted.
		newString = Regex.Replace(newString, @"[^a-zA-Z 0-9_-]",
								string.Empty);
		
		
		// Insertion is refused once the caret index is 19 or more.
		if( newString == string.Empty || currentChar >= characterLimit - 1) return;
		
		newString = newString[0].ToString();
		
		string currentString = spFont.text;
		if( currentChar == spFont.text.Length )
		{
			currentString = spFont.text + newString;
		}
		else
		{
			currentString = currentString.Insert(currentChar, newString);
		}	

		spFont.text = currentString;

		IncreasePlaceInd();
	}
}
