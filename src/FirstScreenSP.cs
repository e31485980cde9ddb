/*
 * Stores the chosen root index for the next scene, then loads SceneMainPC.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstScreenSP : MonoBehaviour
{

    public void OnClickRoot(int index)
    {
        SceneInformation.RootID = index;
        SceneManager.LoadScene("SceneMainPC");
    }

}
