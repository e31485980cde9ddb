/*
 * Checks Constant's per-model tables and the JSON round trip of BookmarkData without starting the
 * host, so this class does not derive from HostTest. Sample fills every field with a distinct
 * value. A dropped or swapped key between ToJSON and the string constructor therefore shows up as
 * a mismatch.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests
{
    readonly Constant constant = new Constant();

    [Fact]
    public void TablesSplitOneModelIntoInitAndNonInitParts()
    {
        // For 101_002_002, the init list holds the two parts with frame 180 and the non-init list
        // the bat part with frame 30.
        Assert.Equal(new[] { "Text01:180", "Yajirushi01:180" },
            constant.GetModelAllInitInfo("101_002_002").Select(i => i.GetChildModelId() + ":" + i.GetFrameNumber()));
        Assert.Equal(new[] { "bat_From_1_to_30:30" },
            constant.GetModelAllNonInitInfo("101_002_002").Select(i => i.GetChildModelId() + ":" + i.GetFrameNumber()));
    }

    [Fact]
    public void UnknownIdHasNoPartsFramesOrLists()
    {
        // An unknown id gives empty part lists, null frame and non-hide info, and -1 for the
        // secondary frame.
        Assert.Empty(constant.GetModelAllInitInfo("999_999_999"));
        Assert.Empty(constant.GetModelAllNonInitInfo("999_999_999"));
        Assert.Null(constant.GetModelFrameInfo("999_999_999"));
        Assert.Null(constant.GetNonHideModelInfo("999_999_999"));
        Assert.Equal(-1, constant.GetModelSecondaryFrame("999_999_999"));
    }

    [Fact]
    public void FrameCountIsRateTimesLengthRounded()
    {
        // 7.967 s at 30 fps is 239.01 frames, which rounds to 239.
        Assert.Equal(239, constant.GetModelFrameInfo("101_002_002").GetFrameCount());
        ModelFrameInfo info = constant.GetModelFrameInfo("102_003_001");
        // This model runs at 24 fps, not 30.
        Assert.Equal(24, info.GetFrameRate());
        Assert.Equal(269, info.GetFrameCount());
    }

    static BookmarkData Sample()
    {
        // The background is 49, 77 and 121 out of 255, which in hex is 31, 4D and 79, hence
        // #314D79 below.
        return new BookmarkData
        {
            DataName = "view", ObjectId = "101_002_002", headerColor = "#112233", headerImage = "header_bone",
            CameraTransform = new Vector3(0.5f, -1.25f, 2), CameraRotation = new Vector3(30, 45, 0), CameraZoom = 0.025f,
            ImageData = new byte[] { 1, 2, 3, 250 }, BackgroundColor = new Color(49 / 255f, 77 / 255f, 121 / 255f),
            hiddenParts = "Skin,Text01", currentAnimationState = 0.5f, SelectedMeshName = "demo"
        };
    }

    [Fact]
    public void BookmarkSurvivesItsJson()
    {
        BookmarkData read = new BookmarkData(Sample().ToJSON());
        Assert.Equal("view", read.DataName);
        Assert.Equal("101_002_002", read.ObjectId);
        Assert.Equal("#112233", read.headerColor);
        Assert.Equal("header_bone", read.headerImage);
        Assert.Equal(new Vector3(0.5f, -1.25f, 2), read.CameraTransform);
        Assert.Equal(new Vector3(30, 45, 0), read.CameraRotation);
        Assert.Equal(0.025f, read.CameraZoom);
        Assert.Equal(new byte[] { 1, 2, 3, 250 }, read.ImageData);
        Assert.Equal("#314D79", ColorDialog.ColorToHex(read.BackgroundColor));
        // Exact equality shows that the colour survives the trip without loss, not just after
        // rounding to hex.
        Assert.Equal(Sample().BackgroundColor, read.BackgroundColor);
        Assert.Equal("Skin,Text01", read.hiddenParts);
        Assert.Equal(0.5f, read.currentAnimationState);
    }

    [Fact]
    public void MissingHeaderImageGivesRedHeaderAndNoHiddenParts()
    {
        Dictionary<string, object> json = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Sample().ToJSON());
        // Without HeaderImage the constructor falls back to a #FF0000 header and leaves
        // hiddenParts null.
        json.Remove("HeaderImage");
        BookmarkData read = new BookmarkData(MiniJSON.Json.Serialize(json));
        Assert.Equal("#FF0000", read.headerColor);
        Assert.Null(read.hiddenParts);
    }

    [Fact]
    public void MissingRequiredKeyThrows()
    {
        Dictionary<string, object> json = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Sample().ToJSON());
        // ObjectId is required; reading it from the parsed dictionary throws when the key is
        // absent.
        json.Remove("ObjectId");
        Assert.Throws<KeyNotFoundException>(() => new BookmarkData(MiniJSON.Json.Serialize(json)));
    }
}
