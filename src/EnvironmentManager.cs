/*
 * Shares the menu, pause flag and camera through a static instance Awake sets.
 */
using UnityEngine;

public class EnvironmentManager : MonoBehaviour {
	public static EnvironmentManager instance;
	public static GameSettings Settings=new GameSettings();
	public Menu CurrentMenu;
	public bool InGamePause;
	public Camera mainCamera;

	void Awake(){
		instance=this;
	}
}
