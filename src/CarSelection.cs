/*
 * Lets the player step through a row of car objects, keeping only the current one active and
 * giving the player's skinned mesh the material at the same index. The index is written to
 * PlayerPrefs under "Ch_value" every frame. Select stores it under "SelectedCar" and loads the
 * next scene in the build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarSelection : MonoBehaviour {
	public Transform[] cars;
	/// <summary>
	/// Current choice; it is also an index into Mat_P1, so material k goes with car k.
	/// </summary>
	public int i;
	public Material[]  Mat_P1; 
	public GameObject Obj_Player;

	void Awake(){
		// GetInt returns 0 for a missing key, so audio is muted until the menu has saved
		// "ToggleSounds" as 1.
		if(PlayerPrefs.GetInt("ToggleSounds") == 0)
		{
			AudioListener.volume = 0;
		}
	}

	void Start () {
		Time.timeScale = 1;
		PlayerPrefs.SetInt("FirstTime",1);
		ActiveCars(i);
	}	

	/// <summary>
	/// Pulls i back into range if it was set from outside, e.g. -1 becomes the last car and
	/// cars.Length becomes 0.
	/// </summary>
	void Update () {
		PlayerPrefs.SetInt("Ch_value",i);
		if(i < 0){
			i = cars.Length - 1;
		}

		if(i == cars.Length){
			i = 0;
		}	
	}

	public void Next(){
		i = i + 1;
		// With 3 cars and i at 2, i becomes 3 and wraps to 0.
		if(i >= cars.Length){
			i = 0 ;
		}
		Obj_Player.GetComponent<SkinnedMeshRenderer>().material =Mat_P1[i];
		ActiveCars(i);
	}

	public void Back(){
		i = i - 1;
		// Stepping back from 0 wraps to the last car, e.g. 2 when there are 3 cars.
		if(i < 0){
			i = cars.Length - 1;
		}
		Obj_Player.GetComponent<SkinnedMeshRenderer>().material =Mat_P1[i];
		ActiveCars(i);
	}
	
	public void Ok(){		
			ActiveCars(i);		
	}

	public void Select(){
		// The scene switch happens after this frame, so the hide and save below still run.
		LoadTheLevel(SceneManager.GetActiveScene().buildIndex + 1);
		HideAllCars();
		
		
		PlayerPrefs.SetInt("SelectedCar",i);
	}

	public void PreviousLevel(){
		HideAllCars();
		LoadTheLevel(SceneManager.GetActiveScene().buildIndex - 1);
	}

	public void LoadTheLevel(int a){
		SceneManager.LoadScene(a);
	}

	/// <summary>
	/// Turns on only car j; a j outside 0..Length-1 hides every car.
	/// </summary>
	void ActiveCars(int j){
		for(int a = 0; a < cars.Length; a++){
			if(a == j){
				cars[a].gameObject.SetActive(true);
			}
			else{
				cars[a].gameObject.SetActive(false);
			}
		}
	}
	void HideAllCars(){
		for(int a = 0; a < cars.Length; a++){			
				cars[a].gameObject.SetActive(false);
			
		}
	}
}
