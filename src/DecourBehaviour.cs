/*
 * Sizes a decoration sprite from the main camera's view height on Awake, then on each enable shows
 * it with probability occuranceRatio, placed flush with the left, centre or right of the camera
 * view at a random vertical offset, optionally mirrored when right-aligned.
 */
using UnityEngine;

public class DecourBehaviour : MonoBehaviour {
	public DecorationType type=DecorationType.Background;
	public float toCameraRatio=0.3f;
	public float occuranceRatio=0.5f;
	public bool flipOnRightAlign=true;
	public enum DecorationType{
		Foreground,Background
	}
	public bool tileAcrossZoneHeight=false;
	public CameraHorizontalAlign hAlign;
	public enum CameraHorizontalAlign{
		Left, Center, Right
	}
	// Use this for initialization
	void Awake () {
		float spriteHeight=GetComponent<SpriteRenderer>().sprite.bounds.size.y;
		// Makes the sprite's height toCameraRatio of the view height; for example orthographicSize
		// 5, ratio 0.3 and sprite height 1 give scale 3.
		float newScale=(toCameraRatio*(EnvironmentManager.instance.mainCamera.orthographicSize*2f))/spriteHeight;
		// Tiling sprites stretch in y to twice the view height instead of keeping the uniform
		// scale.
		transform.localScale=new Vector3(newScale,tileAcrossZoneHeight?(EnvironmentManager.instance.mainCamera.orthographicSize*4f)/spriteHeight:newScale,1);
		if(tileAcrossZoneHeight){
			renderer.material.SetVector("_TextureParams",new Vector4(1,transform.localScale.y/transform.localScale.x,0,0));
		}
	}

	void OnEnable(){
		if(Random.Range(0,1f)<occuranceRatio){
			//get bounds based on world space
			float width=renderer.bounds.size.y;//y is used because the tree image is not square and the bounds are in wold space always
			float y=transform.parent.position.y+EnvironmentManager.instance.mainCamera.orthographicSize*2f;

			float limDown=y-width/2f;
			// Half-range of the random offset, (2 view sizes minus half the sprite height) in
			// parent units, clamped to zero so Random.Range still gets a valid range.
			float leftVariation=(limDown-transform.parent.position.y)/transform.parent.localScale.y;
			if(leftVariation<0){
				leftVariation=0;
			}
			float cameraWidth=EnvironmentManager.instance.mainCamera.orthographicSize*EnvironmentManager.instance.mainCamera.aspect*2f;

			// (int)hAlign - 1 maps Left, Center, Right to -1, 0, 1, placing the sprite's edge on
			// that camera edge or centring it.
			transform.localPosition=new Vector3(EnvironmentManager.instance.mainCamera.transform.position.x+(cameraWidth/2f-renderer.bounds.size.x/2f)*((int)hAlign -1), Random.Range(-leftVariation,leftVariation),0);

			if(hAlign==CameraHorizontalAlign.Right && flipOnRightAlign){
				transform.localRotation=Quaternion.Euler(new Vector3(0,180,0));
			}

			GetComponent<SpriteRenderer>().enabled=true;
		}
		else{
			GetComponent<SpriteRenderer>().enabled=false;
		}
	}
}
