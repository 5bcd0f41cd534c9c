/*
 * Applies saved upgrade levels when the scene starts. Start reads integer levels from PlayerPrefs,
 * one key per subsystem, and maps each level to fixed values written into static fields of
 * SubmarineControl. It also turns on the scene panels that match the chosen equipment. Each key is
 * tested with separate if statements, so at most one branch per key runs. A level outside the
 * listed values, including the 0 that GetInt returns for a missing key, changes nothing for that
 * subsystem.
 */
using UnityEngine;
using UnityEngine.UI;
using LowPolyWater;
using UnityEngine.SceneManagement;

public class UIUpdate : MonoBehaviour
{

    /// <summary>
    /// Scene objects assigned in the Inspector. Each is used only when a saved level reaches its
    /// branch, so a panel can stay unassigned only while no such level is saved; otherwise Start
    /// throws.
    /// </summary>
    public GameObject DiselPanel;
    public GameObject StirlingPanel;
    public GameObject Reactor1Panel;
    public GameObject FuelPanel;
    public GameObject RectorStop;
    public GameObject RegenPanel;
    public GameObject PumpPanel;
    public GameObject SonarPanel;
    /// <summary>
    /// Must carry a Camera component, because the sonar branches call GetComponent&lt;Camera&gt;()
    /// on it without checking the result.
    /// </summary>
    public GameObject SonarCamera;

    // Start is called before the first frame update
    void Start()
    {

#region Sonar

        // A larger orthographic size widens the sonar view. orthographicSize is half the visible
        // height in world units, so level 1 shows 140 units top to bottom and level 3 shows 1600.
        if (PlayerPrefs.GetInt("Sonar") == 1)
        {

            SonarCamera.GetComponent<Camera>().orthographicSize = 70f;
            SonarPanel.SetActive(true);

        }

        if (PlayerPrefs.GetInt("Sonar") == 2)
        {
            SonarCamera.GetComponent<Camera>().orthographicSize = 250f;
            SonarPanel.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Sonar") == 3)
        {
            SonarCamera.GetComponent<Camera>().orthographicSize = 800f;
            SonarPanel.SetActive(true);
        }

#endregion

#region Korpus

        // SubmarineControl fields are static, so they outlive this scene. When a key matches no
        // level, the value left by an earlier scene or by SubmarineControl's own initializer stays
        // in effect.
        if (PlayerPrefs.GetInt("Korpus") == 1)
        {
            SubmarineControl.MaxDeep = 50f;
            SubmarineControl.OxygenPerBallast = 0.04f;
        }

        if (PlayerPrefs.GetInt("Korpus") == 2)
        {
            SubmarineControl.MaxDeep = 100f;
            SubmarineControl.OxygenPerBallast = 0.1f;
        }

        if (PlayerPrefs.GetInt("Korpus") == 3)
        {
            SubmarineControl.MaxDeep = 200f;
            SubmarineControl.OxygenPerBallast = 0.2f;
        }

        if (PlayerPrefs.GetInt("Korpus") == 4)
        {
            SubmarineControl.MaxDeep = 350f;
            SubmarineControl.OxygenPerBallast = 0.4f;
        }

        if (PlayerPrefs.GetInt("Korpus") == 5)
        {
            SubmarineControl.MaxDeep = 700f;
            SubmarineControl.OxygenPerBallast = 0.8f;
        }


#endregion

#region Fuel

        if (PlayerPrefs.GetInt("Fuel") == 1)
        {
            // Fuel, Air and Battery set the current amount equal to the new maximum, so each run
            // begins full. Setting only the maximum would carry over the amount left in the static
            // field from a previous run.
            SubmarineControl.FuelMax = 4f;
            SubmarineControl.Fuel = 4f;
        }

        if (PlayerPrefs.GetInt("Fuel") == 2)
        {
            SubmarineControl.FuelMax = 7f;
            SubmarineControl.Fuel = 7f;
        }
           
        if (PlayerPrefs.GetInt("Fuel") == 3)
        {
            SubmarineControl.FuelMax = 14f;
            SubmarineControl.Fuel = 14f;
        }

        if (PlayerPrefs.GetInt("Fuel") == 4)
        {
            SubmarineControl.FuelMax = 25f;
            SubmarineControl.Fuel = 25f;
        }

        if (PlayerPrefs.GetInt("Fuel") == 5)
        {
            SubmarineControl.FuelMax = 50f;
            SubmarineControl.Fuel = 50f;
        }

#endregion

#region Repair

        if (PlayerPrefs.GetInt("Repair") == 1)
        {
            SubmarineControl.RepairSpeed = 0.5f;
        }

        if (PlayerPrefs.GetInt("Repair") == 2)
        {
            SubmarineControl.RepairSpeed = 1.5f;
        }
        if (PlayerPrefs.GetInt("Repair") == 3)
        {
            SubmarineControl.RepairSpeed = 4f;
        }

#endregion

#region Air

        if (PlayerPrefs.GetInt("Air") == 1)
        {
            SubmarineControl.OxygenMax = 10f;
            SubmarineControl.Oxygen = 10f;
        }
        if (PlayerPrefs.GetInt("Air") == 2)
        {
            SubmarineControl.OxygenMax = 20f;
            SubmarineControl.Oxygen = 20f;
        }
        if (PlayerPrefs.GetInt("Air") == 3)
        {
            SubmarineControl.OxygenMax = 50f;
            SubmarineControl.Oxygen = 50f;
        }
        if (PlayerPrefs.GetInt("Air") == 4)
        {
            SubmarineControl.OxygenMax = 100f;
            SubmarineControl.Oxygen = 100f;
        }

        if (PlayerPrefs.GetInt("Air") == 5)
        {
            SubmarineControl.OxygenMax = 250f;
            SubmarineControl.Oxygen = 250f;
        }
#endregion

#region Battery

        if (PlayerPrefs.GetInt("Battery") == 1)
        {
            SubmarineControl.BatteryMax = 4f;
            SubmarineControl.Battery = 4f;
         
        }
        if (PlayerPrefs.GetInt("Battery") == 2)
        {
            SubmarineControl.BatteryMax = 7f;
            SubmarineControl.Battery = 7f;

        }
        if (PlayerPrefs.GetInt("Battery") == 3)
        {
            SubmarineControl.BatteryMax = 20f;
            SubmarineControl.Battery = 20f;

        }
        if (PlayerPrefs.GetInt("Battery") == 4)
        {
            SubmarineControl.BatteryMax = 35f;
            SubmarineControl.Battery = 35f;

        }
        if (PlayerPrefs.GetInt("Battery") == 5)
        {
            SubmarineControl.BatteryMax = 80f;
            SubmarineControl.Battery = 80f;

        }
        // Battery is the only capacity key with a sixth level.
        if (PlayerPrefs.GetInt("Battery") == 6)
        {
            SubmarineControl.BatteryMax = 200f;
            SubmarineControl.Battery = 200f;

        }

#endregion

#region Power

        // Levels 1 to 3 use the diesel panel and level 4 uses the Stirling panel. All four show
        // FuelPanel. Input equals output except at level 4, where input 0.15 exceeds output 0.12.
        if (PlayerPrefs.GetInt("Power") == 1)
        {
            DiselPanel.SetActive(true);
            FuelPanel.SetActive(true);
            SubmarineControl.PowerOutput = 0.04f;
            SubmarineControl.PowerInput = 0.04f;
        }
        if (PlayerPrefs.GetInt("Power") == 2)
        {
            DiselPanel.SetActive(true);
            FuelPanel.SetActive(true);
            SubmarineControl.PowerOutput = 0.09f;
            SubmarineControl.PowerInput = 0.09f;
        }
        if (PlayerPrefs.GetInt("Power") == 3)
        {
            DiselPanel.SetActive(true);
            FuelPanel.SetActive(true);
            SubmarineControl.PowerOutput = 0.17f;
            SubmarineControl.PowerInput = 0.17f;
        }

        if (PlayerPrefs.GetInt("Power") == 4)
        {
            StirlingPanel.SetActive(true);
            FuelPanel.SetActive(true);
            SubmarineControl.PowerOutput = 0.12f;
            SubmarineControl.PowerInput = 0.15f;
        }

        if (PlayerPrefs.GetInt("Power") == 5)
        {

            // Reactor levels hide FuelPanel explicitly and do not touch PowerOutput or PowerInput,
            // so those keep their previous static values.
            FuelPanel.SetActive(false);
            Reactor1Panel.SetActive(true);
            SubmarineControl.Reactor1PowerMax = 0.4f;
        }

        if (PlayerPrefs.GetInt("Power") == 6)
        {

            FuelPanel.SetActive(false);
            Reactor1Panel.SetActive(true);
            // Only level 6 shows RectorStop, alongside a Reactor1PowerMax of 1 against 0.4 at
            // level 5.
            RectorStop.SetActive(true);
            SubmarineControl.Reactor1PowerMax = 1f;
        }

#endregion

#region Regenerating

        // Regenerat has a single level. Any other value leaves RegenPanel in its scene state and
        // the regen fields unchanged.
        if (PlayerPrefs.GetInt("Regenerat") == 1)
        {
            RegenPanel.SetActive(true);
            SubmarineControl.RegenOutput = 1f;
            SubmarineControl.RegenInput = 0.1f;
        }

#endregion

#region Pump

        // Pump input rises faster than output across levels. The input-to-output ratio goes from
        // about 1.9 at level 1 (0.015/0.008) to 10 at level 3 (0.4/0.04).
        if (PlayerPrefs.GetInt("Pump") == 1)
        {
            PumpPanel.SetActive(true);
            SubmarineControl.PumpOutput = 0.008f;
            SubmarineControl.PumpInput = 0.015f;

        }

        if (PlayerPrefs.GetInt("Pump") == 2)
        {
            PumpPanel.SetActive(true);
            SubmarineControl.PumpOutput = 0.02f;
            SubmarineControl.PumpInput = 0.07f;
        }

        if (PlayerPrefs.GetInt("Pump") == 3)
        {
            PumpPanel.SetActive(true);
            SubmarineControl.PumpOutput = 0.04f;
            SubmarineControl.PumpInput = 0.4f;
        }

#endregion

#region Engine

        // Engine output per unit of input falls at higher levels: about 333 at level 1 (5/0.015)
        // against 250 at level 5 (150/0.6).
        if (PlayerPrefs.GetInt("Engine") == 1)
        {
            SubmarineControl.EngineOutput = 5f;
            SubmarineControl.EngineInput = 0.015f;
        }

        if (PlayerPrefs.GetInt("Engine") == 2)
        {
            SubmarineControl.EngineOutput = 20f;
            SubmarineControl.EngineInput = 0.06f;
        }
        if (PlayerPrefs.GetInt("Engine") == 3)
        {
            SubmarineControl.EngineOutput = 50f;
            SubmarineControl.EngineInput = 0.15f;
        }
        if (PlayerPrefs.GetInt("Engine") == 4)
        {
            SubmarineControl.EngineOutput = 90f;
            SubmarineControl.EngineInput = 0.3f;
        }

        if (PlayerPrefs.GetInt("Engine") == 5)
        {
            SubmarineControl.EngineOutput = 150f;
            SubmarineControl.EngineInput = 0.6f;
        }

#endregion




    }
}
