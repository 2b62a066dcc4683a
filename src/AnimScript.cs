using UnityEngine;

public class AnimScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Plays this object's Animation only when a collider named exactly "Ball" hits it.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if (col.collider.name == "Ball") {
			gameObject.GetComponent<Animation>().Play();
		}
	}
}
