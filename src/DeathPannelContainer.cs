/*
 * Groups Inspector references to a score text, four button sprites and a camera, without logic.
 */
using UnityEngine;

public class DeathPannelContainer : MonoBehaviour {
	public TextMesh scoreMesh;
	public SpriteRenderer closeButton;
	public SpriteRenderer watchReplayButton;
	public SpriteRenderer watchvidsButton;
	public SpriteRenderer shareButton;
	public Camera myCamera;

}
