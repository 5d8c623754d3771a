/*
 * Drives a level scene and the level-select grid from the "Level" preference, a number stored as a
 * string. Start sets mute from "Audio", picks a ground texture by level band, caches the
 * Player-tagged controls and refreshes the lock state. Pause and Resume switch timeScale, the UI
 * object's fourth child, the controls and the RCC_Camera. The other handlers advance, restart or
 * leave the level through scene loads and ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
    public GameObject Ground;
    public Texture[] groundTextures;
    GameObject Controls;
    [Space(10)]
    [Header("Level Selection GameObjects")]
    public GameObject[] Levels;
    public GameObject[] LockedLevels;

    public GameObject[] HelpGameObjects;


    void Start () {
        if (PlayerPrefs.GetString("Audio") != "On")
        {
            transform.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            transform.GetComponent<AudioSource>().mute = false;
        }

        // int.Parse throws if "Level" is unset or not numeric. The bands are: below 5 uses texture
        // 0, 5–9 texture 1, 10–14 texture 2, and 15 and up texture 3. For example, level 12 gets
        // groundTextures[2].
        if (int.Parse(PlayerPrefs.GetString("Level")) < 5)
        {
            Ground.GetComponent<Renderer>().material.mainTexture = groundTextures[0];
        }
        else if (int.Parse(PlayerPrefs.GetString("Level")) >= 5 && int.Parse(PlayerPrefs.GetString("Level")) < 10)
        {
            Ground.GetComponent<Renderer>().material.mainTexture = groundTextures[1];
        }
        else if (int.Parse(PlayerPrefs.GetString("Level")) >= 10 && int.Parse(PlayerPrefs.GetString("Level")) < 15)
        {
            Ground.GetComponent<Renderer>().material.mainTexture = groundTextures[2];
        }
        else
        {
            Ground.GetComponent<Renderer>().material.mainTexture = groundTextures[3];

        }
        Controls = GameObject.FindGameObjectWithTag("Player");

        // Pause leaves timeScale at 0 and MainMenu loads a scene without restoring it, so it is
        // reset here.
        Time.timeScale = 1;
        Locker();

    }

    void Update () {


	}

    public void Pause()
    {
        Admanager.Instance.ShowPauseAD();
        GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<RCC_Camera>().enabled = false;
        GameObject.FindGameObjectWithTag("UI").transform.GetChild(3).gameObject.SetActive(true);
        Controls.transform.gameObject.SetActive(false);
        // A timeScale of zero freezes physics, scaled Invoke calls and WaitForSeconds until Resume
        // or Restart sets it back to 1.
        Time.timeScale = 0;
    }

    public void nextlevel()
    {
        int Level = int.Parse(PlayerPrefs.GetString("Level"));
        Debug.Log("currentlevel");
        // Stores the incremented number as a string, e.g. "4" becomes "5", then reloads scene 2 so
        // Start reads the new level.
        PlayerPrefs.SetString("Level", Level + 1 + "");
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Index i of Levels and LockedLevels maps to the key "Level" + (i + 2), so index 0 is level 2.
    /// Any non-empty value shows the playable button, and an empty or absent one shows the locked
    /// cover. LockedLevels needs at least as many entries as Levels.
    /// </summary>
    public void Locker()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            if (PlayerPrefs.GetString("Level" + (i + 2)) == string.Empty)
            {
                LockedLevels[i].SetActive(true);
                Levels[i].SetActive(false);
            }

            if (PlayerPrefs.GetString("Level" + (i + 2)) != string.Empty)
            {
                LockedLevels[i].SetActive(false);
                Levels[i].SetActive(true);

            }
        }
    }

    void focus()
    {
        GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<RCC_Camera>().enabled = true;
    }

    public void Resume()
    {
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("UI").transform.GetChild(3).gameObject.SetActive(false);
        Controls.transform.gameObject.SetActive(true);
        // Invoke runs on scaled time, so focus fires only because timeScale was restored on the
        // line above.
        Invoke("focus", 0.1f);

    }

    public void MainMenu()
    {
        Admanager.Instance.ShowAD();
        // With "Hold" set to "no", HoldToStart skips its gesture and opens the loading screen
        // directly.
        PlayerPrefs.SetString("Hold", "no");
        Application.LoadLevel(1);
    }

    void res()
    {
        GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<RCC_Camera>().enabled = true;
        SceneManager.LoadScene(2);
    }

    public void Restart()
    {
        Time.timeScale = 1;
        // After 0.1 seconds of the restored timescale, res re-enables the camera that Pause
        // disabled and reloads scene 2.
        Invoke("res", 0.1f);
        Admanager.Instance.ShowAD();
    }

    public void SaveSelectedLevel()
    {
        Locker();
        // The clicked button's GameObject name becomes the level value, so level buttons must be
        // named with their number, e.g. "7".
        PlayerPrefs.SetString("Level", EventSystem.current.currentSelectedGameObject.name);
        SceneManager.LoadScene(1);

    }


    public void Skip()
    {
        // With Level "6" this writes "Level7" = "unlocked", which Locker then shows as playable.
        PlayerPrefs.SetString("Level" + (int.Parse(PlayerPrefs.GetString("Level")) + 1), "unlocked");
        Locker();
        // SendMessage needs an active object named AdManager with a ShowInterstitial method.
        GameObject.Find("AdManager").SendMessage("ShowInterstitial");
    }

    public void Help()
    {
        StartCoroutine(show());
    }

    IEnumerator show()
    {
        // Help objects are indexed from zero by level, so level 1 shows HelpGameObjects[0]. It
        // hides again after 3 seconds of scaled time.
        HelpGameObjects[(int.Parse(PlayerPrefs.GetString("Level")) - 1)].SetActive(true);
        yield return new WaitForSeconds(3f);
        HelpGameObjects[(int.Parse(PlayerPrefs.GetString("Level")) - 1)].SetActive(false);
    }

    public void hidead()
    {

    }
}
