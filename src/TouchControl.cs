/*
 * Turns touches on GUITexture buttons, and device tilt, into static driving inputs that other
 * scripts read: moveCar, handbrake, handbrake_value, steerangle and controle_active. Start resets
 * them, lays out the buttons through their UI_ components for the mode in controllNumber, and
 * after three seconds sets moveCar to 1. Update rescans every touch each frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TouchControl : MonoBehaviour
{
	public GUITexture Acc;
	public GUITexture brake;
	public GUITexture gear;
	public GUITexture left;
	public GUITexture right;
	[NonSerialized]
	public static int moveCar;
	[NonSerialized]
	public static bool handbrake;
	[NonSerialized]
	public static int handbrake_value;
	/// <summary>
	/// True while a touch is on a driving control; Camera_rotation skips its orbit while it is set.
	/// </summary>
	[NonSerialized]
	public static bool controle_active;
	[NonSerialized]
	public static float steerangle;
	public Transform joystickControl;
	public Transform joystick_area_tran;
	public GameObject barkelight_gameobject;
	public Material brakelightOn;
	public Material brakelightOff;
	[NonSerialized]
	public static int controllNumber;
	public float[] controllPosition;
	private bool gameStart;
	
	public TouchControl() 
	{
		this.controllPosition = new float[5];
	}

	static TouchControl() 
	{
		TouchControl.moveCar = 0;
		TouchControl.steerangle = 0;
		TouchControl.handbrake_value = 0;
		TouchControl.controllNumber = 0;
	}

	public virtual void Awake()
	{
		Input.multiTouchEnabled = true;
	}

	public virtual IEnumerator Start()
	{
		// Statics keep their values across scene loads, so Start sets them again per run.
		TouchControl.moveCar = 0;
		TouchControl.steerangle = 0;
		TouchControl.handbrake_value = 0;
		// controllNumber is set to 3 here, so the tilt layout below is the one applied; 1 shows
		// the joystick, 2 the left and right buttons.
		TouchControl.controllNumber = 3;
		this.gameStart = false;
		TouchControl.controle_active = false;
		if (TouchControl.controllNumber == 1)
		{
			this.left.transform.gameObject.SetActive(false);
			this.right.transform.gameObject.SetActive(false);
			this.joystickControl.transform.gameObject.SetActive(true);
			this.left.enabled = false;
			this.right.enabled = false;
			((UI_)this.brake.transform.gameObject.GetComponent(typeof(UI_))).xpercentage = (float)0.7;
			((UI_)this.brake.transform.gameObject.GetComponent(typeof(UI_))).ypercentage = (float)0.15;
			((UI_)this.Acc.transform.gameObject.GetComponent(typeof(UI_))).ypercentage = (float)0.3;
		}
		else if (TouchControl.controllNumber == 2)
		{
			this.left.transform.gameObject.SetActive(true);
			this.right.transform.gameObject.SetActive(true);
			this.joystickControl.transform.gameObject.SetActive(false);
			this.left.enabled = true;
			this.right.enabled = true;
			((UI_)this.brake.transform.gameObject.GetComponent(typeof(UI_))).xpercentage = (float)0.7;
			((UI_)this.brake.transform.gameObject.GetComponent(typeof(UI_))).ypercentage = (float)0.15;
			((UI_)this.Acc.transform.gameObject.GetComponent(typeof(UI_))).ypercentage = (float)0.3;
		}
		else if (TouchControl.controllNumber == 3)
		{
			this.left.transform.gameObject.SetActive(false);
			this.right.transform.gameObject.SetActive(false);
			this.joystickControl.transform.gameObject.SetActive(false);
			((UI_)this.brake.transform.gameObject.GetComponent(typeof(UI_))).xpercentage = (float)0.03;
			((UI_)this.brake.transform.gameObject.GetComponent(typeof(UI_))).ypercentage = (float)0.03;
			((UI_)this.Acc.transform.gameObject.GetComponent(typeof(UI_))).ypercentage = (float)0.24;
		}
		// Unity runs an IEnumerator Start as a coroutine, so this pause delays only the two lines
		// below.
		yield return new WaitForSeconds(3);
		TouchControl.moveCar = 1;
		this.gameStart = true;
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Update()
	{
		if (TouchControl.controllNumber == 3)
		{
			// Tilt mode: steerangle follows the accelerometer's x axis doubled, e.g. 0.25 sideways
			// tilt gives 0.5.
			TouchControl.steerangle = Input.acceleration.x * (float)2;
		}
		for (var i = 0; i < Input.touchCount; i++)
		{
			var touch1 = Input.GetTouch(i);
			if (touch1.phase == TouchPhase.Began || touch1.phase == TouchPhase.Stationary || touch1.phase == TouchPhase.Moved)
			{
				// GetScreenRect and touch.position both use bottom-left screen pixels, so no flip
				// is needed. Checks run in order, so a touch in several rects leaves the last
				// match's values.
				if (this.Acc.GetScreenRect().Contains(touch1.position))
				{
					TouchControl.controle_active = true;
					TouchControl.moveCar = 1;
				}
				if (this.brake.GetScreenRect().Contains(touch1.position))
				{
					TouchControl.controle_active = true;
					TouchControl.moveCar = 0;
					TouchControl.handbrake_value = 1;
					TouchControl.handbrake = true;
				}
				if (this.gear.GetScreenRect().Contains(touch1.position))
				{
					TouchControl.controle_active = true;
					TouchControl.moveCar = -1;
				}
				// Left and right buttons steer only in mode 2.
				if (this.left.GetScreenRect().Contains(touch1.position) && TouchControl.controllNumber == 2)
				{
					TouchControl.controle_active = true;
					TouchControl.steerangle = -1;
				}
				if (this.right.GetScreenRect().Contains(touch1.position) && TouchControl.controllNumber == 2)
				{
					TouchControl.controle_active = true;
					TouchControl.steerangle = 1;
				}
			}
			else
			{
				// Any touch that is not Began, Moved or Stationary, such as one ending, clears the
				// drive, brake and active flags for all controls; touches later in the loop can
				// set them again.
				TouchControl.controle_active = false;
				if (TouchControl.controllNumber == 1)
				{
					UnityEngine.Debug.Log(TouchControl.steerangle);
					TouchControl.steerangle = 0;
				}
				TouchControl.handbrake_value = 0;
				TouchControl.moveCar = 0;
				TouchControl.handbrake = false;
			}
			// While steering is nonzero, holding any of the three buttons keeps controle_active
			// set.
			if (touch1.phase == TouchPhase.Began || touch1.phase == TouchPhase.Stationary || touch1.phase == TouchPhase.Moved)
			{
				if (this.Acc.GetScreenRect().Contains(touch1.position) || this.brake.GetScreenRect().Contains(touch1.position) || this.gear.GetScreenRect().Contains(touch1.position))
				{
					if (TouchControl.steerangle != (float)0)
					{
						TouchControl.controle_active = true;
					}
				}
				if (touch1.phase == TouchPhase.Began)
				{
					if (this.Acc.GetScreenRect().Contains(touch1.position) && this.brake.GetScreenRect().Contains(touch1.position) && this.gear.GetScreenRect().Contains(touch1.position))
					{
						continue;
					}
					// A touch that begins while steerangle is zero leaves controle_active false at
					// the end of its iteration.
					if (TouchControl.steerangle == (float)0)
					{
						TouchControl.controle_active = false;
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
