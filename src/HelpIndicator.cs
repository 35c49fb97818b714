/*
 * Moves a hint arrow to the active player's corner and bounces it sideways. Callers reach the one
 * instance through the static field and pass a player name to ShowHelp. Each call cancels the
 * running bounce, places and rotates the arrow, then starts a new bounce from the new spot.
 */
using UnityEngine;

public class HelpIndicator : MonoBehaviour
{
    public static HelpIndicator instace;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void Awake()
    {
        // Only the first instance to wake is kept in the static field; later ones never replace
        // it.
        if(instace==null)
        {
            instace = this;
        }
    }

    public void ShowHelp(string Player)
    {
        // Names other than Player1 to Player4 leave the arrow as it is. Left corners (x -300)
        // rotate to -90 degrees and right corners to 90.
        if(Player=="Player1")
        {
            StopAnimation();
            GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-300, -450, 0);
            GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -90);
            StartAnimation();
        }
        else if (Player == "Player2")
        {
            StopAnimation();
            GetComponent<RectTransform>().anchoredPosition3D = new Vector3(290, -450, 0);
            GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 90);
            StartAnimation();
        }
        else if (Player == "Player3")
        {
            StopAnimation();
            GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-300, 420, 0);
            GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -90);
            StartAnimation();
        }
        else if (Player == "Player4")
        {
            StopAnimation();
            GetComponent<RectTransform>().anchoredPosition3D = new Vector3(290, 420, 0);
            GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 90);
            StartAnimation();
        }
    }

    void StartAnimation()
    {
        // This is read after the new anchored position is set, so the ping-pong runs between that
        // x and 10 units to the right, 0.2 seconds each way.
        float x = this.GetComponent<RectTransform>().localPosition.x;
        x = x + 10;

        LeanTween.moveLocalX(gameObject, x, 0.2f).setEase(LeanTweenType.linear).setLoopPingPong();
    }
    void StopAnimation()
    {
        LeanTween.cancel(gameObject);
    }
}
