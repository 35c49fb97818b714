/*
 * Lets screens ignore taps for a while, usually while a pop-up animates. Taps come back when the
 * longest of the running waits is over.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputController : MonoBehaviour
{
    public static InputController instace;
    private int disableCount;

    private void Awake()
    {
        if (instace == null)
        {
            instace = this;
        }
    }

    public void DisableInput(float seconds)
    {
        disableCount++;
        EventSystem.current.enabled = false;
        StartCoroutine(EnableInput(seconds));
    }

    IEnumerator EnableInput(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        disableCount--;
        if (disableCount == 0)
        {
            EventSystem.current.enabled = true;
        }
    }
}
