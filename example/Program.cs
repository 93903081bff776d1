// The start: does Unity's part for the bus level and the garage through the stand-ins in stubs/. It
// builds the two scenes in code, takes one host event a line from standard input and, after each,
// prints one line of what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Set by BuildLevel and left pointing at the old bus after another scene loads. Command and
    /// Screen test it with UnityEngine.Object's bool conversion, which is false once the host has
    /// destroyed the scene's objects.
    /// </summary>
    public static Player player;
    public static PradoColour prado;
    public static PriusColour prius;

    public static void Main()
    {
        // Scenes must be registered before any command, since LoadLevel looks them up by name and
        // only records a name it cannot find.
        Register();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Removing empty entries lets runs of spaces pass, and a blank line gives no words and
            // prints nothing.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Each non-blank line prints exactly one line: the command's complaint if there is
            // one, otherwise the screen after the event.
            if (words.Length > 0)
                Console.WriteLine(Command(words) ?? Screen());
        }
    }

    public static void Register()
    {
        Host.AddScene("Level", BuildLevel);
        Host.AddScene("Garage", BuildGarage);
    }

    // Sends one host event; returns a line saying what is wrong with the command, or null.
    static string Command(string[] words)
    {
        float number = 0;
        // The number is parsed with the invariant culture, so run 1.5 means one and a half seconds
        // in any locale. It stays 0 when parsing fails.
        bool hasNumber = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        string tag = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            // Cases are tried in order, so these guards reject a missing argument before the
            // working cases below are reached. Each when clause covers all the strings of its
            // case.
            case "level" or "run" or "speed" when !hasNumber: return $"{words[0]} needs a number";
            case "stay" or "leave" or "hit" when tag == null: return $"{words[0]} needs a tag";
            case "level":
                // The cast truncates toward zero: level 2.9 stores 2 and level −1.5 stores −1.
                PlayerPrefs.SetInt("LevelNumber", (int)number);
                Application.LoadLevel("Level");
                break;
            case "garage": Application.LoadLevel("Garage"); break;
            case "run": Host.Play(number); break;
            // This guard comes after level, garage and run, which need no loaded level, and before
            // every case that touches player.
            case "speed" or "stay" or "leave" or "hit" or "restart" when !player: return "no level is loaded";
            case "speed": player.GetComponent<RCC_CarControllerV3>().speed = number; break;
            case "stay": player.gameObject.SendMessage("OnTriggerStay", Other(tag).GetComponent<Collider>()); break;
            case "leave": player.gameObject.SendMessage("OnTriggerExit", Other(tag).GetComponent<Collider>()); break;
            case "hit": player.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Other(tag) }); break;
            case "restart": player.Restart(); break;
            case "prado" or "prius" when !prado: return "the garage is not loaded";
            case "prado": prado.clr(); break;
            case "prius": prius.clr(); break;
            default: return $"unknown command: {words[0]}";
        }
        return null;
    }

    // The scene's active object of that tag, or a new one for a tag the scene lacks.
    public static GameObject Other(string tag) => GameObject.FindWithTag(tag) ?? Tagged(tag, tag, 0, 0);

    static string Screen()
    {
        if (player)
        {
            var panel = player.Cmpltpanel.activeSelf ? "win" : player.Lospanel.activeSelf ? "lose" : "none";
            // Any set constraint flag counts as frozen; only RigidbodyConstraints.None reads as
            // free.
            var frozen = player.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None;
            return $"clock {player.timing.text}, damage {player.Damagetxt.text}" +
                (player.WinLose.gameObject.activeSelf ? $", \"{player.WinLose.text}\"" : "") +
                $", checkpoints {player.Checkpoints.text}, panel {panel}, LevelNumber {PlayerPrefs.GetInt("LevelNumber")}" +
                $", bus {(frozen ? "frozen" : "free")}, camera {(player.MainCam.activeSelf ? "main" : "passenger")}";
        }
        // Reached only when no live bus exists, so this line appears when the garage is the loaded
        // scene.
        if (prado)
            return $"prado slot 2 {prado.Body.GetComponent<Renderer>().materials[2].name}" +
                $", prius slot 0 {prius.Body.GetComponent<Renderer>().materials[0].name}" +
                $", pradoclr {PlayerPrefs.GetInt("pradoclr")}, priusclr {PlayerPrefs.GetInt("priusclr")}";
        return $"scene {Application.loadedLevelName}";
    }

    static void BuildLevel()
    {
        var bus = new GameObject("Bus");
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<Animator>();
        bus.AddComponent<RCC_CarControllerV3>();
        player = bus.AddComponent<Player>();
        // As the scene's inspector would, each public field gets an object of its own.
        foreach (var field in typeof(Player).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => !f.FieldType.IsArray))
        {
            var target = new GameObject(field.Name);
            field.SetValue(player, field.FieldType == typeof(GameObject) ? target : target.AddComponent(field.FieldType));
        }
        // CamChangeBtn is a GameObject field, so the loop gives it no Button. One is added so that
        // its interactable flag can be read.
        player.CamChangeBtn.AddComponent<Button>();
        player.EndingCanvas.enabled = false;
        foreach (var hidden in new[] { player.Cmpltpanel, player.Lospanel, player.nextbtn, player.trybtn, player.loading,
                     player.RateusBtn, player.TimerImage, player.passengerCam })
            hidden.SetActive(false);

        // Outside passengers walk to the gate at x 2; inside ones walk to the drop point at x −2.
        var gate = Tagged("BusGate", "busgate", 2, 0);
        var drop = Tagged("DropPoint", "Cubes", -2, 0);
        string[] names = { "Civilian_Mother", "Civilian_Male03", "Civilian_Female02", "Civilian_Female01", "Civilian_Father", "Civilian_Mother" };
        player.OutsideCharacters = new GameObject[4];
        player.InsideCharacters = new GameObject[2];
        // Indexes 0 to 3 become outside passengers at x 12 and indexes 4 and 5 become inside ones
        // at x −12, each at z equal to its index. For example, i 5 is stored as
        // InsideCharacters[1]. All start inactive.
        for (int i = 0; i < names.Length; i++)
        {
            bool outside = i < 4;
            var walker = Tagged(names[i], outside ? "girl" : "girlinside", outside ? 12 : -12, i);
            walker.AddComponent<Animator>();
            walker.AddComponent<Arrival>().target = (outside ? gate : drop).transform;
            walker.SetActive(false);
            if (outside)
                player.OutsideCharacters[i] = walker;
            else
                player.InsideCharacters[i - 4] = walker;
        }
        // cubestopget and cubestopgive appear twice, giving two live objects of each tag for the
        // two pickups and the two drop-offs.
        foreach (var stop in new[] { "cubeget", "cubestopget", "cubestopget", "cubestopgive", "cubestopgive", "cubegive" })
            Tagged(stop, stop, 0, 0);
    }

    /// <summary>
    /// Each object gets a Collider, so the stay and leave commands find one on it.
    /// </summary>
    static GameObject Tagged(string name, string tag, float x, float z)
    {
        var created = new GameObject(name) { tag = tag };
        created.AddComponent<Collider>();
        created.transform.position = new Vector3(x, 0, z);
        return created;
    }

    static void BuildGarage()
    {
        // Both cars share one set of named materials, so colours are compared by material name.
        Material yellow = new() { name = "yellow" }, white = new() { name = "white" }, black = new() { name = "black" };
        prado = new GameObject("PradoGarage").AddComponent<PradoColour>();
        (prado.Body, prado.yellow, prado.white, prado.black) = (Body("Prado", 3), yellow, white, black);
        prius = new GameObject("PriusGarage").AddComponent<PriusColour>();
        (prius.Body, prius.yellow, prius.white, prius.black) = (Body("Prius", 1), yellow, white, black);
    }

    static GameObject Body(string name, int slots)
    {
        var body = new GameObject(name);
        body.AddComponent<Renderer>().materials =
            Enumerable.Range(0, slots).Select(i => new Material { name = $"{name} material {i}" }).ToArray();
        return body;
    }
}

// Plays the trigger at the bus gate and the drop point: a passenger that has come within 0.5 of where
// it walks is removed.
public class Arrival : MonoBehaviour
{
    /// <summary>
    /// This must be set before the first Update, which reads target.position.
    /// </summary>
    public Transform target;

    void Update()
    {
        // Exactly 0.5 away does not count yet; the passenger is removed only when strictly closer.
        if (Vector3.Distance(transform.position, target.position) < 0.5f)
            Destroy(gameObject);
    }
}
