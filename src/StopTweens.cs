/*
 * Disables the left and right buttons when stopAllTweens is called and re-enables both after one
 * second, the same delay the card moves wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StopTweens : MonoBehaviour
{
    public GameObject leftButton, rightButton;
    public AudioSource buttonSound;
    public void stopAllTweens()
    {
        leftButton.GetComponent<UnityEngine.UI.Button>().interactable=false;
        rightButton.GetComponent<UnityEngine.UI.Button>().interactable=false;
        // A second call within that second starts another coroutine, and the first to finish
        // re-enables the buttons.
        StartCoroutine(InteractivityOn());
    }
    IEnumerator InteractivityOn()
    {
        yield return new WaitForSeconds(1);
        leftButton.GetComponent<UnityEngine.UI.Button>().interactable=true;
        rightButton.GetComponent<UnityEngine.UI.Button>().interactable=true;
        
    }

}
