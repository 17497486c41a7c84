/*
 * Draws an on-screen steering wheel with IMGUI and turns it by the angle a finger sweeps around
 * its centre. Awake sizes the wheel and touch area for the screen. Update tracks the owning finger
 * and adds each frame's angular step to finalangle, easing it back to zero once released. OnGUI
 * draws the rotated texture and derives x. Grabbing the wheel sets TouchControl.controle_active.
 */
using System;
using UnityEngine;

[Serializable]
public class SteeringControl : MonoBehaviour
{
    public Texture2D wheel;
    public Rect rect;
    public Rect touchrect;
    public Vector2 pivotpoint;
    public Vector2 tpos1;
    public Vector2 tpos2;
    /// <summary>
    /// Wheel rotation in degrees, clamped to -360..360, one full turn each way.
    /// </summary>
    public float finalangle;
    public float angletpos1;
    public float angletpos1final;
    public float angletpos2;
    public float angletpos2final;
    public float angletpos3final;
    public bool returning;
    public float factor;
    /// <summary>
    /// fingerId of the touch that owns the wheel; -1 means no owner.
    /// </summary>
    public int fingerid;
    public float x;


    public SteeringControl() {
        this.factor = 1;
        this.fingerid = -1;
    }

    public virtual void Start()
    {
    }

    public virtual void Awake()
    {
        Input.multiTouchEnabled = true;
        // The two tests overlap, so the second wins when both hold: the large layout survives only
        // if width > 480 and height > 320, e.g. 800x300 gets the small wheel.
        if (Screen.width > 480 || Screen.height > 320)
        {
            // GUI coordinates start at the top left, so this places the wheel near the bottom-left
            // corner; touchrect encloses rect with a margin.
            this.rect = new Rect((float)20, (float)(Screen.height - 300), (float)280, (float)280);
            this.touchrect = new Rect((float)10, (float)(Screen.height - 315), (float)300, (float)300);
        }
        if (Screen.width <= 480 || Screen.height <= 320)
        {
            this.rect = new Rect((float)20, (float)(Screen.height - 165), (float)160, (float)160);
            this.touchrect = new Rect((float)15, (float)(Screen.height - 175), (float)175, (float)175);
        }
    }

    public virtual void Update()
    {
        // Pivot is the centre of rect; for the small layout on a 480x320 screen that is (100,
        // 235).
        this.pivotpoint = new Vector2(this.rect.x + this.rect.width / (float)2, this.rect.y + this.rect.height / (float)2);
        if (this.returning)
        {
            this.finalangle = Mathf.MoveTowards(this.finalangle, (float)0, Time.deltaTime * (float)250);
        }
        int num1 = Input.touchCount;
        int num2 = 0;
        while (num2 < num1)
        {
            Touch touch = Input.GetTouch(num2);
            // Touch positions count y from the bottom, GUI rects from the top, so y is flipped
            // before hit tests.
            Vector2 guiPosition = new Vector2(touch.position.x, (float)Screen.height - touch.position.y);
            if (touch.phase == TouchPhase.Began && this.touchrect.Contains(guiPosition))
            {
                TouchControl.controle_active = true;
                this.returning = false;
                this.tpos1 = guiPosition;
                this.fingerid = touch.fingerId;
                Vector2 fromPivot = this.tpos1 - this.pivotpoint;
                // Negative results are mapped into 0..360.
                this.angletpos1 = Mathf.Atan2(fromPivot.y, fromPivot.x) * Mathf.Rad2Deg;
                if (!(this.angletpos1 >= (float)0))
                {
                    this.angletpos1 = (float)360 + this.angletpos1;
                }
                this.angletpos1final = this.angletpos1;
            }
            if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
            {
                if (this.touchrect.Contains(guiPosition))
                {
                    if (touch.fingerId == this.fingerid)
                    {
                        TouchControl.controle_active = true;
                        this.tpos2 = guiPosition;
                        Vector2 fromPivot = this.tpos2 - this.pivotpoint;
                        this.angletpos2 = Mathf.Atan2(fromPivot.y, fromPivot.x) * Mathf.Rad2Deg;
                        if (!(this.angletpos2 >= (float)0))
                        {
                            this.angletpos2 = (float)360 + this.angletpos2;
                        }
                        this.angletpos2final = this.angletpos2;
                        // The step is wrapped into -180..180 so crossing the 0/360 seam gives a
                        // small turn: from 350 to 10 the raw -340 becomes 20.
                        this.angletpos3final = this.angletpos2final - this.angletpos1final;
                        if (!(this.angletpos3final <= (float)180))
                        {
                            this.angletpos3final -= (float)360;
                        }
                        if (!(this.angletpos3final >= (float)-180))
                        {
                            this.angletpos3final += (float)360;
                        }
                        this.finalangle += this.angletpos3final * this.factor;
                        // The current angle becomes the reference, so each frame adds only its own
                        // increment.
                        this.angletpos1final = this.angletpos2final;
                        this.finalangle = Mathf.Clamp(this.finalangle, (float)-360, (float)360);
                    }
                }
            }
            if (!(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
            {
                if (touch.fingerId == this.fingerid && !this.touchrect.Contains(guiPosition))
                {
                    this.fingerid = -1;
                    this.returning = true;
                }
                // While no finger owns the wheel, any touch inside touchrect takes it, turning from
                // where it stands now.
                if (this.fingerid < 0)
                {
                    if (this.touchrect.Contains(guiPosition))
                    {
                        TouchControl.controle_active = true;
                        this.returning = false;
                        this.fingerid = touch.fingerId;
                        Vector2 fromPivot = guiPosition - this.pivotpoint;
                        // Unlike Began, this angle stays in -180..180; the step wrap absorbs it,
                        // e.g. -90 here and 270 next frame gives 360, wrapped to 0.
                        this.angletpos1final = Mathf.Atan2(fromPivot.y, fromPivot.x) * Mathf.Rad2Deg;
                    }
                }
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                // Any touch ending inside touchrect, owner or not, releases the wheel.
                if (touch.fingerId == this.fingerid && this.touchrect.Contains(guiPosition) || this.touchrect.Contains(guiPosition))
                {
                    this.fingerid = -1;
                    this.returning = true;
                }
            }
            num2 += 1;
        }
    }

    public virtual void OnGUI()
    {
        // The GUI matrix is saved and restored so only the wheel texture is drawn rotated.
        Matrix4x4 matrix = GUI.matrix;
        GUIUtility.RotateAroundPivot(this.finalangle, this.pivotpoint);
        GUI.DrawTexture(this.rect, wheel);
        GUI.matrix = matrix;
        // x maps finalangle to -1..1; 90 degrees gives 0.25.
        this.x = this.finalangle / (float)360;
    }

    public virtual void Main()
    {
    }
}
