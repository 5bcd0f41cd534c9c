using UnityEngine;

/// <summary>
/// Moves the Submarine object up and down with its ballast tanks, 20 times a second like
/// SubmarineControl.MainProcess, so a pause stops it too. Empty tanks keep it at the surface, full
/// tanks sink it and half-full tanks hold its depth.
/// </summary>
public class VerticalMove : MonoBehaviour
{
    public static float SubmarineY; // world Y after each tick, negative when submerged
    public static float Ballast; // m3 of water in the tanks, 0 to SubmarineControl.SizeBallast
    public static float VerticalSpeed; // m/s, down is positive
    public static bool Flood;
    public static bool Blow;

    void Awake()
    {
        // Statics survive a scene reload, so each dive starts at rest with empty tanks.
        SubmarineY = transform.position.y;
        Ballast = 0;
        VerticalSpeed = 0;
        Flood = false;
        Blow = false;
    }

    void Start()
    {
        InvokeRepeating("Move", 0.0f, 0.05f);
    }

    public void FloodOn()
    {
        Flood = true;
        Blow = false;
    }
    public void FloodOff()
    {
        Flood = false;
    }

    public void BlowOn()
    {
        Blow = true;
        Flood = false;
    }
    public void BlowOff()
    {
        Blow = false;
    }

    public void Move()
    {
        // Flooding or blowing moves a hundredth of the tanks per tick; blowing spends
        // OxygenPerBallast of air for each m3 it pushes out.
        if (Flood)
        {
            Ballast = Ballast + SubmarineControl.SizeBallast / 100;
        }
        if (Blow && Ballast > 0 && SubmarineControl.Oxygen > 0)
        {
            Ballast = Ballast - SubmarineControl.SizeBallast / 100;
            SubmarineControl.Oxygen = SubmarineControl.Oxygen - SubmarineControl.OxygenPerBallast * SubmarineControl.SizeBallast / 100;
        }
        // MainProcess charges the battery for the pump.
        if (SubmarineControl.Pump)
        {
            Ballast = Ballast - SubmarineControl.PumpOutput;
        }
        if (Ballast < 0)
        {
            Ballast = 0;
        }
        if (Ballast > SubmarineControl.SizeBallast)
        {
            Ballast = SubmarineControl.SizeBallast;
        }

        // Full tanks push down with VerticalSpeedKoeff and empty ones up; water drag takes 2% per
        // tick, so the speed settles at 2.5 × VerticalSpeedKoeff (3 m/s).
        VerticalSpeed = VerticalSpeed + SubmarineControl.VerticalSpeedKoeff * (2 * Ballast / SubmarineControl.SizeBallast - 1) * 0.05f;
        VerticalSpeed = VerticalSpeed - VerticalSpeed / 50f;

        transform.Translate(0f, -VerticalSpeed * 0.05f, 0f);
        if (transform.position.y > 0)
        {
            transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
            VerticalSpeed = 0;
        }
        SubmarineY = transform.position.y;
    }
}
