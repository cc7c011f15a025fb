/*
 * Shows one binding as "name - binding" on a sprite font, using the GameObject's name as the
 * cInput input name. Clicking starts a cInput rebind and shows a prompt until scanning ends. An
 * object named Reset resets all bindings instead.
 */
using System.Collections;
using UnityEngine;

public class ChangeInputScript : MonoBehaviour {

	SpriteFontTranslator text;
	
	IEnumerator Start () {
		text = GetComponent<SpriteFontTranslator>();
		yield return new WaitForSeconds(2f);

		if (name != "Reset")
		{
			text.text = name + " - " + cInput.GetText(name);
		}
	}

	void Update()
	{
		if (!MainMenuEx2d.Instance.menuOn)
			return;
		
		// Skipping while cInput is scanning keeps the "Press a button..." prompt visible until
		// waitforinput restores the label.
		if (cInput.scanning || text == null) return;
		if (name != "Reset")
		{
			text.text = name + " - " + cInput.GetText(name);
		}
	}

	void OnInputDown()
	{
		if (cInput.scanning) return;
		if (name == "Reset")
		{
			cInput.ResetInputs();
			return;
		}

		InputManagerRenvevik.ChangeInput(name);
		text.text = name + " - Press a button...";
		StartCoroutine(waitforinput());
	}

	IEnumerator waitforinput()
	{
		while (cInput.scanning)
			yield return null;
		text.text = name + " - " + cInput.GetText(name);
	}
	
}
