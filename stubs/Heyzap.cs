// Stand-in for the Heyzap ads SDK (not rebuilt).
namespace Heyzap;

public class HZAd<T> {
	public delegate void AdDisplayListener(string adState, string adTag);

	public static AdDisplayListener listener;
	static bool available;

	public static void SetDisplayListener(AdDisplayListener l) => listener = l;
	/// <summary>
	/// Available at once here; the SDK fetches over the network.
	/// </summary>
	public static void Fetch() => available = true;
	public static bool IsAvailable() => available;

	public static void Show() {
		if (!available) return;
		available = false;
		UnityEngine.Debug.Log(typeof(T).Name + " shown");
		listener("show", "");
		listener("incentivized_result_complete", "");
		listener("hide", "");
	}
}

public class HZInterstitialAd : HZAd<HZInterstitialAd> { }

public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }
