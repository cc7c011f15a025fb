/*
 * Clickable text button for the jukebox. Create sets its role, file key and owning JukeBox.
 * Hovering turns its text white, and a press restores the colour and calls the matching JukeBox
 * method.
 */
using UnityEngine;

public class JukeBoxButton : MonoBehaviour 
{
	public enum type
	{
		Play,
		Stop,
		RWD,
		FF
	};
	
	public type buttonType = type.Stop;
	public string fileName;
	private Color32 regColor;
	private Color32 hoverColor;
	
	SpriteFontTranslator spFont;
	
	JukeBox jukeBox;
	
	private void Awake()
	{
		spFont = GetComponent<SpriteFontTranslator>();
		
		// The colour at wake-up is the one restored on exit and on press.
		regColor = spFont.color;
		hoverColor = new Color32( 255,255,255,255 );
	}
	
	public void Create( type btnType, string newFileName, JukeBox newJukeBox )
	{
		buttonType = btnType;
		fileName = newFileName;
		jukeBox = newJukeBox;
	}
	
	private void OnInputEnter()
	{
		spFont.color = hoverColor; 
	}

	private void OnInputExit()
	{
		spFont.color = regColor;
	}
	
	public void OnInputDown()
	{
		spFont.color = regColor;
		
		switch( buttonType )
		{
		case type.Play:
			jukeBox.PlaySong( fileName );
			break;
		case type.Stop:
			jukeBox.Stop();
			break;
		case type.FF:
			jukeBox.FF();
			break;
		case type.RWD:
			jukeBox.RW();
			break;
		}
	}
}
