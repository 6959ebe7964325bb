using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does (the start's own scenes, scene 0 first) and plays it
/// through the engine stand-in: frames, presses on the drawn controls, touches and axes.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Receives everything the game writes with Console, including the sound, link and ad lines
    /// that Count searches.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // PlayerPrefs is a static in-memory store, so values set by an earlier test would carry
        // over without this; afterwards every key reads 0.
        PlayerPrefs.DeleteAll();
        // Clears axis values such as Vertical, which the driving test sets directly.
        Engine.Axes.Clear();
        // Comes before Scenes.Start so that output from the first scene is captured too.
        Console.SetOut(output);
        Scenes.Start();
        // One frame lets the menu draw its controls. Hold only finds controls that are already
        // drawn, and First throws when none matches.
        Engine.Frame();
    }

    static void Step(int frames = 1)
    {
        // The tests count 0.02 s per frame, the delta the pause test checks, so 50 frames stand
        // for one second in the timings below.
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>
    /// Returns null once an object has left the scene, which the tests use to check removals. If
    /// two objects share a name, the first one in Engine.Objects wins.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
    /// <summary>
    /// Matches the label or the style, so image buttons such as PauseButton are found by style and
    /// text buttons by their words.
    /// </summary>
    static bool Drawn(string textOrStyle) => Engine.Controls.Any(c => c.Text == textOrStyle || c.Style == textOrStyle);

    static void Hold(string textOrStyle, int frames = 1)
    {
        var r = Engine.Controls.First(c => c.Text == textOrStyle || c.Style == textOrStyle).Rect;
        // The flag is false on the first frame and true on later ones, so a hold over several
        // frames is one press kept down, as the firing tests need.
        for (int i = 0; i < frames; i++) Engine.Frame(new Vector2(r.x + r.width / 2, r.y + r.height / 2), i > 0);
    }

    static void City()
    {
        Hold("Play");
        // Play loads the city, and the extra frame lets its objects and controls appear before the
        // test uses them.
        Step();
    }

    static void CityWithTheWeaponInHand()
    {
        // Set before entering the city so the weapon is owned from the start and Choise is drawn;
        // pressing Choise then switches from the hand to the weapon.
        PlayerPrefs.SetInt("Weapon", 1);
        City();
        Hold("Choise");
        Step();
    }

    static void PutInFront(GameObject o, float distance)
    {
        var player = Find("Player").transform;
        // Uses the player's facing, so the object ends up straight ahead at the given distance,
        // within or beyond the reach that the shooting and punching tests check.
        o.transform.position = player.position + player.forward * distance;
    }

    static int Prefs(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Splitting on the text gives one more piece than there are matches, so output without the
    /// text counts as 0.
    /// </summary>
    int Count(string text) => output.ToString().Split(text).Length - 1;

    [Fact]
    public void MenuPlayLoadsTheCityExitQuitsAndLinksOpen()
    {
        // Each link button writes exactly one open line to the console.
        Hold("Vk");
        Hold("PlayeMarket");
        Assert.Equal(1, Count("open http://vk.com/bratetix"));
        Assert.Equal(1, Count("open https://play.google.com/store/apps/developer?id=Evsavik"));
        Hold("Play");
        Assert.True(Drawn("Loading takes a few seconds"));
        Assert.Equal(1, Engine.Level);
        Assert.NotNull(Find("Player"));
        // Starting again brings back scene 0 inside the same test, so the menu's Exit button can
        // be pressed.
        Scenes.Start();
        Step();
        Hold("Exit");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void PauseStopsTimeResumesAndReturnsToTheMenu()
    {
        City();
        Hold("PauseButton");
        Step();
        // The frame after pausing has zero delta, so nothing in the game moves on while paused.
        Assert.Equal(0, Time.deltaTime);
        Hold("Resume");
        Step(2);
        Assert.Equal(0.02f, Time.deltaTime);
        Hold("PauseButton");
        // Menu is pressed while still paused, and the timeScale check shows that leaving through
        // the menu restores normal time.
        Hold("Menu");
        Assert.Equal(0, Engine.Level);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BotsTurnThenWalk()
    {
        City();
        var bot = Find("Pedestrian_1");
        var start = bot.transform.position;
        Step(60);
        // After 60 frames (1.2 s) the bot faces with an x component near 0.7, about 45 degrees off
        // the z axis, and has moved between 0.4 and 1.2 units.
        Assert.InRange(Math.Abs(bot.transform.forward.x), 0.65f, 0.75f);
        Assert.InRange(Vector3.Distance(start, bot.transform.position), 0.4f, 1.2f);
    }

    [Fact]
    public void BotsTurnFromObstaclesStopWhileHitAndVanishFarAway()
    {
        City();
        Step(40);
        var bot = Find("Pedestrian_1");
        var ai = bot.GetComponent<AI>();
        var forward = bot.transform.forward;
        // Puts the second pedestrian two units straight ahead. A dot product under 0.97 means the
        // first bot turned by roughly 14 degrees or more within ten frames.
        Find("Pedestrian_2").transform.position = bot.transform.position + forward * 2;
        Step(10);
        Assert.True(Vector3.Dot(forward, bot.transform.forward) < 0.97f);
        Find("Pedestrian_2").transform.position = new Vector3(-30, 0, -30);
        Step(30);
        // 30 frames are 0.6 s, less than the 0.7 set here, so the bot's position must stay exactly
        // the same.
        ai.TimeHit = 0.7f;
        var at = bot.transform.position;
        Step(30);
        Assert.Equal(at, bot.transform.position);
        var player = Find("Player").transform;
        // Standing 1.5 units behind Car_1 and pressing ShopButton puts the player in the car. From
        // then on distance counts from the car, so moving the car 61 units away removes the bot.
        player.position = Find("Car_1").transform.position + new Vector3(0, 0, -1.5f);
        Step(2);
        Hold("ShopButton");
        Step();
        Find("Car_1").transform.position = bot.transform.position + new Vector3(-61, 0, 0);
        Step();
        Assert.Null(Find("Pedestrian_1"));
        Hold("ShopButton");
        Step();
        Find("Pedestrian_2").transform.position = Find("Car_1").transform.position + new Vector3(5, 0, 0);
        // After the player leaves the car, the player is the reference again, and a bot 61 units
        // from the player is removed.
        player.position = Find("Pedestrian_2").transform.position + new Vector3(61, 0, 0);
        Step();
        Assert.Null(Find("Pedestrian_2"));
    }

    [Fact]
    public void ShotBotDiesLeavesACorpseAndPays()
    {
        CityWithTheWeaponInHand();
        PutInFront(Find("Pedestrian_1"), 3);
        // Ten frames of fire at three units kill the bot. A corpse clone takes its place, the
        // reward lands between 10 and 19, and the police timer is set to about 60.
        Hold("FireButton_Weapon", 10);
        Step();
        Assert.Null(Find("Pedestrian_1"));
        Assert.NotNull(Find("DeadBody(Clone)"));
        Assert.InRange(Prefs("Money"), 10, 19);
        Assert.InRange(Find("PoliceSpawn").GetComponent<Spawn_Bot>().TimePolice, 59, 60);
    }

    [Fact]
    public void OnlyADrivenCarRunsBotsDown()
    {
        City();
        var player = Find("Player");
        // A bot standing on the walking player survives. Only once the player drives Car_1 does a
        // bot moved onto the car die, while one moved onto another bot does not.
        Find("Pedestrian_1").transform.position = player.transform.position;
        Step(2);
        Assert.NotNull(Find("Pedestrian_1"));
        player.transform.position = new Vector3(4, 0, 2.5f);
        Step(2);
        Hold("ShopButton");
        Step();
        Find("Pedestrian_2").transform.position = Find("Pedestrian_1").transform.position;
        Step(2);
        Assert.NotNull(Find("Pedestrian_2"));
        Find("Pedestrian_1").transform.position = Find("Car_1").transform.position;
        Step(2);
        Assert.Null(Find("Pedestrian_1"));
    }

    [Fact]
    public void PlayerDiesCountsDownFiveSecondsAndRestartsTheCity()
    {
        PlayerPrefs.SetInt("HpPlayer", 3);
        PlayerPrefs.SetInt("Money", 50);
        PlayerPrefs.SetInt("Weapon", 1);
        PlayerPrefs.SetInt("Mission", 5);
        City();
        Step();
        Assert.True(Drawn("| 3"));
        var player = Find("Player");
        player.transform.position = Find("Narick").transform.position + new Vector3(1, 0, 0);
        Step(2);
        Assert.True(Drawn("5"));
        Assert.NotNull(Find("DeadBody(Clone)"));
        Assert.False(Find("Joystick_Move").activeInHierarchy);
        // 245 frames are 4.9 s, just under the countdown, so the player object still exists. Ten
        // more frames (5.1 s) pass the end, and the restarted city has money and weapon at 0 and
        // full health drawn.
        Step(245);
        Assert.Contains(player, Engine.Objects);
        Step(10);
        Assert.DoesNotContain(player, Engine.Objects);
        Assert.Equal(0, Prefs("Money"));
        Assert.Equal(0, Prefs("Weapon"));
        Step();
        Assert.True(Drawn("| 100"));
    }

    [Fact]
    public void WeaponFiresAutomaticallyAndShowsRoundsAndClips()
    {
        CityWithTheWeaponInHand();
        Assert.True(Drawn("25 / 5"));
        // Eleven frames (0.22 s) of held fire spend three rounds, 25 down to 22, with one sound
        // per shot, and the count is saved under AmmorCount.
        Hold("FireButton_Weapon", 11);
        Step();
        Assert.True(Drawn("22 / 5"));
        Assert.Equal(22, Prefs("AmmorCount"));
        Assert.Equal(3, Count("sound Fire"));
    }

    [Fact]
    public void PunchReachesFourUnitsOnceASecond()
    {
        City();
        var bot = Find("Pedestrian_1");
        var health = bot.GetComponent<Healght>();
        PutInFront(bot, 5);
        // At five units the punch misses and HP stays 50. After one second, a punch at three units
        // takes 5 to 19 HP, and a second press a frame later does nothing.
        Hold("FireButton_Hand");
        Assert.Equal(50, health.HP);
        Step(50);
        PutInFront(bot, 3);
        Hold("FireButton_Hand");
        int hp = health.HP;
        Assert.InRange(hp, 31, 45);
        PutInFront(bot, 3);
        Step();
        Hold("FireButton_Hand");
        Assert.Equal(hp, health.HP);
    }

    [Fact]
    public void EmptyClipReloadsFromTheNextClip()
    {
        PlayerPrefs.SetInt("AmmorCount", 1);
        PlayerPrefs.SetInt("Catrige", 5);
        CityWithTheWeaponInHand();
        // With one round left, one shot empties the clip and reloads it: 25 rounds are drawn,
        // clips drop from 5 to 4, and one reload sound plays.
        Hold("FireButton_Weapon");
        Step();
        Assert.True(Drawn("25 / 4"));
        Assert.Equal(4, Prefs("Catrige"));
        Assert.Equal(1, Count("sound Reload"));
        Hold("FireButton_Weapon", 10);
        Assert.True(Drawn("25 / 4"));
    }

    [Fact]
    public void ChoiseSwitchesBetweenHandAndBoughtWeapon()
    {
        City();
        Assert.False(Drawn("Choise"));
        PlayerPrefs.SetInt("Weapon", 1);
        Step();
        Hold("Choise");
        Step();
        // Each Choise press toggles the weapon model and which of the two fire buttons is drawn.
        Assert.True(Find("WeaponModel_1").active);
        Assert.True(Drawn("FireButton_Weapon"));
        Assert.False(Drawn("FireButton_Hand"));
        Hold("Choise");
        Step();
        Assert.False(Find("WeaponModel_1").active);
        Assert.True(Drawn("FireButton_Hand"));
    }

    [Fact]
    public void ShopSellsTheWeaponOnlyForEnoughMoney()
    {
        City();
        Hold("MoneyImage");
        Step();
        Hold("Buy weapon 100");
        Assert.Equal(0, Prefs("Weapon"));
        PlayerPrefs.SetInt("Money", 130);
        Hold("Buy weapon 100");
        // 130 minus the price of 100 leaves 30, while the earlier press with 0 money bought
        // nothing.
        Assert.Equal(30, Prefs("Money"));
        Assert.Equal(1, Prefs("Weapon"));
        Assert.True(Drawn("| 30"));
        Hold("Close");
        Step();
        Assert.False(Drawn("Close"));
    }

    [Fact]
    public void MissionsBriefAtTheirPointsAndPayForTheCar()
    {
        City();
        Find("Player").transform.position = Find("MissionPoint_1").transform.position;
        Step();
        Assert.True(Drawn("Mission 2: go to the next point"));
        // timeScale is 0 while the briefing is on screen, and OK moves the mission on to 2.
        Assert.Equal(0, Time.timeScale);
        Hold("OK");
        Assert.Equal(2, Prefs("Mission"));
        PlayerPrefs.SetInt("Mission", 3);
        Step();
        Assert.True(Find("CarPoint_4").activeInHierarchy);
        Find("Car_2").transform.position = Find("MissionPoint_3").transform.position;
        Step(3);
        // In mission 3, Car_2 reaching MissionPoint_3 pays 50 and moves the mission on to 4.
        Assert.Equal(4, Prefs("Mission"));
        Assert.Equal(50, Prefs("Money"));
        PlayerPrefs.SetInt("Mission", 10);
        Find("Player").transform.position = new Vector3(4, 0, 2.5f);
        Step(2);
        Hold("ShopButton");
        Find("Player").transform.position = Find("MissionPoint_10").transform.position;
        Step();
        Hold("OK");
        Step();
        Assert.Equal(11, Prefs("Mission"));
        // After mission 10 is confirmed, no mission point is left active.
        Assert.DoesNotContain(Engine.Objects, o => o.name.StartsWith("MissionPoint") && o.active);
    }

    [Fact]
    public void KillMissionsShowOnlyTheirEnemiesAndPay()
    {
        PlayerPrefs.SetInt("Mission", 5);
        City();
        Assert.True(Find("Narick").active);
        Assert.False(Find("Rab_2").active);
        // HP set to 0 stands for a kill. Two frames later the mission moves on and money lands at
        // 110 to 119, then reaches a total of 420 to 438 after Rab_2.
        Find("Narick").GetComponent<Healght>().HP = 0;
        Step(2);
        Assert.Equal(6, Prefs("Mission"));
        Assert.InRange(Prefs("Money"), 110, 119);
        PlayerPrefs.SetInt("Mission", 7);
        Step();
        Find("Rab_2").GetComponent<Healght>().HP = 0;
        Step(2);
        Assert.Equal(8, Prefs("Mission"));
        Assert.InRange(Prefs("Money"), 420, 438);
        PlayerPrefs.SetInt("Mission", 9);
        Step();
        // In mission 9 Guard_1 is shown and Rab_1 hidden, and killing Boss ends the mission.
        Assert.True(Find("Guard_1").active);
        Assert.False(Find("Rab_1").active);
        Find("Boss").GetComponent<Healght>().HP = 0;
        Step(2);
        Assert.Equal(10, Prefs("Mission"));
    }

    [Fact]
    public void PlayerDrivesACarAndGetsOutBesideIt()
    {
        City();
        Find("Player").transform.position = new Vector3(4, 0, 2.5f);
        Step(2);
        Hold("ShopButton");
        Step();
        Assert.False(Find("Player").activeInHierarchy);
        // While driving, the player is inactive and the car's own camera carries the MainCamera
        // tag.
        Assert.Equal("Car_1_Camera", Camera.mainCamera.name);
        Engine.Axes["Vertical"] = 1;
        Step(50);
        var car = Find("Car_1").transform;
        // Fifty frames at full Vertical take the car to a z between 13.5 and 14.5. Its CarPlayer
        // object stays with it to three decimal places.
        Assert.InRange(car.position.z, 13.5f, 14.5f);
        Assert.Equal(0, Vector3.Distance(car.position, Find("Car_1_CarPlayer").transform.position), 3);
        Engine.Axes["Vertical"] = 0;
        Hold("ShopButton");
        Step();
        // Getting out puts the player two units to the side and two back. Walking 30 units away
        // deactivates the car.
        Assert.Equal(0, Vector3.Distance(car.position + new Vector3(2, 0, -2), Find("Player").transform.position), 3);
        Find("Player").transform.position = new Vector3(0, 0, -30);
        Step();
        Assert.False(car.gameObject.active);
    }

    [Fact]
    public void TrafficCarsComeOnOneAtATime()
    {
        City();
        Assert.True(Find("Traffic_1").active);
        Assert.False(Find("Traffic_2").active);
        float timer = Find("Traffic").GetComponent<BotActiveCar>().Timer;
        Assert.InRange(timer, 4.9f, 19);
        // Converts the timer to frames at 0.02 s each and adds two frames as margin: a timer of 5
        // gives 252 frames.
        Step((int)(timer / 0.02f) + 2);
        Assert.True(Find("Traffic_2").active);
    }

    [Fact]
    public void KillsBringOnePolicemanAtATime()
    {
        City();
        Find("Pedestrian_2").GetComponent<Healght>().HP = 0;
        Step(3);
        var police = Engine.Objects.Single(o => o.name == "Policeman(Clone)");
        int money = Prefs("Money");
        police.GetComponent<Healght>().HP = 0;
        Step(3);
        // The killed policeman is replaced by a new clone, still only one at a time, and the kill
        // pays nothing.
        Assert.NotSame(police, Engine.Objects.Single(o => o.name == "Policeman(Clone)"));
        Assert.Equal(money, Prefs("Money"));
    }

    [Fact]
    public void NarickTurnsToThePlayerAndHitsEveryTwoSeconds()
    {
        PlayerPrefs.SetInt("Mission", 5);
        City();
        Step();
        var narick = Find("Narick").transform;
        var player = Find("Player");
        var health = player.GetComponent<PlayerHelght>();
        player.transform.position = narick.position + new Vector3(3, 0, 0);
        Step();
        // At three units Narick does not hit. At one unit he hits for 4 to 14 within a frame.
        Assert.Equal(100, health.HpPlayer);
        player.transform.position = narick.position + new Vector3(1, 0, 0);
        Step();
        int hp = health.HpPlayer;
        Assert.InRange(hp, 86, 96);
        Step(50);
        Assert.Equal(hp, health.HpPlayer);
        Assert.True(narick.forward.x > 0.9f);
        Step(60);
        // Another second brings no second hit while Narick turns toward the player on +x. After
        // 2.2 s in all, a second hit lands.
        Assert.True(health.HpPlayer < hp);
    }

    [Fact]
    public void TapOnABodyTurnsThePlayerToIt()
    {
        City();
        var player = Find("Player").transform;
        var bot = Find("Pedestrian_1").transform;
        bot.position = player.position + new Vector3(2, 0, 5);
        Engine.Frame(new Vector2(566, 240));
        Step(20);
        // A dot product above 0.99 means the player faces the body to within about 8 degrees.
        Assert.True(Vector3.Dot(player.forward, (bot.position - player.position).normalized) > 0.99f);
        bot.GetComponent<Healght>().HP = 0;
        Step(3);
        Engine.Frame(new Vector2(150, 240));
        // After the bot dies, a tap elsewhere leaves FindHit with no target.
        Assert.False(player.GetComponent<FindHit>().IsObj);
    }

    [Fact]
    public void ArrowTurnsToTheSavedTarget()
    {
        PlayerPrefs.SetInt("MoveObjs", 1);
        City();
        Step(100);
        var arrow = Find("Arrow").transform;
        // With MoveObjs saved as 1, the arrow ends up pointing at Car_2.
        Assert.True(Vector3.Dot(arrow.forward, (Find("Car_2").transform.position - arrow.position).normalized) > 0.99f);
    }

    [Fact]
    public void CorpsesVanishAfterTheirTime()
    {
        City();
        Find("Pedestrian_2").GetComponent<Healght>().HP = 0;
        Step(2);
        // 492 frames (9.84 s) leave the corpse in place, and 20 more (10.24 s) remove it.
        Step(490);
        Assert.NotNull(Find("DeadBody(Clone)"));
        Step(20);
        Assert.Null(Find("DeadBody(Clone)"));
    }

    [Fact]
    public void AdsShowOneFullScreenAdAndTheBannerPerScene()
    {
        City();
        Step(5);
        // One interstitial and one bottom banner are logged for the app key, and AllScreen records
        // that the full-screen ad was shown.
        Assert.Equal(1, Count("ad INTERSTITIAL for app " + Scenes.AppKey));
        Assert.Equal(1, Count("ad BANNER_BOTTOM for app " + Scenes.AppKey));
        Assert.True(Find("AllScreen").GetComponent<AllScreen>().ShopAdd);
    }
}
