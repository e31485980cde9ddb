/*
 * Saves and restores viewer snapshots as JSON text files in a saveData folder under the app's
 * persistent data path, and lists them as selectable rows. Save collects several values from
 * GameObjectController, CameraManager and Constant: the model id, animation time, hidden parts,
 * camera pose, zoom, background color and a JPEG preview. It then writes name.txt unless a file
 * with that name already exists. UpdateItemList rebuilds the rows from the saved files (oldest
 * first) or from preset text assets in Resources. A row click sets SelectedItem, and Load applies
 * that row's data to the controller and camera, then hides the dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class BookmarkDialog : MonoBehaviour
{
    public GameObject ItemPrefab;
    public Button DeleteButton;
    public Button OpenButton;
    public GameObject ListBase;
    public SaveDialog SaveDialog;

    public Button UserDataButton;
    public Button PresetDataButton;

    /// <summary>
    /// Parsed on each Load into the model table whose entries are matched against a bookmark's
    /// ObjectId.
    /// </summary>
    public TextAsset jsonFileLebel3;
    private ModelLebel3Array modelLebel3Array;


    /// <summary>
    /// Backing field for SelectedItem; assigning it directly skips the unhighlighting and button
    /// updates that the property setter performs.
    /// </summary>
    public BookmarkListItem _selectedItem;
    public BookmarkListItem SelectedItem
    {
        get
        {
            return _selectedItem;
        }

        // Only the previous row's highlight is cleared here; the clicked row highlights itself
        // afterward, and Delete and Open stay enabled only while some row is selected.
        set
        {
            if (_selectedItem != null)
            {
                _selectedItem.Selected = false;
            }
            _selectedItem = value;
            DeleteButton.enabled = (_selectedItem != null);
            OpenButton.enabled = (_selectedItem != null);
        }
    }
    private string saveDirPath
    {
        get
        {
            return Application.persistentDataPath + "/saveData";
        }
    }
    public void OpenSaveDialog()
    {
        SaveDialog.gameObject.SetActive(true);
        // Pre-fills a 12-digit name made of two-digit year, month, day, hour, minute and second,
        // which the user can keep or edit.
        SaveDialog.TextInput.text = DateTime.Now.ToString("yyMMddHHmmss");
        SaveDialog.ErrorMessageText.text = "";
    }
    public void OpenLoadDialog()
    {
        // The folder is created first because GetBookmarkDataFilePaths enumerates it with
        // DirectoryInfo.GetFiles, which throws when the folder does not exist.
        if (!Directory.Exists(saveDirPath))
        {
            Directory.CreateDirectory(saveDirPath);
        }
        gameObject.SetActive(true);
        print("OpenLoadDialog");
        UpdateItemList(false);
        SelectedItem = null;
        SwitchDataButtonsHighlight(false);
        gameObject.SetActive(true);

    }

    /// <summary>
    /// Tints the active source button pink (1, 0.75, 0.75) and the other white; true marks the
    /// preset button as active.
    /// </summary>
    public void SwitchDataButtonsHighlight(bool isPresetData)
    {
        UserDataButton.image.color = (isPresetData ? Color.white : new Color(1, 0.75f, 0.75f));
        PresetDataButton.image.color = (!isPresetData ? Color.white : new Color(1, 0.75f, 0.75f));
    }

    /**
     * Save Button(in SaveDialog) on click.
     */
    public void OnSaveButonClick()
    {
        // On failure the save dialog stays open so the message Save wrote into it remains visible.
        if (Save())
        {
            SaveDialog.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Returns false with a message in the dialog for an empty name, a name containing a character
    /// the OS forbids in file names, a name already used by a file, or a write error; returns true
    /// once the JSON is written.
    /// </summary>
    public bool Save()
    {
        string file_name = SaveDialog.TextInput.text;
        if (file_name == null || file_name.Length == 0)
        {
            SaveDialog.ErrorMessageText.text = "保存名を入力してください";
            return false;
        }
        // Each forbidden character is checked on its own and any single match rejects the name,
        // e.g. the slash in "a/b".
        char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        foreach (var c in invalidFileNameChars)
        {
            if (file_name.Contains(c.ToString()))
            {
                SaveDialog.ErrorMessageText.text = "使用できない文字列が含まれています";
                return false;
            }
        }


        // save
        string DataFileName = file_name + ".txt";

        BookmarkData data = new BookmarkData();

        data.DataName = file_name;
        data.ObjectId = Constant.GameObjectID;
        data.levelMethodIndex = 0;



        GameObjectController controller = GameObject.FindObjectOfType<GameObjectController>();
        data.currentGameObject = controller.getCurrentObject();
        // A normalized time of 1 or more is stored as 0.98, so an animation at or past its end is
        // saved just before its final frame.
        if (controller.getCurrentNormalizedTime() >= 1)
        {
            data.currentAnimationState = 0.98f;
        }
        else
        {
            data.currentAnimationState = controller.getCurrentNormalizedTime();

        }
        // Load reads this back either as one id or as a comma-separated list of ids to hide.
        data.hiddenParts = controller.getUserSelectedModels();

        CameraManager cameraManager = GameObject.FindObjectOfType<CameraManager>();
        data.CameraTransform = cameraManager.CameraTransform;
        data.CameraRotation = cameraManager.CameraRotation;
        data.CameraZoom = cameraManager.CameraZoom;
        data.BackgroundColor = Camera.main.backgroundColor;
        data.headerColor = Constant.GameObjectHeaderColor;
        data.headerImage = Constant.GameObjectHeaderImage;

        // Renders the main camera into a 256x256 texture whose JPEG bytes at quality 80 become the
        // row's preview image.
        Texture2D captured_image = cameraManager.CaptureScreen();
        data.ImageData = captured_image.EncodeToJPG(80);

        data.SelectedMeshName = "demo";

        // save
        if (!Directory.Exists(saveDirPath))
        {
            Directory.CreateDirectory(saveDirPath);
        }
        // An existing name is refused rather than overwritten; the check runs after the capture,
        // so a refused save has still rendered a frame.
        if (File.Exists(saveDirPath + "/" + DataFileName))
        {
            SaveDialog.ErrorMessageText.text = "既に同じデータ名が使われています";
            return false;
        }
        try
        {
            // Any exception from the write is reported with the same generic system-error message.
            File.WriteAllText(saveDirPath + "/" + DataFileName, data.ToJSON());
            print(saveDirPath);
        }
        catch (Exception)
        {
            SaveDialog.ErrorMessageText.text = "システムエラーが発生しました";
            return false;
        }

        return true;
    }

    public void Load()
    {
        // Load expects a selected row, since its properties are read right after the model table
        // is parsed.
        modelLebel3Array = JsonUtility.FromJson<ModelLebel3Array>(jsonFileLebel3.text);

        if (SelectedItem.IsInvalid)
        {
            print("Invalid");
            return;
        }
        BookmarkData data = SelectedItem.Data;

        print("Hidden Parts are : " + data.hiddenParts);

        GameObjectController controller = GameObject.FindObjectOfType<GameObjectController>();

        foreach (var m in modelLebel3Array.models)
        {

            // ObjectId is concatenated with an empty string so it compares as text with the
            // entry's model name; the first match wins, and if none matches, the current model is
            // kept.
            if (m.model.Equals(data.ObjectId + ""))
            {

                controller.LoadDynamicModel(m.model, m.title, m.text, data.headerColor, data.headerImage);

                // ResetAll runs before SetFrame so the saved animation position is applied after
                // the reset instead of being cleared by it.
                controller.ResetAll();
                controller.SetFrame(data.currentAnimationState);


                break;
            }
        }

        // Parts are hidden only after the model is loaded and reset; "a,b" hides a and then b, and
        // a value without commas is passed as a single id.
        if (data.hiddenParts != null && data.hiddenParts.Trim().Length > 0)
        {
            if (data.hiddenParts.Contains(","))
            {
                string[] ids = data.hiddenParts.Split(',');
                foreach (string id in ids)
                {
                    controller.HideBoneOnDoubleClick(id);
                }
            }
            else
            {
                controller.HideBoneOnDoubleClick(data.hiddenParts);
            }
        }

        CameraManager cameraManager = GameObject.FindObjectOfType<CameraManager>();
        // Reset clears any leftover temporary drag offsets before the saved pose is copied in;
        // UpdateCamera then applies that pose to the transform.
        cameraManager.Reset();
        cameraManager.CameraTransform = data.CameraTransform;
        cameraManager.CameraRotation = data.CameraRotation;
        cameraManager.CameraZoom = data.CameraZoom;
        Camera.main.backgroundColor = data.BackgroundColor;
        cameraManager.UpdateCamera();

        // UI
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Deletes every .txt file in the save folder, then rebuilds the list of user rows.
    /// </summary>
    public void DeleteAllData()
    {
        string[] files = this.GetBookmarkDataFilePaths();
        foreach (var file_path in files)
        {
            File.Delete(file_path);
        }
        this.UpdateItemList(false);
        this.SelectedItem = null;
    }
    public void Delete()
    {

        // Preset rows have a null DataPath, so this guard keeps them from being deleted.
        if (SelectedItem == null || SelectedItem.DataPath == null || SelectedItem.DataPath.Length <= 0)
        {
            return;
        }
        File.Delete(SelectedItem.DataPath);

        this.UpdateItemList(false);
        this.SelectedItem = null;
    }
    /// <summary>
    /// Returns the full paths of .txt files directly inside the save folder, sorted by creation
    /// time from oldest to newest.
    /// </summary>
    private string[] GetBookmarkDataFilePaths()
    {
        DirectoryInfo directory = new DirectoryInfo(saveDirPath);
        FileInfo[] info = directory.GetFiles("*.txt", SearchOption.TopDirectoryOnly);

        Array.Sort(info, delegate (FileInfo a, FileInfo b)
        {
            return a.CreationTime.CompareTo(b.CreationTime);
        });

        List<string> StrNames = new List<string>();
        foreach (FileInfo f in info)
        {//List<string> 配列に直接insertすると失敗します
            StrNames.Add(f.FullName);
        }
        return StrNames.ToArray();
    }

    /// <summary>
    /// Rebuilds the list with one row per saved user file, or one per text asset under
    /// Resources/preset; only user rows receive the DataPath that Delete needs.
    /// </summary>
    public void UpdateItemList(bool isPreset)
    {
        int length = 0;

        foreach (Transform n in ListBase.transform)
        {
            // Destroy takes effect at the end of the frame, so the old rows are still children
            // while the new rows are being added.
            Destroy(n.gameObject);
        }

        Func<string, BookmarkListItem> generate_item_from_json = (string jsonData) =>
        {
            print("My Json Data ---> " + jsonData);

            GameObject new_object = Instantiate(Resources.Load("UI/BookmarkListItem"), Vector3.zero, Quaternion.identity) as GameObject;

            new_object.transform.SetParent(ListBase.transform);
            // SetParent keeps the world transform by default, which can change the local scale
            // under a scaled parent, so the scale is reset to 1.
            new_object.transform.localScale = new Vector3(1, 1, 1);
            BookmarkListItem item = new_object.GetComponent<BookmarkListItem>();

            try
            {
                item.SetData(new BookmarkData(jsonData));
            }
            catch (Exception)
            {
                // If the JSON can't be read or SetData throws, the row still appears but is marked
                // invalid, and Load ignores it.
                item.IsInvalid = true;
                item.TextLabel.text = "-";
            }
            return item;
        };

        if (!isPreset)
        {
            string[] files = this.GetBookmarkDataFilePaths();
            foreach (var file_path in files)
            {
                string jsonData = File.ReadAllText(file_path);
                BookmarkListItem item = generate_item_from_json(jsonData);

                if (item != null)
                {
                    item.DataPath = file_path;
                    length++;
                }
            }
        }
        else
        {
            // Each asset found under Resources/preset is read as a TextAsset and its text is
            // parsed as bookmark JSON.
            UnityEngine.Object[] presetFiles = Resources.LoadAll("preset");
            foreach (TextAsset presetFile in presetFiles)
            {
                BookmarkListItem item = generate_item_from_json(presetFile.text);
                if (item != null) { 
                    item.DataPath = null;
                }
            }
        }

        SelectedItem = null;
        SwitchDataButtonsHighlight(isPreset);
    }
}
