/*
 * Moves the camera rig each frame from whichever input scheme StandaloneControlsManager reports:
 * mouse and keyboard, an Xbox 360 pad or a PS3 pad. Every input path ends in ZoomCamera, which
 * scales the object evenly between 0.75 and 2.0, or RotationCamera, which yaws freely and limits
 * pitch to 0–50 degrees. Mouse drags keep the last cursor position in saveLastPosition and
 * saveLastVector, and saveReset zeroes both 0.1 seconds after the latest drag frame. Start must
 * run before Update because it sets cameraObject.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour
{
	protected float zoomEpsilon;
	protected float rotateEpsilon;
	protected float rotateKeyboardEpsilon;
	protected float ScrollWheelEpsilon;
	protected float zoomKeyboardEpsilon;	
	protected float rotateXAxisEpsilon;
	protected float rotateYAxisEpsilon;
	protected float PadZoomEpsilon;
	protected float Ps3PadZoomEpsilon;
	
	protected Game game;
	protected GameObject cameraObject;
	protected Vector2 saveLastVector;
	protected Vector2 saveLastPosition;
	
	/// <summary>
	/// Sensitivity multipliers: each raw input value is scaled by one of these before it reaches
	/// ZoomCamera or RotationCamera.
	/// </summary>
	public CameraControl()
	{
		zoomEpsilon = 0.005f;
		rotateEpsilon = 0.25f;
		rotateKeyboardEpsilon = 1.5f;
		ScrollWheelEpsilon = 2.0f;
		zoomKeyboardEpsilon = 0.015f;
		rotateXAxisEpsilon = 1.00f;
		rotateYAxisEpsilon = 0.75f;
		PadZoomEpsilon = 0.15f;
		Ps3PadZoomEpsilon = 0.05f;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		// GameObject.Find returns null when no object named Game exists, and the chained
		// GetComponent call would then throw.
		game = GameObject.Find("Game").GetComponent("Game") as Game;
		
		cameraObject = gameObject;
		saveLastVector = Vector2.zero;
		saveLastPosition = Vector2.zero;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// The scheme is read on every call, so switching controllers takes effect on the next
		// frame.
		standaloneControlsType controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
		
       	if(controlsUsed == standaloneControlsType.Mouse)
		{ 
            if(Input.GetMouseButton(1))
			{
				Vector2 oldPosition = saveLastPosition;
				
				// A zero saved position means no drag is in progress, so the first drag frame uses
				// the current cursor as both ends and rotates by nothing instead of jumping.
				if(oldPosition == Vector2.zero)
					oldPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                
				Vector2 newPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                
				if(saveLastPosition != newPosition)
					saveLastPosition = newPosition;
                
				// Example: the cursor moves from x=400 to x=410, so difference.x is −10 and the
				// yaw step is −(−10)×0.25 = +2.5 degrees.
				Vector2 difference = oldPosition - newPosition;
                
				RotationCamera(-difference.x * rotateEpsilon, difference.y * rotateEpsilon);
				
				// Restarting the timer on every held frame means saveReset runs only once the
				// button has been released for 0.1 seconds.
				CancelInvoke("saveReset");
				Invoke("saveReset", 0.1f);
            }
            
			if(Input.GetMouseButton(2))
			{
				Vector2 oldVector = saveLastVector;
				
				if(oldVector == Vector2.zero)
					oldVector = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                
				Vector2 newVector = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                
				if(saveLastVector != newVector)
					saveLastVector = newVector;
                
				// Vertical drag zooms: the cursor moving from y=300 to y=280 gives 20×0.005 = +0.1
				// scale.
				ZoomCamera((oldVector.y - newVector.y) * zoomEpsilon);
				
				CancelInvoke("saveReset");
				Invoke("saveReset", 0.1f);
            }
            
			if(Input.GetAxis("Mouse Scroll Wheel") != 0)
			{
				// The wheel value is negated, so a positive wheel reading lowers the scale by
				// twice that value.
				ZoomCamera( -Input.GetAxis("Mouse Scroll Wheel") *  ScrollWheelEpsilon);
			}
            
			if(Input.GetAxis("Keyboard Arrow X") != 0 ||
			   Input.GetAxis("Keyboard Arrow Y") != 0)
			{
				RotationCamera(-Input.GetAxis("Keyboard Arrow X") *  rotateKeyboardEpsilon ,
							  Input.GetAxis("Keyboard Arrow Y") * rotateKeyboardEpsilon);
			}
			
			if(Input.GetKey("left shift") ||
			   Input.GetKey("space"))
			{
				// Space adds 0.015 to the scale each frame and left shift subtracts it. With both
				// keys held, space wins.
				ZoomCamera(zoomKeyboardEpsilon * (Input.GetKey("space") ? 1 : -1));
			}
        }
		else if(controlsUsed == standaloneControlsType.Xbox360Pad)
		{
			if(Input.GetAxis("360Pad Right Analog X") != 0.0f ||
			   Input.GetAxis("360Pad Right Analog Y") != 0.0f)
			{
				RotationCamera(-Input.GetAxis("360Pad Right Analog X") *  rotateXAxisEpsilon,
							  -Input.GetAxis("360Pad Right Analog Y") * rotateYAxisEpsilon);
			}
			
			// LT is tested first, so when both triggers pass the 0.01 dead zone only LT acts, and
			// it lowers the scale.
			if(Input.GetAxis("Linux 360Pad LT") > 0.01f)
			{
				ZoomCamera(-Input.GetAxis("Linux 360Pad LT") * PadZoomEpsilon);
			}
			else if(Input.GetAxis("Linux 360Pad RT") > 0.01f)
			{
				ZoomCamera(Input.GetAxis("Linux 360Pad RT") * PadZoomEpsilon);
			}
		}
		else if (controlsUsed == standaloneControlsType.Ps3Pad)
		{
			if(Input.GetAxis("PS3Pad Right Analog X") != 0.0f ||
			   Input.GetAxis("PS3Pad Right Analog Y") != 0.0f)
			{
				RotationCamera(-Input.GetAxis("PS3Pad Right Analog X") *  rotateXAxisEpsilon,
							  -Input.GetAxis("PS3Pad Right Analog Y") * rotateYAxisEpsilon);
			}
			
			if(Input.GetButton("PS3Pad L2") ||
			   Input.GetButton("PS3Pad R2"))
			{
				// R2 takes precedence when both buttons are held. Each frame a button is held
				// moves the scale by 0.05.
				ZoomCamera(Ps3PadZoomEpsilon * (Input.GetButton("PS3Pad R2") ? 1 : -1));
			}
		}
	}
	
	public virtual void ZoomCamera(float _value)
	{
		// Only x is checked, but all three axes are always written together. Example: 1.9 + 0.15 =
		// 2.05 snaps to 2.0.
		cameraObject.transform.localScale += new Vector3(_value,_value,_value);
        if (cameraObject.transform.localScale.x <= 0.75f)  
			cameraObject.transform.localScale = new Vector3(0.75f,0.75f,0.75f);

        if (cameraObject.transform.localScale.x >= 2.0f)
			cameraObject.transform.localScale = new Vector3(2.0f,2.0f,2.0f);
	}
	
	public virtual void RotationCamera(float _xValue, float _yValue)
	{
		// The pitch step is applied only if the result stays within 0–50. Otherwise the whole step
		// is dropped: from 48 a +5 step is ignored rather than clamped to 50.
		if( cameraObject.transform.localEulerAngles.x + _yValue >= 0 && cameraObject.transform.localEulerAngles.x + _yValue <= 50)
			cameraObject.transform.localEulerAngles = new Vector3(cameraObject.transform.localEulerAngles.x + _yValue, cameraObject.transform.localEulerAngles.y, cameraObject.transform.localEulerAngles.z);
            
		// Yaw has no limit and is applied whether or not the pitch step was accepted.
		cameraObject.transform.localEulerAngles = new Vector3(cameraObject.transform.localEulerAngles.x, cameraObject.transform.localEulerAngles.y + _xValue, cameraObject.transform.localEulerAngles.z);
	}
	
	/// <summary>
	/// Runs through Invoke. It clears both saved positions so the next drag restarts from the live
	/// cursor.
	/// </summary>
	public virtual void saveReset()
	{
		saveLastVector = Vector2.zero;
		saveLastPosition = Vector2.zero; 
	}
}
