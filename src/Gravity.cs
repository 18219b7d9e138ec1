using UnityEngine;

public class Gravity : MonoBehaviour
{
    LevelTimer timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = GameObject.Find("TimerHolder").GetComponent<LevelTimer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Gravity only switches on in the stability window, and gravityScale then stays 1.
        if(timer.stabilityCheck())
        {
            this.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
}
