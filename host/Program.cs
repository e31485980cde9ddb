// The start: does the host's part that Unity would do. It loads the first scene, runs the frame
// loop and turns typed lines into the input a user gives, then prints what the user would see.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Centre of the 1920 × 1080 screen, (960, 540, 0). Pointer events start here, so a ray from it
    /// leaves the camera's own position along its view.
    /// </summary>
    static readonly Vector3 ScreenCentre = new Vector3(Camera.ScreenWidth / 2f, Camera.ScreenHeight / 2f, 0);

    /// <summary>
    /// Printed once at the start, and returned by Execute for a line whose first word is not a
    /// known command.
    /// </summary>
    public const string Usage = "lines: frames N | click BUTTON | type TEXT | row I | dclick-row I | "
        + "drag left|middle|right DX DY [PART] | wheel N | pinch DX | press PART | dclick PART | quit";

    public static void Main(string[] args)
    {
        // A first argument of exactly "sp" starts the SP build; any other argument, or none,
        // starts the PC title scene.
        Console.WriteLine(Start(args.Length > 0 && args[0] == "sp"));
        Console.WriteLine(Usage);
        string line;
        // The loop ends at the end of input or on a line that is "quit" once trimmed; every other
        // line is echoed with "> " and then carried out.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Execute(line));
        }
    }

    /// <summary>Loads the title scene of the PC build, or the first screen of the SP build.</summary>
    public static string Start(bool sp)
    {
        Scenes.Register();
        // Touches left by an earlier Start are dropped, and the chosen root goes back to 0, so a
        // second Start begins from the same state as the first.
        Input.touches.Clear();
        SceneInformation.RootID = 0;
        SceneManager.LoadScene(sp ? "SceneFirstSP" : "SceneTitlePC");
        // One frame runs so the new scene has been through a frame before it is described.
        Engine.Frame();
        return Describe();
    }

    /// <summary>Carries out one typed line, then runs a frame and tells what is seen.</summary>
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The text after the first word and one separator, keeping inner spaces: "type My save"
        // gives "My save". A line holding only the command gives "".
        string rest = line.Trim().Length > words[0].Length ? line.Trim().Substring(words[0].Length + 1) : "";
        try
        {
            switch (words[0])
            {
                case "frames":
                    // This runs N − 1 frames, and the frame after the switch makes N. For example,
                    // "frames 3" runs 2 here plus 1 = 3; "frames 1" or "frames 0" runs only the
                    // closing frame.
                    for (int i = 1; i < int.Parse(words[1]); i++) Engine.Frame();
                    break;
                case "click":
                    Click(rest);
                    break;
                case "type":
                    // The input's text is replaced whole; no key events are sent.
                    Scenes.Objects["NameInput"].GetComponent<InputField>().text = rest;
                    break;
                case "row":
                case "dclick-row":
                    // "row" sends one click; "dclick-row" sends two, with click counts 1 then 2.
                    ClickRow(int.Parse(words[1]), words[0] == "row" ? 1 : 2);
                    break;
                case "drag":
                    // The optional fifth word names a part of the open model; Part throws when no
                    // such part is shown, and the catch below reports it.
                    Drag(words[1], float.Parse(words[2]), float.Parse(words[3]), words.Length > 4 ? Part(words[4]) : null);
                    break;
                case "wheel":
                    // Outside the main scene there is no CameraManager, so this throws and the
                    // catch reports it.
                    FindObjectOfType<CameraManager>().Scroll(new PointerEventData { scrollDelta = new Vector2(0, float.Parse(words[1])) });
                    break;
                case "pinch":
                    Pinch(float.Parse(words[1]));
                    break;
                case "press":
                case "dclick":
                    PressPart(Part(words[1]), words[0] == "press" ? 1 : 2);
                    break;
                default:
                    return Usage;
            }
        }
        catch (Exception e)
        {
            // The engine logs an exception from a handler and goes on.
            Console.WriteLine((e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message);
        }
        // Reached after the command and after a caught exception alike: one frame runs and the
        // screen is described.
        Engine.Frame();
        return Describe();
    }

    static T FindObjectOfType<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    static void Click(string name)
    {
        KeyValuePair<Button, Action> button;
        // A button counts as on the screen only if it is registered, still exists and is active in
        // the hierarchy; Describe lists buttons by the same test.
        if (!Scenes.Buttons.TryGetValue(name, out button) || button.Key == null || !button.Key.gameObject.activeInHierarchy)
        {
            Console.WriteLine("no button " + name + " on the screen");
        }
        else if (!button.Key.enabled)
        {
            Console.WriteLine(name + " is disabled");
        }
        else
        {
            // The action registered by Scenes.MakeButton is called directly, in place of a real
            // click.
            button.Value();
        }
    }

    static List<BookmarkListItem> Rows()
    {
        // Rows in the order of ListBase's children; the index is the same [i] that Describe
        // prints.
        return Scenes.Objects["ListBase"].transform.Cast<Transform>().Select(t => t.GetComponent<BookmarkListItem>()).ToList();
    }

    static void ClickRow(int index, int clicks)
    {
        for (int count = 1; count <= clicks; count++)
        {
            // The list is read again for each click, so the second click of a double goes to
            // whatever row is at the index by then.
            Rows()[index].OnPointerClick(new PointerEventData { clickCount = count });
        }
    }

    /// <summary>A part of the open model, found by name.</summary>
    static GameObject Part(string name)
    {
        GameObject model = FindObjectOfType<GameObjectController>().getCurrentObject();
        // GetComponentsInChildren includes the model's own transform, so the model is excluded,
        // and only its descendants can match; the first one by that name wins.
        GameObject part = model.GetComponentsInChildren<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g != model);
        if (part == null) throw new ArgumentException("no part " + name + " is shown");
        return part;
    }

    static void PressPart(GameObject part, int clicks)
    {
        // While the handlers run, the stub physics reports this part under the pointer; it is
        // reset afterwards so later raycasts hit nothing.
        Physics.objectUnderPointer = part;
        SelectionManager selection = FindObjectOfType<SelectionManager>();
        for (int count = 1; count <= clicks; count++)
        {
            PointerEventData data = new PointerEventData { position = ScreenCentre, clickCount = count };
            selection.OnPointerDown(data);
            // Each click is a down and then a click with counts 1, 2, and so on; SelectionManager
            // hides a part only on a count of 2 or more.
            selection.OnPointerClick(data);
        }
        Physics.objectUnderPointer = null;
    }

    /// <summary>Press, four moves a frame apart, release; the events go to the scene's view if it has one.</summary>
    static void Drag(string buttonName, float dx, float dy, GameObject part)
    {
        // Case-insensitive, so "left", "Middle" and "RIGHT" all parse; any other word throws, and
        // Execute reports it.
        PointerEventData.InputButton button = (PointerEventData.InputButton)Enum.Parse(typeof(PointerEventData.InputButton), buttonName, true);
        CameraManager cameraManager = FindObjectOfType<CameraManager>();
        SelectionManager selection = FindObjectOfType<SelectionManager>();
        PointerEventData data = new PointerEventData { button = button, position = ScreenCentre };
        // With a part given, SelectionManager's press records a hit; with none, the press misses.
        // Input is set as well, for code that polls the mouse during the frames.
        Physics.objectUnderPointer = part;
        Input.mousePosition = ScreenCentre;
        Input.mouseButtons[(int)button] = true;
        // In scenes without these components, the drag reaches only code that reads Input during
        // the frames.
        if (selection != null) selection.OnPointerDown(data);
        Engine.Frame();
        if (cameraManager != null) cameraManager.BeginDrag(data);
        for (int step = 1; step <= 4; step++)
        {
            // Each step moves a quarter of the way: with dx = 100, x goes 985, 1010, 1035, 1060.
            Input.mousePosition = ScreenCentre + new Vector3(dx, dy, 0) * (step / 4f);
            data.position = Input.mousePosition;
            if (cameraManager != null) cameraManager.Drag(data);
            Engine.Frame();
        }
        if (cameraManager != null) cameraManager.EndDrag(data);
        Input.mouseButtons[(int)button] = false;
        Physics.objectUnderPointer = null;
    }

    /// <summary>Two fingers 200 px apart move to 200 + dx over four frames, then lift.</summary>
    static void Pinch(float dx)
    {
        // Five frames, steps 0 to 4. The second finger's x is 1060 + dx·step/4, so with dx = 40
        // the gap between the fingers grows from 200 to 240.
        for (int step = 0; step <= 4; step++)
        {
            Input.touches.Clear();
            Input.touches.Add(new Touch { position = new Vector2(ScreenCentre.x - 100, ScreenCentre.y) });
            Input.touches.Add(new Touch { position = new Vector2(ScreenCentre.x + 100 + dx * step / 4, ScreenCentre.y) });
            Engine.Frame();
        }
        Input.touches.Clear();
    }

    static string TextOf(string name)
    {
        // Line breaks become " | " and bars and spaces at the ends are cut: "a\nb\n" gives "a |
        // b".
        return Scenes.Objects[name].GetComponent<Text>().text.Replace("\n", " | ").Trim(' ', '|');
    }

    /// <summary>What a user would see: texts, camera, model parts, buttons and dialogs.</summary>
    public static string Describe()
    {
        StringBuilder s = new StringBuilder();
        // The loading line appears only while a ProgressText is registered and not null, which the
        // title scene provides.
        if (Scenes.Objects.ContainsKey("ProgressText") && Scenes.Objects["ProgressText"] != null)
        {
            s.AppendLine("loading: " + TextOf("ProgressText") + ", title alpha " + Scenes.Objects["TitlePanel"].GetComponent<CanvasGroup>().alpha.ToString("F2"));
        }
        Camera camera = Camera.main;
        if (camera != null)
        {
            s.AppendLine("camera: position " + camera.transform.position + ", rotation " + camera.transform.eulerAngles
                + ", zoom " + camera.orthographicSize.ToString("F4") + ", background " + ColorDialog.ColorToHex(camera.backgroundColor));
        }
        GameObjectController controller = FindObjectOfType<GameObjectController>();
        // Scenes without a GameObjectController (title and SP) are described by the loading and
        // camera lines alone.
        if (controller == null)
        {
            return s.ToString().TrimEnd();
        }
        s.AppendLine("debug: " + TextOf("DebugText") + " || " + TextOf("CameraDebugText"));
        GameObject model = controller.getCurrentObject();
        if (model != null)
        {
            s.AppendLine("model: " + model.name + ", parts shown: " + string.Join(" ", model.GetComponentsInChildren<Transform>().Where(t => t != model.transform).Select(t => t.name)));
        }
        if (Scenes.Objects["TextDialog"].activeInHierarchy)
        {
            // A body with a y scale of 0 is shown as "(collapsed)" in place of its text; an arrow
            // without a sprite prints no name.
            s.AppendLine("text panel: " + TextOf("Subtitle") + " / " + (Scenes.Objects["Body"].transform.localScale.y == 0 ? "(collapsed)" : TextOf("Details"))
                + ", header " + ColorDialog.ColorToHex(Scenes.Objects["HeaderBar"].GetComponent<Image>().color)
                + ", arrow " + Scenes.Objects["Arrow"].GetComponent<Image>().sprite?.name + ", menu text item " + (Scenes.Objects["TextItem"].activeInHierarchy ? "shown" : "hidden"));
        }
        s.AppendLine("buttons: " + string.Join(" ", Scenes.Buttons.Where(b => b.Value.Key != null && b.Value.Key.gameObject.activeInHierarchy)
            .Select(b => b.Key + (b.Value.Key.enabled ? "" : "(disabled)"))));
        if (Scenes.Objects["BookmarkDialog"].activeInHierarchy)
        {
            // Row numbers match the indexes used by the "row" and "dclick-row" commands.
            s.AppendLine("load dialog rows: " + string.Join(", ", Rows().Select((r, i) => "[" + i + "] " + r.TextLabel.text + (r.Selected ? " (selected)" : ""))));
        }
        if (Scenes.Objects["SaveDialog"].activeInHierarchy)
        {
            s.AppendLine("save dialog: name \"" + Scenes.Objects["NameInput"].GetComponent<InputField>().text + "\" " + TextOf("ErrorMessage"));
        }
        return s.ToString().TrimEnd();
    }
}
