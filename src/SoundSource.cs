/*
 * Builds a separate object that plays one clip at the manager's global volume, tagged soundfx,
 * with a DestroySound component attached, and starts playback as soon as it is constructed.
 */
using UnityEngine;

public class SoundSource{
	public GameObject gameObj;
	public SoundSource(AudioClip a, bool Loop)
	{
		gameObj = new GameObject ("SoundSource");
		gameObj.AddComponent<AudioSource>();
		gameObj.tag="soundfx";
		gameObj.audio.clip=a;		
		gameObj.audio.volume = SoundManager.Instance().globalBasicVol;
		gameObj.audio.rolloffMode = AudioRolloffMode.Custom;
		gameObj.audio.maxDistance=10000;
		gameObj.AddComponent<DestroySound>();
		if(Loop)
		{
			gameObj.audio.loop = true;
		}
		gameObj.audio.Play();
	}
}
