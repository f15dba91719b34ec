/*
 * Drives Heyzap interstitials: while an ad shows, game time and audio stop, and closing it fetches
 * the next one. With timeAds on, Update counts t down in unscaled time, calls ShowNow at zero and
 * restarts from updatetime; ShowNow shows only when an ad is available. Show just shortens the
 * countdown to loadtime, and ShowAdsWithDelay spawns a prefab that calls ShowNow later.
 */
using System;
using UnityEngine;
using Heyzap;

public class GBNHZshow : MonoBehaviour 
{
	private static GBNHZshow _instance;

	public float t;

	private bool isPause;
	
	public bool showOnEnable = true;
	
	public float loadtime = 1f;
	
	public float updatetime = 120f;

	public bool timeAds;

	public GameObject adsWithDelay;

	public static GBNHZshow Instance
	{
		get
		{
			if(_instance == null)
			{
				// Looked up lazily; stays null when no such object is in the scene.
				_instance = FindObjectOfType<GBNHZshow>();
			}
			
			return _instance;
		}
	}


	void Awake()
	{
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag){
			
			if(adState.Equals("show")){PauseOn();}
			if(adState.Equals("hide")){PauseOff(); HZInterstitialAd.Fetch(); }
			if(adState.Equals("click")){}
			if(adState.Equals("failed")){}
			if(adState.Equals("available")){}
			if(adState.Equals("fetch_failed")){}
			if(adState.Equals("audio_starting")){}
			if(adState.Equals("audio_finished")){}
		};

		HZInterstitialAd.SetDisplayListener(listener);
	}

	void OnEnable()
	{
		t = updatetime;
		
		if(showOnEnable){Show();}
		
		HZInterstitialAd.Fetch();
	}
	
	
	void PauseOn()
	{
		// Remembers a pause already in effect so PauseOff restores it instead of resuming play.
		if(Time.timeScale == 0)
		{
			isPause = true;
		}
		
		Time.timeScale = 0;
		
		AudioListener.volume = 0;
	}
	
	void PauseOff()
	{
		Time.timeScale = 1;
		
		if(isPause)
		{
			Time.timeScale = 0;
			
			isPause = false;
		}
		
		AudioListener.volume = 1;
	}


	public void Show()
	{
		Debug.Log("Show ADS");
		
		t = loadtime;
	}

	public void ShowNow()
	{
		Debug.Log("Show ADS");
		
		if(HZInterstitialAd.IsAvailable())
		{
			t = updatetime;
			
			HZInterstitialAd.Show();
		}
	}

	public void ShowAdsWithDelay(float delay)
	{
		GameObject adsWith = Instantiate(adsWithDelay);
		adsWith.GetComponent<AdsWithDelay>().delay = delay;
	}
	
	void Update()
	{
		if(timeAds) 
		{
			t -= Time.unscaledDeltaTime; if (t < 0.0f) { ShowNow();  t = updatetime; }
		}
	
	}
}
