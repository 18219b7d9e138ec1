using UnityEngine;

public class TouchToMouse :  MonoBehaviour {

	// Update is called once per frame
	void Update () {
        
        // Each touch in its Began phase sends OnMouseDown to the 3D collider under the
        // touch-position ray.
        foreach(Touch touch in Input.touches){
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if(touch.phase == TouchPhase.Began){
                    hit.transform.gameObject.SendMessage("OnMouseDown");
                }
            }
        }
        
    }
}
