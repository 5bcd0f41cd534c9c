/*
 * Runs an upgrade page with six tiers, where the PlayerPrefs key "Air" holds the highest tier
 * owned. Init redraws the page from that key. It shows the owned tier's description, greys the
 * buttons up to that tier and fills in the price labels. Click stores the chosen tier in Numb and
 * shows the status object that fits it. BuyF then charges that tier's price from the "Money" key,
 * raises "Air" to Numb and calls Init to redraw.
 */
using UnityEngine.UI;
using UnityEngine;

public class Air : MonoBehaviour
{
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

    /// <summary>
    /// Tier picked by the last Click. BuyF reads it both for the price and as the new "Air" value,
    /// so Click must run before BuyF.
    /// </summary>
    public int Numb;
    /// <summary>
    /// Prices for tiers 1 to 6 in order. Init writes them into the matching textPrice labels and
    /// BuyF charges them.
    /// </summary>
    public int Price1 = 250;
    public int Price2 = 50;
    public int Price3 = 300;
    public int Price4 = 1000;
    public int Price5 = 3000;
    public int Price6 = 15000;
    public GameObject BuySound;

    public void Init()
    {
        Descrip1.SetActive(false);
        Descrip2.SetActive(false);
        Descrip3.SetActive(false);
        Descrip4.SetActive(false);
        Descrip5.SetActive(false);
        Descrip6.SetActive(false);
        // The label shows MainUpgrade.money, while BuyF checks and deducts the "Money" PlayerPrefs
        // key.
        MyMoney.GetComponent<Text>().text = MainUpgrade.money.ToString();
        Buy.SetActive(false);
        // Only the block whose number equals "Air" runs, and it greys every button from 1 up to
        // that tier. For example, "Air" = 3 greys buttons 1 to 3 and shows Descrip3. A value of 0
        // or above 6 matches no block, so no button is greyed and no description is shown.
        if (PlayerPrefs.GetInt("Air") == 1)
        {
            Descrip1.SetActive(true);
            Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Air") == 2)
        {
            Descrip2.SetActive(true);
            Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Air") == 3)
        {
            Descrip3.SetActive(true);
            Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Air") == 4)
        {
            Descrip4.SetActive(true);
            Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Air") == 5)
        {
            Descrip5.SetActive(true);
            Button1.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button2.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button3.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button4.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
            Button5.GetComponent<Image>().color = new Color32(163, 163, 163, 255);
        }
        if (PlayerPrefs.GetInt("Air") == 6)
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

        // The description left visible is an owned tier, so the owned marker is shown and Before
        // is hidden, as Click would do for that tier.
        Kuplenno.SetActive(true);
        Before.SetActive(false);
    }
    public void Click(int Num)
    {
        // Exactly one description stays visible for a Num of 1 to 6; any other Num hides all six.
        Numb = Num;
        if (Num == 1)
        {
            Descrip1.SetActive(true);
        }
        else Descrip1.SetActive(false);
        if (Num == 2)
        {
            Descrip2.SetActive(true);
        }
        else Descrip2.SetActive(false);
        if (Num == 3)
        {
            Descrip3.SetActive(true);
        }
        else Descrip3.SetActive(false);
        if (Num == 4)
        {
            Descrip4.SetActive(true);
        }
        else Descrip4.SetActive(false);
        if (Num == 5)
        {
            Descrip5.SetActive(true);
        }
        else Descrip5.SetActive(false);
        if (Num == 6)
        {
            Descrip6.SetActive(true);
        }
        else Descrip6.SetActive(false);
        // The three checks split Num against the owned tier. Only the next tier shows Buy, owned
        // tiers show Kuplenno, and tiers further ahead show Before. With "Air" = 2, Num 3 shows
        // Buy, Num 1 or 2 shows Kuplenno, and Num 5 shows Before.
        if (Num == PlayerPrefs.GetInt("Air") + 1)
        {
            Buy.SetActive(true);
        }
        else Buy.SetActive(false);
        if (Num <= PlayerPrefs.GetInt("Air"))
        {
            Kuplenno.SetActive(true);
        }
        else Kuplenno.SetActive(false);
        if (Num > PlayerPrefs.GetInt("Air") + 1)
        {
            Before.SetActive(true);
        }
        else Before.SetActive(false);
    }
    public void BuyF()
    {
        // Fallback price when Numb is not 1 to 6, so such a purchase only goes through with at
        // least 999999 money.
        int Price = 999999;
        if (Numb == 1)
        {
            Price = Price1;
        }
        if (Numb == 2)
        {
            Price = Price2;
        }
        if (Numb == 3)
        {
            Price = Price3;
        }
        if (Numb == 4)
        {
            Price = Price4;
        }
        if (Numb == 5)
        {
            Price = Price5;
        }
        if (Numb == 6)
        {
            Price = Price6;
        }
        // Nothing changes when money is short. Example: Numb = 3 with 500 money passes 500 >= 300,
        // leaves 200 money and sets "Air" to 3.
        if (PlayerPrefs.GetInt("Money") >= Price)
        {
            // Turning the sound object off first makes the next SetActive(true) a fresh
            // activation, even if it was still active from a previous purchase.
            BuySound.SetActive(false);
            BuySound.SetActive(true);
            PlayerPrefs.SetInt("Air", Numb);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - Price);
            // Writes the changed keys to disk; Init then redraws the page for the new tier.
            PlayerPrefs.Save();
            Init();
        }
    }
}
