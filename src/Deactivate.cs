/*
 * Hides the remove-ads and unlock-level buttons when PlayerPrefs records the remove_ads flag or
 * the unlocked key, both at Start and when the public handlers are called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Deactivate : MonoBehaviour {

    public Button btnRemoveads;
    public Button btnUnlocklevel;



	void Start () {
		if (PlayerPrefs.GetInt("remove_ads") == 1)
        {
            btnRemoveads.gameObject.SetActive(false);
        }
        // "Level" + 19 concatenates to the key "Level19", so this button hides only when that
        // exact entry reads "unlocked".
        if (PlayerPrefs.GetString("Level" + 19) == "unlocked")
        {
            btnUnlocklevel.gameObject.SetActive(false);
        }
	}

    public void RemoveadsBtnDeactive()
    {
        btnRemoveads.gameObject.SetActive(false);
    }

    public void UnloackLevelBtnDeactive()
    {
        btnUnlocklevel.gameObject.SetActive(false);

        // Needs an object named "Canvas" carrying GamePlay to refresh the level grid.
        GameObject.Find("Canvas").GetComponent<GamePlay>().Locker();
    }

    private void Resore_Inapp()
    {
        
    }

}
