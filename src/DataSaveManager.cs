/*
 * Loads a list of named camera presets from one of two JSON text assets and applies the preset
 * whose name matches a model to the scene's CameraManager. Start fills the list, so it must run
 * before CheckGameObject is called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ModelData
{
    public string DataName;
    public Vector3 CameraTransform;
    public Vector3 CameraRotation;
    public float CameraZoom;

    public ModelData(string dataName, Vector3 ct, Vector3 cr, float cz)
    {
        DataName = dataName;
        CameraTransform = ct;
        CameraRotation = cr;
        CameraZoom = cz;
    }

}

[Serializable]
public class ModelDataList
{
    [DataMember]
    public List<ModelData> data;
}

public class DataSaveManager : MonoBehaviour
{
    public GameObject debugText;
    private Text debugTextDetails;
    public TextAsset JsonFilePC;
    public TextAsset JsonFileSP;
    private ModelDataList modelDataList;

    // Start is called before the first frame update
    void Start()
    {
        debugTextDetails = debugText.GetComponentInChildren<Text>();
        // A positive RootID selects the SP asset. Zero or a negative value selects the PC asset.
        if (SceneInformation.RootID > 0)
        {
            modelDataList = JsonUtility.FromJson<ModelDataList>(JsonFileSP.text);
        }
        else
        {
            modelDataList = JsonUtility.FromJson<ModelDataList>(JsonFilePC.text);
        }
    }

    private string saveDirPath
    {
        get
        {
            return Application.persistentDataPath + "/saveData/modelData";
        }
    }

    public void SaveTOJson() { }

    /// <summary>
    /// Returns false once a preset with exactly this name is found and applied: the camera is
    /// reset, the three values are set, then UpdateCamera runs. Returns true when no preset
    /// matches. Only the first match is used.
    /// </summary>
    public bool CheckGameObject(string name)
    {
        CameraManager cameraManager = UnityEngine.Object.FindObjectOfType<CameraManager>();
        foreach (var modelData in modelDataList.data)
        {
            if (modelData.DataName.Equals(name))
            {
                cameraManager.Reset();
                cameraManager.CameraTransform = modelData.CameraTransform;
                cameraManager.CameraRotation = modelData.CameraRotation;
                cameraManager.CameraZoom = modelData.CameraZoom;
                cameraManager.UpdateCamera();
                return false;
            }
        }
        return true;
    }
}
