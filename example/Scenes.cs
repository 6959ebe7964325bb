/*
 * Builds the game's two scenes in code: Obj creates each object, Add creates each component, and
 * the setters fill the fields a scene editor would set. Start registers Menu as scene 0 and City
 * as scene 1, then loads scene 0. A later load reruns a builder after the engine has emptied its
 * object list. City first makes the corpse, the hit effect and the policeman, then takes them out
 * of the scene with Engine.Prefab, so they serve only as templates for Instantiate. It then wires
 * the player, cars, bots, missions and UI objects to one another through the fields it sets.
 */
using System;
using UnityEngine;

/// <summary>
/// The engine's part of the game: builds scene 0 (the main menu) and scene 1 (the city) from the
/// game's own classes, with the fields that the engine's inspector would have set.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One key shared by Menu, AllScreen and banner_Botton.
    /// </summary>
    public const string AppKey = "city-app-key";

    /// <summary>Registers both scenes with the engine and loads scene 0.</summary>
    public static void Start()
    {
        Engine.Scenes = new Action[] { Menu, City };
        // Reset so that a new start runs even if an earlier run quit or changed the time scale.
        Engine.Quit = false;
        Time.timeScale = 1;
        Engine.Load(0);
    }

    static void Menu()
    {
        Add<Menu>(Obj("Menu"), m =>
        {
            m.appKey = AppKey;
            m.Play = "Play";
            m.exit = "Exit";
            m.TExtForLoadingTime = "Loading takes a few seconds";
            m.TExtForController = "Walk with the joystick, tap a body to look at it";
        });
    }

    static void City()
    {
        var corpse = Engine.Prefab(Obj("DeadBody"));
        Add<DestrInTime>(corpse, d => d.DestTime = 10);
        var hitEffect = Engine.Prefab(Obj("HitBodyEffect"));
        Add<DestrInTime>(hitEffect, d => d.DestTime = 1);
        // Hit points are 100 and the distance is 60. Prefab removes the policeman from the scene,
        // so policemen appear as copies made by Spawn_Bot. The Police flag set next is carried
        // into each copy.
        var policeman = Engine.Prefab(Bot("Policeman", 0, 0, 100, 60, corpse));
        policeman.GetComponent<Healght>().Police = true;

        Add<Pause>(Obj("Pause"), p => { p.Resume = "Resume"; p.Menu = "Menu"; });

        // The Player tag is what the goto command looks up.
        var player = Obj("Player", "Player");
        Add<Collider>(player);
        var animator = Add<Animator>(player);
        Add<AudioSource>(player);
        // Child of the player at local offset (0, 0, -0.3), so it follows the player and turns
        // with it.
        var camera = Obj("PlayerCamera", "MainCamera", 0, -0.3f, player);
        Add<Camera>(camera);
        GameObject[] weapons = { Obj("WeaponModel_1", "Untagged", 0, 0, player), Obj("WeaponModel_2", "Untagged", 0, 0, player) };
        var flash = Obj("MazzlFlash", "Untagged", 0, 0.6f, player);
        GameObject[] joysticks = { Obj("Joystick_Move", "Untagged", 0, 0, player), Obj("Joystick_Look", "Untagged", 0, 0, player) };
        var arrow = Obj("Arrow", "Untagged", 0, 1, player);
        Add<PlayerHelght>(player, h => { h.DeadBody = corpse.transform; h.DisabelObjs = new[] { joysticks[0], joysticks[1], arrow }; });
        Add<Fire>(player, f =>
        {
            f.Anim = animator;
            f._MyCamera = camera;
            f.HandHitPoint = player;
            f.MazzlFlash = flash;
            f.MaxAmmorCount = 25;
            f.HitBodyEffect = hitEffect.transform;
            f.FireSound = new AudioClip { name = "Fire" };
            f.ReloadSound = new AudioClip { name = "Reload" };
            f.NotAmmorSound = new AudioClip { name = "NotAmmor" };
        });
        Add<Weapon>(player, w => w.Weapons = weapons);
        Add<FindHit>(player);
        Add<SitInCar>(player);

        var carGui = new[] { Obj("CarGUI_Left"), Obj("CarGUI_Right") };
        // The car GUI starts hidden and is handed to each car's ObjectsOn.
        foreach (var o in carGui) o.SetActive(false);
        Car("Car_1", 4, 4, player, joysticks, carGui);
        var missionCar = Car("Car_2", -8, 6, player, joysticks, carGui);

        Bot("Pedestrian_1", 0, 10, 50, 60, corpse);
        Bot("Pedestrian_2", -6, -8, 50, 60, corpse);
        var narick = Bot("Narick", 10, 20, 50, 1000, corpse);
        narick.GetComponent<Healght>().Narick = true;
        Add<Narick>(narick, n => { n.Damage = 15; n.SpeedRot = 5; n.Anim = narick.GetComponent<Animator>(); n.Player = player; n.Attack = true; });
        var worker1 = Bot("Rab_1", -15, 20, 50, 1000, corpse);
        var worker2 = Bot("Rab_2", -17, 20, 50, 1000, corpse);
        worker2.GetComponent<Healght>().Rab_2 = true;
        var boss = Bot("Boss", 0, -25, 150, 1000, corpse);
        boss.GetComponent<Healght>().Boss = true;
        GameObject[] guards = { Bot("Guard_1", -3, -23, 50, 1000, corpse), Bot("Guard_2", 3, -23, 50, 1000, corpse) };

        // Eleven (x, z) pairs for the mission points. Point i uses entries 2i and 2i+1, so point 3
        // sits at (20, 10).
        float[] points = { 0, 0, 6, -6, 12, 0, 20, 10, 10, 15, 10, 20, -10, 15, -15, 20, -5, -15, 0, -25, 5, -5 };
        var missionPoints = new GameObject[11];
        for (int i = 0; i < 11; i++) missionPoints[i] = Obj("MissionPoint_" + i, "Untagged", points[2 * i], points[2 * i + 1]);
        Add<Missions>(Obj("Missions", "ObjMission"), m =>
        {
            // A child of the mission car at local z 2, so the point travels with the car.
            m.CarPoint_4 = Obj("CarPoint_4", "Untagged", 0, 2, missionCar);
            m.Narick = narick;
            m.Rabitniki_1 = worker1;
            m.Rabotnick_2 = worker2;
            m.Boss = boss;
            m.Ohorona = guards;
            m.MissionPoints = missionPoints;
            m.carForMission_3 = missionCar;
            m.Player = player;
            m.Text_Mission_1 = "Mission 2: go to the next point";
            m.Text_Mission_2 = "Mission 3: bring the marked car to the point";
            m.Text_Mission_3 = "Mission 5: kill the Narick";
            m.Text_Mission_4 = "Mission 7: kill the workers";
            m.Text_Mission_5 = "Mission 9: kill the Boss";
            m.Text_Mission_6 = "All missions done";
        });

        Add<Spawn_Bot>(Obj("PoliceSpawn", "Spawn", 0, 15), s => s.PoliceMan = policeman);
        var traffic = new[] { Obj("Traffic_1", "Untagged", 30, 0), Obj("Traffic_2", "Untagged", 30, 10) };
        foreach (var o in traffic) o.SetActive(false);
        Add<BotActiveCar>(Obj("Traffic"), t => t.cars = traffic);
        // The arrow is a child of the player, and its targets are the second mission point and the
        // mission car.
        Add<WhereMove>(arrow, w => { w.MoveObjs = new[] { missionPoints[1], missionCar }; w.RotSpeed = 5; });

        var shop = Add<Shop>(Obj("Shop"), s => { s.Price = 100; s.Buy = "Buy weapon"; s.Close = "Close"; });
        Add<Money>(Obj("Money"), m => m.Magazine = shop);
        Add<AllScreen>(Obj("AllScreen"), a => a.appKey = AppKey);
        Add<banner_Botton>(Obj("banner_Botton"), b => b.appKey = AppKey);
    }

    /// <summary>
    /// Builds a car tagged Car with a collider radius of 1.5, plus an inactive driver child and an
    /// inactive camera at local z -6. ObjectsOn gets these along with the player, the joysticks and
    /// the car GUI. The car is returned so that missions can refer to it.
    /// </summary>
    static GameObject Car(string name, float x, float z, GameObject player, GameObject[] joysticks, GameObject[] carGui)
    {
        var car = Obj(name, "Car", x, z);
        Add<Collider>(car, c => c.radius = 1.5f);
        var driver = Obj(name + "_CarPlayer", "CarPlayer", 0, 0, car);
        driver.SetActive(false);
        var camera = Obj(name + "_Camera", "MainCamera", 0, -6, car);
        Add<Camera>(camera);
        camera.SetActive(false);
        Add<ObjectsOn>(car, o => { o._MyCamera = camera; o.Player = player; o.PlayerJoistick = joysticks; o.MobGUI = carGui; o.CarPlayer = driver; });
        Add<CarControllerV2>(car);
        return car;
    }

    /// <summary>
    /// Builds a bot tagged Body whose AI uses the bot's own transform as PointRay and whose Healght
    /// holds the corpse template. maxDistance is 60 for the policeman and the pedestrians and 1000
    /// for the mission targets.
    /// </summary>
    static GameObject Bot(string name, float x, float z, int hp, float maxDistance, GameObject corpse)
    {
        var bot = Obj(name, "Body", x, z);
        Add<Collider>(bot);
        var animator = Add<Animator>(bot);
        Add<AI>(bot, a => { a.PointRay = bot.transform; a.Anim = animator; a.RotSpeed = 90; a.MaxDistanceToPlayer = maxDistance; });
        Add<Healght>(bot, h => { h.HP = hp; h.DeadBody = corpse.transform; });
        return bot;
    }

    /// <summary>
    /// Sets the parent before the position, so x and z are offsets from the parent. For example,
    /// Arrow at (0, 1) under a player at the origin lands at (0, 0, 1). Height is always 0.
    /// </summary>
    static GameObject Obj(string name, string tag = "Untagged", float x = 0, float z = 0, GameObject parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, 0, z);
        return o;
    }

    /// <summary>
    /// The set callback runs after AddComponent, so it can override the defaults AddComponent fills
    /// in, such as styles and empty arrays.
    /// </summary>
    static T Add<T>(GameObject o, Action<T> set = null) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }
}
