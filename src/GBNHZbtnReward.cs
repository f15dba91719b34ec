/*
 * Each click starts at most one reward flow: OnClick clones rewardPrefab, gives the clone this
 * button and rewardType, and ignores further clicks until EndLoading clears isLoading.
 */
using UnityEngine;

public class GBNHZbtnReward : MonoBehaviour {
	public GameObject rewardPrefab;
	public int rewardType;
	public bool isLoading;

	public void OnClick () {
		if (isLoading) return;
		isLoading = true;
		GBNHZshowReward reward = Instantiate(rewardPrefab).GetComponent<GBNHZshowReward>();
		reward.btn = gameObject;
		reward.rewardType = rewardType;
	}

	public void EndLoading () {
		isLoading = false;
	}
}
