/*
 * Five button handlers add 1000, 5000, 20000, 50000 or 500000 to the PlayerPrefs "Money" balance,
 * show the success object and hide the shop panel. Each also stores 0 under "Ads", which makes
 * Ads.ShowAds skip interstitials.
 */
using UnityEngine;

public class NewShop : MonoBehaviour
{
    public GameObject uspeshno;
    public GameObject ShopPanel;
    public void Buy1()
    {
        Debug.Log("Money1");
        uspeshno.SetActive(true);
        ShopPanel.SetActive(false);
        // A missing key reads as 0, so a first Buy1 stores 0 + 1000 = 1000, and later purchases
        // add on top of the saved total.
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+1000);
        // Every tier writes this same value, so buying any one of them turns interstitials off.
        PlayerPrefs.SetInt("Ads",0);
    }
    public void Buy2()
    {
        Debug.Log("Money2");
        uspeshno.SetActive(true);
        ShopPanel.SetActive(false);
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+5000);
        PlayerPrefs.SetInt("Ads",0);
    }
    public void Buy3()
    {
        Debug.Log("Money3");
        uspeshno.SetActive(true);
        ShopPanel.SetActive(false);
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+20000);
        PlayerPrefs.SetInt("Ads",0);
    }
    public void Buy4()
    {
        Debug.Log("Money4");
        uspeshno.SetActive(true);
        ShopPanel.SetActive(false);
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+50000);
        PlayerPrefs.SetInt("Ads",0);
    }
    public void Buy5()
    {
        Debug.Log("Money5");
        uspeshno.SetActive(true);
        ShopPanel.SetActive(false);
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+500000);
        PlayerPrefs.SetInt("Ads",0);
    }
}
