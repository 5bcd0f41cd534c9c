/*
 * Opens external pages through Application.OpenURL, one public parameterless method per
 * destination, a shape that Unity UI button click events can call directly.
 */
using UnityEngine;

public class Links : MonoBehaviour
{

    public void RateApp()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.submarinegame");

    }

    public void Facebook()
    {

        Application.OpenURL("https://www.facebook.com/groups/000000000000000/");

    }

    public void VK()
    {

        Application.OpenURL("https://vk.com/example-community");

    }

    public void ContactMe()
    {

        Application.OpenURL("https://contact.example/");

    }


}
