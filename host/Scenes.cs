using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The hangar (0) and dive (1) scenes, built in code in place of the engine's scene files.
/// </summary>
public static class Scenes
{
    // Objects that the scripts only ever hide, or that start shown; every other object that a
    // script field points at starts hidden, as the scenes keep their panels until shown.
    static readonly string[] Shown = { "StartPanel", "Music", "MusicAll", "MusicNo", "Sound", "SoundNo", "Voice", "Sound1", "Sound2", "Sound3", "Sound4", "Sound5", "Mineobjects", "Reliefobjects", "Engineobjects" };

    public static void Register()
    {
        EngineLoop.Scenes[0] = Hangar;
        EngineLoop.Scenes[1] = Dive;
    }

    static void Hangar()
    {
        Component[] scripts = Add(typeof(MenuStartScript), typeof(Air), typeof(Battery), typeof(Engine), typeof(Fuel), typeof(Repair), typeof(Sonar), typeof(Regenerat), typeof(Shop), typeof(NewShop), typeof(Links), typeof(Init));
        var shop = (Shop)scripts[8];
        var newShop = (NewShop)scripts[9];
        shop.ShopPanel = newShop.ShopPanel = new GameObject("Shop.ShopPanel") { tag = "ShopPanel" };
        shop.uspeshno = newShop.uspeshno = new GameObject("Shop.uspeshno") { tag = "uspeshno" };
        Fill(scripts);
    }

    static void Dive()
    {
        var submarine = new GameObject("Submarine");
        Component[] scripts = Add(typeof(SubmarineControl), typeof(UI), typeof(UIUpdate), typeof(Ads));
        var control = (SubmarineControl)scripts[0];
        control.Submarine = submarine;
        control.Reactor1K = ((UI)scripts[1]).ReactorColorValue = new GameObject("SubmarineControl.Reactor1K");
        submarine.AddComponent<VerticalMove>();
        submarine.AddComponent<TriggerDetect>().Main = control.gameObject;
        Fill(scripts);
    }

    static Component[] Add(params Type[] types)
    {
        return types.Select(t => new GameObject(t.Name).AddComponent(t)).ToArray();
    }

    /// <summary>
    /// Gives every empty GameObject field of the scripts an object named "Script.field".
    /// </summary>
    static void Fill(Component[] scripts)
    {
        foreach (Component script in scripts)
        {
            foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null))
            {
                var obj = new GameObject(script.GetType().Name + "." + field.Name);
                obj.SetActive(Shown.Contains(field.Name));
                field.SetValue(script, obj);
            }
        }
    }
}
