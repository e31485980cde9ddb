using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ModelLebel2Array
{
    /// <summary>
    /// Field names must match the JSON keys read by JsonUtility.
    /// </summary>
    public ModelLebel2[] models;
}

[Serializable]
public class ModelLebel3Array
{
    /// <summary>
    /// Field names must match the JSON keys read by JsonUtility.
    /// </summary>
    public ModelLebel3[] models;
}

/// <summary>
/// An entry of the level-2 list. Nothing reads its members.
/// </summary>
[Serializable]
public class ModelLebel2
{
}

/// <summary>
/// An entry of the level-3 list: the model id, its title and its text.
/// </summary>
[Serializable]
public class ModelLebel3
{
    public string model;
    public string title;
    public string text;
}

public class Menu : MonoBehaviour
{
    public GameObject textItem;

    public void showTextItem()
    {
        textItem.SetActive(true);
    }
}
