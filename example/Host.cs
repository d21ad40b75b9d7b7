// The start, in Unity's place: Build makes and wires a scene's objects, then switches them on; Run plays a command.
using System;
using System.Collections.Generic;
using System.Linq;
using TacticalAI;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every object made through On, switched on together at the end of Build; objects made with
    /// new GameObject directly stay off, since new objects start inactive.
    /// </summary>
    static List<GameObject> on = new();

    /// <summary>
    /// Prints the built scene, then plays one command per input line until input ends, printing the
    /// reply to each.
    /// </summary>
    public static void Main()
    {
        Build();
        Console.WriteLine(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    /// <summary>
    /// Places a new object at (x, y, z), with y defaulting to 1, and queues it for the activation
    /// at the end of Build.
    /// </summary>
    static GameObject On(string name, float x = 0, float y = 1, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        on.Add(o);
        return o;
    }

    static T Add<T>(string name, float x = 0, float z = 0) where T : Component, new() => On(name, x, 1, z).AddComponent<T>();

    /// <summary>
    /// The canvas parts and Canvashandler are added before T, so they come first in component order
    /// when the page wakes; the Animator is put into T's public Setanim field by reflection, and a
    /// T without that field fails with a null reference.
    /// </summary>
    static T Page<T>() where T : MonoBehaviour, new()
    {
        var o = On(typeof(T).Name);
        o.AddComponent<Canvas>();
        o.AddComponent<GraphicRaycaster>();
        o.AddComponent<CanvasScaler>();
        o.AddComponent<Canvashandler>();
        var page = o.AddComponent<T>();
        typeof(T).GetField("Setanim").SetValue(page, o.AddComponent<Animator>());
        return page;
    }

    /// <summary>
    /// Searches every registered object, switched on or not; an unknown name throws, which Run
    /// turns into a cannot-play reply.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

    public static void Build()
    {
        // Reset drops the previous scene, so each call to Build, one per test, starts from time 0
        // with no objects.
        Engine.Reset();
        on.Clear();
        // The fade panel is not made through On, so it starts off.
        Page<Menupage>().Fadeobj = new GameObject("Fadepanel").AddComponent<Disableit>().gameObject;
        Page<Modeselectionpage>();
        var daynight = Page<Daynightmodeselection>();
        // The four buttons are set by reflection and, made with new GameObject, stay off after
        // Build.
        foreach (var button in new[] { "Daymodeoneway", "Daymodetwoway", "Nightmodeoneway", "Nightmodetwoway" })
            daynight.GetType().GetField(button).SetValue(daynight, new GameObject(button));
        Page<Upgradepage>();
        Page<Missionselectionpage>();

        var main = Add<Camera>("Maincamera");
        main.gameObject.tag = "MainCamera";
        main.gameObject.AddComponent<CameraRenderingScript>();
        main.gameObject.AddComponent<CameraController>();
        var zoom = main.gameObject.AddComponent<ZoomScript>();
        (zoom.SliderObj, zoom.Height_Min, zoom.Height_Max) = (On("Zoomslider", 0, 0.5f, 10), 0.2f, 0.8f);

        var player = Add<playercontroller>("Player");
        Add<RayCastFire_Assault>("Rifle").impactnormal = new GameObject("Impact");
        Add<Collider>("Wall", 0, 30).radius = 5;
        var agent = Add<AIAgent>("AI", 20);
        var box = Add<HitBox>("Hitbox", 20);
        (box.myScript, box.gameObject.layer, box.transform.parent) = (agent, 10, agent.transform);
        box.gameObject.AddComponent<Collider>();
        box.gameObject.AddComponent<Rigidbody>();
        // A zone of radius 2 at (20, 1, 10): it overlaps an object whose centre is closer than 2
        // plus that object's radius.
        Add<CheckAIplayeralert>("Alertzone", 20, 10).gameObject.AddComponent<Collider>().radius = 2;
        Add<Poolmanager>("Poolmanager").Hiteffects = new[] { "Hiteffect1", "Hiteffect2", "Hiteffect3" }.Select(n => new GameObject(n).AddComponent<Disableit>().gameObject).ToArray();
        Add<UIcontrol>("UIcontrol").Levelcompletepanel = new GameObject("Levelcomplete");

        // The final bullet is not made through On, so it stays off until an enable command; it
        // starts at the player and faces the AI.
        var bullet = new GameObject("Finalbullet").AddComponent<Finalbullet>();
        bullet.transform.position = player.transform.position;
        bullet.transform.rotation = Quaternion.LookRotation(agent.transform.position - bullet.transform.position);
        Finalbullet.Finalcharacterpos = agent.transform.position;
        bullet.Bulletobj = bullet.gameObject.AddComponent<Rigidbody>();
        bullet.Bullettransform = On("Bulletmodel").transform;
        (bullet.Maincamera, bullet.Weaponcamera, bullet.Followcamera) = (main, Add<Camera>("Weaponcamera"), Add<Camera>("Followcamera"));
        bullet.Allanimators = new[] { player.gameObject.AddComponent<Animator>() };
        bullet.Allweapons = new[] { new GameObject("Gun0"), new GameObject("Gun1") };
        bullet.Source = bullet.gameObject.AddComponent<AudioSource>();
        bullet.Clips = new[] { new AudioClip { name = "Fire" }, new AudioClip { name = "Hit" } };
        // Switching everything on only after all wiring lets each Awake see its fields set;
        // objects wake in creation order, pages first.
        on.ForEach(o => o.SetActive(true));
    }

    /// <summary>
    /// Commands are wait seconds, enable name, move name x y z, touch x y, release, or object
    /// method [argument]; any exception gives a cannot-play reply instead of the screen.
    /// </summary>
    public static string Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(w[i]);
        try
        {
            if (w[0] == "wait")
                Engine.Play(F(1));
            else if (w[0] == "enable")
                Find(w[1]).SetActive(true);
            else if (w[0] == "move")
                Find(w[1]).transform.position = new Vector3(F(2), F(3), F(4));
            else if (w[0] == "touch")
            {
                // Sets the screen point, turns the zoom script's touch flag on and plays one
                // frame; touch 0 576 gives viewport y 576 / 720 = 0.8.
                Input.mousePosition = new Vector3(F(1), F(2), 0);
                ZoomScript.myScript.Touch_Enable = true;
                Engine.Frame();
            }
            else if (w[0] == "release")
                Engine.Frame(true);
            else
                Find(w[0]).SendMessage(w[1], w.Length < 3 ? null : bool.TryParse(w[2], out var b) ? b : F(2));
        }
        catch (Exception e)
        {
            return $"cannot play '{line}': {e.Message}";
        }
        return Screen();
    }

    static string Screen()
    {
        // Reports game time, the names of active objects, every static bool of Menupage, the main
        // camera's field of view, the zoom value and the agent's flags.
        var agent = Find("AI").GetComponent<AIAgent>();
        var flags = typeof(Menupage).GetFields().Where(f => f.IsStatic && f.FieldType == typeof(bool)).Select(f => f.Name + "=" + f.GetValue(null));
        return $"t={Time.time:0.00} active: {string.Join(", ", Engine.Objects.Where(o => o.activeSelf).Select(o => o.name))}\n{string.Join(" ", flags)} "
            + $"fov={Camera.main.fieldOfView} ZoomValue={ZoomScript.myScript.ZoomValue} alerted={agent.Alerted} dead={agent.Dead}";
    }
}
