/*
 * Checks how TouchControl turns touches into the static moveCar, handbrake, steerangle and
 * controle_active, and the layout its Start coroutine applies. The UI_ components get no messages,
 * so each rectangle is its raw pixelInset with the transform at the origin: Acc spans x 0 to 100,
 * brake 50 to 150, gear 300 to 400, left 500 to 600 and right 700 to 800.
 */
using System.Collections;
using UnityEngine;
using Xunit;
using static Frames;

public class TouchControlTests
{
    // Acc and brake overlap from x 50 to 100; gear, left and right stand apart. All are 100 high.
    private static TouchControl Controls()
    {
        Screen.width = 1280;
        Screen.height = 800;
        // Every static is reset because tests share them; layout 3 is the one the Start test calls
        // tilt.
        TouchControl.controllNumber = 3;
        TouchControl.moveCar = 0;
        TouchControl.handbrake = false;
        TouchControl.controle_active = false;
        Input.acceleration = new Vector3(0, 0, 0);
        TouchControl control = new GameObject("controls").AddComponent<TouchControl>();
        control.Acc = Control(0);
        control.brake = Control(50);
        control.gear = Control(300);
        control.left = Control(500);
        control.right = Control(700);
        control.joystickControl = new GameObject("joystick").transform;
        return control;
    }

    private static GUITexture Control(float x)
    {
        GameObject control = new GameObject("control");
        control.AddComponent<UI_>();
        GUITexture texture = control.AddComponent<GUITexture>();
        texture.pixelInset = new Rect(x, 0, 100, 100);
        return texture;
    }

    private static void Frame(TouchControl control, params Touch[] touches)
    {
        Input.touches = touches;
        control.Update();
    }

    [Fact]
    public void StartAppliesTheTiltLayoutAndReleasesTheCarAfterThreeSeconds()
    {
        TouchControl control = Controls();
        TouchControl.moveCar = 1;
        // Start is an iterator, so nothing in it runs until MoveNext: the first call applies the
        // layout, stops the car and yields a 3 s wait; the second sets moveCar back to 1 and ends.
        IEnumerator routine = control.Start();
        Assert.True(routine.MoveNext());
        Assert.False(control.left.gameObject.activeSelf);
        Assert.False(control.right.gameObject.activeSelf);
        Assert.False(control.joystickControl.gameObject.activeSelf);
        UI_ brake = control.brake.GetComponent<UI_>();
        Assert.Equal(0.03f, brake.xpercentage);
        Assert.Equal(0.03f, brake.ypercentage);
        Assert.Equal(0.24f, control.Acc.GetComponent<UI_>().ypercentage);
        Assert.Equal(0, TouchControl.moveCar);
        Assert.Equal(3, ((WaitForSeconds)routine.Current).seconds);
        Assert.False(routine.MoveNext());
        Assert.Equal(1, TouchControl.moveCar);
    }

    [Fact]
    public void TiltSteersAndThePedalsDrive()
    {
        TouchControl control = Controls();
        Input.acceleration = new Vector3(0.25f, 0, 0);
        Frame(control, Touch(0, TouchPhase.Stationary, 10, 10));
        // A tilt x of 0.25 gives a steerangle of 0.5.
        Assert.Equal(0.5f, TouchControl.steerangle);
        Assert.Equal(1, TouchControl.moveCar);
        // x 120 is inside brake only, and x 310 inside gear only.
        Frame(control, Touch(0, TouchPhase.Stationary, 120, 10));
        Assert.Equal(0, TouchControl.moveCar);
        Assert.True(TouchControl.handbrake);
        Frame(control, Touch(0, TouchPhase.Stationary, 310, 10));
        Assert.Equal(-1, TouchControl.moveCar);
    }

    [Fact]
    public void BrakeWinsOverAccAndAnEndedTouchClearsBoth()
    {
        TouchControl control = Controls();
        Frame(control, Touch(0, TouchPhase.Stationary, 75, 10));
        Assert.Equal(0, TouchControl.moveCar);
        Assert.True(TouchControl.handbrake);
        // Acc is held, yet finger 1 ending at x 900, outside every control, clears both outputs.
        Frame(control, Touch(0, TouchPhase.Stationary, 10, 10), Touch(1, TouchPhase.Ended, 900, 10));
        Assert.Equal(0, TouchControl.moveCar);
        Assert.False(TouchControl.handbrake);
    }

    [Fact]
    public void LeftAndRightSteerOnlyInTheButtonLayout()
    {
        TouchControl control = Controls();
        // In layout 3 a touch on right leaves steerangle at the tilt's 0.
        Frame(control, Touch(0, TouchPhase.Stationary, 710, 10));
        Assert.Equal(0, TouchControl.steerangle);
        TouchControl.controllNumber = 2;
        Frame(control, Touch(0, TouchPhase.Stationary, 510, 10));
        Assert.Equal(-1, TouchControl.steerangle);
        Frame(control, Touch(0, TouchPhase.Stationary, 710, 10));
        Assert.Equal(1, TouchControl.steerangle);
    }

    [Fact]
    public void AFreshTouchClearsControleActiveOnlyWithoutSteering()
    {
        TouchControl control = Controls();
        TouchControl.controle_active = true;
        Frame(control, Touch(0, TouchPhase.Began, 10, 10));
        Assert.Equal(1, TouchControl.moveCar);
        Assert.False(TouchControl.controle_active);
        Input.acceleration = new Vector3(0.25f, 0, 0);
        // With a tilt, the new touch leaves controle_active set.
        Frame(control, Touch(0, TouchPhase.Began, 10, 10));
        Assert.True(TouchControl.controle_active);
    }
}
