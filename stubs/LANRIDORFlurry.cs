// Stand-in for the Flurry analytics wrapper (not rebuilt).
public class LANRIDORFlurry {
	public static LANRIDORFlurry Instance = new();

	public void pSetEventStr(string eventName) => UnityEngine.Debug.Log("Flurry: " + eventName);
}
