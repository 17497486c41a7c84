/*
 * Checks Camera_rotation's orbit: each test builds a camera with a Renderer and a target at the
 * origin, feeds one moved touch, calls LateUpdate directly and compares the camera's position; the
 * last checks ClampAngle alone.
 */
using UnityEngine;
using Xunit;
using static Frames;

public class CameraRotationTests
{
    private static Camera_rotation Orbit()
    {
        // controle_active is static and shared with other tests, so it is cleared first.
        TouchControl.controle_active = false;
        GameObject view = new GameObject("camera");
        view.AddComponent<Renderer>();
        Camera_rotation orbit = view.AddComponent<Camera_rotation>();
        orbit.target = new GameObject("car").transform;
        return orbit;
    }

    private static void Drag(Camera_rotation orbit, float dx)
    {
        Input.touches = new[] { Touch(0, TouchPhase.Moved, 700, 500, dx) };
        orbit.LateUpdate();
    }

    [Fact]
    public void ADragOrbitsTheCameraBehindAndAboveTheTarget()
    {
        Camera_rotation orbit = Orbit();
        orbit.Start();
        Assert.False(orbit.GetComponent<Renderer>().enabled);
        Drag(orbit, 10);
        // 50 degrees of yaw: 10 × sin 50° = 7.660 aside, 10 × cos 50° = 6.428 behind.
        Near(-7.660f, 1.25f, -6.428f, orbit.transform.position);
    }

    [Fact]
    public void NoOrbitWhileAControlHoldsATouch()
    {
        Camera_rotation orbit = Orbit();
        TouchControl.controle_active = true;
        Drag(orbit, 10);
        // The position was never set, so staying at the origin shows the drag was ignored.
        Near(0, 0, 0, orbit.transform.position);
    }

    [Fact]
    public void TheDragIsInvertedWhenTheCameraIsUpsideDown()
    {
        Camera_rotation orbit = Orbit();
        // A 180 degree roll turns the camera upside down, so the same drag ends on the other side,
        // at +7.660.
        orbit.transform.localRotation = Quaternion.Euler(0, 0, 180);
        Drag(orbit, 10);
        Near(7.660f, 1.25f, -6.428f, orbit.transform.position);
    }

    [Fact]
    public void ClampAngleWrapsOnceThenClamps()
    {
        // −370 + 360 = −10 and 370 − 360 = 10 fall inside the range; 100 needs no wrap and clamps
        // to 80.
        Assert.Equal(-10, Camera_rotation.ClampAngle(-370, -20, 80));
        Assert.Equal(10, Camera_rotation.ClampAngle(370, -20, 80));
        Assert.Equal(80, Camera_rotation.ClampAngle(100, -20, 80));
    }
}
