/*
 * Keeps the menu's money: Start loads it from the PlayerPrefs key "money" (0 when unset), and Save
 * writes it back.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	public int money;

	void Start () {
		money = PlayerPrefs.GetInt("money");
	}

	public void Save () {
		PlayerPrefs.SetInt("money", money);
	}
}
