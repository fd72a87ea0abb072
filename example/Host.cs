// The start does Unity's part: it builds each scene, runs frames, feeds typed input, prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Name of the scene last built, set by Build and printed first by Show.
    /// </summary>
    public static string scene;
    /// <summary>
    /// Actions a "press" line can call, keyed by button name; Build refills it for each scene, so
    /// only the current scene's buttons work.
    /// </summary>
    static Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// Key words a frame line may hold; "fire" is held as mouse button 0.
    /// </summary>
    static string[] keys = { "a", "d", "w", "s", "left", "right", "up", "down", "escape", "fire" };

    public static void Main()
    {
        Console.WriteLine(Begin());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static string Begin()
    {
        // The handler must be set before LoadScene, which only records the scene; Flush then
        // removes every object and calls Build, so calling Begin again also resets a game in
        // progress.
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene("MainMenu");
        Engine.Flush();
        return Show();
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Keys are held only for the frames of one line; a new set each line releases the keys of
        // the last one.
        Input.held = new HashSet<string>();
        // A press naming a current button calls it and runs one frame, whose closing Flush loads
        // any scene the button asked for.
        if (words.Length == 2 && words[0] == "press" && buttons.TryGetValue(words[1], out Action click))
        {
            click();
            Engine.Frame();
            return Show();
        }
        Vector3 mouse = Input.mousePosition;
        // Other lines are a frame count, then keys or "at x y": "30 fire at 0 360" holds mouse 0
        // at screen point (0, 360) for 30 frames, and a first word that is not a number makes the
        // line unknown.
        bool known = int.TryParse(words.FirstOrDefault(), out int frames);
        for (int i = 1; known && i < words.Length; i++)
        {
            if (words[i] == "at" && i + 2 < words.Length)
            {
                // & rather than && runs both parses, so x and y are both assigned.
                known = int.TryParse(words[i + 1], out int x) & int.TryParse(words[i + 2], out int y);
                mouse = new Vector3(x, y, 0);
                i += 2;
            }
            else
            {
                // "at" without two words after it lands here and, not being a key, makes the line
                // unknown, which runs no frames and keeps the old mouse position.
                known = keys.Contains(words[i]);
                Input.held.Add(words[i] == "fire" ? "mouse 0" : words[i]);
            }
        }
        if (!known)
        {
            return "unknown: " + line + "\n" + Show();
        }
        Input.mousePosition = mouse;
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        return Show();
    }

    public static string Show()
    {
        // Only active objects are listed, in creation order, so inactive templates stay hidden.
        List<GameObject> shown = Engine.objects.Where(g => g.activeSelf).ToList();
        // The HUD's text is the first Text on an active object; with none, that part prints empty.
        Text text = shown.Select(g => g.GetComponent<Text>()).FirstOrDefault(t => t is not null);
        return scene + " | " + text?.text + " | " + string.Join("; ", shown.Select(Describe));
    }

    static string Describe(GameObject g)
    {
        Vector3 place = g.transform.position;
        // Gives a whole degree from 0 to 359: -90 becomes (-90 + 360) % 360 = 270, and 359.6
        // rounds to 360, which the last % turns into 0; an angle of 0 is left out.
        double angle = Math.Round((g.transform.rotation.angle % 360 + 360) % 360) % 360;
        Animator animator = g.GetComponent<Animator>();
        return g.name + " (" + Number(place.x) + ", " + Number(place.y) + ")" + (angle != 0 ? " " + angle + "°" : "")
            + (animator is not null && animator.GetBool("isRunning") ? " running" : "");
    }

    static string Number(float value)
    {
        // Adding 0.0 turns a rounded -0 into 0, so "-0.00" is never printed.
        return (Math.Round(value, 2) + 0.0).ToString("0.00", CultureInfo.InvariantCulture);
    }

    static void Build(string name)
    {
        scene = name;
        buttons.Clear();
        // Scenes not named here, such as AboutScene, get no objects and no buttons.
        if (name == "MainMenu")
        {
            ScreenChange menu = new GameObject("Menu").AddComponent<ScreenChange>();
            buttons["Play"] = menu.ChangeScreen;
            buttons["About"] = menu.AboutScreen;
        }
        else if (name == "GameOver" || name == "YouyWin")
        {
            buttons["Menu"] = new GameObject("Menu").AddComponent<WInorLooseScreen>().ChangeScreen;
        }
        else if (name == "SampleScene")
        {
            Level();
        }
    }

    /// <summary>
    /// A radius of zero adds no collider, so the object takes part in no trigger.
    /// </summary>
    static GameObject Make(string name, string tag, float x, float y, float radius)
    {
        GameObject made = new GameObject(name);
        made.tag = tag;
        made.transform.position = new Vector3(x, y, 0);
        if (radius > 0)
        {
            made.AddComponent<Collider2D>().radius = radius;
        }
        return made;
    }

    static GameObject Weapon(string name, GameObject star, float timeBetShot)
    {
        GameObject weapon = Make(name, "Weapons", 0, 0, 0);
        Weapons weapons = weapon.AddComponent<Weapons>();
        weapons.ninjaStar = star;
        weapons.timeBetShot = timeBetShot;
        return weapon;
    }

    static void Level()
    {
        GameObject view = Make("Main Camera", "MainCamera", 0, 0, 0);
        view.AddComponent<Camera>();
        CameraFollow follow = view.AddComponent<CameraFollow>();
        follow.speed = 0.1f;
        follow.maxX = 20;
        follow.minY = -3;
        follow.maxY = 3;
        view.AddComponent<GeneralScript>().healthText = Make("HUD", "Untagged", 0, 0, 0).AddComponent<Text>();

        GameObject ninja = Make("BabyNinja", "Player", 0, 0, 0.5f);
        ninja.AddComponent<Animator>();
        ninja.AddComponent<playerController>().speed = 4;
        // The star is an inactive template: Frame runs none of its scripts, Triggers ignores it
        // and Show hides it.
        GameObject star = Make("NinjaStar", "Bullet", 0, 0, 0.2f);
        star.SetActive(false);
        NinjaStar flight = star.AddComponent<NinjaStar>();
        flight.fireSpeed = 10;
        flight.duration = 1;
        // As a child of the ninja, the weapon moves whenever the ninja's position is set.
        Weapon("Shuriken", star, 0.5f).transform.SetParent(ninja.transform);

        GameObject rapid = Weapon("Rapid Shuriken", star, 0.1f);
        rapid.SetActive(false);
        // PickUp and Health are also inactive templates; the enemies hold them, and the two
        // Instantiate calls below place active copies at (3, 3) and (3, -3).
        GameObject pickUp = Make("PickUp", "Untagged", 0, 0, 0.5f);
        pickUp.SetActive(false);
        pickUp.AddComponent<Spin>().rot = 10;
        pickUp.AddComponent<PickUp>().weaponToEqiup = rapid.GetComponent<Weapons>();
        GameObject health = Make("Health", "Untagged", 0, 0, 0.5f);
        health.SetActive(false);
        Health size = health.AddComponent<Health>();
        size.size1 = 0.5f;
        size.size2 = 1;

        // The enemy at y 1 is made first, so Find("Enemy") returns it while it lives.
        foreach (float y in new[] { 1f, -1f })
        {
            GameObject foe = Make("Enemy", "Enemies", 8, y, 0.5f);
            foe.AddComponent<Animator>();
            Enemy enemy = foe.AddComponent<Enemy>();
            enemy.speed = 2;
            enemy.stopDis = 0.5f;
            enemy.targetRange = 6;
            enemy.pickupChance = 50;
            enemy.healthChance = 50;
            enemy.pickups = pickUp;
            enemy.healhItem = health;
        }
        UnityEngine.Object.Instantiate(pickUp, new Vector3(3, 3, 0), new Quaternion());
        UnityEngine.Object.Instantiate(health, new Vector3(3, -3, 0), new Quaternion());
        Make("WinFlag", "Untagged", 20, 0, 0.5f).AddComponent<WinFlag>();
    }
}
