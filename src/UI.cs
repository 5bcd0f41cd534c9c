/*
 * Polls SubmarineControl's static state every 0.1 s and shows it on gauges, bars, labels, water
 * colour and the finish markers, and turns the propeller every 0.03 s while the engine runs. The
 * button handlers only set the static switches, and SubmarineControl's next tick acts on them.
 * When a switch becomes false, for example after an automatic shutdown, the matching On button is
 * shown again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour {
    public GameObject DeepText;
    public GameObject DeepStrelka;
    public GameObject OxygenBar;
    public GameObject ToBase;
    public GameObject BatteryBar;
    public GameObject FuelBar;
    

    public GameObject OxygenFuelBar;
    public GameObject PowerOnButton;
    public GameObject PowerOffButton;
    public GameObject PowerOnStirling;
    public GameObject PowerOffStirling;

    public GameObject TemperatureUI;
    public GameObject ReactorPowerUI;
    public GameObject NuclearFuelUI;
    public GameObject ColorUI;
    public GameObject ReactorColorValue;
    

    public GameObject EngineOnButton;
    public GameObject EngineOffButton;

    public GameObject RegenOnButton;
    public GameObject RegenOffButton;

    public GameObject PumpOnButton;
    public GameObject PumpOffButton;

    public GameObject Speed;
    public GameObject Distance;
    public GameObject Vint;
    public GameObject Particle;
    public GameObject Water;

    public GameObject FinishBig;
    public GameObject FinishSmall;



    void Start() {
        // Invoke calls use scaled time, so these stop while SubmarineControl has paused the game.
        InvokeRepeating("UpdateUI", 0.0f, 0.1f);
        InvokeRepeating("FastAnimation", 0.0f, 0.03f);
    }


    public void UpdateUI() {
        // The power and return-to-base buttons work only while Under is true, the same state that
        // lets the generator run.
        if (SubmarineControl.Under) {
            PowerOnButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        if (!SubmarineControl.Under) {
            PowerOnButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }


        if (SubmarineControl.Under) {
            ToBase.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        if (!SubmarineControl.Under) {
            ToBase.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }

        DeepText.GetComponent<UnityEngine.UI.Text>().text = Mathf.Abs(SubmarineControl.deep).ToString("###0");
        // The angle is 35 + 0.3 × deep degrees, so deep -100 turns the needle to 5 degrees.
        DeepStrelka.GetComponent<Transform>().eulerAngles = new Vector3(0f, 0f, 35f + 300 * SubmarineControl.deep / 1000);

        // Bars are 136.1 wide when full and shrink in proportion; a battery of 2 out of 4 gives
        // 68.05.
        OxygenBar.GetComponent<RectTransform>().sizeDelta = new Vector2(136.1f * SubmarineControl.Oxygen / SubmarineControl.OxygenMax, 6.8f);
        FuelBar.GetComponent<RectTransform>().sizeDelta = new Vector2(136.1f * SubmarineControl.Fuel / SubmarineControl.FuelMax, 6.8f);
        BatteryBar.GetComponent<RectTransform>().sizeDelta = new Vector2(136.1f * SubmarineControl.Battery / SubmarineControl.BatteryMax, 6.8f);


        // Only the switch-off case is handled here, so a shutdown by SubmarineControl brings the
        // On button back.
        if (!SubmarineControl.Power) {
            PowerOnButton.SetActive(true);
            PowerOffButton.SetActive(false);
        }
        if (!SubmarineControl.Regen) {
            RegenOnButton.SetActive(true);
            RegenOffButton.SetActive(false);
        }
        if (!SubmarineControl.Pump) {
            PumpOnButton.SetActive(true);
            PumpOffButton.SetActive(false);
        }
        if (!SubmarineControl.Power) {
            PowerOnStirling.SetActive(true);
            PowerOffStirling.SetActive(false);
        }

        // Full width matches the 42 units that Awake puts into OxygenFuel.
        OxygenFuelBar.GetComponent<RectTransform>().sizeDelta = new Vector2(140.9f * SubmarineControl.OxygenFuel / 42f, 6.8f);

        TemperatureUI.GetComponent<UnityEngine.UI.Text>().text = SubmarineControl.Temperature.ToString("##0") + "C";
        ReactorPowerUI.GetComponent<UnityEngine.UI.Text>().text = (SubmarineControl.ReactorPower * 800).ToString("##0") + "MW";
        NuclearFuelUI.GetComponent<UnityEngine.UI.Text>().text = (SubmarineControl.NuclearFuel).ToString("#0") + "%";
        // The hue falls from 0.347 as the slider grows; a slider value of 0.5 gives about 0.167.
        ColorUI.GetComponent<UnityEngine.UI.Image>().color = Color.HSVToRGB(0.3472222f - ReactorColorValue.GetComponent<UnityEngine.UI.Slider>().value / 2.777f, 1f, 1f, true);


        if (!SubmarineControl.Engine) {
            EngineOnButton.SetActive(true);
            EngineOffButton.SetActive(false);
        }
        Speed.GetComponent<UnityEngine.UI.Text>().text = SubmarineControl.Speed.ToString("##0") + "km/h";
        Distance.GetComponent<UnityEngine.UI.Text>().text = SubmarineControl.Distance.ToString("##0.00") + "km";
        Particle.GetComponent<ParticleSystem>().startSpeed = SubmarineControl.Speed * 2f;

        // The particle emitter follows the submarine's height below -41.4 and stays at -41.4 above
        // it.
        if (VerticalMove.SubmarineY < -41.4f) {
            Particle.GetComponent<Transform>().position = new Vector3(61.68277f, VerticalMove.SubmarineY, -64.6f);
        } else {
            Particle.GetComponent<Transform>().position = new Vector3(61.68277f, -41.4f, -64.6f);
        }

        // Each colour channel scales down linearly with depth from (71, 171, 255) and reaches
        // black at 800.
        Water.GetComponent<Renderer>().material.color = new Color((71f * (1f - Mathf.Abs(SubmarineControl.deep / 800)) / 255f), (171 * (1f - Mathf.Abs(SubmarineControl.deep / 800f)) / 255f), (255 * (1f - Mathf.Abs(SubmarineControl.deep / 800f)) / 255f), 1f);

        // Both markers move linearly with the share of Finish covered; the large one goes from
        // -192 at the start to 154 at the finish.
        FinishBig.GetComponent<Transform>().localPosition = new Vector3(-192f + 346 * (SubmarineControl.Distance / SubmarineControl.Finish), 0f, 0f);
        FinishSmall.GetComponent<Transform>().localPosition = new Vector3(21.1f + 136.3f * (SubmarineControl.Distance / SubmarineControl.Finish), 76.3f, 0f);

    }

    /// <summary>
    /// Turns the propeller EngineOutput degrees, 5 by default, on each 0.03 s call.
    /// </summary>
    public void FastAnimation() {
        if (SubmarineControl.Engine) {
            Vint.GetComponent<Transform>().Rotate(SubmarineControl.EngineOutput, 0f, 0f);
        }
    }



    /// <summary>
    /// Only sets the flag. SubmarineControl's tick may clear it again, for example when Under is
    /// false or the fuel runs out.
    /// </summary>
    public void PowerOn() {
        SubmarineControl.Power = true;

    }
    public void PowerOff() {
        SubmarineControl.Power = false;
    }

    public void RegenOn() {
        SubmarineControl.Regen = true;
    }
    public void RegenOff() {
        SubmarineControl.Regen = false;
    }

    public void PumpOn() {
        SubmarineControl.Pump = true;
    }
    public void PumpOff() {
        SubmarineControl.Pump = false;
    }

    public void EngineOn() {
        SubmarineControl.Engine = true;
    }
    public void EngineOff() {
        SubmarineControl.Engine = false;
    }

    /// <summary>
    /// Loads scene 0 directly and does not set the Angar flag that SubmarineControl.LoadLevelAngar
    /// sets.
    /// </summary>
    public void LoadLevel() {
        SceneManager.LoadScene(0);
    }
}
