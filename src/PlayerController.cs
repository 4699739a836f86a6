using UnityEngine;

public class PlayerController : MonoBehaviour {
	public static PlayerController instance;
	// The object the grappling arm reaches for.
	public GameObject Target;
	// While positive the arm extends twice as fast.
	public float nimbleTime;
	public bool IsHooked{get; private set;}

	void Awake(){
		instance=this;
	}

	public void Hook(){
		IsHooked=true;
	}
}
