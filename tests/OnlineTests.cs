/*
 * Drives two simulated devices, A and B, through the multiplayer menus with text commands, then
 * asserts on the scenes, prefs and objects the game scripts produce. Named stores a level on one
 * device and enters a player name. Meet chains two Named calls so that A searches before B, and
 * most tests start from it. Server reads Network.isServer inside Device.Do, so the flag comes from
 * that device's context.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnlineTests : Play
{
    void Named(string device, string name, float level = 1)
    {
        // The level is stored before the menu is opened, so it is already in the prefs when a
        // later search runs.
        Set(player[device], "level", level);
        // The device prefix lets one helper serve both A and B, and the short waits separate the
        // click, the typing and the caller's next command.
        Run($"{device}: click Multiplayer", $"{device}: wait 0.05", $"{device}: click Insert Multiplayername Here", $"{device}: type {name}", $"{device}: wait 0.05");
    }

    static bool Server(Device d)
    {
        bool server = false;
        // The lambda returns nothing, so it writes the flag into a captured local.
        d.Do(() => server = Network.isServer);
        return server;
    }

    /// <summary>Alice (A) hosts a random game and Bob (B) joins it.</summary>
    void Meet(float levelA = 3, float levelB = 1)
    {
        Named("A", "Alice", levelA);
        Named("B", "Bob", levelB);
        // A's search and wait come first, so A is already searching as host when B searches.
        Run("click Search Random Enemy", "wait 0.5", "B: click Search Random Enemy", "wait 0.5");
    }

    [Fact]
    public void RandomOpponentsOfSimilarLevelMeet()
    {
        Named("A", "Alice", 3);
        Run("click Search Random Enemy", "wait 0.1");
        Assert.StartsWith("searching", Find(A, "load(Clone)").GetComponent<Text>().text);
        Assert.True(Server(A));
        Named("B", "Bob", 1);
        Run("B: click Search Random Enemy", "wait 0.1");
        Assert.Equal(("basegame", "basegame"), (A.loadedLevelName, B.loadedLevelName));
        // A at level 3 and B at level 1 meet, with A as host (ishost 1) and B's enemy set to A's
        // typed name.
        Assert.Equal(("1", "0", "Alice"), (Pref(A, "ishost"), Pref(B, "ishost"), Pref(B, "enemy")));
    }

    [Fact]
    public void LevelsThreeApartDoNotMeet()
    {
        Meet(levelA: 4);
        // A at level 4 and B at level 1 do not meet: both stay in the multiplayer scene and each
        // hosts its own search.
        Assert.Equal(("multiplayer", "multiplayer"), (A.loadedLevelName, B.loadedLevelName));
        Assert.True(Server(A));
        Assert.True(Server(B));
    }

    [Fact]
    public void FriendsMeetByTheTypedName()
    {
        Named("A", "Alice");
        Named("B", "Bob");
        Run("click Play with a friend", "B: click Play with a friend", "wait 0.05", "click Friend 1 Clicks Here", "B: click Friend 2 Clicks Here", "B: type Alice", "wait 0.5");
        Assert.Equal(("basegame", "basegame"), (A.loadedLevelName, B.loadedLevelName));
        Assert.Equal(("Alice", "0"), (Pref(B, "enemy"), Pref(B, "ishost")));
    }

    [Fact]
    public void EscapeWhileSearchingForAFriendGoesBackAndStopsHosting()
    {
        Named("A", "Alice");
        Run("click Play with a friend", "wait 0.05", "click Friend 1 Clicks Here", "key Escape", "wait 0.05");
        Assert.Equal("multiplayerfriend", A.loadedLevelName);
        Assert.False(Server(A));
        Assert.Contains("Friend 1 Clicks Here", Buttons(A));
    }

    [Fact]
    public void UnitsAppearOnBothDevicesWithTheBuyersStats()
    {
        Set(A, "frankiedamage", 5);
        Meet();
        Run("wait 1.5");
        Assert.Equal("Your Enemy: Bob", Find(A, "Your Enemy").GetComponent<Text>().text);
        var camera = Find(B, "Main Camera").transform;
        // On the joining device, the camera and ground are turned 180 degrees.
        Assert.Equal((8.8f, 180f, 0f), (camera.position.z, camera.eulerAngles.y, Find(B, "ground").transform.eulerAngles.y));
        Run("click Frankie", "B: click Sheep", "wait 0.1");
        foreach (var d in new[] { A, B })
        {
            // The damage of 5 stored on A before meeting appears as 15 on both devices' Frankie.
            Assert.Equal(15, d.SceneObjects.Single(o => o.name == "Frankie(Clone)").GetComponent<frankie>().punchdamage);
            Assert.True(d.SceneObjects.Single(o => o.name == "Sheep(Clone)").transform.position.x > 10);
        }
        Assert.Equal(("40", "40", "0"), (Pref(A, "Money"), Pref(B, "enemymoney"), Pref(A, "enemymoney")));
    }

    [Fact]
    public void WhenTheEnemyGivesUpTheComputerTakesOver()
    {
        Meet();
        Run("wait 1.5", "click Frankie", "key Escape", "wait 0.05", "click Yes", "wait 0.1");
        Assert.Equal("mainmenu", A.loadedLevelName);
        Assert.Equal("Your Enemy left, KI will take on", Find(B, "heleft(Clone)").GetComponent<Text>().text);
        Assert.Equal(("1", "offline"), (Pref(B, "enemyleft"), Find(B, "enemyname").GetComponent<Text>().text));
        Run("wait 5");
        Assert.Equal("5", Pref(B, "cpumoney"));
        Assert.Equal(3, B.SceneObjects.Count(o => o.tag == "Animal" && o.transform.position.x < 0));
    }

    [Fact]
    public void TheJoinersBarIsTurned()
    {
        Meet();
        Run("wait 1.5");
        // The damage runs in B's context, so only B's screen should show the loss.
        B.Do(() => Find(B, "rechtsbasis").GetComponent<basis>().damage(38));
        Run("wait 0.05");
        Assert.Contains(B.Screen, d => d.Label == "You lost");
        Assert.DoesNotContain(A.Screen, d => d.Label == "You lost");
        Run("B: key Escape");
        Assert.Equal("multiplayer", B.loadedLevelName);
    }
}
