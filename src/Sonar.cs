/*
 * Runs a six-tier shop panel keyed on the PlayerPrefs integer "Sonar", the highest tier bought (0
 * to 6). Init redraws the panel from the saved level. Click(Num) stores Num in Numb and shows that
 * tier's description and status. BuyF pays for tier Numb from the saved "Money", saves Numb as the
 * level and calls Init. The money label reads MainUpgrade.money, while the purchase check reads
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sonar : MonoBehaviour {
	/// <summary>
	/// All prices default to 0, so unless they are set in the Inspector every purchase passes the
	/// Money check whenever saved Money is at least 0.
	/// </summary>
	public int Price1 = 0;
	public int Price2 = 0;
	public int Price3 = 0;
	public int Price4 = 0;
	public int Price5 = 0;
	public int Price6 = 0;

	public GameObject Buy;
	public GameObject Kuplenno;
	public GameObject Before;
	public GameObject MyMoney;

	public GameObject Descrip1;
	public GameObject Descrip2;
	public GameObject Descrip3;
	public GameObject Descrip4;
	public GameObject Descrip5;
	public GameObject Descrip6;

	public GameObject textPrice1;
	public GameObject textPrice2;
	public GameObject textPrice3;
	public GameObject textPrice4;
	public GameObject textPrice5;
	public GameObject textPrice6;

	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;
	public GameObject Button4;
	public GameObject Button5;
	public GameObject Button6;

	public int Numb;

	public GameObject BuySound;

	public void Init() {
		Descrip1.SetActive(false);
		Descrip2.SetActive(false);
		Descrip3.SetActive(false);
		Descrip4.SetActive(false);
		Descrip5.SetActive(false);
		Descrip6.SetActive(false);
		// The label shows MainUpgrade.money, not the PlayerPrefs "Money" value that BuyF checks
		// and lowers.
		MyMoney.GetComponent<Text>().text = MainUpgrade.money.ToString();
		Buy.SetActive(false);
		// A missing key reads as 0. Each branch shows the saved level's description and greys
		// Button1 through that level's button, so at level 4 Buttons 1 to 4 turn grey.
		if (PlayerPrefs.GetInt("Sonar") == 0) {
			Descrip1.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Sonar") == 1) {
			Descrip1.SetActive(true);
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
		}
		if (PlayerPrefs.GetInt("Sonar") == 2) {
			Descrip2.SetActive(true);
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
		}
		if (PlayerPrefs.GetInt("Sonar") == 3) {
			Descrip3.SetActive(true);
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
		}
		if (PlayerPrefs.GetInt("Sonar") == 4) {
			Descrip4.SetActive(true);
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
		}
		if (PlayerPrefs.GetInt("Sonar") == 5) {
			Descrip5.SetActive(true);
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button5.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
		}
		if (PlayerPrefs.GetInt("Sonar") == 6) {
			Descrip6.SetActive(true);
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button5.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button6.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
		}
		textPrice1.GetComponent<Text>().text = Price1.ToString();
		textPrice2.GetComponent<Text>().text = Price2.ToString();
		textPrice3.GetComponent<Text>().text = Price3.ToString();
		textPrice4.GetComponent<Text>().text = Price4.ToString();
		textPrice5.GetComponent<Text>().text = Price5.ToString();
		textPrice6.GetComponent<Text>().text = Price6.ToString();

		if (PlayerPrefs.GetInt("Sonar") > 0) {
			Kuplenno.SetActive(true);
		} else {
			Kuplenno.SetActive(false);
		}

		// Buy appears on open only when nothing is bought; Before stays hidden until Click picks a
		// tier past the next one.
		if (PlayerPrefs.GetInt("Sonar") == 0) {
			Buy.SetActive(true);
		} else {
			Buy.SetActive(false);
		}

		Before.SetActive(false);
	}

	public void Click(int Num) {
		Numb = Num;
		
		if (PlayerPrefs.GetInt("Sonar") == 0) {
			Descrip1.SetActive(true);
		}

		if (Num == 1) {
			Descrip1.SetActive(true);
		} else {
			Descrip1.SetActive(false);
		}
		if (Num == 2) {
			Descrip2.SetActive(true);
		} else {
			Descrip2.SetActive(false);
		}
		if (Num == 3) {
			Descrip3.SetActive(true);
		} else {
			Descrip3.SetActive(false);
		}
		if (Num == 4) {
			Descrip4.SetActive(true);
		} else {
			Descrip4.SetActive(false);
		}
		if (Num == 5) {
			Descrip5.SetActive(true);
		} else {
			Descrip5.SetActive(false);
		}
		if (Num == 6) {
			Descrip6.SetActive(true);
		} else {
			Descrip6.SetActive(false);
		}

		// For saved level L, Num = L+1 gets Buy, Num ≤ L gets Kuplenno and Num > L+1 gets Before,
		// so each Num shows exactly one of them. For L = 0, Num 1 shows Buy and Descrip1.
		if (Num == PlayerPrefs.GetInt("Sonar") + 1) {
			Buy.SetActive(true);
		} else {
			Buy.SetActive(false);
		}

		if (Num <= PlayerPrefs.GetInt("Sonar")) {
			Kuplenno.SetActive(true);
		} else {
			Kuplenno.SetActive(false);
		}

		if (Num > PlayerPrefs.GetInt("Sonar") + 1) {
			Before.SetActive(true);
		} else {
			Before.SetActive(false);
		}
	}

	public void BuyF() {
		// The start value 999999 is charged when Numb is not 1 to 6 and the level is not 0.
		int i = 999999;

		if (PlayerPrefs.GetInt("Sonar") == 0) {
			i = Price1;
		}

		if (Numb == 1) {
			i = Price1;
		}
		if (Numb == 2) {
			i = Price2;
		}
		if (Numb == 3) {
			i = Price3;
		}
		if (Numb == 4) {
			i = Price4;
		}
		if (Numb == 5) {
			i = Price5;
		}
		if (Numb == 6) {
			i = Price6;
		}

		// Toggling BuySound off and then on fires its activation again on every purchase.
		if (PlayerPrefs.GetInt("Money") >= i) {
			BuySound.SetActive(false);
			BuySound.SetActive(true);
			// The level is overwritten with Numb rather than incremented, and Numb 0 becomes 1.
			PlayerPrefs.SetInt("Sonar", Numb);
			if (PlayerPrefs.GetInt("Sonar") == 0) {
				PlayerPrefs.SetInt("Sonar", 1);
			}
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - i);
			PlayerPrefs.Save();
			// Init refreshes the greyed buttons and hides Buy again.
			Init();
		}
	}
}
