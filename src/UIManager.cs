/*
 * Shows a gain, not a total: AddMoney(25) sets the label to "+25".
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {
	public Text moneyText;

	public void AddMoney (int money) {
		moneyText.text = "+" + money;
	}
}
