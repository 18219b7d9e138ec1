/*
 * Drives each level's phases from the shared LevelTimer. Start collects the building parts, the
 * bombs' Square managers, the timer and the Score text. Each frame, Update scales the bombs up
 * while waiting for them, turns on physics for the parts during the stability check, writes the
 * score during completion, and loads the select scene afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    private GameObject[] buildingparts;
    private List<SquareManager> bombs = new List<SquareManager>();
    private LevelTimer timer;
    private Text score;

    void Start()
    {
        //buildingpartのついたオブジェクトを全て取得したい
        buildingparts = GameObject.FindGameObjectsWithTag("BuildingPart");

        //bombのついたオブジェクト中の子オブジェクトを全て取得したい
        foreach(var bomb in GameObject.FindGameObjectsWithTag("Bomb"))
        {
            // Each Bomb-tagged object needs a child named Square that carries a SquareManager.
            bombs.Add(bomb.transform.Find("Square").GetComponent<SquareManager>());
        }

        //置いてあるLevelTimerのコンポーネントを取得したい
        timer = GameObject.Find("TimerHolder").GetComponent<LevelTimer>();

        //Scoreを取得したい
        score = GameObject.Find("Score").GetComponent<Text>();

    }


    void Update()
    {
        if(timer.waitingForBomb())
        {
            foreach (SquareManager m_bomb in bombs)
            {
                m_bomb.state = SquareManager.eOBJ_STATE.SCALE_UP;
            }
        }
        
        //もし残り時間がstabilityCheckの時間内（stabilityCheckの間だけtrue）だったら
        if(timer.stabilityCheck())
        {
            //buildingpartを配列で指定して、それぞれのオブジェクトのrigidbody2dのsimulatedをtrueにしたい（物理演算を有効にしたい）
            foreach(var parts in buildingparts)
            {
                // Turns on physics simulation for every part so the structure can settle or fall.
                parts.GetComponent<Rigidbody2D>().simulated = true;
            }
        }

        //もし残り時間がlevelCompleteの時間内（levelCompleteの間だけtrue）だったら
        if (timer.levelComplete())
        {
            float stars = 0;
            foreach (var part in buildingparts)
            {
                // Each part scores 90 minus its absolute rotation in degrees, so an upright part
                // gives 90 and one tilted by 30 gives 60.
                stars += 90 - Mathf.Abs(part.GetComponent<Rigidbody2D>().rotation);
            }

            // The maximum is 90 per part, so three parts show "/270★", and the total is truncated
            // to an int.
            score.text = (int)stars + "★/" + (buildingparts.Length * 90) + "★";
        }

        if (timer.returnLevelSelect())
        {
            // This stays true every frame once the completion phase is over.
            FadeManager.Instance.LoadScene("SelectScene", 0.5f);
        }
    }
}
