/*
 * Plays the successSound AudioSource when SuccessSoundCallBack is called.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
	//成功音效
	public AudioSource successSound;

	public void SuccessSoundCallBack ()
	{
		successSound.Play ();
	}
}
