/*
 * Plays slot 0 of Audios for captures and plays or stops slot 1, doing nothing when the array is
 * too short.
 */
using UnityEngine;

public class Soundmanager : MonoBehaviour {

	public AudioSource[] Audios;

	void Start () {
		
	}
	public void PlayCaptureSound()
	{
		if(Audios.Length > 0)
		 Audios[0].Play();
	}

	public void PlaybackgroundSound()
	{
		if(Audios.Length > 1)
			Audios[1].Play();
	}

	public void StopSound()
	{
		if(Audios.Length > 1)
			Audios[1].Stop();
	}



}
