/*
 * Plays a generated streamed square wave. The clip pulls samples on demand, and a shared sample
 * counter sets the phase and is reset on seeks.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour {
	public int position = 0;
	public int samplerate = 44100;
	public float frequency = 440;

	void Start() {
		AudioClip myClip = AudioClip.Create("MySinusoid", samplerate*2, 1, samplerate, true, OnAudioRead, OnAudioSetPosition);
		AudioSource aud = gameObject.AddComponent<AudioSource>();
		aud.clip = myClip;
		aud.Play();
	}
	
	void OnAudioRead(float[] data) {
		int count = 0;
		while (count < data.Length) {
			// The sign of the sine gives ±1, so 440 Hz at 44100 flips about every 50 samples.
			data[count] = Mathf.Sign(Mathf.Sin(2 * Mathf.PI * frequency * position / samplerate));
			position++;
			count++;
		}
	}
	
	void OnAudioSetPosition(int newPosition) {
		position = newPosition;
	}
}
