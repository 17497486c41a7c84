// A plain stand-in for the Unity engine, which is not rebuilt here: GUI state and placement, with
// a renderer that draws nothing.
using System;

namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix = new Matrix4x4 { value = System.Numerics.Matrix4x4.Identity };

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            System.Numerics.Matrix4x4 rotation = System.Numerics.Matrix4x4.CreateRotationZ(angle * (float)(Math.PI / 180), new System.Numerics.Vector3(pivotPoint.x, pivotPoint.y, 0));
            GUI.matrix = new Matrix4x4 { value = rotation * GUI.matrix.value };
        }
    }

    public abstract class GUIElement : Behaviour
    {
        public abstract Rect GetScreenRect();
    }

    public class GUITexture : GUIElement
    {
        public Rect pixelInset;

        public override Rect GetScreenRect()
        {
            // The transform's position is a fraction of the screen; the inset is in pixels.
            Vector3 anchor = this.transform.position;
            return new Rect(this.pixelInset.x + anchor.x * Screen.width, this.pixelInset.y + anchor.y * Screen.height, this.pixelInset.width, this.pixelInset.height);
        }
    }
}
