/*
 * Loads and shows a rewarded ad, then removes itself. Awake starts a 3.5 s unscaled countdown and
 * fetches an ad. Once 2 s or less remain, Update shows the ad as soon as one is available, and at
 * zero it gives up. Both paths end the button's loading state and destroy this object. The
 * listener pauses time and audio during the ad and, for reward type 0, adds 100 money to the menu
 * and saves.
 */
using UnityEngine;
using Heyzap;


public class GBNHZshowReward : MonoBehaviour 
{
	
	public GameObject btn;
	
	public int rewardType;
	
	private bool isPause;
	
	private float t;
	
	private bool  showOnEnable = true;
	
	private float loadtime = 3.5f;
	
	private float updatetime = 10000f;
	
	
	void Awake()
	{
		loadtime = 3.5f;
		
		updatetime = 10000f;
		
		ShowReward();
	}
	
	void Start()
	{
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag){

			if(adState.Equals("show")){PauseOn();}
			if(adState.Equals("hide")){PauseOff();}
			if(adState.Equals("incentivized_result_complete")){
				if(rewardType == 0)
				{
					FindObjectOfType<MenuController>().money += 100;

					FindObjectOfType<MenuController>().Save();

					//Take coins (money)
					LANRIDORFlurry.Instance.pSetEventStr("Reward Type 0 (add 100 gold)");
				}
				else if(rewardType == 1)
				{
					 
				}
			}
			
			if(adState.Equals("click")){}
			if(adState.Equals("failed")){}
			if(adState.Equals("available")){}
			if(adState.Equals("fetch_failed")){}
			if(adState.Equals("audio_starting")){}
			if(adState.Equals("audio_finished")){}
		};
		
		HZIncentivizedAd.SetDisplayListener(listener);
	}
	
	void PauseOn()
	{
		// Keeps an existing pause so PauseOff leaves time stopped afterwards.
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
	
	public void ShowReward()
	{
		t = loadtime;
		
		HZIncentivizedAd.Fetch();
	}
	
	
	void Update()
	{
		t -= Time.unscaledDeltaTime; 
		

		// The first 1.5 s only wait, giving the fetch time before availability is checked.
		if(t < 2f)
		{
			if(t < 0f) 
			
			{
				btn.GetComponent<GBNHZbtnReward>().EndLoading();
			
				Destroy(gameObject); 
			}
		
			if(HZIncentivizedAd.IsAvailable())
			{
				t = updatetime;
				
				HZIncentivizedAd.Show();
				
				btn.GetComponent<GBNHZbtnReward>().EndLoading();
				
				Destroy(gameObject);
			}
		}

	}
} 
