/*
 * Applies a saved slider value to both touch pad axis speeds at start; SensitivityBt copies the
 * slider to both speeds, a static field and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;


public class SensitivityChange : MonoBehaviour
{
    public ETCTouchPad axis;
    public static float sensitive;
    public Slider sensitSlide;
    void Start()
    {
        // GetFloat returns 0 when nothing is saved, and the slider clamps that to its range; the
        // axes then read the clamped slider value.
        sensitSlide.value = PlayerPrefs.GetFloat("senitivity");
        axis.axisX.speed = sensitSlide.value;
        axis.axisY.speed = sensitSlide.value; 
    }
    public void SensitivityBt()
    {
        axis.axisX.speed = sensitSlide.value;
        axis.axisY.speed = sensitSlide.value;
        sensitive = sensitSlide.value;
        PlayerPrefs.SetFloat("senitivity", sensitSlide.value);
    }
}
