/*
 * Drives the game from text in the stub host. Two scene builders are registered and scene 0 is
 * requested. Each input line then becomes a wait, key presses or a button click, and afterwards
 * the active scene, the clock and every tagged object's health and position are printed. The scene
 * builders share three static collections: Make puts each new object in made, Hidden marks some of
 * those to stay off, and Activate switches the rest on at once and empties both lists. buttons
 * maps object names to Button components and is cleared at the start of each build, so clicks
 * reach only the current scene's buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the menu and the level, loads the menu and runs the player loop on the
/// commands read from standard input, one a line: keys such as DWSA, esc, click NAME, wait SECONDS.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every object Make has created since the last Activate, in creation order.
    /// </summary>
    static readonly List<GameObject> made = new List<GameObject>();
    /// <summary>
    /// The subset of made that Activate leaves inactive.
    /// </summary>
    static readonly List<GameObject> hidden = new List<GameObject>();
    /// <summary>
    /// Keyed by object name, so a later button with the same name replaces the earlier entry.
    /// </summary>
    static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    public static void Main()
    {
        Host.AddScene("Menu", Menu);
        Host.AddScene("Level", Level);
        SceneManager.LoadScene(0);
        // With the default 0.02 step this is ceil(0.1 / 0.02 - 0.001) = 5 frames, run before any
        // command is read.
        Host.Run(0.1f);
        string line;
        // Stops at end of input or once Application.Quit has set Host.Quit.
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps everything after the first space as one
            // argument; an empty line gives a single empty word, which presses nothing but still
            // prints.
            string[] words = line.Trim().Split(' ', 2);
            // Invariant culture makes "0.5" parse the same on every locale; 0.5 seconds runs 25
            // frames.
            if (words[0] == "wait")
                Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            else if (words[0] == "esc")
                Press(KeyCode.Escape);
            else if (words[0] == "click" && words.Length > 1 && buttons.ContainsKey(words[1]))
            {
                // The click is invoked directly, and 0.1 seconds (5 frames) follow so its effects
                // show in the printout.
                buttons[words[1]].onClick.Invoke();
                Host.Run(0.1f);
            }
            else
            {
                // Reached also by an unknown click target; "CLICK" holds none of A, W, S and D, so
                // nothing is pressed then. "dws" presses D, W and S in that order, each followed
                // by its own quarter second.
                foreach (char key in words[0].ToUpperInvariant())
                {
                    // The letter converts by name because KeyCode has members A, W, S and D.
                    if ("AWSD".IndexOf(key) >= 0)
                        Press((KeyCode)Enum.Parse(typeof(KeyCode), key.ToString()));
                }
            }
            Print();
        }
    }

    /// <summary>
    /// The press is queued for the next frame only, so a script sees the key down during the first
    /// of the 13 frames (ceil(0.25 / 0.02 - 0.001)) that follow.
    /// </summary>
    static void Press(KeyCode key)
    {
        Host.Press(key);
        Host.Run(0.25f);
    }

    static void Print()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name + "  time " + Time.time.ToString("F2"));
        // Tags are listed in this fixed order, and objects within a tag in the order Host.objects
        // holds them; inactive objects are skipped.
        foreach (string tag in new[] { "Player", "Unit", "Enemy", "Dead" })
        {
            foreach (GameObject o in GameObject.FindGameObjectsWithTag(tag))
            {
                // In Level the commander and units carry unitHealth and the enemies carry
                // enemyHealth, so the second lookup is reached for enemies.
                int health = o.GetComponent<unitHealth>() != null ? o.GetComponent<unitHealth>().currentHealth : o.GetComponent<enemyHealth>().currentHealth;
                Console.WriteLine("  " + o.name + " " + tag + " health " + health + " at " + o.transform.position);
            }
        }
    }

    // Made inactive and filled in; Activate then wakes the scene's objects as a loaded scene's.
    static GameObject Make(string name, string tag, float x, float y, float z, GameObject parent, params Type[] parts)
    {
        // Constructing the object sets Host.waking, but it is made inactive straight away, so
        // nothing of it wakes before Activate.
        GameObject o = new GameObject(name);
        // While inactive, it is left out of Host.Live and FindGameObjectsWithTag, so fields set
        // after Make are in place before its Awake and Start run in a later frame's Wake.
        o.SetActive(false);
        o.tag = tag;
        // Every tagged object goes on layer 9; untagged ones stay on 0.
        o.layer = tag == "Untagged" ? 0 : 9;
        // The parent is set before the position, and the position setter turns world coordinates
        // into local ones. So x, y and z are world coordinates even for a child: a Shot made at
        // 0,0,0 under Unit1 at (-2,0,0) gets local position (2,0,0).
        if (parent != null)
            o.transform.SetParent(parent.transform);
        o.transform.position = new Vector3(x, y, z);
        Add(o, parts);
        // Only objects given a Button among their parts become clickable.
        if (o.GetComponent<Button>() != null)
            buttons[name] = o.GetComponent<Button>();
        made.Add(o);
        return o;
    }

    /// <summary>
    /// SetActive(true) sets Host.waking, and SetActive(false) stops coroutines of objects no longer
    /// active. Children of a hidden parent, such as the units under Units, stay inactive in the
    /// hierarchy even though their own flag is on.
    /// </summary>
    static void Activate()
    {
        foreach (GameObject o in made)
            o.SetActive(!hidden.Contains(o));
        // Emptying both lists keeps the next scene's build from touching this scene's objects
        // again.
        made.Clear();
        hidden.Clear();
    }

    static void Menu()
    {
        // Without this, names from the previous scene would stay clickable and point at removed
        // objects.
        buttons.Clear();
        // Each button script is handed the Button on its own object; Start is pointed at the scene
        // registered as "Level".
        btnStart start = Make("Start", "Untagged", 0, 0, 0, null, typeof(Button), typeof(btnStart)).GetComponent<btnStart>();
        start.button = start.GetComponent<Button>();
        start.scene = "Level";
        btnLastLVL last = Make("Continue", "Untagged", 0, 0, 0, null, typeof(Button), typeof(btnLastLVL)).GetComponent<btnLastLVL>();
        last.button = last.GetComponent<Button>();
        btnQuit quit = Make("Quit", "Untagged", 0, 0, 0, null, typeof(Button), typeof(btnQuit)).GetComponent<btnQuit>();
        quit.button = quit.GetComponent<Button>();
        Activate();
    }

    /// <summary>
    /// Parts shared by the commander, the units and the enemies, added in this order before each
    /// one's own parts.
    /// </summary>
    static readonly Type[] Body = { typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource), typeof(CapsuleCollider) };

    static void Level()
    {
        buttons.Clear();
        GameObject cam = Make("Main Camera", "MainCamera", 0, 10, -12, null, typeof(Camera), typeof(AudioListener), typeof(AudioSource), typeof(cameraZoom), typeof(camFollow), typeof(cameraShake));
        AudioListener listener = cam.GetComponent<AudioListener>();
        cam.GetComponent<cameraZoom>().cam = cam.GetComponent<Camera>();
        cam.GetComponent<cameraZoom>().endSize = 4;
        // A disabled behaviour is not started by the host's Wake, so camFollow gets no Start until
        // something enables it.
        cam.GetComponent<camFollow>().enabled = false;

        GameObject commander = Make("Commander", "Player", 0, 0, -3, null, Body);
        Add(commander, typeof(commanderWalk), typeof(commanderShoot), typeof(unitMelee), typeof(doComboCommander), typeof(unitHealth), typeof(commanderEnd), typeof(commanderOnly));
        commander.GetComponent<commanderWalk>().multiplyBy = 4;
        // The chained assignment sets both flags to true.
        commander.GetComponent<commanderWalk>().walkComplete = commander.GetComponent<commanderShoot>().shootComplete = true;
        commander.GetComponent<doComboCommander>().UP = false;
        commanderOnly only = commander.GetComponent<commanderOnly>();
        only.oneshot = true;
        only.aUX = listener;
        // The death menu is made hidden and handed to commanderOnly.
        only.dM = Hidden(Make("Death Menu", "Untagged", 0, 0, 0, null));
        cam.GetComponent<camFollow>().target = commander.transform;

        // The squad parent is hidden, so all three units under it start inactive in the hierarchy.
        GameObject squad = Hidden(Make("Units", "Untagged", 0, 0, 0, null));
        GameObject[] units = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // x = 2i - 2 places the units at -2, 0 and 2 along z = 0.
            GameObject u = units[i] = Make("Unit" + (i + 1), "Unit", 2 * i - 2, 0, 0, squad, Body);
            Add(u, typeof(Rigidbody), typeof(unitWalk), typeof(unitShoot), typeof(unitMelee), typeof(doCombo), typeof(unitHealth), typeof(unitEnd));
            Make("Shot", "Untagged", 0, 0, 0, u, typeof(ParticleSystem));
            u.GetComponent<Rigidbody>().isKinematic = true;
            u.GetComponent<unitWalk>().multiplyBy = 4;
            // The chained assignment sets all three completion flags to true.
            u.GetComponent<unitWalk>().walkComplete = u.GetComponent<unitShoot>().shootComplete = u.GetComponent<unitMelee>().chargeComplete = true;
            u.GetComponent<doCombo>().UP = false;
        }

        GameObject[] enemies = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Enemies stand at x = -2 and x = 2, 20 units ahead of the squad, and start hidden.
            GameObject e = enemies[i] = Hidden(Make("Enemy" + (i + 1), "Enemy", 4 * i - 2, 0, 20, null, Body));
            Add(e, typeof(BoxCollider), typeof(enemyHealth), typeof(enemyShoot), typeof(unitWalk), typeof(unitMelee), typeof(enemyEnd), typeof(enemyBeh_13));
            Make("Shot", "Untagged", 0, 0, 0, e, typeof(ParticleSystem));
            e.GetComponent<BoxCollider>().isTrigger = true;
            // With the stub's box overlap, a unit capsule one unit wide touches this trigger when
            // its x is within (12 + 1) / 2 = 6.5 and its z within (26 + 1) / 2 = 13.5 of the
            // enemy, e.g. from z = 6.5 for an enemy at z = 20.
            e.GetComponent<BoxCollider>().size = new Vector3(12, 2, 26);
            e.GetComponent<enemyHealth>().startingHealth = 60;
        }

        initializationScript intro = Make("Intro", "Untagged", 0, 0, 0, null, typeof(initializationScript)).GetComponent<initializationScript>();
        intro.units = units;
        intro.commander = commander;
        intro.adio = cam.GetComponent<AudioSource>();
        intro.camra = cam.GetComponent<Camera>();
        intro.enemies = enemies;
        intro.delay = 1;
        Make("Key Sounds", "Untagged", 0, 0, 0, null, typeof(AudioSource), typeof(keySounds));

        // The pause menu starts hidden and is handed to escEnable and btnContinue.
        GameObject pause = Hidden(Make("Pause Menu", "Untagged", 0, 0, 0, null));
        escEnable esc = Make("Esc", "Untagged", 0, 0, 0, null, typeof(escEnable)).GetComponent<escEnable>();
        esc.enable = pause;
        esc.aUX = listener;
        // Created under the hidden pause object, so Continue and Restart are inactive until that
        // object is shown.
        btnContinue resume = Make("Continue", "Untagged", 0, 0, 0, pause, typeof(Button), typeof(btnContinue)).GetComponent<btnContinue>();
        resume.button = resume.GetComponent<Button>();
        resume.enable = pause;
        resume.aUX = listener;
        btnRestart restart = Make("Restart", "Untagged", 0, 0, 0, pause, typeof(Button), typeof(btnRestart)).GetComponent<btnRestart>();
        restart.button = restart.GetComponent<Button>();

        // The start panel is not hidden, so it and its Go button are live once Activate runs.
        GameObject panel = Make("Start Panel", "Untagged", 0, 0, 0, null);
        btnStartLevel go = Make("Go", "Untagged", 0, 0, 0, panel, typeof(Button), typeof(btnStartLevel)).GetComponent<btnStartLevel>();
        go.button = go.GetComponent<Button>();
        go.enable = panel;
        // btnStartLevel gets the hidden squad parent as units.
        go.units = squad;

        levelLoaderScript end = Make("End", "Untagged", 0, 0, 40, null, typeof(BoxCollider), typeof(levelLoaderScript)).GetComponent<levelLoaderScript>();
        end.GetComponent<BoxCollider>().isTrigger = true;
        // A one-unit-wide capsule touches this 20 × 2 × 2 trigger at z = 40 when it is within 1.5
        // on z and within 10.5 on x.
        end.GetComponent<BoxCollider>().size = new Vector3(20, 2, 2);
        end.oneshot = true;
        end.UI = Hidden(Make("End UI", "Untagged", 0, 0, 0, null));
        Activate();
    }

    /// <summary>
    /// Component types are known only at run time, so AddComponent&lt;T&gt; is closed over each
    /// type by reflection. A type that is not a Component with a parameterless constructor makes
    /// MakeGenericMethod throw. Passing the same type twice adds two components.
    /// </summary>
    static void Add(GameObject o, params Type[] parts)
    {
        foreach (Type part in parts)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(o, null);
    }

    /// <summary>
    /// Returns the same object, so it can wrap a Make call inline.
    /// </summary>
    static GameObject Hidden(GameObject o)
    {
        hidden.Add(o);
        return o;
    }
}
