// Stand-in for the Flurry analytics wrapper (not rebuilt): events go to the log.
public class LANRIDORFlurry {
	public static LANRIDORFlurry Instance = new();

	public void pSetEventStr(string eventName) => UnityEngine.Debug.Log("Flurry: " + eventName);
}
