// The host's part: builds in code the scenes that Unity would load from the editor's scene files,
// binding each script's public fields to the scene's objects and each button to its handler.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared registries that every scene builder fills and Program reads by name; they live for the
/// whole run.
/// </summary>
public static class Scenes
{
    /// <summary>The buttons of the loaded scenes by name, each with what its click calls.</summary>
    public static readonly Dictionary<string, KeyValuePair<Button, Action>> Buttons = new Dictionary<string, KeyValuePair<Button, Action>>();

    /// <summary>The objects of the loaded scenes by name, inactive ones included.</summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    public static void Register()
    {
        // The title and SP builders empty the registries first. SceneMainPC adds to them without
        // clearing, so entries from the scene that loaded it stay unless a new object takes the
        // same name.
        Engine.Scenes["SceneTitlePC"] = () => { Clear(); BuildTitle(); };
        Engine.Scenes["SceneFirstSP"] = () => { Clear(); BuildFirstSP(); };
        Engine.Scenes["SceneMainPC"] = BuildMain;
    }

    static void Clear()
    {
        Buttons.Clear();
        Objects.Clear();
    }

    /// <summary>
    /// Components are added in the order given, and the object is registered under its name before
    /// it is returned.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        foreach (Type type in components) go.AddComponent(type);
        Objects[name] = go;
        return go;
    }

    static T Make<T>(string name, GameObject parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    static Button MakeButton(string name, GameObject parent, Action onClick)
    {
        // An Image is added before the Button. The registered action, not any listener on the
        // Button, is what Program.Click runs.
        Button button = Make(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        Buttons[name] = new KeyValuePair<Button, Action>(button, onClick);
        return button;
    }

    static void BuildTitle()
    {
        GameObject canvas = Make("TitleCanvas", null);
        // Main's public fields are set by hand, as a scene file would bind them.
        Main main = canvas.AddComponent<Main>();
        main.BgPanel = Make("BgPanel", canvas, typeof(CanvasRenderer));
        main.TitlePanel = Make("TitlePanel", canvas, typeof(CanvasGroup));
        main.loadingBar = Make<Slider>("LoadingBar", main.TitlePanel);
        main.progressText = Make<Text>("ProgressText", main.TitlePanel);
    }

    static void BuildFirstSP()
    {
        FirstScreenSP firstScreen = Make<FirstScreenSP>("FirstScreen", null);
        for (int i = 0; i < 3; i++)
        {
            // A fresh copy for each pass: the loop variable is shared, so without the copy all
            // three lambdas would read 3 after the loop. With the copy, Root0, Root1 and Root2
            // pass 0, 1 and 2.
            int root = i;
            MakeButton("Root" + i, firstScreen.gameObject, () => firstScreen.OnClickRoot(root));
        }
        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(CameraDragMove));
        // The tag lets Camera.main pick this camera; z = −10 puts it in front of the origin.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
    }

    static void BuildMain()
    {
        GameObject camera = Make("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        CameraManager cameraManager = camera.AddComponent<CameraManager>();
        // The camera's debug text is a separate object from the shared DebugText that
        // DataSaveManager and the controller both write to.
        cameraManager.debugText = Make("CameraDebugText", null, typeof(Text));

        GameObject debugText = Make("DebugText", null, typeof(Text));
        DataSaveManager dataSaveManager = Make<DataSaveManager>("DataSaveManager", null);
        dataSaveManager.debugText = debugText;
        // Each asset comes from the Resources folder beside the assembly; a missing file leaves
        // the field null.
        dataSaveManager.JsonFilePC = Resources.Load<TextAsset>("data/ModelDataPC");
        dataSaveManager.JsonFileSP = Resources.Load<TextAsset>("data/ModelDataSP");

        GameObject canvas = Make("Canvas", null);
        ZoomControll zoom = Make<ZoomControll>("Zoom", canvas);
        zoom.zoomSlider = Make<Slider>("ZoomSlider", zoom.gameObject);
        Make<SelectionManager>("View", canvas);
        Menu menu = Make<Menu>("Menu", canvas);
        menu.textItem = Make("TextItem", menu.gameObject);
        // The text item starts hidden, and Describe reports it as hidden until something activates
        // it.
        menu.textItem.SetActive(false);

        GameObjectController controller = Make<GameObjectController>("GameObjectController", null);
        controller.debugText = debugText;
        controller.controlBtn = Make("ControlButtons", canvas);
        controller.animationControllerButtons = Make("AnimationButtons", controller.controlBtn);
        controller.panelPlayButtons = Make("PlayButtons", controller.animationControllerButtons);
        controller.buttonPlay = MakeButton("Play", controller.panelPlayButtons, () => controller.PlayAnimation()).gameObject;
        controller.buttonPause = MakeButton("Pause", controller.panelPlayButtons, controller.PauseAnimation).gameObject;
        MakeButton("Stop", controller.panelPlayButtons, controller.StopAnimation);
        controller.panelSecondaryButtons = Make("SecondaryButtons", controller.animationControllerButtons);
        // The frame is computed at click time from the current Constant.GameObjectID, so it
        // follows whichever model is open; the panel holding the button starts inactive.
        controller.buttonSecondary = MakeButton("Secondary", controller.panelSecondaryButtons,
            () => controller.GoToFrame(new Constant().GetModelSecondaryFrame(Constant.GameObjectID))).gameObject;
        controller.panelSecondaryButtons.SetActive(false);
        MakeButton("ResetAll", controller.controlBtn, controller.ResetAll);
        MakeButton("ResetCamera", controller.controlBtn, controller.ResetCamera);
        MakeButton("ShowParts", controller.controlBtn, controller.ShowUserSelectedModels);
        MakeButton("BoneApp", controller.controlBtn, controller.ShowBoneApp);

        controller.textDialog = Make("TextDialog", canvas);
        controller.headerBar = Make("HeaderBar", controller.textDialog, typeof(Image));
        controller.imageTitle = Make("ImageTitle", controller.headerBar, typeof(Image));
        controller.textSubtitle = Make("Subtitle", controller.headerBar, typeof(Text));
        controller.btnArrow = MakeButton("Arrow", controller.headerBar, controller.ExpandTextDialog).gameObject;
        controller.bodyBackground = Make("Body", controller.textDialog);
        controller.textDetails = Make("Details", controller.bodyBackground, typeof(Text));
        // Deactivated only after its children are built and registered, so Describe omits the text
        // panel until something shows it.
        controller.textDialog.SetActive(false);

        BookmarkDialog dialog = Make<BookmarkDialog>("BookmarkDialog", canvas);
        dialog.ListBase = Make("ListBase", dialog.gameObject);
        // UserData lists with false and PresetData with true.
        dialog.UserDataButton = MakeButton("UserData", dialog.gameObject, () => dialog.UpdateItemList(false));
        dialog.PresetDataButton = MakeButton("PresetData", dialog.gameObject, () => dialog.UpdateItemList(true));
        dialog.OpenButton = MakeButton("Open", dialog.gameObject, dialog.Load);
        dialog.DeleteButton = MakeButton("Delete", dialog.gameObject, dialog.Delete);
        MakeButton("DeleteAll", dialog.gameObject, dialog.DeleteAllData);
        dialog.jsonFileLebel3 = Resources.Load<TextAsset>("data/ModelLebel3");
        // The load dialog, and below it the save dialog, start inactive; the Load and Save buttons
        // on the canvas open them.
        dialog.gameObject.SetActive(false);

        dialog.SaveDialog = Make<SaveDialog>("SaveDialog", canvas);
        dialog.SaveDialog.TextInput = Make<InputField>("NameInput", dialog.SaveDialog.gameObject);
        dialog.SaveDialog.ErrorMessageText = Make<Text>("ErrorMessage", dialog.SaveDialog.gameObject);
        MakeButton("SaveOK", dialog.SaveDialog.gameObject, dialog.OnSaveButonClick);
        dialog.SaveDialog.gameObject.SetActive(false);

        MakeButton("Save", canvas, dialog.OpenSaveDialog);
        MakeButton("Load", canvas, dialog.OpenLoadDialog);
    }
}
