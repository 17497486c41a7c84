/*
 * Places a GUITexture as a fraction of the screen size from an anchored edge. Awake scales the
 * texture's pixelInset size from a 1920x1200 reference to the current screen, and Update rewrites
 * the inset position each frame from xpercentage and ypercentage through GUIRelative; TouchControl
 * sets these at Start.
 */
using System;
using UnityEngine;

[Serializable]
public enum MUIxAnchor
{
    Left,
    Right,
    Center
}

[Serializable]
public enum MUIyAnchor
{
    Top,
    Bottom,
    Center
}

public static class GUIRelative
{
    public static float xPercentFrom(MUIxAnchor anchor, float width, float percentOffset)
    {
        // Right anchors negate the offset; Left and Center keep it positive, e.g. width 1000 at
        // 0.7 gives 700, or -700 when Right.
        float offset = width * percentOffset;
        if (anchor == MUIxAnchor.Right)
        {
            offset = -offset;
        }
        return offset;
    }

    public static float yPercentFrom(MUIyAnchor anchor, float height, float percentOffset)
    {
        float offset = height * percentOffset;
        if (anchor == MUIyAnchor.Bottom)
        {
            offset = -offset;
        }
        return offset;
    }
}

[Serializable]
public enum MUIPrecision
{
    Percentage,
    Pixel
}

[Serializable]
public class UI_ : MonoBehaviour
{
    private GUITexture texture;
    public float xpercentage;
    public float ypercentage;
    public MUIxAnchor anchorx;
    public MUIyAnchor anchory;
    public object resolution;
    public float x;
    public float y;

    public UI_() {
    }

    public virtual void Awake()
    {
        // An assigned texture is kept; otherwise the one on this object is used.
        if (this.texture == null)
        {
            this.texture = (GUITexture)this.transform.GetComponent(typeof(GUITexture));
        }
        this.resolution = new Vector2((float)Screen.width, (float)Screen.height);
        // Example: on a 960x600 screen both factors are 0.5, so a 200-pixel inset width becomes
        // 100.
        this.x = (float)Screen.width / (float)1920;
        this.y = (float)Screen.height / (float)1200;
        var scaled = this.texture.pixelInset.width * this.x;
        // pixelInset returns a Rect struct, so it is copied, edited and assigned back.
        var inset1 = this.texture.pixelInset;
        inset1.width = scaled;
        this.texture.pixelInset = inset1;
        scaled = this.texture.pixelInset.height * this.y;
        var inset2 = this.texture.pixelInset;
        inset2.height = scaled;
        this.texture.pixelInset = inset2;
    }

    public virtual void Update()
    {
        var offset = GUIRelative.xPercentFrom(this.anchorx, (float)Screen.width, this.xpercentage);
        var inset1 = this.texture.pixelInset;
        inset1.x = offset;
        this.texture.pixelInset = inset1;
        offset = GUIRelative.yPercentFrom(this.anchory, (float)Screen.height, this.ypercentage);
        var inset2 = this.texture.pixelInset;
        inset2.y = offset;
        this.texture.pixelInset = inset2;
    }

    public virtual void Main()
    {
    }
}
