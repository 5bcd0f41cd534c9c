/*
 * Runs a one-tier shop entry whose bought state is the PlayerPrefs integer "Regenerat" (0 not
 * bought, 1 bought). Init redraws the panel from that value, Click updates it for a selected tier,
 * and BuyF spends the saved "Money" and then calls Init again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Regenerat : MonoBehaviour {
	public int Price1 = 10;

	public GameObject Buy;
	public GameObject Kuplenno;
	public GameObject MyMoney;

	public GameObject Descrip1;

	public GameObject textPrice1;

	public GameObject Button1;

	public int Numb;

	public GameObject BuySound;

	public void Init() {
		Descrip1.SetActive(false);
		MyMoney.GetComponent<Text>().text = MainUpgrade.money.ToString();
		Buy.SetActive(false);
		// A missing key reads as 0, so a new save shows the description together with the Buy
		// control.
		if (PlayerPrefs.GetInt("Regenerat") == 0) {
			Descrip1.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Regenerat") == 1) {
			Descrip1.SetActive(true);
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
		}
		textPrice1.GetComponent<Text>().text = Price1.ToString();

		Kuplenno.SetActive(false);
		if (PlayerPrefs.GetInt("Regenerat") == 1) {
			Kuplenno.SetActive(true);
		}

		Buy.SetActive(false);
		if (PlayerPrefs.GetInt("Regenerat") == 0) {
			Buy.SetActive(true);
		}
	}

	public void Click(int Num) {
		Numb = Num;

		if (Num == 1) {
			Descrip1.SetActive(true);
		} else {
			Descrip1.SetActive(false);
		}

		if (Num == PlayerPrefs.GetInt("Regenerat") + 1) {
			Buy.SetActive(true);
		} else {
			Buy.SetActive(false);
		}

		if (Num <= PlayerPrefs.GetInt("Regenerat")) {
			Kuplenno.SetActive(true);
		} else {
			Kuplenno.SetActive(false);
		}
	}

	public void BuyF() {
		int i = 999999;

			i = Price1;

		if (PlayerPrefs.GetInt("Money") >= i) {
			// Turning BuySound off before turning it on makes its activation happen again even
			// when it is already active.
			BuySound.SetActive(false);
			BuySound.SetActive(true);
			PlayerPrefs.SetInt("Regenerat", 1);
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - i);
			PlayerPrefs.Save();
			Init();
		}
	}
}
