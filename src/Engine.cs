/*
 * Drives a six-tier upgrade shop panel whose owned tier is stored in PlayerPrefs under "Engine"
 * and paid for from the "Money" key. Init rebuilds the panel from that stored tier. Click sets
 * Numb to the tier the player selected and decides whether Buy, Kuplenno or Before appears. BuyF
 * subtracts the price for Numb, saves Numb as the tier and reruns Init. BuyF acts on whatever Numb
 * Click last set, which starts at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Engine : MonoBehaviour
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
	/// Per-tier prices as serialized public fields, so Inspector values override these
	/// initializers; Init shows the live values in the six price labels.
	/// </summary>
	public int Price1=11, Price2=50, Price3=300, Price4=1000, Price5=3000, Price6=15000;
	
	public int Numb;
	
	public GameObject BuySound;

    /// <summary>
    /// Hides all descriptions, then, for a stored tier k between 1 and 6, shows description k and
    /// greys buttons 1 to k. An absent key reads as 0 and hits no branch, leaving every button
    /// uncoloured by this method.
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
        if (PlayerPrefs.GetInt("Engine") == 1)
        {
            Descrip1.SetActive(true);
			
			// Opaque grey for tiers already owned; stored tier 2 greys buttons 1 and 2.
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Engine") == 2)
        {
            Descrip2.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Engine") == 3)
        {
            Descrip3.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Engine") == 4)
        {
            Descrip4.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
		if (PlayerPrefs.GetInt("Engine") == 5)
        {
            Descrip5.SetActive(true);
			
			Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
			Button5.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Engine") == 6)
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
    /// Keeps only description Num visible and picks one of three states against stored tier L:
    /// Kuplenno for Num &lt;= L, Buy for Num == L + 1, and Before for anything higher. On a fresh
    /// save L is 0, so clicking 1 offers Buy at Price1 of 11, while clicking 3 shows Before.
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







        if (Num == PlayerPrefs.GetInt("Engine") + 1)
        {
            Buy.SetActive(true);
        }
        else
        {
            Buy.SetActive(false);
        }
        if (Num <= PlayerPrefs.GetInt("Engine"))
        {
            Kuplenno.SetActive(true);
        }
        else
        {
            Kuplenno.SetActive(false);
        }
        if (Num > PlayerPrefs.GetInt("Engine") + 1)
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
		// If Numb is not 1 to 6, no branch replaces 999999, so the money check needs at least that
		// much.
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
		
		
        // With Numb 2 and stored money 60, Price2 of 50 passes, leaving 10 and tier 2; with money
        // 40 the method does nothing.
        if (PlayerPrefs.GetInt("Money") >= SScena)
        {
			// Deactivating and then reactivating forces the object through activation again even
			// if it is already active, so its on-activation behaviour repeats per purchase.
			BuySound.SetActive(false);
			BuySound.SetActive(true);
            PlayerPrefs.SetInt("Engine", Numb);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - SScena);
            // Persists tier and balance before Init redraws from the stored tier.
            PlayerPrefs.Save();
            Init();
        }
    }


}
