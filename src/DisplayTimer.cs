/*
 * Shows the level's remaining build time on the attached Text, read each frame from the LevelTimer
 * on the TimerHolder object; the text is green while building is allowed and yellow otherwise.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DisplayTimer : MonoBehaviour
{
    public LevelTimer timer;
    public float remainingTime;

    // Start is called before the first frame update
    void Start()
    {
        //置いてあるLevelTimerのコンポーネントを取得したい
        timer = GameObject.Find("TimerHolder").GetComponent<LevelTimer>();

        remainingTime = timer.secondsToBuild;
    }


    // Update is called once per frame
    void Update()
    {
        // Rounds to one decimal with halves going up, so 3.25 shows as 3.3.
        GetComponent<Text>().text = "TIME LEFT: " + Math.Round((decimal)remainingTime, 1, MidpointRounding.AwayFromZero).ToString() + " sec";

        if(timer.buildOK())
        {
            GetComponent<Text>().color = Color.green;
            // Counts down only during the build phase; for example, with secondsToBreak 10,
            // secondsToBuild 15 and timer 12, this gives 15 - 12 + 10 = 13.
            remainingTime = timer.secondsToBuild - timer.timer + timer.secondsToBreak;
        }
        else
        {
            GetComponent<Text>().color = Color.yellow;
        }
    }
}
