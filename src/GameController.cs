/*
 * Holds the track state on one object (trap speeds, track index, timer, money and UI), and Awake
 * publishes the most recently woken instance as Instance.
 */
using UnityEngine;

[System.Serializable]
public class WipeoutBlock {
	public float speedTraps;
}

public class GameController : MonoBehaviour {
	public static GameController Instance;

	public WipeoutBlock[] wipeoutBlocks;
	public int wipeoutTrack;
	public float trackTimer;
	public int money;
	public UIManager uiManager;

	void Awake () {
		Instance = this;
	}
}
