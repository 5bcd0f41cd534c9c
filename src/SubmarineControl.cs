/*
 * Runs one submarine voyage. A 0.05 s tick in MainProcess reads depth from the Submarine
 * transform, moves battery, fuel, oxygen and reactor values kept in static fields, advances speed
 * and distance, and ends the run with a death or finish screen when a limit is crossed. UI reads
 * the same statics for display and sets the Power, Engine, Regen and Pump switches, which the next
 * tick acts on. Awake resets the statics, which otherwise keep their values across scene loads,
 * and Start schedules the repeating timers. Upgrade levels and the game mode are read from
 * PlayerPrefs and decide which subsystems run and how the payout in EndParametrs is made.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SubmarineControl : MonoBehaviour {
    public GameObject Mineobjects;
    public GameObject Reliefobjects;
    public GameObject Engineobjects;
    public GameObject Submarine;
    public GameObject Relief;
    public GameObject Mines;
    /// <summary>
    /// Signed y position of the Submarine, copied in each tick, so it is negative below the
    /// surface; most checks use its absolute value.
    /// </summary>
    public static float deep;
    /// <summary>
    /// Set true once deep rises above -5 and false once it drops below -6, and left as it is in
    /// between, so it does not flicker around one threshold.
    /// </summary>
    public static bool Under;
    public static float Speed;
    public static float Distance;
    public static bool Power;
    public static float Temperature;
    public static float ReactorPower;
    public static float Reactor1PowerMax;
    public static float NuclearFuel;
    public GameObject Reactor1K;
    public GameObject ReactorPar;
    public GameObject ReactorSignal;
    public GameObject Sterjni;
    public static bool Engine;
    public static bool Regen;
    public static bool Pump;
    public bool musiclogic = true;
    public bool FirstDeath = true;
    public bool Alive = true;
    public float AliveK = 1f;
    public GameObject ImageMine;
    public GameObject ImageDeep;
    public GameObject textMine;
    public GameObject textDeep;
    public GameObject textReactor;
    public GameObject textOxygen;
    public GameObject textDistance;
    public GameObject textAverageDeep;
    public GameObject textAverageDeepK;
    public GameObject textSubmarineAliveNo;
    public GameObject textSumm;
    public GameObject textDistanceMoney;
    public GameObject UIPanel;
    public GameObject EndPanel;
    public ParticleSystem particle;
    /// <summary>
    /// Cached module; writing xMultiplier on it changes the mine particle system every tick.
    /// </summary>
    private ParticleSystem.VelocityOverLifetimeModule velocityModule;
    /// <summary>
    /// Largest absolute depth reached in this run, also saved to PlayerPrefs whenever it grows.
    /// </summary>
    private float RecordDeep;
    public GameObject music1;
    public GameObject music2;
    public GameObject music3;
    public GameObject musicscary;
    public GameObject MusicYes;
    public GameObject MusicNo;
    public GameObject SoundYes;
    public GameObject SoundNo;
    public GameObject Pressure;
    public GameObject EngineSound;
    public GameObject PowerSound;
    public GameObject MusicAll;
    /// <summary>
    /// AverageDeep adds signed depth here and counts seconds in i; EndParametrs uses -DeepSumm / i
    /// as the average depth.
    /// </summary>
    public float DeepSumm = 0;
    public float i = 0;
    public GameObject Load;
    public GameObject Load1;
    public GameObject Load2;
    public GameObject Load3;
    public GameObject Load4;
    public GameObject Load5;
    public GameObject Load6;
    public GameObject Load7;
    public GameObject Load8;
    public GameObject Load9;
    public GameObject Load10;
    public GameObject Load11;
    public GameObject Load12;
    public GameObject Load13;
    /// <summary>
    /// Counts 0.5 s TimerGo calls once StartTimer is set; a value above 3 triggers the scene load.
    /// </summary>
    public int Timer = 0;
    public int Timer1 = 0;
    bool StartTimer;
    public GameObject DeathDeepSound;
    public GameObject DeathMineSound;
    public GameObject DeathOxygenSound;
    public GameObject textScala;
    public GameObject Record;
    public GameObject OtherNormal;
    public GameObject OtherDeep;
    public GameObject DeepModeDeep;
    public GameObject DeepModeRecord;
    public GameObject DeepModeSumm;
    public GameObject Sound1;
    public GameObject Sound2;
    public GameObject Sound3;
    public GameObject Sound4;
    public GameObject Sound5;
    public GameObject Sound;
    public GameObject Music;
    public GameObject Voice;
    /// <summary>
    /// Set by ReactorChance when the reactor fails; it switches the temperature and power formulas
    /// in MainProcess and starts the reactor siren.
    /// </summary>
    public bool ReactorAvar = false;
    public GameObject ReactorSiren;
    public GameObject AirSiren;
    public GameObject AirSignal;
    /// <summary>
    /// Blink phase for the air warning light, flipped on each ReactorSig call; the deep and reactor
    /// flags below work the same way.
    /// </summary>
    bool AirSirenBool = true;
    public GameObject DeepSiren;
    public GameObject DeepSignal;
    bool DeepSirenBool = true;
    bool ReactorSirenBool = true;
    /// <summary>
    /// 0 in normal running, 1 after StopReactor; nothing in this file sets it back to 0.
    /// </summary>
    public float ReactorStopK = 0;
    public GameObject FinishPanel;
    public GameObject FinishSound;
    public GameObject FinishPanel2;

    public static float Finish = 100f;

    public static float MaxDeep = 50;//максимальная глубина при которой есть симпатия
    public static float SizeBallast = 10; // размер баллласта в м3
    public static float VerticalSpeedKoeff = 1.2f; // коэффициент ускорения подводной лодки при погружении или всплытии с полными балластами		
    public static float OxygenMax = 10; // кол-во кислорода на борту
    public static float Oxygen = 10; // кол-во кислорода на борту
    public static float OxygenPerBallast = 0.04f; // на сколько % балластов насытится кислород
    public static float BatteryMax = 4; // кол-во электричества на борту
    public static float Battery = 4; // кол-во электричества на борту
    public static float PowerOutput = 0.02f;   // выход электричества за каждую итерацию
    public static float PowerInput = 0.02f; // сколько % тратится за 1 итерацию
    public static float OxygenFuel = 100; //кол-во жидкого кислорода в топливном блоке 
    public static float EngineOutput = 5f; //Км/ч
    public static float EngineInput = 15f / 1000f; //сколько % тратится за 1 итерацию
    public static float RegenOutput = 5f; //кол-во вырабатываемого кислорода за 1 итерацию при работе регенерации
    public static float RegenInput = 5f; //сколько % тратится за 1 итерацию регенерации
    public static float PumpOutput = 0.1f; //кол-во откачиваемых за одну итерацию кубометров воды при работе помпы
    public static float PumpInput = 0.1f; //кол-во тратящегося топлива на работу помпы за одну итерацию
    public static float FuelMax = 4; // кол-во заряда в генераторе
    public static float Fuel = 4; // кол-во заряда в генераторе
    public static float RepairSpeed = 0.5f;//скорость ремонта за одно нажатие

    /// <summary>
    /// These values override the field initializers at runtime, so OxygenFuel starts at 42 rather
    /// than 100 and Regen uses 1 rather than 5. UI sizes the oxygen fuel bar against 42.
    /// </summary>
    void Awake()
    {
        particle = Mines.GetComponent<ParticleSystem>();
        velocityModule = particle.velocityOverLifetime;
        //переменные
        Finish = 100; //конец игры


        deep = 0;           //текущая глабина
        Under = true;   //под водой или нет
        Speed = 0;  //скорость подводной лодки в км/ч
        Distance = 0;   //длина всего пути в км/ч

        MaxDeep = 50;//максимальная глубина при которой есть симпатия
        SizeBallast = 10; // размер баллласта в м3
        VerticalSpeedKoeff = 1.2f; // коэффициент ускорения подводной лодки при погружении или всплытии с полными балластами	

        OxygenMax = 10; // кол-во кислорода на борту
        Oxygen = 10; // кол-во кислорода на борту
        OxygenPerBallast = 0.04f; // на сколько % балластов насытится кислород


        BatteryMax = 4; // кол-во электричества на борту
        Battery = 4; // кол-во электричества на борту
        PowerOutput = 0.02f;   // выход электричества за каждую итерацию
        PowerInput = 0.02f; // сколько % тратится за 1 итерацию
        Power = false; //включено ли питание
        Temperature = 0;
        ReactorPower = 0;
        NuclearFuel = 100;
        Reactor1PowerMax = 200;
        

        EngineOutput = 5f; //Км/ч
        EngineInput = 15f / 1000f; //сколько % тратится за 1 итерацию
        Engine = false;


        OxygenFuel = 42; //кол-во жидкого кислорода в топливном блоке 

        FuelMax = 4; // кол-во заряда в генераторе
        Fuel = 4; // кол-во заряда в генераторе

        RegenOutput = 1; //кол-во вырабатываемого кислорода за 1 итерацию при работе регенерации
        RegenInput = 1; //сколько % тратится за 1 итерацию регенерации
        Regen = false; // включена ли 

        PumpOutput = 0.012f; //кол-во откачиваемых за одну итерацию кубометров воды при работе помпы
        PumpInput = 0.05f; //кол-во тратящегося топлива на работу помпы за одну итерацию
        Pump = false; //включена ли

        RepairSpeed = 0.5f;
    }
    public void Init()
    {
        Oxygen = OxygenMax;
    }
    /// <summary>
    /// GetInt returns 0 for a missing key, so on a first launch music and sound both start hidden.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            Music.SetActive(false);
            MusicYes.SetActive(true);
            MusicNo.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Sound.SetActive(false);
            SoundYes.SetActive(true);
            SoundNo.SetActive(false);
        }



        PlayerPrefs.SetInt("PlaingGame", PlayerPrefs.GetInt("PlaingGame") + 1);

        // Mode 1 is the depth mode: mines, relief and engine objects are hidden.
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            Mineobjects.SetActive(false);
            Reliefobjects.SetActive(false);
            Engineobjects.SetActive(false);

        }


        // Periods: load timer 0.5 s, simulation 0.05 s, depth averaging 1 s, reactor failure roll
        // every 5 s after 1 s, warning lights every 1 s. Invoke calls use scaled time, so
        // SetPause(true) stops all of them.
        InvokeRepeating("TimerGo", 0.0f, 0.5f);
        InvokeRepeating("MainProcess", 0.0f, 0.05f);
        InvokeRepeating("AverageDeep", 0.0f, 1f);
        InvokeRepeating("ReactorChance", 1f, 5f);
        InvokeRepeating("ReactorSig", 1f, 1.0f);
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so rand is 0, 1 or 2 and exactly one track
    /// starts. Clearing musiclogic keeps MainProcess from picking again until the deep music sets
    /// it.
    /// </summary>
    public void SetTrack()
    {
        int rand = Random.Range(0, 3);
        if (rand == 0)
        {
            music1.SetActive(true);
        }
        if (rand == 1)
        {
            music2.SetActive(true);
        }
        if (rand == 2)
        {
            music3.SetActive(true);
        }
        musiclogic = false;
    }

    /// <summary>
    /// Start reads the stored value on the next scene load.
    /// </summary>
    public void MusicOff()
    {
        PlayerPrefs.SetInt("Music", 0);
        MusicAll.SetActive(false);
    }
    public void MusicOn()
    {
        PlayerPrefs.SetInt("Music", 1);
        MusicAll.SetActive(true);
    }
    public void SoundOff()
    {
        PlayerPrefs.SetInt("Sound", 0);
        Sound.SetActive(false);
    }
    public void SoundOn()
    {
        PlayerPrefs.SetInt("Sound", 1);
        Sound.SetActive(true);
    }

    /// <summary>
    /// Order within the tick: music and sounds, finish check, depth record, scrolling, depth read,
    /// generator or reactor, regeneration, pump, engine and speed, distance, oxygen, then the death
    /// checks.
    /// </summary>
    public void MainProcess()
    {
        // musiclogic works as a latch: deeper than 650 swaps the normal track for the deep music
        // once, and shallower than 650 picks a new normal track once. At exactly 650 neither
        // branch runs.
        if (Mathf.Abs(deep) > 650 && !musiclogic)
        {
            music1.SetActive(false);
            music2.SetActive(false);
            music3.SetActive(false);
            musiclogic = true;
            musicscary.SetActive(true);
        }
        if (musiclogic && Mathf.Abs(deep) < 650)
        {
            SetTrack();
            musicscary.SetActive(false);
        }

        if (Engine)
        {
            EngineSound.SetActive(true);
        }
        else
        {
            EngineSound.SetActive(false);
        }

        // Engine upgrade levels 1 to 5 raise the pitch in 0.05 steps; any other level leaves the
        // pitch as it is.
        if (PlayerPrefs.GetInt("Engine") == 1)
        {
            EngineSound.GetComponent<AudioSource>().pitch = 1f;
        }
        if (PlayerPrefs.GetInt("Engine") == 2)
        {
            EngineSound.GetComponent<AudioSource>().pitch = 1.05f;
        }
        if (PlayerPrefs.GetInt("Engine") == 3)
        {
            EngineSound.GetComponent<AudioSource>().pitch = 1.10f;
        }
        if (PlayerPrefs.GetInt("Engine") == 4)
        {
            EngineSound.GetComponent<AudioSource>().pitch = 1.15f;
        }
        if (PlayerPrefs.GetInt("Engine") == 5)
        {
            EngineSound.GetComponent<AudioSource>().pitch = 1.20f;
        }
        // With MaxDeep 50 the sound starts past 55; volume is |deep| / 100 * 0.8, so 0.44 at 55
        // and 0.8 at 100, where DeathDeep fires.
        if (Mathf.Abs(deep) > MaxDeep * 1.1f)
        {
            Pressure.SetActive(true);
            Pressure.GetComponent<AudioSource>().volume = Mathf.Abs(deep) / (MaxDeep * 2) * 0.8f;
        }
        else
        {
            Pressure.SetActive(false);
        }


        // Runs before Distance is advanced, so it compares the previous tick's distance.
        FinishF();



        if (Mathf.Abs(deep) > RecordDeep)
        {
            RecordDeep = Mathf.Abs(deep);
            PlayerPrefs.SetFloat("RecordDeep", RecordDeep);
        }
        // The relief moves Speed / 12 units per tick, and mine particles move at 1.75 × Speed, so
        // both show forward motion.
        Relief.GetComponent<Transform>().Translate(Speed / 12f, 0, 0);
        velocityModule.xMultiplier = Speed * 1.75f;





        // Read after the music, pressure and record checks, so those used last tick's depth.
        deep = Submarine.transform.position.y;


        if (deep > -5)
        {
            Under = true;
        }
        if (deep < -6)
        {
            Under = false;
        }


        // Generator upgrades below 4 burn Fuel at PowerInput per tick and switch off below 0.1.
        // From 4 that is about 195 ticks, near 10 s. Battery charges only while Fuel is under
        // FuelMax and is clamped to BatteryMax.
        if (PlayerPrefs.GetInt("Power") < 4)
        {
            if (Power && Fuel > 0)
            {
                Fuel = Fuel - PowerInput;
            }
            if (Power && Fuel < 0.1f)
            {
                Power = false;
            }


            if (Power && Fuel < FuelMax)
            {
                Battery = Battery + PowerOutput;
            }

            if (Battery > BatteryMax)
            {
                Battery = BatteryMax;
            }

            // Generator power is cut whenever Under is false; the level 4 branch below has no such
            // check.
            if (!Under)
            {
                Power = false;
            }



        }




        // With RegenInput 1 and RegenOutput 1 each tick moves one unit from battery to oxygen, so
        // a full battery of 4 lasts four ticks. The 0.1 cut-off clears Regen even when it is
        // already off.
        if (PlayerPrefs.GetInt("Regenerat") == 1)
        {
            //Регенерация

            if (Regen && Battery > 0)
            {
                Battery = Battery - RegenInput;
            }
            if (Battery < 0.1f)
            {
                Regen = false;
            }

            if (Regen && Oxygen < OxygenMax)
            {
                Oxygen = Oxygen + RegenOutput;
            }

            if (Oxygen > OxygenMax)
            {
                Oxygen = OxygenMax; //кол-во кислорода на борту
            }


        }

        //Помпа

        if (PlayerPrefs.GetInt("Pump") > 0)
        {
            // The pump only draws battery here, 0.05 per tick, and switches off below 0.1.
            if (Pump && Battery > 0)
            {
                Battery = Battery - PumpInput;
            }
            if (Battery < 0.1f)
            {
                Pump = false;
            }
        }






        // Level 4 burns both OxygenFuel and Fuel at PowerInput per tick and stops when either goes
        // negative. 42 units of OxygenFuel last 2100 ticks, about 105 s; charging is not tied to
        // Fuel being below its maximum.
        if (PlayerPrefs.GetInt("Power") == 4)
        {
            if (Power && OxygenFuel > 0)
            {
                OxygenFuel = OxygenFuel - PowerInput;
            }
            if (Power && OxygenFuel < 0)
            {
                Power = false;
            }

            if (Power && Fuel > 0)
            {
                Fuel = Fuel - PowerInput;
            }
            if (Power && Fuel < 0)
            {
                Power = false;
            }






            if (Power)
            {
                Battery = Battery + PowerOutput;
            }

            if (Battery > BatteryMax)
            {
                Battery = BatteryMax;
            }


        }





        //Атомная электростанция

        if (PlayerPrefs.GetInt("Power") > 4)
        {
            // Above level 4 the reactor sound plays all the time, and its volume follows
            // ReactorPower.
            PowerSound.SetActive(true);


            PowerSound.GetComponent<AudioSource>().volume = ReactorPower * 0.5f;

            if (PlayerPrefs.GetInt("Power") == 5 && NuclearFuel > 0)
            {
                // Level 6 burns less fuel per tick than level 5: 0.005 + P·0.00003 against 0.02 +
                // P·0.00004.
                NuclearFuel -= 0.02f + ReactorPower * 0.00004f;
            }

            if (PlayerPrefs.GetInt("Power") == 6 && NuclearFuel > 0)
            {
                NuclearFuel -= 0.005f + ReactorPower * 0.00003f;
            }


            if (ReactorAvar == false)
            {
                // Temperature moves 1% of the way per tick toward NuclearFuel × slider × 10. With
                // fuel 100 and slider 0.5 the target is 500, so the first tick from 0 adds 5. With
                // ReactorStopK 1 the approach term drops out and 1 is subtracted per tick.
                Temperature = Temperature + 0.01f * (NuclearFuel * Reactor1K.GetComponent<UnityEngine.UI.Slider>().value * 10 - Temperature) * (1 - ReactorStopK) - ReactorStopK;
            }
            else
            {
                // During a failure temperature rises 0.7 per tick, or 0.2 once ReactorStopK is 1.
                Temperature = Temperature + 0.7f - ReactorStopK * 0.5f;
            }

            if (Temperature < 0)
            {
                Temperature = 0;
            }



            if (ReactorAvar == false)
            {
                // Power is Temperature / 1000 × 200, so 500 degrees gives 100; during a failure
                // only 5% of that. The 200 clamp is reached at 1000 degrees, where DeathReactor
                // fires.
                ReactorPower = Temperature / 1000 * Reactor1PowerMax;
            }
            else
            {
                ReactorPower = Temperature / 1000 * Reactor1PowerMax * 0.05f;
            }


            if (ReactorPower > Reactor1PowerMax)
            {
                ReactorPower = Reactor1PowerMax;
            }

            // The reactor replaces PowerOutput and adds its whole power to the battery each tick
            // before the clamp.
            PowerOutput = ReactorPower;
            Battery = Battery + PowerOutput;
            if (Battery > BatteryMax)
            {
                Battery = BatteryMax;
            }

        }
        else
        {
            // Without a reactor the power sound simply follows the Power switch.
            if (Power)
            {
                PowerSound.SetActive(true);
            }
            else
            {
                PowerSound.SetActive(false);
            }
        }


        //Двигатель

        if (Engine && Battery > 0)
        {
            // The engine drains 0.015 battery per tick and switches off once the battery is
            // negative.
            Battery = Battery - EngineInput;
        }

        if (Engine && Battery < 0)
        {
            Engine = false;
        }

        if (Engine && Speed < EngineOutput)
        {
            // Speed closes a fraction of the gap to EngineOutput each tick: from 0 the step is
            // 5/60 × 5/5 ≈ 0.083, and it shrinks as Speed nears 5, which is approached but not
            // passed.
            Speed = Speed + (EngineOutput / 60f) * (EngineOutput - Speed) / EngineOutput;
        }

        if (!Engine && Speed > 0)
        {
            // Coasting loses 0.05 plus 2% per tick, and stops at zero.
            Speed = Speed - 0.05f - Speed / 50f;
            if (Speed < 0)
            {
                Speed = 0;
            }
        }

        // Speed / 7200 per 0.05 s tick is Speed / 360 per second; at 5 that is about 0.0139 km/s,
        // so reaching Finish at 100 takes about 7200 s.
        Distance = Distance + (Speed / 7200f);



        // Oxygen refills by 1% of OxygenMax per tick while Under and drains 0.02 per tick
        // otherwise, stopping at -0.5. From 10 the drain takes 500 ticks (25 s) to reach the death
        // check.
        if (Under && Oxygen < OxygenMax)
        {
            Oxygen = Oxygen + 0.01f * OxygenMax;
        }
        else if (!Under && Oxygen > -0.5)
        {
            Oxygen = Oxygen - 0.02f;
        }



        //летальность глубины
        if (Mathf.Abs(deep) > MaxDeep * 2)
        {
            DeathDeep();
        }

        if (Oxygen < 0.01f)
        {
            DeathOxygen();
        }

        if (Temperature > 1000)
        {
            DeathReactor();
        }

    }
    



    /// <summary>
    /// Runs every second. i counts every call, but depth is added only while the engine runs deeper
    /// than 3, so surfaced or stopped seconds count as zero depth in the average.
    /// </summary>
    public void AverageDeep()
    {
        if (Mathf.Abs(deep) < 3)
        {
            if (Engine)
            {
                DeepSumm = DeepSumm;
            }
        }
        else
        {
            if (Engine)
            {
                DeepSumm = DeepSumm + deep;

            }
           
        }
        i++;
    }




    /// <summary>
    /// Range(1, 14) gives 1 to 13, so exactly one of the thirteen loading pictures is shown.
    /// </summary>
    public void Loading()
    {
        Load.SetActive(true);

        int rand = Random.Range(1, 14);
        if (rand == 1)
        {
            Load1.SetActive(true);
        }
        if (rand == 2)
        {
            Load2.SetActive(true);
        }
        if (rand == 3)
        {
            Load3.SetActive(true);
        }
        if (rand == 4)
        {
            Load4.SetActive(true);
        }
        if (rand == 5)
        {
            Load5.SetActive(true);
        }
        if (rand == 6)
        {
            Load6.SetActive(true);
        }
        if (rand == 7)
        {
            Load7.SetActive(true);
        }
        if (rand == 8)
        {
            Load8.SetActive(true);
        }
        if (rand == 9)
        {
            Load9.SetActive(true);
        }
        if (rand == 10)
        {
            Load10.SetActive(true);
        }
        if (rand == 11)
        {
            Load11.SetActive(true);
        }
        if (rand == 12)
        {
            Load12.SetActive(true);
        }
        if (rand == 13)
        {
            Load13.SetActive(true);
        }
    }
    /// <summary>
    /// Once StartTimer is set, Timer reaches 4 on the fourth call, about 2 s later, and LoadLevel
    /// then loads the scene.
    /// </summary>
    public void TimerGo()
    {
        if (StartTimer == true)
        {
            Timer = Timer + 1;
        }
        if (Timer > 3)
        {
            LoadLevel();
        }
    }
    /// <summary>
    /// Called twice: first by the player, which unpauses so the timers run again, starts the count
    /// and shows the loading screen; then by TimerGo once Timer exceeds 3, which loads scene 1.
    /// </summary>
    public void LoadLevel()
    {
        SetPause(false);
        StartTimer = true;
        if (Timer == 0)
        {
            Loading();
        }
        if (Timer > 3)
        {
            SetPause(false);
            SceneManager.LoadScene(1);
        }
    }
    /// <summary>
    /// Loads scene 0 at once, without the timed delay, after setting the Angar flag.
    /// </summary>
    public void LoadLevelAngar()
    {
        SetPause(false);
        Loading();
        PlayerPrefs.SetInt("Angar", 1);
        SceneManager.LoadScene(0);
    }

    public void SetPause(bool pause)
    {
        if (pause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// The death sound starts on every call, while the FirstDeath guard makes the end screen and
    /// payout happen only once. The other death methods follow the same pattern with their own
    /// sound and text.
    /// </summary>
    public void DeathDeep()
    {
        DeathDeepSound.SetActive(true);
        if (FirstDeath)
        {
            FirstDeath = false;
            Alive = false;
            EndParametrs();
            ImageDeep.SetActive(true);
            textDeep.SetActive(true);
            textSubmarineAliveNo.SetActive(true);
        }
    }
    public void DeathReactor()
    {
        DeathMineSound.SetActive(true);
        if (FirstDeath)
        {
            FirstDeath = false;
            Alive = false;
            EndParametrs();
            ImageDeep.SetActive(true);
            textReactor.SetActive(true);
            textSubmarineAliveNo.SetActive(true);
        }
    }
    public void DeathScala()
    {
        DeathMineSound.SetActive(true);
        if (FirstDeath)
        {
            FirstDeath = false;
            Alive = false;
            EndParametrs();
            ImageDeep.SetActive(true);
            textScala.SetActive(true);
            textSubmarineAliveNo.SetActive(true);
        }
    }
    public void DeathOxygen()
    {
        DeathOxygenSound.SetActive(true);
        if (FirstDeath)
        {
            FirstDeath = false;
            Alive = false;
            EndParametrs();
            ImageDeep.SetActive(true);
            textOxygen.SetActive(true);
            textSubmarineAliveNo.SetActive(true);
        }
    }
    public void DeathMine()
    {
        DeathMineSound.SetActive(true);
        if (FirstDeath)
        {
            FirstDeath = false;
            Alive = false;
            EndParametrs();
            ImageMine.SetActive(true);
            textMine.SetActive(true);
            textSubmarineAliveNo.SetActive(true);
        }
    }
    /// <summary>
    /// Silences all audio, pauses time (which also stops the repeating calls) and shows the end
    /// panel.
    /// </summary>
    public void EndParametrs()
    {
        Sound1.SetActive(false);
        Sound2.SetActive(false);
        Sound3.SetActive(false);
        Sound4.SetActive(false);
        Sound5.SetActive(false);

        Sound.SetActive(false);
        Music.SetActive(false);
        Voice.SetActive(false);
        ReactorSiren.SetActive(false);

        SetPause(true);
        UIPanel.SetActive(true);
        EndPanel.SetActive(true);

        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            OtherDeep.SetActive(false);
            OtherNormal.SetActive(true);


            Debug.Log("0");
            // Mode 0 payout: score = Distance × 100 × (1 + √avgDepth / 3) × AliveK. For example, 2
            // km at an average of 36 m gives 200 × 3 = 600, then 300 with AliveK 0.5.
            textDistance.GetComponent<UnityEngine.UI.Text>().text = Distance.ToString("##0.00");
            textDistanceMoney.GetComponent<UnityEngine.UI.Text>().text = ((Distance * 100)).ToString("###0");

            textAverageDeep.GetComponent<UnityEngine.UI.Text>().text = ((-DeepSumm / i)).ToString("###0");
            textAverageDeepK.GetComponent<UnityEngine.UI.Text>().text = (1 + Mathf.Sqrt((-DeepSumm / i)) / 3).ToString("##0.00");


            // The death methods here set Alive false before calling, so from them the score is
            // always halved.
            if (!Alive)
            {
                textSubmarineAliveNo.SetActive(true);
                AliveK = 0.5f;
            }
            else
            {
                AliveK = 1;
            }
            Record.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("DistanceRecord").ToString();
            textSumm.GetComponent<UnityEngine.UI.Text>().text = ((Distance * 100 * (1 + Mathf.Sqrt(((-DeepSumm / i)) ) / 3) * AliveK)).ToString("###0");




            // Money grows by 1 + the truncated score, and the distance record compares and stores
            // that same value.
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1 + (int)((Distance * 100 * (1 + Mathf.Sqrt(((-DeepSumm / i)) ) / 3) * AliveK)));
            if (1 + (int) (Distance * 100 * (1 + Mathf.Sqrt(((-DeepSumm / i)) ) / 3) * AliveK) > PlayerPrefs.GetInt("DistanceRecord"))
            {
                PlayerPrefs.SetInt("DistanceRecord", 1 + (int)(Distance * 100 * (1 + Mathf.Sqrt(((-DeepSumm / i)) ) / 3) * AliveK));
            }
        }

        // Depth mode pays half the record depth in money only while Alive is true. The record
        // label shows the old stored value before it is replaced.
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            Debug.Log("1");
            OtherNormal.SetActive(false);
            if (Alive)
            {
                OtherDeep.SetActive(true);
                DeepModeDeep.GetComponent<UnityEngine.UI.Text>().text = RecordDeep.ToString("###0");
                DeepModeRecord.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("DeepRecord").ToString();
                if (PlayerPrefs.GetInt("DeepRecord") < (int)RecordDeep)
                {
                    PlayerPrefs.SetInt("DeepRecord", (int)RecordDeep);
                }

                DeepModeSumm.GetComponent<UnityEngine.UI.Text>().text = ((int)(RecordDeep / 2)).ToString();

                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (int)(RecordDeep / 2));
            }
            else
            {
                OtherDeep.SetActive(false);
            }
            
        }



    }

    /// <summary>
    /// Each 5 s roll fails the reactor if Temperature exceeds a random threshold: 400 to 1400 at
    /// level 5, 600 to 2600 at level 6. At 900 degrees on level 5 the chance per roll is about 50%.
    /// </summary>
    public void ReactorChance()
    {
        if (PlayerPrefs.GetInt("Power") == 5 && ReactorAvar == false && (400 + Random.value * 1000) < Temperature)
        {
            ReactorPar.SetActive(true);
            ReactorAvar = true;
        }

        if (PlayerPrefs.GetInt("Power") == 6 && ReactorAvar == false && (600 + Random.value * (2000)) < Temperature)
        {
            ReactorPar.SetActive(true);
            ReactorAvar = true;
        }
    }

    /// <summary>
    /// Once a second it restarts the deep siren past 1.5 × MaxDeep (75) and the air siren below 25%
    /// oxygen by turning them off and on, and blinks each light by flipping its phase flag. The
    /// reactor siren stays on during a failure.
    /// </summary>
    public void ReactorSig()
    {

        if (Mathf.Abs(deep) > MaxDeep * 1.5f)
        {
            DeepSiren.SetActive(false);
            DeepSiren.SetActive(true);
            if (DeepSirenBool == true)
            {
                DeepSirenBool = false;
                DeepSignal.SetActive(true);
            }
            else
            {
                DeepSirenBool = true;
                DeepSignal.SetActive(false);
            }
           
        }
        else
        {
            DeepSignal.SetActive(false);
            DeepSiren.SetActive(false);
        }


        if (Oxygen < OxygenMax * 0.25f)
        {
            AirSiren.SetActive(false);
            AirSiren.SetActive(true);
            if (AirSirenBool == true)
            {
                AirSirenBool = false;
                AirSignal.SetActive(true);
            }
            else
            {
                AirSirenBool = true;
                AirSignal.SetActive(false);
            }
           
        }
        else
        {
            AirSignal.SetActive(false);
            AirSiren.SetActive(false);
        }




        if (ReactorAvar)
        {
            ReactorSiren.SetActive(true);

            if (ReactorSirenBool == true)
            {
                ReactorSirenBool = false;
                ReactorSignal.SetActive(true);
            }
            else
            {
                ReactorSirenBool = true;
                ReactorSignal.SetActive(false);
            }
        }
        else
        {
            ReactorSignal.SetActive(false);
        }


    }

    /// <summary>
    /// Also starts the control rod animation. With the factor at 1, normal heating gives way to a 1
    /// per tick cooldown.
    /// </summary>
    public void StopReactor()
    {
        Sterjni.GetComponent<Animator>().SetTrigger("Stop");
        ReactorStopK = 1;

    }

    /// <summary>
    /// Passing Finish shows both finish panels and pauses time, which also stops further ticks.
    /// </summary>
    public void FinishF()
    {
        if (Distance > Finish)
        {
            FinishPanel2.SetActive(true);
            SetPause(true);
            FinishPanel.SetActive(true);
            FinishSound.SetActive(true);
        }

    }
}
