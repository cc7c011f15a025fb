/*
 * Drives a horizontal speed slider. While it is untouched, Update places the handle from the
 * steering's desired speed each frame; while it is held, a coroutine makes the handle follow the
 * pointer or touch and writes the matching speed back. Both directions map linearly between
 * lowNegativeSpeed and highPositiveSpeed, and a stop marker sits at the position of speed zero.
 */
using System.Collections;
using UnityEngine;

public class ShipSpeedButton : ShipButtonClass
{
    private bool buttonDown;
    private Transform trans;
    private Camera pointer;
    private float currentDesiredSpeed;
    private float speedLow, speedHigh;
    private int slidingInputNumber;
    private float newSpeed;

	private void Start()
	{
		trans = transform;
		pointer = GameObject.Find("Pointer").camera;
	}

	private void Update()
	{
        // this keeps the slider in place when not pushing
        if (!buttonDown)
            MoveSlider();
	}

	public override void OnInputDown(int inputNumber)
	{
		buttonDown = true;
        slidingInputNumber = inputNumber;
        StartCoroutine(Sliding(inputNumber));
	}

	public override void OnInputUp(int inputNumber)
	{
       StopSliding(inputNumber);
	}

	public override void OnInputExit(int inputNumber)
	{
        StopSliding(inputNumber);
	}

    private void StopSliding(int inputNumber)
    {

        // only turns off if correct input stops
        if (inputNumber == slidingInputNumber)
            buttonDown = false;
    }

    private void MoveSlider()
    {
        GetShipSpeedNumbers();

        // Example: with speeds -10 to 30 and desired 10, the result is 0.5 × 68.22435 − 34.37257 ≈
        // −0.26.
        float newXpos = (currentDesiredSpeed - speedLow) / (speedHigh - speedLow) * 
            68.22435f + -34.37257f;
        trans.localPosition 
            = new Vector3(newXpos,trans.localPosition.y,trans.localPosition.z);
        PositionZero();
    }

    private void PositionZero()
    {
       // With the same -10 to 30 range, zero sits a quarter of the way along: 0.25 × 68.22435 −
       // 34.37257 ≈ −17.32. This needs a sibling named StopIndicator.
       float zero = (0 - speedLow) / (speedHigh - speedLow) * 68.22435f + -34.37257f;
        trans.parent.Find("StopIndicator").localPosition = new Vector3(zero,0,0);
    }

    private IEnumerator Sliding(int inputNum)
    {
        // Loops once per frame until StopSliding clears buttonDown; on mobile, inputNum is the
        // touch index.
        while (buttonDown)
        {
            Vector3 newX;
            if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
            {
                newX = pointer.ScreenToWorldPoint(Input.GetTouch(inputNum).position);
            }
            else
            {
                newX = pointer.ScreenToWorldPoint(Input.mousePosition);
            }


			trans.position = newX;

			// Fixed local y and z keep the handle on its track, so only x follows the pointer.
			trans.localPosition = new Vector3(trans.localPosition.x, 0.485f, -1.470f);

			if (trans.localPosition.x < -34.3725f)
			{
				trans.localPosition = new Vector3(-34.3725f, trans.localPosition.y, trans.localPosition.z);
			}

			if (trans.localPosition.x > 33.851f)
			{
				trans.localPosition = new Vector3(33.851f, trans.localPosition.y, trans.localPosition.z);
			}

            GetShipSpeedNumbers();

			// Inverse mapping: local x −34.3725 yields speedLow, and 33.851 yields speedHigh.
			newSpeed = (trans.localPosition.x - -34.3725f) / (33.851f - -34.3725f) * (speedHigh - speedLow) + speedLow;
			ShipOverlayButtonsMaster.playerShipStearingCon.DirectlySetDesiredSpeed(newSpeed);

			yield return null;
		}
    }

    private void GetShipSpeedNumbers()
    {
        currentDesiredSpeed	= ShipOverlayButtonsMaster.playerShipStearingCon.desiredSpeed;
        speedLow			= ShipOverlayButtonsMaster.playerShipStearingCon.lowNegativeSpeed;
        speedHigh			= ShipOverlayButtonsMaster.playerShipStearingCon.highPositiveSpeed;
    }
}
