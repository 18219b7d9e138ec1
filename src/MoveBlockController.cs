/*
 * Lets the player drag a block with the mouse during the build phase and turn it 90 degrees with
 * each right-click while hovering. It also turns on gravity during the stability check. Dragging
 * keeps the grab offset recorded at mouse-down, so the block does not jump to the cursor.
 */
using UnityEngine;

public class MoveBlockController : MonoBehaviour
{
    LevelTimer timer;
    private bool rotated;
    private float rotationAngle;

    private Vector3 screenPoint;
    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        timer = GameObject.Find("TimerHolder").GetComponent<LevelTimer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Wrapping 360 back to 0 leaves the orientation the same and keeps the angle between 0 and
        // 270.
        if(rotationAngle >= 360f)
        {
            rotationAngle = 0f;
        }

        if (timer.stabilityCheck())
        {
            this.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }

    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1) && !rotated)
        {
            rotationAngle += 90;
            gameObject.transform.rotation = Quaternion.Euler(0, 0, rotationAngle);

            // This flag is cleared on the next hover frame without a right-click, so it blocks a
            // rotation only on the frame right after one.
            rotated = true;
        }
        else
        {
            rotated = false;
        }
    }

    /// <summary>
    /// screenPoint.z keeps the block's depth from the camera, so the mouse position converts back
    /// at that same depth.
    /// </summary>
    private void OnMouseDown()
    {
        //スクリーン座標として取得
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);

        //マウスのスクリーン座標をワールド座標に変換し、
        //それから動かそうとしているオブジェクトのスクリーン座標を引き算してる
        //↑どうやら位置の補正みたいらしい
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        // Outside the build phase the drag is ignored, but OnMouseDown still records the offset.
        if (timer.buildOK())
        {
            //スクリーン座標を作る
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

            //スクリーン座標を世界座標に変換し、さっき求めた位置補正の分を足す
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            transform.position = curPosition;
        }
    }
}
