/*
 * Adds elapsed frame time to timer and divides it into back-to-back phases: waiting for bombs,
 * building, stability check, completion and return. The other scripts poll these phases every
 * frame through the bool methods. Apart from the first check, the bounds are strict, so at an
 * exact boundary value neither neighbouring phase reports true.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class LevelTimer : MonoBehaviour
{
    //inspector上で操作出来る変数
    public float secondsToBreak = 10;
    public float secondsToBuild = 15;
    public float secondsToCheckStability = 1.5f;
    public float secondsToComplete = 1;

    public float alertTime = 10;


    public float timer = 0;


    // Start is called before the first frame update
    void Start()
    {

    }
    //boolを返す関数を作りたい
    public bool alertStart()
    {


        // The alert window ends with the build phase and starts alertTime before it ends; with the
        // defaults, it is true for 15 < timer < 25.
        float alertPoint = secondsToBreak + secondsToBuild; //アラート地点

        if(timer > alertPoint - alertTime && timer < alertPoint)
        {
            //アラートを表示させる
            return true;
        }


        return false;
    }

    // Update is called once per frame
    void Update()
    {
        // Only this line advances timer, and it is never reset here.
        timer += Time.deltaTime;
    }

    public bool waitingForBomb()
    {
        if (timer < secondsToBreak)
        {
            return true;
        }
        return false;
    }

    public bool buildOK()
    {
        // With the defaults, building is allowed for 10 < timer < 25.
        if (timer > secondsToBreak && timer < secondsToBreak + secondsToBuild)
        {
            return true;
        }
        return false;
    }

    public bool stabilityCheck()
    {
        if(timer > secondsToBreak + secondsToBuild
            && timer < secondsToBreak + secondsToBuild + secondsToCheckStability)
        {
            return true;
        }
        return false;
    }

    public bool levelComplete()
    {
        // With the defaults, this is true for 26.5 < timer < 27.5.
        if(timer > secondsToBreak + secondsToBuild + secondsToCheckStability
            && timer < secondsToBreak + secondsToBuild + secondsToCheckStability + secondsToComplete)
        {
            return true;
        }
        return false;
    }

    public bool returnLevelSelect()
    {
        // Once true, this stays true, because timer only grows.
        if (timer > secondsToBreak + secondsToBuild + secondsToCheckStability + secondsToComplete)
        {
            return true;
        }
        return false;
    }
}
