/*
 * Each frame, checks the pressing flag on another button's RCC_UIController. While that flag is
 * set, it clears this object's own flag and cancels pending coroutines. Otherwise it starts wait,
 * which sets this object's flag after 1.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoBraker : MonoBehaviour {
    public GameObject SpeedButton;

    public IEnumerator wait()
    {
        yield return new WaitForSeconds(1.5f);
        transform.GetComponent<RCC_UIController>().pressing = true;
    }

    void Update () {
		if (SpeedButton.GetComponent<RCC_UIController>().pressing)
        {
            transform.GetComponent<RCC_UIController>().pressing= false;
            StopAllCoroutines();
        }
        else
        {
            StartCoroutine(wait());
        }
	}
}
