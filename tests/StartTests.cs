/*
 * Tests the startup of both builds and the camera controls. The title test steps frames by hand
 * with Engine.Frame and records the progress text until a GameObjectController exists, for at most
 * 10 frames. It then times the fades by frame counts. The SP tests start on the first screen,
 * where the chosen root decides which saved views load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : HostTest
{
    [Fact]
    public void TitleScreenLoadsMainSceneWaitsThenFadesAndGoes()
    {
        Program.Start(false);
        Text progress = Scenes.Objects["ProgressText"].GetComponent<Text>();
        List<string> seen = new List<string>();
        // The text is recorded before each frame, so "100%" must show before the main scene's
        // controller appears.
        for (int frame = 0; frame < 10 && Find<GameObjectController>() == null; frame++)
        {
            seen.Add(progress.text);
            Engine.Frame();
        }
        Assert.Contains("100%", seen);
        // After 59 frames the title is still fully opaque, 45 more fade out the background, and 30
        // more remove Main.
        Run("frames 59");
        Assert.Equal(1, Scenes.Objects["TitlePanel"].GetComponent<CanvasGroup>().alpha);
        Assert.True(Scenes.Objects["BgPanel"].GetComponent<CanvasRenderer>().color.a > 0.9f);
        Run("frames 45");
        Assert.True(Scenes.Objects["BgPanel"].GetComponent<CanvasRenderer>().color.a <= 0);
        Assert.True(Scenes.Objects["TitlePanel"].GetComponent<CanvasGroup>().alpha < 0.6f);
        Run("frames 30");
        Assert.Null(Find<Main>());
        Assert.NotNull(Find<GameObjectController>());
    }

    [Theory]
    [InlineData("Root1", 0.02f)]
    [InlineData("Root0", 0.03f)]
    public void RootChosenOnFirstScreenPicksTheSavedViews(string root, float zoom)
    {
        // Start(true) returns the first screen's output without running frames.
        Start(true);
        Run("click " + root);
        // Either root loads 101_001_001 and not 101_002_002, but at its own zoom: 0.02 for Root1
        // and 0.03 for Root0.
        Assert.False(Find<DataSaveManager>().CheckGameObject("101_002_002(Clone)"));
        Assert.Equal(zoom, Find<CameraManager>().CameraZoom);
        Assert.True(Find<DataSaveManager>().CheckGameObject("101_001_001(Clone)"));
    }

    [Fact]
    public void OrbitCameraRotatesPansAndZoomsInsideItsLimits()
    {
        Start();
        CameraManager camera = Find<CameraManager>();
        // A 100-pixel left drag turns 90 degrees, moving the camera from (0, 0, -10) to (-10, 0,
        // 0) on a radius of 10.
        Run("drag left 100 0");
        Assert.Equal(new Vector3(90, 0, 0), camera.CameraRotation);
        Assert.Equal(new Vector3(-10, 0, 0), camera.transform.position);
        // A middle drag of 100 pixels pans y by 0.00625.
        Run("drag middle 0 100");
        Assert.Equal(0.00625f, camera.CameraTransform.y, 5);
        Run("drag right 0 -100");
        // A right drag of -100 applies four zoom steps of 0.975 to 0.05.
        Assert.Equal(0.05f * 0.975f * 0.975f * 0.975f * 0.975f, camera.CameraZoom, 5);
        // The wheel clamps the zoom at the maximum and then at the minimum.
        Run("wheel 100");
        Assert.Equal(CameraManager.CAMERA_ZOOM_MAX_VALUE, camera.CameraZoom);
        Run("wheel -1000");
        Assert.Equal(CameraManager.CAMERA_ZOOM_MIN_VALUE, camera.CameraZoom);
        Run("pinch 100");
        Assert.True(camera.CameraZoom < 0.05f * 0.91f);
        // 200 pixels would turn 180 degrees, but the vertical angle stops at 89; -50 pixels then
        // take off 45, which leaves 44.
        string output = Run("drag left 0 200");
        Assert.Contains("Rotation : (90.00, 89.00, 0.00)", output);
        output = Run("drag left 0 -50");
        Assert.Contains("Rotation : (90.00, 44.00, 0.00)", output);
        Run("click ResetCamera");
        Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
    }

    [Fact]
    public void FirstScreenCameraPansWithLeftButtonAndReturnsWithRight()
    {
        Start(true);
        // On the first screen, a 108 by 54 pixel left drag pans by (-1, -0.5), or 108 pixels per
        // unit; a right drag returns the camera to (0, 0, -10).
        Run("drag left 108 54");
        Assert.Equal(new Vector3(-1, -0.5f, -10), Camera.main.transform.position);
        Run("drag right 0 0");
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
    }
}
