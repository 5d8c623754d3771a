/*
 * Implements a hold-to-start gesture: while Pressed, each frame lowers i by 0.02 and mirrors it
 * into the fill image and the canvas group alpha. Releasing above 0.2 fill resets the gesture, and
 * releasing at or below it shows the loading screen and hides this object. Start also writes
 * first-run defaults and skips the gesture when "Hold" is "no".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HoldToStart : MonoBehaviour {
    public Image img;
    public bool Pressed;
    public CanvasGroup start;
    public GameObject LoadingScreen;
    public float i = 1;
    void Start () {

        // When "Loader" reads "no", sets Hold and Loader to "Yes" and selects vehicle 0.
        if (PlayerPrefs.GetString("Loader") == "no")
        {
            PlayerPrefs.SetString("Hold", "Yes");
            PlayerPrefs.SetString("Loader", "Yes");
            PlayerPrefs.SetInt("SelectedVehicle",0);
        }

        // GamePlay.MainMenu writes "no" here, so a return from a level goes straight to loading
        // and "Hold" is restored for next time.
        if (PlayerPrefs.GetString("Hold") == "no")
        {
            LoadingScreen.SetActive(true);
            PlayerPrefs.SetString("Hold", "Yes");
            transform.gameObject.SetActive(false);
      
        }
        i = 1;
        Pressed = false;
    }

   

    void Update () {
        if (Pressed)
        {
            // The drain is per frame, not per second: starting from 1, fill reaches zero after 50
            // frames.
            i -= 0.02f;

            start.alpha = i;
            img.fillAmount = i;
        }

    }

    IEnumerator fillip()
    {
        while (img.fillAmount > 0)
        {
            i -= 0.02f;
            start.alpha = i;
            img.fillAmount = i;
            yield return new WaitForSeconds(0.01f);
        }

        LoadingScreen.SetActive(true);
        transform.gameObject.SetActive(false);
    }

    public void Down()
    {
        Pressed = true;
    }

    public void UP()
    {
        Pressed = false;
        // After 45 held frames fill is about 0.1, so the release completes. After 20 frames it is
        // 0.6, and everything resets to 1.
        if (img.fillAmount > 0.2f)
        {

            i = 1;
            img.fillAmount = 1;
            start.alpha = 1;
        }
        else
        {
            LoadingScreen.SetActive(true);
            transform.gameObject.SetActive(false);
            LoadingScreen.SetActive(true);
            transform.gameObject.SetActive(false);
        }
    }
}
