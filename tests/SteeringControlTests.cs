/*
 * Checks the on-screen wheel: a finger beginning inside turns it by its change of angle around the
 * pivot, the turn stops at a full turn, leaving the area lets go and a released wheel eases back.
 */
using System;
using UnityEngine;
using Xunit;
using static Frames;

public class SteeringControlTests
{
    // At 1280×800 the pivot is (160, 640) in GUI coordinates: a touch at (160, 160).
    private static SteeringControl Wheel(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        TouchControl.controle_active = false;
        SteeringControl wheel = new GameObject("wheel").AddComponent<SteeringControl>();
        wheel.Awake();
        return wheel;
    }

    private static void Frame(SteeringControl wheel, float deltaTime, params Touch[] touches)
    {
        Time.deltaTime = deltaTime;
        Input.touches = touches;
        wheel.Update();
    }

    // Moves finger 0 to each angle around the pivot, 100 px out, a frame each.
    private static void Turn(SteeringControl wheel, params double[] degrees)
    {
        foreach (double angle in degrees)
        {
            double radians = angle * Math.PI / 180;
            Frame(wheel, 0.02f, Touch(0, TouchPhase.Moved, 160 + 100 * (float)Math.Cos(radians), 160 - 100 * (float)Math.Sin(radians)));
        }
    }

    [Fact]
    public void TurningTheWheelSteersAndItEasesBackOnRelease()
    {
        SteeringControl wheel = Wheel(1280, 800);
        Assert.Equal(new Rect(20, 500, 280, 280), wheel.rect);
        // (260, 160) is 100 px right of the pivot, the 0 degree position that Turn measures from.
        Frame(wheel, 0.02f, Touch(0, TouchPhase.Began, 260, 160));
        Turn(wheel, 90);
        Matrix4x4 before = GUI.matrix;
        // OnGUI must leave GUI.matrix as it found it, which the next checks assert.
        wheel.OnGUI();
        Assert.Equal(90, wheel.finalangle, 3);
        Assert.Equal(0.25f, wheel.x, 3);
        Assert.True(TouchControl.controle_active);
        Assert.Equal(before, GUI.matrix);
        Frame(wheel, 0.02f, Touch(0, TouchPhase.Ended, 160, 60));
        // With no touch left, a 0.1 s frame brings the wheel back from 90 to 65.
        Frame(wheel, 0.1f);
        Assert.Equal(65, wheel.finalangle, 3);
    }

    [Theory]
    [InlineData(480, 320)]
    [InlineData(800, 320)]
    public void SmallScreensGetTheSmallWheel(int width, int height)
    {
        SteeringControl wheel = Wheel(width, height);
        // Both sizes share a height of 320; 480 and 800 wide give the same 160 px wheel, with a
        // touch area 15 px wider and taller.
        Assert.Equal(new Rect(20, 155, 160, 160), wheel.rect);
        Assert.Equal(new Rect(15, 145, 175, 175), wheel.touchrect);
    }

    [Fact]
    public void TurnsAddUpAcrossTheSeamAndStopAtAFullTurn()
    {
        SteeringControl wheel = Wheel(1280, 800);
        Frame(wheel, 0.02f, Touch(0, TouchPhase.Began, 260, 160));
        // From 0, a move to 270 counts as −90, not +270, and back to 0 undoes it.
        Turn(wheel, 270, 0);
        Assert.Equal(0, wheel.finalangle, 3);
        Turn(wheel, 90, 180, 270, 0, 90);
        // Five steps of +90 would reach 450; the wheel stops at 360.
        Assert.Equal(360, wheel.finalangle, 3);
    }

    [Fact]
    public void OnlyTouchesInsideHoldTheWheel()
    {
        SteeringControl wheel = Wheel(1280, 800);
        // A touch beginning outside the touch area is not taken and marks no control as active.
        Frame(wheel, 0.02f, Touch(0, TouchPhase.Began, 700, 500));
        Assert.Equal(-1, wheel.fingerid);
        Assert.False(TouchControl.controle_active);
        Frame(wheel, 0.02f, Touch(1, TouchPhase.Began, 260, 160));
        Assert.Equal(1, wheel.fingerid);
        Frame(wheel, 0.02f, Touch(1, TouchPhase.Moved, 700, 160));
        Assert.Equal(-1, wheel.fingerid);
        // Moving the holding finger out of the area lets go and starts the ease back.
        Assert.True(wheel.returning);
        // Sliding back in at 90 degrees takes the wheel there: a move to 100 turns it by 10.
        Frame(wheel, 0.02f, Touch(1, TouchPhase.Moved, 160, 60));
        Assert.Equal(1, wheel.fingerid);
        Frame(wheel, 0.02f, Touch(1, TouchPhase.Moved, 142.6352f, 61.5192f));
        Assert.Equal(10, wheel.finalangle, 2);
    }
}
