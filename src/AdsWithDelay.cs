/*
 * Counts the delay down each frame, then triggers an immediate interstitial show and destroys
 * itself.
 */
using Heyzap;
using UnityEngine;

public class AdsWithDelay : MonoBehaviour
{

	public float delay;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		Debug.Log("adsWithDelay");
	}

	void Update()
	{
		delay -= Time.deltaTime;

		if(delay <= 0)
		{
			GBNHZshow.Instance.ShowNow();
			Destroy(gameObject);

			Debug.Log("ads work");
		}
	}

}
