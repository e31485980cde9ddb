/*
 * Holds one static flag, showDetail, which defaults to true.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogControl : MonoBehaviour
{

    public static bool showDetail = true;

}
