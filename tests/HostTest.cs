using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as the host does, with its own data folder, and drives it by typed lines.</summary>
public abstract class HostTest
{
    protected readonly string SaveDir;

    protected HostTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "bone-viewer-tests", Guid.NewGuid().ToString());
        SaveDir = Path.Combine(Application.persistentDataPath, "saveData");
    }

    /// <summary>The PC build with the main scene loaded, or the SP build's first screen.</summary>
    protected string Start(bool sp = false)
    {
        string output = Program.Start(sp);
        return sp ? output : Run("frames 5");
    }

    protected string Run(params string[] lines)
    {
        string output = null;
        foreach (string line in lines) output = Program.Execute(line);
        return output;
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static GameObject Model { get { return Find<GameObjectController>().getCurrentObject(); } }

    protected static bool Shown(string part)
    {
        return Model.GetComponentsInChildren<Transform>().Any(t => t.name == part);
    }

    protected static string DebugText { get { return Scenes.Objects["DebugText"].GetComponent<UnityEngine.UI.Text>().text; } }

    /// <summary>Opens the load dialog on the presets and loads row i.</summary>
    protected string OpenPreset(int row)
    {
        return Run("click Load", "click PresetData", "row " + row, "click Open");
    }

    /// <summary>The index of the load dialog's row with this label.</summary>
    protected static int Row(string label)
    {
        return Scenes.Objects["ListBase"].transform.Cast<Transform>().ToList()
            .FindIndex(t => t.GetComponent<BookmarkListItem>().TextLabel.text == label);
    }
}
