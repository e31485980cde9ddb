/*
 * Component that sets its bound slider's value to a given zoom.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoomControll : MonoBehaviour
{
    public Slider zoomSlider;

    public void setZoom(int zoom)
    {
        zoomSlider.value = zoom;
    }
}
