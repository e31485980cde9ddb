/*
 * Component holding a save dialog's name input field and error text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveDialog : MonoBehaviour
{
    public InputField TextInput;
    public Text ErrorMessageText;
}
