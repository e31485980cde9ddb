/*
 * Holds shared layout constants: an extra width for level-3 items and usage-page strings for PC
 * and SP.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutConstant
{
	public const float LEBEL3_WIDTH_EXTRA = 20.0f;
    public const string PC_URL = "https://www.anatomy-viewer.example/fracture/usage/pc/index.html";
    public const string SP_URL = "https://www.anatomy-viewer.example/fracture/usage/sp/index.html";

}
