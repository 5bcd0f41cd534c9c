/*
 * Handles a six-tier upgrade shop panel with the owned tier saved in PlayerPrefs under "Fuel" and
 * spending taken from the "Money" key. Init restores the panel's look from the saved tier. Click
 * stores the selected tier in Numb and shows Buy, Kuplenno or Before according to that tier's
 * position. BuyF deducts the matching price, saves Numb as the tier and calls Init to refresh.
 * BuyF depends on Click having set Numb first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fuel : MonoBehaviour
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
	/// Tier prices by number as serialized public fields; Inspector values take precedence over
	/// these defaults, and Init prints the live values into the price texts.
	/// </summary>
	public int Price1=200, Price2=50, Price3=300, Price4=1000, Price5=3000, Price6=15000;
	
	public int Numb;
	
	public GameObject BuySound;

    /// <summary>
    /// Starts by hiding all six descriptions, then, for a saved tier k of 1 to 6, reveals
    /// description k and greys buttons 1 through k. A missing key gives 0, which no branch handles,
    /// so nothing is revealed or greyed.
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
        if (PlayerPrefs.GetInt("Fuel") == 1)
        {
            Descrip1.SetActive(true);
			
			// Grey at full opacity flags owned tiers; saved tier 5 greys buttons 1 to 5.
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Fuel") == 2)
        {
            Descrip2.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Fuel") == 3)
        {
            Descrip3.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Fuel") == 4)
        {
            Descrip4.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
		if (PlayerPrefs.GetInt("Fuel") == 5)
        {
            Descrip5.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button5.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Fuel") == 6)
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
    /// Leaves only description Num visible, then shows one state relative to saved tier L: Kuplenno
    /// if Num &lt;= L, Buy if Num == L + 1, and Before if Num &gt; L + 1. With L = 5, clicking 6
    /// gives Buy and clicking 1 gives Kuplenno.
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







        if (Num == PlayerPrefs.GetInt("Fuel") + 1)
        {
            Buy.SetActive(true);
        }
        else
        {
            Buy.SetActive(false);
        }
        if (Num <= PlayerPrefs.GetInt("Fuel"))
        {
            Kuplenno.SetActive(true);
        }
        else
        {
            Kuplenno.SetActive(false);
        }
        if (Num > PlayerPrefs.GetInt("Fuel") + 1)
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
		// 999999 remains the price for any Numb outside 1 to 6, so the purchase requires stored
		// money of at least that.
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
		
		
        // With Numb 6 and stored money 20000, Price6 of 15000 passes, leaving 5000 and tier 6;
        // with 14000 nothing happens.
        if (PlayerPrefs.GetInt("Money") >= SScena)
        {
			//Sound
			BuySound.SetActive(false);
			// Turning the object off then on makes it go through activation again even when
			// already active, so its activation behaviour repeats on each purchase.
			BuySound.SetActive(true);
            PlayerPrefs.SetInt("Fuel", Numb);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - SScena);
            // Saves tier and balance to disk before Init reads the tier back.
            PlayerPrefs.Save();
            Init();
        }
    }


}
