/*
 * Holds one saved view state (camera position, rotation and zoom, a thumbnail image, colors,
 * selected mesh, scene, animation state and hidden-part data) and converts it to and from a JSON
 * string through MiniJSON. The string constructor reads back most of the keys that ToJSON writes,
 * parsing numbers from their string form. GetImage turns the stored image bytes back into a
 * texture.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using MiniJSON;

[Serializable]
public class BookmarkData
{
    public GameObject currentGameObject;
    public string DataName;
    public string ObjectId;

    public Vector3 CameraTransform;
    public Vector3 CameraRotation;
    public float CameraZoom;
    public byte[] ImageData;
    public Color BackgroundColor;
    // 記事のヘッダカラーと背景
    public string headerColor;
    public string headerImage;
    
    public float currentAnimationState = 0f;
    public string SelectedMeshName;

    public string CurrentScene;

    public int levelMethodIndex;

    public string hiddenParts;

    public BookmarkData() { }
    public BookmarkData(string jsonText)
    {
        // Any required key missing from the parsed dictionary makes its indexer throw, so the
        // constructor fails for incomplete input.
        Dictionary<string, object> json = (Dictionary<string, object>)Json.Deserialize(jsonText);

        this.DataName = (string)json["DataName"];
        this.ObjectId = (string)json["ObjectId"];
        
        // If one of these three keys is missing, the indexer throws and the catch runs; values
        // read before the failing key stay, then headerColor falls back to "#FF0000" and
        // hiddenParts to null.
        try
        {
            this.headerColor = (string)json["HeaderColor"];
            this.headerImage = (string)json["HeaderImage"];
            this.hiddenParts = (string)json["hiddenParts"];
        } 
        catch(Exception)
        {
            this.headerColor = "#FF0000";
            this.hiddenParts = null;
        }

        // Going through ToString lets int.Parse accept the value whether MiniJSON produced a
        // number or a string.
        this.levelMethodIndex = int.Parse(json["levelMethodIndex"].ToString());

        // Expects a list of at least three entries, each parsed from its string form, which
        // matches how ToJSON writes vectors.
        Func<object, Vector3> vector3Deserializer = v =>
        {
            List<object> vector = (List<object>)v;
            return new Vector3(float.Parse(vector[0].ToString()),
                               float.Parse(vector[1].ToString()),
                               float.Parse(vector[2].ToString()));
        };
        this.CameraTransform = vector3Deserializer(json["CameraTransform"]);
        this.CameraRotation = vector3Deserializer(json["CameraRotation"]);
        this.CameraZoom = float.Parse(json["CameraZoom"].ToString());
        // Reverses the Base64 encoding that ToJSON applies to the image bytes.
        this.ImageData = Convert.FromBase64String((string)json["ImageData"]);
        this.BackgroundColor = ColorDialog.HexToColor(json["BackgroundColor"].ToString());

        // CurrentScene is not read from the JSON; it is taken from the active scene only when a
        // mesh name is present, and otherwise stays null.
        if (json.ContainsKey("SelectedMeshName") && json["SelectedMeshName"] != null)
        {
            this.SelectedMeshName = json["SelectedMeshName"].ToString();
            this.CurrentScene = SceneManager.GetActiveScene().name;
        } 

        this.currentAnimationState = float.Parse(json["currentAnimationState"].ToString());
    }

    public string ToJSON()
    {
        // Components are stored as strings so the constructor's float.Parse can read them back.
        Func<Vector3, object> vector3Serializer = v => new object[]
        {
                v.x.ToString(), v.y.ToString(), v.z.ToString()
        };
        Dictionary<string, object> json = new Dictionary<string, object>()
        {
            {"DataName", this.DataName},
            {"ObjectId", this.ObjectId},
            {"HeaderColor", this.headerColor},
            {"HeaderImage", this.headerImage},
            {"CameraTransform", vector3Serializer(this.CameraTransform)},
            {"CameraRotation", vector3Serializer(this.CameraRotation)},
            {"CameraZoom", this.CameraZoom.ToString()},
            {"ImageData", Convert.ToBase64String(this.ImageData)},
            {"BackgroundColor", ColorDialog.ColorToHex(this.BackgroundColor)},
            {"SelectedMeshName", this.SelectedMeshName},
            {"CurrentScene", this.CurrentScene},
            {"levelMethodIndex", this.levelMethodIndex},
            {"currentGameObject", this.currentGameObject},
            {"currentAnimationState", this.currentAnimationState},
            {"hiddenParts", this.hiddenParts}
        };
        return Json.Serialize(json);
    }

    public Texture2D GetImage()
    {
        // The 120x120 size is only a starting size, because LoadImage resizes the texture to the
        // decoded image.
        Texture2D texture = new Texture2D(120, 120);
        texture.LoadImage(this.ImageData);
        return texture;
    }
}
