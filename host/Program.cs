/*
 * Runs the game headless from the console. It registers the scene builders, boots the hangar
 * scene, and then feeds each input line to Command until input ends or a line reads "quit".
 * Command dispatches on the first word: "wait" passes game time, "slide" sets a slider, "touch"
 * fires the hull trigger, "show" and "prefs" print state, and anything else goes to Press, which
 * calls a script method by reflection. Any error prints its message and the loop goes on, and
 * PlayerPrefs are written only once the loop ends.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the hangar, then takes typed commands that press the scenes'
/// buttons and let game time pass.
/// </summary>
public static class Program
{
    // Only the store calls these, after a payment.
    static readonly string[] StoreCallbacks = { "OnInitialized", "OnInitializeFailed", "ProcessPurchase", "OnPurchaseFailed" };

    public static void Main()
    {
        Scenes.Register();
        EngineLoop.Boot(0);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                // Reflection wraps a script's exception in an outer one, so the inner message is
                // the one the script threw; other errors, such as a missing argument word, print
                // their own.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
        }
        PlayerPrefs.Save();
    }

    public static void Command(string line)
    {
        // Repeated spaces give no empty words, so "wait  2" still has its number at index 1.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                // With the invariant culture, "0.5" parses the same on any locale; Wait rounds to
                // 0.01 s frames, so "wait 1" runs 100 frames.
                EngineLoop.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "slide":
                GameObject.Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "touch":
                // A rock of the relief touches the hull, only in a physics step: none runs while
                // paused, and the depth mode hides the relief.
                var control = UnityEngine.Object.FindObjectOfType<SubmarineControl>();
                if (Time.timeScale == 0 || !control.Reliefobjects.activeSelf)
                {
                    Console.WriteLine("No rock can touch the hull now");
                    break;
                }
                var relief = control.Relief.GetComponent<Collider>();
                // OnTriggerEnter is non-public, so it is invoked by reflection on the first active
                // TriggerDetect, with the relief's collider as the touching object.
                typeof(TriggerDetect).GetMethod("OnTriggerEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(UnityEngine.Object.FindObjectOfType<TriggerDetect>(), new object[] { relief });
                // Applies any scene load or destroy that the handler requested before the next
                // command runs.
                EngineLoop.EndFrame();
                break;
            case "show":
                Show();
                break;
            case "prefs":
                // Sorting by key makes the listing independent of dictionary order.
                foreach (var pref in PlayerPrefs.Values.OrderBy(p => p.Key))
                {
                    Console.WriteLine(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
                }
                break;
            default:
                Press(words);
                break;
        }
    }

    /// <summary>
    /// "Script.Method [arg]" calls that public method of the loaded scene's script.
    /// </summary>
    static void Press(string[] words)
    {
        string[] name = words[0].Split('.');
        // Only a word with exactly one dot is looked up, in this program's own assembly; any other
        // word gives no type and ends as an unknown command.
        Type type = name.Length == 2 ? typeof(Program).Assembly.GetType(name[0]) : null;
        // && binds tighter than ||, so every NewShop method is refused, but only the listed
        // callbacks of Shop.
        if (type == typeof(NewShop) || type == typeof(Shop) && StoreCallbacks.Contains(name[1]))
        {
            Console.WriteLine(words[0] + " is called by the store after a payment, not by a button");
            return;
        }
        UnityEngine.Object script = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        // DeclaredOnly keeps inherited engine methods such as InvokeRepeating out of reach.
        MethodInfo method = script == null ? null : type.GetMethod(name[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (method == null)
        {
            Console.WriteLine("Unknown command or script: " + words[0]);
            return;
        }
        // Parameter i takes word i+1, converted to its type; too few words throws, extra ones are
        // ignored.
        object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(script, args);
        EngineLoop.EndFrame();
    }

    /// <summary>
    /// Prints the active objects, and every object's text, bar width and button state.
    /// </summary>
    static void Show()
    {
        foreach (GameObject obj in GameObject.all)
        {
            string line = obj.name + (obj.activeSelf ? " (active)" : "");
            foreach (Component c in obj.components)
            {
                if (c is Text text) line += " text=" + text.text;
                if (c is RectTransform bar) line += " width=" + bar.sizeDelta.x.ToString("0.0", CultureInfo.InvariantCulture);
                if (c is Button button) line += " interactable=" + button.interactable;
            }
            // An inactive object with no text, bar or button adds nothing to its name and is
            // skipped.
            if (line != obj.name)
            {
                Console.WriteLine(line);
            }
        }
    }
}
