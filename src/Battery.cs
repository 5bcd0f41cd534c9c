/*
 * Runs a six-tier upgrade shop panel that keeps the owned tier in PlayerPrefs under "Battery" and
 * spends from the "Money" key. Init redraws the panel from the stored tier. Click records the
 * chosen tier in Numb and shows one of the Buy, Kuplenno and Before objects. BuyF charges the
 * price for Numb, stores it as the new tier and calls Init again. Numb is the only state shared
 * between calls, so Click must run before BuyF for a purchase to target the chosen tier.
 */
using UnityEngine;
using UnityEngine.UI;

public class Battery : MonoBehaviour
{
    public GameObject Buy, Kuplenno, Before;
    public GameObject MyMoney;
    public GameObject Descrip1;
    public GameObject Descrip2;
    public GameObject Descrip3;
    public GameObject Descrip4;
    public GameObject Descrip5;
    public GameObject Descrip6;
	
	public GameObject textPrice1, textPrice2, textPrice3, textPrice4, textPrice5, textPrice6;
	
	public GameObject Button1, Button2, Button3, Button4, Button5, Button6;
	
	
	/// <summary>
	/// Prices indexed by tier number. These are public serialized fields, so values set in the
	/// Unity Inspector replace these defaults, and Init writes whichever values are live into
	/// textPrice1 through textPrice6.
	/// </summary>
	public int Price1=300, Price2=50, Price3=300, Price4=1000, Price5=3000, Price6=15000;
	
	public int Numb;
	
	public GameObject BuySound;

    /// <summary>
    /// Redraws the panel from stored state by hiding every description, then showing description k
    /// and greying buttons 1 through k for a stored tier k from 1 to 6. A missing key reads as 0
    /// and matches no branch, so nothing is greyed and no description shows.
    /// </summary>
    public void Init()
    {
        Descrip1.SetActive(false);
        Descrip2.SetActive(false);
        Descrip3.SetActive(false);
        Descrip4.SetActive(false);
        Descrip5.SetActive(false);
        Descrip6.SetActive(false);
        MyMoney.GetComponent<Text>().text = MainUpgrade.money.ToString();
        Buy.SetActive(false);
        if (PlayerPrefs.GetInt("Battery") == 1)
        {
            Descrip1.SetActive(true);
			
			// Opaque grey marks owned tiers; with stored tier 3, buttons 1, 2 and 3 all receive
			// it.
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Battery") == 2)
        {
            Descrip2.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Battery") == 3)
        {
            Descrip3.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Battery") == 4)
        {
            Descrip4.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
		if (PlayerPrefs.GetInt("Battery") == 5)
        {
            Descrip5.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button5.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Battery") == 6)
        {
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

        Kuplenno.SetActive(true);
        Before.SetActive(false);
    }
    /// <summary>
    /// Shows only description Num, then exactly one state relative to stored tier L: Kuplenno when
    /// Num &lt;= L, Buy when Num == L + 1, and Before when Num &gt; L + 1. With L = 2, clicking 2
    /// gives Kuplenno, 3 gives Buy and 5 gives Before.
    /// </summary>
    public void Click(int Num)
    {
        Numb = Num;
        if (Num == 1)
        {
            Descrip1.SetActive(true);
        }
        else
        {
            Descrip1.SetActive(false);
        }
        if (Num == 2)
        {
            Descrip2.SetActive(true);
        }
        else
        {
            Descrip2.SetActive(false);
        }
        if (Num == 3)
        {
            Descrip3.SetActive(true);
        }
        else
        {
            Descrip3.SetActive(false);
        }
        if (Num == 4)
        {
            Descrip4.SetActive(true);
        }
        else
        {
            Descrip4.SetActive(false);
        }
        if (Num == 5)
        {
            Descrip5.SetActive(true);
        }
        else
        {
            Descrip5.SetActive(false);
        }
        if (Num == 6)
        {
            Descrip6.SetActive(true);
        }
        else
        {
            Descrip6.SetActive(false);
        }







        if (Num == PlayerPrefs.GetInt("Battery") + 1)
        {
            Buy.SetActive(true);
        }
        else
        {
            Buy.SetActive(false);
        }
        if (Num <= PlayerPrefs.GetInt("Battery"))
        {
            Kuplenno.SetActive(true);
        }
        else
        {
            Kuplenno.SetActive(false);
        }
        if (Num > PlayerPrefs.GetInt("Battery") + 1)
        {
            Before.SetActive(true);
        }
        else
        {
            Before.SetActive(false);
        }
    }
    
    public void BuyF()
    {
		// 999999 stays the price when Numb is outside 1 to 6, so the purchase passes only if
		// stored money reaches that amount.
		int SScena =999999;
		if (Numb == 1)
			{
				SScena = Price1;
			}
			if (Numb == 2)
			{
				SScena = Price2;
			}
			if (Numb == 3)
			{
				SScena = Price3;
			}
			if (Numb == 4)
			{
				SScena = Price4;
			}
			if (Numb == 5)
			{
				SScena = Price5;
			}
			if (Numb == 6)
			{
				SScena = Price6;
			}
		
		
        // With Numb 4 and stored money 1200, Price4 of 1000 passes, money drops to 200 and the
        // tier becomes 4; with money 900 nothing changes.
        if (PlayerPrefs.GetInt("Money") >= SScena)
        {
			//Sound
			BuySound.SetActive(false);
			// Switching the object off and then on sends it through activation again even if it
			// was already active, so whatever it starts on activation runs on every purchase.
			BuySound.SetActive(true);
            PlayerPrefs.SetInt("Battery", Numb);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - SScena);
            // Writes the new tier and balance to disk before Init reads the tier back to redraw.
            PlayerPrefs.Save();
            Init();
        }
    }


}
