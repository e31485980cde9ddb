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
