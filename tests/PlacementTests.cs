/*
 * Checks control placement, board placement in front of the main camera and the screen texture's
 * timing, each on fresh GameObjects with Screen and Time set by hand.
 */
using UnityEngine;
using Xunit;
using static Frames;

public class PlacementTests
{
    [Fact]
    public void UIScalesTheInsetAndPlacesItByTheAnchors()
    {
        Screen.width = 960;
        Screen.height = 600;
        GameObject control = new GameObject("control");
        GUITexture texture = control.AddComponent<GUITexture>();
        texture.pixelInset = new Rect(0, 0, 200, 100);
        UI_ placement = control.AddComponent<UI_>();
        // Awake runs before the fields change and Update after each change, so each expected
        // rectangle follows from the fields set just before it.
        placement.Awake();
        placement.xpercentage = 0.25f;
        placement.ypercentage = 0.5f;
        placement.anchorx = MUIxAnchor.Right;
        placement.anchory = MUIyAnchor.Bottom;
        placement.Update();
        // 960×600 is half of 1920×1200 and the inset halves to 100×50; −240 and −300 are 0.25 ×
        // 960 and 0.5 × 600.
        Assert.Equal(new Rect(-240, -300, 100, 50), texture.pixelInset);
        placement.anchorx = MUIxAnchor.Left;
        placement.anchory = MUIyAnchor.Top;
        placement.Update();
        Assert.Equal(new Rect(240, 300, 100, 50), texture.pixelInset);
    }

    [Fact]
    public void BoardsStandAtTheLowerCornersEightUnitsAhead()
    {
        Screen.width = 1280;
        Screen.height = 800;
        // The stub's tag lookup gives the newest match, so this camera, at the origin with no
        // rotation, is found even after earlier tests made others.
        new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
        bord left = new GameObject("left").AddComponent<bord>();
        bord right = new GameObject("right").AddComponent<bord>();
        bord other = new GameObject("other").AddComponent<bord>();
        left.type = 1;
        right.type = 2;
        other.transform.position = new Vector3(1, 2, 3);
        left.Start();
        right.Start();
        other.Start();
        // 8 × tan 30° = 4.619 down, and 1.6 times that aside for the screen's aspect.
        Near(-7.390f, -4.619f, 8, left.transform.position);
        Near(7.390f, -4.619f, 8, right.transform.position);
        // A board of type 0 keeps the position it already had.
        Near(1, 2, 3, other.transform.position);
    }

    [Fact]
    public void TheTextureFollowsTimeAndWraps()
    {
        GameObject screen = new GameObject("screen");
        Renderer renderer = screen.AddComponent<Renderer>();
        TextireAnimate animation = screen.AddComponent<TextireAnimate>();
        animation.textures = new Texture[] { new Texture(), new Texture(), new Texture(), new Texture() };
        Time.time = 1;
        animation.Update();
        // With four textures, time 1 shows the last and time 1.4 wraps to the first; an empty
        // array then leaves the shown texture in place.
        Assert.Same(animation.textures[3], renderer.material.mainTexture);
        Time.time = 1.4f;
        animation.Update();
        Assert.Same(animation.textures[0], renderer.material.mainTexture);
        Texture shown = renderer.material.mainTexture;
        animation.textures = new Texture[0];
        animation.Update();
        Assert.Same(shown, renderer.material.mainTexture);
    }
}
