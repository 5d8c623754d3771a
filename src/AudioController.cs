/*
 * Keeps a toggle's sprite, its isOn state and an AudioSource's mute flag in step with the "Audio"
 * preference string. OnEnable reads the stored value, and AudioControl, when the toggle calls it,
 * writes it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour
{
    public Sprite On;
    public Sprite Off;
    public AudioSource audio;
    bool check;

    private void OnEnable()
    {
        // Any value other than exactly "On" counts as muted. That includes the empty string
        // GetString returns for an unset key and the lowercase "off" written below.
        if (PlayerPrefs.GetString("Audio") != "On")
        {
            transform.GetComponent<Image>().sprite = Off;
            transform.GetComponent<Toggle>().isOn = false;
            audio.mute = true;
        }
        else
        {
            transform.GetComponent<Image>().sprite = On;
            transform.GetComponent<Toggle>().isOn = true;
            audio.mute = false;
        }
    }


    public void AudioControl()
    {
        if (transform.GetComponent<Toggle>().isOn)
        {
            transform.GetComponent<Image>().sprite = On;
            audio.mute = false;
            PlayerPrefs.SetString("Audio", "On");

        }
        else
        {
            transform.GetComponent<Image>().sprite = Off;
            audio.mute = true;
            PlayerPrefs.SetString("Audio", "off");
        }
    }

}
