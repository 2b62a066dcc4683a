using UnityEngine;

public class Exampleclass2 : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	
	// Update is called once per frame
	void Update () {
		// The ray starts one unit above the pivot; a "bond"-tagged hit within 2 units jumps it 150
		// units along x.
		if (Physics.Raycast (transform.position - new Vector3(0,-1,0), transform.forward, out hit, 2)) {
			if(hit.collider.tag == "bond")
			{
				transform.position = new Vector3(transform.position.x + 150, transform.position.y, transform.position.z);
			}
			Debug.DrawLine(transform.position - new Vector3(0,-1,0),hit.point,Color.red);
		}
		
	}
	void OnAnimatorMove()
    {
        Animator animator = GetComponent<Animator>();
        if (animator)
        {
            Vector3 newPosition = transform.localPosition;
            // Moves left at five times the animator speed per second.
            newPosition.x -= animator.GetFloat("speed") * Time.deltaTime * 5;
            transform.localPosition = newPosition;
        }
    } 
}
