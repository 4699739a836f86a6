/*
 * Awake publishes this object and its AudioSource through static fields.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	public static AudioSource ClickSoundSource;

	void Awake(){
		instance=this;
		ClickSoundSource=GetComponent<AudioSource>();
	}
}
