/*
 * xUnit tests that play a single-player battle on device A through typed commands, then check
 * prefs, scene objects and what was drawn. Battle starts each test from the main menu; xUnit makes
 * a new instance per test, so every test gets a fresh battle. Unit, Base, Bar and Shows read the
 * scene and the last frame's screen, and Hit deals base damage directly instead of waiting for
 * units to arrive. Waits are counted in frames at 40 a second, so "wait 0.025" is one frame and
 * "wait 1" is forty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public abstract class Battle : Play
{
    /// <summary>
    /// In Player.Command, "wait 0.05" rounds 0.05 × 40 to 2 frames, which gives the battle scene
    /// time to start after the difficulty click.
    /// </summary>
    protected Battle(string difficulty = "easy") { Run("click Singleplayer", "click " + difficulty, "wait 0.05"); }

    /// <summary>
    /// Clones are told apart by side: a y rotation above 180 counts as the left side. Gives null
    /// when no such clone exists, and the first match when there are several.
    /// </summary>
    protected GameObject Unit(string name, bool left) =>
        A.SceneObjects.FirstOrDefault(o => o.name == name + "(Clone)" && (o.transform.eulerAngles.y > 180) == left);

    protected basis Base(string name) => Find(A, name).GetComponent<basis>();
    /// <summary>
    /// Width of the enemy-side health bar texture; TheBirdHitsTheEnemyBase expects it to grow from
    /// -ScreenWidth/2 as the right base takes hits.
    /// </summary>
    protected float Bar => Find(A, "basehealthoffline").GetComponent<GUITexture>().pixelInset.width;
    /// <summary>
    /// Checks only the drawings of the last frame that ran, so a wait usually has to come before
    /// it.
    /// </summary>
    protected bool Shows(string label) => A.Screen.Any(d => d.Label == label);

    /// <summary>As if a base had been hit that often.</summary>
    protected void Hit(string name, int times) => A.Do(() => Base(name).damage(times));
}

public class BattleTests : Battle
{
    [Fact]
    public void BuyingAUnitCostsItsPriceAndCarriesTheUpgrades()
    {
        // Upgrade levels are set before the purchase so that the unit spawns with them.
        Set(A, "frankiedamage", 5);
        Set(A, "frankiehealth", 10);
        Run("click Frankie", "wait 0.025");
        // The Frankie price of 10 is also shown by the "-10" text checked on the next line.
        Assert.Equal("40", Pref(A, "Money"));
        Assert.Equal("-10", Find(A, "payf(Clone)").GetComponent<Text>().text);
        Run("wait 1");
        var frankie = Unit("Frankie", left: true).GetComponent<frankie>();
        Assert.Equal((15, 70), (frankie.punchdamage, frankie.hp));
        Assert.DoesNotContain(A.SceneObjects, o => o.tag == "stats");
        Assert.Equal("offline", Find(A, "enemyname").GetComponent<Text>().text);
    }

    [Fact]
    public void ShortMoneyDrawsTheButtonBlackAndBuysNothing()
    {
        // 40 is too little for a Ram, so the Ram button draws black and a click on it buys
        // nothing.
        Set(A, "Money", 40);
        Run("wait 0.05");
        Assert.Equal("black", A.Screen.First(d => d.Label == "Ram").Color.ToString());
        Run("click Ram", "wait 0.05");
        Assert.Equal(("40", null), (Pref(A, "Money"), Unit("Ram", left: true)));
    }

    [Fact]
    public void TheBirdHitsTheEnemyBaseFourTimesAndMovesTheBar()
    {
        // 3.5 s is 140 frames.
        Run("click Bird", "wait 3.5");
        Assert.Equal(4, Base("rechtsbasis").damagee);
        Assert.Equal(("15", "8"), (Pref(A, "Money"), Pref(A, "cpumoney")));
        // Each hit moves the bar by a seventy-fifth of the screen width from -ScreenWidth/2; at a
        // width of 750 that is -375 + 4 × 10 = -335.
        Assert.Equal(-A.ScreenWidth / 2 + 4 * A.ScreenWidth / 75, Bar);
        Run("wait 2");
        // After two more seconds the Bird is no longer in the scene.
        Assert.Null(Unit("Bird", left: true));
    }

    [Fact]
    public void LosingShowsYouLostAndEscapeLoadsTheMenu()
    {
        // 38 hits on the left base are enough to lose.
        Hit("linksbasis", 38);
        Run("wait 0.05");
        Assert.True(Shows("You lost"));
        float scale = 1;
        // Time.timeScale is a static that reads Device.Current, so the read is wrapped in A.Do,
        // just as Hit wraps the damage call.
        A.Do(() => scale = Time.timeScale);
        Assert.Equal(("0", 0.001f), (Pref(A, "Money"), scale));
        // The defeat screen is up at this point, so Escape loads the main menu instead of asking
        // "Give up?".
        Run("key Escape");
        Assert.Equal("mainmenu", A.loadedLevelName);
    }

    [Fact]
    public void BackToMenuAfterTheEnd()
    {
        Hit("rechtsbasis", 38);
        Run("wait 0.05", "click Back To Menu");
        Assert.Equal("mainmenu", A.loadedLevelName);
    }

    [Fact]
    public void GiveUpAsksFirst()
    {
        // During play, Escape first asks "Give up?". "No" closes the question, and "Yes" after a
        // second Escape loads the menu.
        Run("key Escape", "wait 0.05");
        Assert.True(Shows("Give up?"));
        Run("click No", "wait 0.05");
        Assert.False(Shows("Give up?"));
        Run("key Escape", "wait 0.05", "click Yes");
        Assert.Equal("mainmenu", A.loadedLevelName);
    }
}

public class HardBattleTests : Battle
{
    public HardBattleTests() : base("hard") { }

    [Fact]
    public void TheComputerBuysWithItsMoneyAndTheDifficulty()
    {
        // On hard the computer spends all of its money on one Sheep at once; cpumoney falls to 0
        // and figanz counts 1 unit.
        Run("wait 0.5");
        var sheep = Unit("Sheep", left: false).GetComponent<sheep>();
        Assert.Equal((39, 260), (sheep.punchdamage, sheep.hp));
        Assert.Equal(("0", "1"), (Pref(A, "cpumoney"), Pref(A, "figanz")));
    }

    [Fact]
    public void WinningGivesDoubleExpLevelsUpAndOffersRevenge()
    {
        // Starting one point below 100 exp: the win on hard adds 2, so 99 + 2 = 101 is asserted as
        // level 2 with exp 1, and perks rise from the first-start 3 to 6.
        Set(A, "exp", 99);
        Run("wait 13");
        Hit("rechtsbasis", 50);
        Run("wait 3");
        Assert.True(Shows("You Won !!!"));
        Assert.Equal("2", Pref(A, "gainedexp"));
        Assert.Equal(("2", "6", "1"), (Pref(A, "level"), Pref(A, "perks"), Pref(A, "exp")));
        // After the end a swipe leaves the camera at 0, unlike the moving camera in the swipe
        // test.
        Run("swipe 600 300");
        Assert.Equal(0, Find(A, "Main Camera").transform.position.x);
        Run("click Revenge?", "wait 0.05");
        Assert.Equal(("basegameoffline", "50"), (A.loadedLevelName, Pref(A, "Money")));
    }
}

public class UnitTests : Battle
{
    [Fact]
    public void UnitsWalkWaitFightDieAndHitTheBase()
    {
        Run("click Frankie", "click Momo", "wait 1");
        var frankie = Unit("Frankie", left: true).GetComponent<frankie>();
        var momo = Unit("Momo", left: true).GetComponent<momo>();
        var sheep = Unit("Sheep", left: false).GetComponent<sheep>();
        var x = frankie.transform.position.x;
        Run("wait 1");
        // Frankie walks 2 units in 40 frames, that is 0.05 a frame.
        Assert.Equal(x + 2, frankie.transform.position.x, 0.01);
        Run("wait 7.6");
        Assert.Equal(("fight", sheep.gameObject, "fight", frankie.gameObject), (frankie.status, frankie.vor, sheep.status, sheep.vor));
        // Momo stands idle behind Frankie and keeps Frankie as the unit in front of it.
        Assert.Equal(("idle", frankie.gameObject), (momo.status, momo.vor));
        Run("wait 0.5");
        Assert.Equal(15, frankie.hp);
        // The health bar width follows hp: 35 at 15 hp.
        Assert.Equal(35, frankie.healthbar.GetComponent<GUITexture>().pixelInset.width);
        Run("wait 1.5");
        Assert.Null(Unit("Frankie", left: true));
        // Killing Frankie earns the computer money, and after 8 s the Sheep reaches the left base
        // and hits it once.
        Assert.Equal("11", Pref(A, "cpumoney"));
        Run("wait 8");
        Assert.Equal(("basehit", 1), (sheep.status, Base("linksbasis").damagee));
        Assert.Equal("17", Pref(A, "Money"));
    }

    [Fact]
    public void EverySecondBlowOfFrankieIsStrongerAndItsKillLowersTheComputersCount()
    {
        Set(A, "frankiedamage", 15);
        Set(A, "frankiehealth", 15);
        Run("click Frankie", "wait 9.3");
        var sheep = Unit("Sheep", left: false).GetComponent<sheep>();
        var seen = new System.Collections.Generic.List<int> { sheep.hp };
        // The loop runs one frame at a time for at most 200 frames and stops once sheep tests
        // false. Only changed hp values are recorded, so the list holds one entry per blow: drops
        // of 27, 33, 27 and 32.
        for (int i = 0; i < 200 && sheep; i++)
        {
            Run("wait 0.025");
            if (sheep && sheep.hp != seen.Last()) seen.Add(sheep.hp);
        }
        Assert.Equal(new[] { 100, 73, 40, 13, -19 }, seen);
        Assert.Equal("0", Pref(A, "figanz"));
    }

    [Fact]
    public void MomoThrowsStonesOverItsFriend()
    {
        Set(A, "momodamage", 15);
        Run("click Frankie", "click Momo", "wait 9");
        var sheep = Unit("Sheep", left: false).GetComponent<sheep>();
        // With momodamage 15 the stone does 26.
        var throwdamage = Unit("Momo", left: true).GetComponent<momo>().throwdamage;
        Assert.Equal(26, throwdamage);
        GameObject stone = null;
        // Waits up to 80 frames (2 s) for a stone to appear.
        for (int i = 0; i < 80 && stone == null; i++)
        {
            Run("wait 0.025");
            stone = Find(A, "stone(Clone)");
        }
        Assert.True(stone.GetComponent<Collider>().isTrigger);
        int before = sheep.hp, drops = 0;
        // Counts the frames in which the Sheep loses exactly throwdamage while the stone exists. A
        // frame in which a punch lands as well would not count, so exactly one drop means one
        // stone hit.
        for (int i = 0; i < 60 && stone; i++)
        {
            Run("wait 0.025");
            if (sheep.hp == before - throwdamage) drops++;
            before = sheep.hp;
        }
        Assert.Equal(1, drops);
    }

    [Fact]
    public void StonesFlyingPastTheEdgeHitTheBase()
    {
        Set(A, "frankiedamage", 15);
        Set(A, "frankiehealth", 15);
        Run("click Frankie", "click Momo");
        var target = Base("rechtsbasis");
        int before = 0;
        // Steps at most 1200 frames (30 s) until a stone sound clone appears beyond x 9.8. before
        // keeps damagee from the frame before, so the assertions check that this one frame
        // destroyed the stone and added exactly one hit.
        for (int i = 0; i < 1200 && !A.SceneObjects.Any(o => o.name == "soundfuerstein(Clone)" && o.transform.position.x > 9.8f); i++)
        {
            before = target.damagee;
            Run("wait 0.025");
        }
        Assert.Null(Find(A, "stone(Clone)"));
        Assert.Equal(before + 1, target.damagee);
    }

    [Fact]
    public void TheRatHalvesEachEnemyItPassesAndARamByAThird()
    {
        Set(A, "Money", 500);
        // 500 money buys the row of units, with two frames between purchases so that they spawn
        // apart.
        Run("click Frankie", "wait 0.05", "click Ram", "wait 0.05", "click Frankie", "wait 0.05", "click Frankie", "wait 0.05", "click Frankie", "wait 5");
        // Giving the computer 40 makes it buy the Rat within the next 0.1 s (4 frames).
        Set(A, "cpumoney", 40);
        Run("wait 0.1");
        var rat = Unit("Rat", left: false);
        Assert.NotNull(rat);
        var frankie = All(A, "Frankie(Clone)").Last().GetComponent<frankie>();
        var ram = Unit("Ram", left: true).GetComponent<ram>();
        Run("wait 4.7");
        Assert.Equal((15, 34), (frankie.hp, ram.hp));
        Run("wait 2");
        // Two seconds later the Rat tests false.
        Assert.False(rat);
    }

    [Fact]
    public void ASwipeMovesTheCameraInTheLaneCloudsAndHealthBarsFollow()
    {
        // Dragging the finger leftward by 300 pixels moves the camera right, to somewhere between
        // 3 and 4 by the end of the swipe.
        Run("click Frankie", "wait 0.05", "swipe 600 300");
        var camera = Find(A, "Main Camera");
        Assert.InRange(camera.transform.position.x, 3, 4);
        Run("wait 1");
        Assert.Equal(7.99f, camera.transform.position.x);
        // The cloud ends at 5.9925, three quarters of the camera's 7.99.
        Assert.Equal(5.9925f, Find(A, "cloud").transform.position.x);
        var bar = Unit("Frankie", left: true).GetComponent<frankie>().healthbar;
        // The Frankie health bar moves with the camera, so its x drops below 0 when the camera
        // moves right.
        Assert.True(bar.transform.position.x < 0);
        Run("swipe 300 900", "wait 1");
        Assert.Equal(-7.99f, camera.transform.position.x);
        Assert.InRange(bar.transform.position.x, 0, 0.5);
    }
}
