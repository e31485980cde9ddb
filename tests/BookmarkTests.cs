/*
 * Tests saving, listing, loading and deleting bookmarked views through the typed host commands
 * that HostTest provides. Each test starts the PC build, opens a preset and drives the save or
 * load dialog. It then checks the JSON file written under SaveDir, or the camera, visible parts
 * and animation time that a load restores. SavedFiles reads the save folder directly, so the
 * assertions see what reached disk and not what the list shows.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BookmarkTests : HostTest
{
    /// <summary>
    /// Sorted by name so that comparing against an expected array does not depend on the order in
    /// which the file system returns entries.
    /// </summary>
    string[] SavedFiles()
    {
        return Directory.GetFiles(SaveDir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void SavedViewIsWrittenListedAndLoadsBack()
    {
        Start();
        OpenPreset(0);
        // Preset 0 opens at rotation (60, 15, 0), and a 100-pixel left drag adds 90 to the first
        // angle, which is why the file holds 150, 15, 0.
        Run("drag left 100 0", "click Save", "type mine", "click SaveOK");
        Assert.False(Scenes.Objects["SaveDialog"].activeInHierarchy);
        // The file is named after the typed name plus .txt. The camera values come back as
        // strings, while the animation state comes back as a JSON number.
        Dictionary<string, object> json = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(Path.Combine(SaveDir, "mine.txt")));
        Assert.Equal("201_004_001", json["ObjectId"]);
        Assert.Equal(0.5, json["currentAnimationState"]);
        Assert.Equal("Skin", json["hiddenParts"]);
        Assert.Equal(new List<object> { "150", "15", "0" }, json["CameraRotation"]);
        Assert.Equal("0.025", json["CameraZoom"]);
        Assert.Equal("#333333", json["BackgroundColor"]);
        Texture2D preview = new Texture2D(1, 1);
        // ImageData holds the preview as Base64; it must decode to a 256 by 256 image.
        Assert.True(preview.LoadImage(System.Convert.FromBase64String((string)json["ImageData"])));
        Assert.Equal(256, preview.width);
        Assert.Equal(256, preview.height);

        // ResetAll moves the camera to this model's reset rotation and shows Skin again, so the
        // checks after the load prove that the values come from the bookmark and not from leftover
        // state.
        Run("click ResetAll", "click Load");
        Assert.Equal(new Vector3(-45, 0, 0), Find<CameraManager>().CameraRotation);
        Assert.True(Shown("Skin"));
        // Row finds the list index by label, so the test does not depend on where the user
        // bookmark sorts among the rows.
        Run("dclick-row " + Row("mine"));
        Assert.Equal(new Vector3(150, 15, 0), Find<CameraManager>().CameraRotation);
        Assert.False(Shown("Skin"));
        Assert.Equal(0.5f, Find<GameObjectController>().getCurrentNormalizedTime());
    }

    [Fact]
    public void FrameAtOrPastTheEndIsSavedAs098()
    {
        Start();
        OpenPreset(1);
        // 300 frames of playback run past the end of the clip.
        Run("click Play", "frames 300", "click Save", "type end", "click SaveOK");
        Dictionary<string, object> json = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(Path.Combine(SaveDir, "end.txt")));
        // The saved state is capped at 0.98 rather than 1, and compared to 5 places because it
        // passes through a float.
        Assert.Equal(0.98, (double)json["currentAnimationState"], 5);
    }

    [Fact]
    public void SaveRefusesEmptyInvalidAndUsedNames()
    {
        Start();
        OpenPreset(1);
        Run("click Save", "type mine", "click SaveOK", "click Save");
        // Each case pairs a typed name with the message that the output must contain: an empty
        // name, a name with a slash, and the name already saved.
        string[][] cases = { new[] { "", "保存名を入力してください" }, new[] { "a/b", "使用できない文字列が含まれています" }, new[] { "mine", "既に同じデータ名が使われています" } };
        foreach (string[] c in cases)
        {
            Assert.Contains(c[1], Run("type " + c[0], "click SaveOK"));
            // After each refusal the dialog stays open, so the next case types into it without
            // clicking Save again.
            Assert.True(Scenes.Objects["SaveDialog"].activeInHierarchy);
        }
        Assert.Equal(new[] { "mine.txt" }, SavedFiles());
    }

    [Fact]
    public void DeleteRemovesUserBookmarksAndNeverPresets()
    {
        Start();
        OpenPreset(1);
        Run("click Save", "type one", "click SaveOK", "click Save", "type two", "click SaveOK", "click Load");
        // Delete on a selected user row removes that row's file from disk.
        Run("row " + Row("one"), "click Delete");
        Assert.Equal(new[] { "two.txt" }, SavedFiles());
        // On the preset list, Delete leaves row 0 and its label in place.
        Run("click PresetData", "row 0", "click Delete");
        Assert.Equal(0, Row("Femur at the key frame"));
        // DeleteAll removes every user file, while the presets stay listed, as the final output
        // with preset 1's label shows.
        Run("click Save", "type three", "click SaveOK", "click DeleteAll");
        Assert.Empty(SavedFiles());
        Assert.Contains("[1] Scapula from behind", Run("click PresetData"));
    }
}
