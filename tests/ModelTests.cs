/*
 * Tests opening presets and saved files, then checks the model, its shown parts, the camera, the
 * header, playback frames, part hiding and the text panel. Most tests use preset 1, whose model
 * 101_002_002 has a 239-frame clip. In that clip the bat part ends at frame 30 and Text01 appears
 * at frame 180, which sets the frame counts that the playback tests step through. Shown is true
 * only when the model has a child of that name that counts as shown, so hidden parts read as
 * false.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModelTests : HostTest
{
    [Fact]
    public void PresetOpensItsModelViewAndTexts()
    {
        Start();
        OpenPreset(0);
        // Preset 0 instantiates model 201_004_001 as a clone and turns it to 180 degrees about y.
        Assert.Equal("201_004_001(Clone)", Model.name);
        Assert.Equal(180, Model.transform.eulerAngles.y, 3);
        // Frame 119 of 239: the labels (180) still hidden, the prop (30) gone, the bookmark's part hidden.
        Assert.Equal(0.5f, Find<GameObjectController>().getCurrentNormalizedTime());
        Assert.True(Shown("daitaikotsu_kini_From_120_to_180"));
        Assert.False(Shown("Text01"));
        Assert.False(Shown("Bat_From_1_to_30"));
        Assert.False(Shown("Skin"));
        CameraManager camera = Find<CameraManager>();
        // The camera rotation, zoom and background colour all come from the preset's saved view.
        Assert.Equal(new Vector3(60, 15, 0), camera.CameraRotation);
        Assert.Equal(0.025f, camera.CameraZoom);
        Assert.Equal("#333333", ColorDialog.ColorToHex(Camera.main.backgroundColor));
        // The preset also sets the header colour, the header sprite and the two text fields.
        Assert.Equal("#3366CC", ColorDialog.ColorToHex(Scenes.Objects["HeaderBar"].GetComponent<Image>().color));
        Assert.Equal("header_bone", Scenes.Objects["ImageTitle"].GetComponent<Image>().sprite.name);
        Assert.Equal("Femoral shaft fracture", Scenes.Objects["Subtitle"].GetComponent<Text>().text);
        Assert.Equal("A strong force breaks the shaft of the femur.", Scenes.Objects["Details"].GetComponent<Text>().text);
        Assert.True(Scenes.Objects["TextItem"].activeInHierarchy);
        Assert.True(Scenes.Objects["SecondaryButtons"].activeInHierarchy);
        Assert.False(Scenes.Objects["BookmarkDialog"].activeInHierarchy);

        // Double clicking a row opens it directly, with no click on Open.
        Run("click Load", "click PresetData", "dclick-row 1");
        Assert.Equal("101_002_002(Clone)", Model.name);
        Assert.True(Shown("bat_From_1_to_30"));
        // The second preset's model hides the Secondary button row that preset 0's model shows.
        Assert.False(Scenes.Objects["SecondaryButtons"].activeInHierarchy);
    }

    [Fact]
    public void UnknownModelIsNotTurnedAndUnreadablePreviewIsNotOpened()
    {
        Start();
        // Three files are written. The first lacks required keys. The second is preset 2
        // retargeted to model 101_001_001. The third is the same data with three bytes that do not
        // form an image.
        Directory.CreateDirectory(SaveDir);
        File.WriteAllText(Path.Combine(SaveDir, "nokey.txt"), "{\"DataName\":\"nokey\"}");
        BookmarkData data = new BookmarkData(Resources.Load<TextAsset>("preset/02_scapula").text);
        data.ObjectId = "101_001_001";
        data.DataName = "clavicle";
        File.WriteAllText(Path.Combine(SaveDir, "clavicle.txt"), data.ToJSON());
        data.ImageData = new byte[] { 1, 2, 3 };
        File.WriteAllText(Path.Combine(SaveDir, "broken.txt"), data.ToJSON());

        // Open with no row selected loads no model.
        Run("click Load", "click Open");
        Assert.Null(Model);
        // A file without the required keys is one invalid row; the rows after it are still listed.
        Assert.Equal(3, Scenes.Objects["ListBase"].transform.childCount);
        // The row labelled "-" opens nothing and leaves the dialog up.
        Run("row " + Row("-"), "click Open");
        Assert.Null(Model);
        Assert.True(Scenes.Objects["BookmarkDialog"].activeInHierarchy);
        Run("row " + Row("clavicle"), "click Open");
        Assert.Equal("101_001_001(Clone)", Model.name);
        // Model 101_001_001 keeps a y angle of 0, unlike the 180 that preset 0's model is turned
        // to.
        Assert.Equal(0, Model.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void PlaySwitchesPartsAtTheirFramesAndEndsOneFrameEarly()
    {
        Start();
        OpenPreset(1);
        // Stop rewinds to frame 0, so 29 frames of Play read 29/239 while the bat part is still
        // shown.
        Run("click Stop", "click Play", "frames 29");
        Assert.Equal("Frame : 29/239", DebugText);
        Assert.True(Shown("bat_From_1_to_30"));
        // Frame 30 removes the bat part, while Text01 is not yet shown.
        Run("frames 1");
        Assert.False(Shown("bat_From_1_to_30"));
        Assert.False(Shown("Text01"));
        // 30 plus 150 reaches frame 180, where Text01 appears.
        Run("frames 150");
        Assert.Equal("Frame : 180/239", DebugText);
        Assert.True(Shown("Text01"));
        // At frame 237 the Play button is hidden because playback is running.
        Run("frames 57");
        Assert.Equal("Frame : 237/239", DebugText);
        Assert.False(Scenes.Objects["Play"].activeInHierarchy);
        // One more frame, 238, already reports the end, one frame before 239, and Play is shown
        // again.
        Run("frames 1");
        Assert.Equal("Animation Done", DebugText);
        Assert.True(Scenes.Objects["Play"].activeInHierarchy);
    }

    [Fact]
    public void PauseHoldsThePositionPlayResumesAndStopRewinds()
    {
        Start();
        OpenPreset(1);
        GameObjectController controller = Find<GameObjectController>();
        // Pause after 185 frames freezes the time, so 10 further frames leave it unchanged.
        Run("click Stop", "click Play", "frames 185", "click Pause");
        float paused = controller.getCurrentNormalizedTime();
        Run("frames 10");
        Assert.Equal(paused, controller.getCurrentNormalizedTime());
        // Play resumes from the paused point, past frame 180, so Text01 stays shown.
        Run("click Play");
        Assert.True(controller.getCurrentNormalizedTime() > paused);
        Assert.True(Shown("Text01"));
        // Stop returns to time 0 and restores the parts of frame 0: Text01 hidden and the bat
        // shown.
        Run("click Stop");
        Assert.Equal(0, controller.getCurrentNormalizedTime());
        Assert.False(Shown("Text01"));
        Assert.True(Shown("bat_From_1_to_30"));
    }

    [Fact]
    public void SecondaryButtonJumpsToTheKeyFrame()
    {
        Start();
        OpenPreset(0);
        // Preset 0's model has a secondary key frame at 120, and the Secondary button jumps there.
        Run("click Secondary");
        Assert.Equal("Frame : 120/239", DebugText);
        // The clip's 7.967 s at 30 fps make 239 frames.
        Assert.Equal(120f / 239, Find<GameObjectController>().getNormalizedTime(120), 3);
    }

    [Fact]
    public void DoubleClickHidesOrdinaryPartsOnlyAndResetBringsThemBack()
    {
        Start();
        OpenPreset(1);
        // After a double click, Kenkou_kini_From_30_to_150 stays shown while Skin hides, so a
        // double click hides only parts outside the model's non-hide list.
        Run("click ShowParts", "dclick Kenkou_kini_From_30_to_150");
        Assert.True(Shown("Kenkou_kini_From_30_to_150"));
        Run("dclick Skin");
        Assert.False(Shown("Skin"));
        // ShowParts brings the hidden Skin back.
        Run("click ShowParts");
        Assert.True(Shown("Skin"));

        // ResetAll undoes both the hiding and the drag; (30, 10, 0) and 0.03 are this model's
        // reset view.
        Run("dclick Skin", "drag left 50 50");
        Run("click ResetAll");
        Assert.True(Shown("Skin"));
        Assert.Equal(new Vector3(30, 10, 0), Find<CameraManager>().CameraRotation);
        Assert.Equal(0.03f, Find<CameraManager>().CameraZoom);

        // A model id without a non-hide list ignores double clicks.
        Constant.GameObjectID = "999_999_999";
        Run("dclick Skin");
        Assert.True(Shown("Skin"));
    }

    [Fact]
    public void DragStartingOnAPartPans()
    {
        Start();
        OpenPreset(1);
        CameraManager camera = Find<CameraManager>();
        // A right drag that begins on a part pans downward instead of zooming, so zoom and
        // rotation stay at 0.035 and (180, 0, 0) while the pan's y goes below zero.
        Run("drag right 0 -100 Kenkou_kini_From_30_to_150");
        Assert.Equal(0.035f, camera.CameraZoom);
        Assert.Equal(new Vector3(180, 0, 0), camera.CameraRotation);
        Assert.True(camera.CameraTransform.y < 0);
    }

    [Fact]
    public void ArrowCollapsesThenExpandsTheText()
    {
        Start();
        OpenPreset(1);
        // The first click collapses Body to a y scale of 0 and swaps the sprite to up_arrow; the
        // second click restores both.
        Run("click Arrow");
        Assert.Equal(0, Scenes.Objects["Body"].transform.localScale.y);
        Assert.Equal("up_arrow", Scenes.Objects["Arrow"].GetComponent<Image>().sprite.name);
        Run("click Arrow");
        Assert.Equal(1, Scenes.Objects["Body"].transform.localScale.y);
        Assert.Equal("down_arrow", Scenes.Objects["Arrow"].GetComponent<Image>().sprite.name);
    }
}
