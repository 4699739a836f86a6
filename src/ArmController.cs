/*
 * Grows an arm sprite along its local y toward the player's target each frame while in game,
 * unpaused, facing the target and with a target set, and calls the player's Hook once the arm
 * reaches it. Lengths are kept in units of armBaseLength, so y-scale 1 equals one base arm length;
 * Reset drops the scale back to zero.
 */
using UnityEngine;

public class ArmController : MonoBehaviour {
	private Vector3 target_pos;
	public float grapleSpeed;
	private float angle;
	private PlayerController pC;
	private float armBaseLength;
	private Vector3 temp_V3;
	public bool amFacingTarget=false;
	private float lengthLeft;
	private float extendDelta;
	// Use this for initialization
	void Start () {
		pC=transform.parent.parent.GetComponent<PlayerController>();
		// World length of the sprite at y-scale 1, used to turn world distances into y-scale
		// steps.
		armBaseLength=GetComponent<SpriteRenderer>().sprite.bounds.size.y*transform.parent.lossyScale.y;
	}
	
	// Update is called once per frame
	void Update () {
		if(pC.Target!=null && EnvironmentManager.instance.CurrentMenu==Menu.InGame && !EnvironmentManager.instance.InGamePause && amFacingTarget){
			target_pos=PlayerController.instance.Target.transform.position;
			target_pos.z=0;
			target_pos.x-=transform.parent.position.x;
			target_pos.y-=transform.parent.position.y;
			// World gap still to cover: target distance minus the arm's current world length and
			// its offset inside the parent.
			lengthLeft=target_pos.magnitude - (GetComponent<SpriteRenderer>().sprite.bounds.size.y*transform.lossyScale.y) - (transform.localPosition.y * transform.parent.lossyScale.y);
			// Per-frame growth in scale units, doubled while nimbleTime is positive.
			extendDelta=EnvironmentManager.Settings.Difficulty.grapleSpeed*Time.deltaTime/armBaseLength * (pC.nimbleTime>0?2f:1f);
			// Hook as soon as this frame's step would cover the remaining gap.
			if(extendDelta>=lengthLeft/armBaseLength){
				pC.Hook();
			}
			if(lengthLeft>0 && !pC.IsHooked){
				temp_V3=Vector3.zero;
				// Clamped to the remaining gap so the arm never overshoots the target.
				temp_V3.y=Mathf.Min(lengthLeft/armBaseLength,extendDelta);
				transform.localScale+=temp_V3;
			}
			else{
				temp_V3=transform.localScale;
				// When already hooked or past the target, snap the length to reach the target
				// exactly.
				temp_V3.y=(target_pos.magnitude - (transform.localPosition.y * transform.parent.lossyScale.y))/armBaseLength;
				transform.localScale=temp_V3;
				pC.Hook();
			}
		}
	}

	public void Reset(){
		amFacingTarget=false;
		transform.localScale=new Vector3(transform.localScale.x,0,1);
	}
}
