/*
 * Lets a bool play a clip on SoundManager's click source when true, returning it unchanged.
 */
using UnityEngine;

public static class SoundExtension {
	static AudioSource audio;
	public static bool Play(this bool value, AudioClip clip){
		if(SoundManager.instance!=null && value){
			SoundManager.ClickSoundSource.clip=clip;
			SoundManager.ClickSoundSource.Play();
		}
		return value;
	}
}
