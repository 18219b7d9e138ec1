using UnityEngine;

public class TouchToMouse :  MonoBehaviour {

	// Update is called once per frame
	void Update () {
        
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Each touch in its Began phase sends OnMouseDown to the 3D collider under the
        // mouse-position ray.
        foreach(Touch touch in Input.touches){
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
