/*
 * Any collider entering this trigger calls DeathScala on Main's SubmarineControl.
 */
using UnityEngine;

public class TriggerDetect : MonoBehaviour
{
    public GameObject Main;
    void OnTriggerEnter(Collider other)
    {
        // No tag or layer check is made.
        Main.GetComponent<SubmarineControl>().DeathScala();
    }
  
}
