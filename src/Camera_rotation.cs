/*
 * Orbits this object around target by touch drags, only while TouchControl.controle_active is
 * false so driving touches leave the view alone. LateUpdate accumulates yaw x and pitch y, clamps
 * pitch, and rebuilds rotation and position on each moved touch; Start hides the object's
 * Renderer.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class Camera_rotation : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float xSpeed;
    public float ySpeed;
    public int yMinLimit;
    public int yMaxLimit;
    private float x;
    private float y;
    public int xsign;

    public Camera_rotation() 
    {
        this.distance = 10f;
        this.xSpeed = 250f;
        this.ySpeed = 120f;
        this.yMinLimit = -20;
        this.yMaxLimit = 80;
        this.xsign = 1;
    }


    public virtual void Start()
    {
        base.gameObject.GetComponent<Renderer>().enabled = false;
    }

    public virtual void LateUpdate()
    {
        if (!TouchControl.controle_active)
        {
           
            Vector3 up = base.transform.TransformDirection(Vector3.up);
            // A negative dot product means the camera is upside down relative to target, so xsign
            // reverses horizontal drags.
            if (Vector3.Dot(up, target.transform.TransformDirection(Vector3.up)) >= 0)
            {
                this.xsign = 1;
            }
            else
            {
                this.xsign = -1;
            }
            var touches = Input.touches;
            int num = 0;
            int length = touches.Length;
            while (num < length)
            {
                if (touches[num].phase == TouchPhase.Moved)
                {
                    // Example: a 10-pixel horizontal drag at xSpeed 250 adds 50 degrees of yaw.
                    this.x += (float)xsign * touches[num].deltaPosition.x * this.xSpeed * 0.02f;
                    this.y -= touches[num].deltaPosition.y * this.ySpeed * 0.02f;
                    this.y = Camera_rotation.ClampAngle(this.y, (float)this.yMinLimit, (float)this.yMaxLimit);
                    Quaternion rotation = Quaternion.Euler(this.y, this.x, (float)0);
                    // With zero angles and distance 10 the camera sits at target + (0, 1.25, -10).
                    Vector3 position = rotation * new Vector3((float)0, 1.25f, -this.distance) + target.position;
                    base.transform.localRotation = rotation;
                    base.transform.position = position;
                }
                num += 1;
            }
        }
    }

    /// <summary>
    /// Wraps once by 360 only past ±360, then clamps; -370 becomes -10, inside the default -20..80.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }

    public virtual void Main()
    {
    }
}
