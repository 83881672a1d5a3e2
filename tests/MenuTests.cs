/*
 * xUnit tests of the menus, each starting at the main menu of device A: first-start prefs, the
 * difficulty row, music across scenes, the upgrade screen and multiplayer name entry. The
 * constructors of UpgradeTests and NameEntryTests open their screen before each test, because
 * xUnit makes a new instance per test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void FirstStartSetsLevelOnePerksAndShowsThem()
    {
        // A fresh device has no prefs, so these values come from the menu's first start.
        Assert.Equal(("1", "3", "0"), (Pref(A, "level"), Pref(A, "perks"), Pref(A, "exp")));
        Assert.Equal("Level 1", Find(A, "leveltext").GetComponent<Text>().text);
        Assert.Equal("3", Find(A, "perks").GetComponent<GUIText>().text);
        // The "!" texture marks unspent perks; TheExclamationMarkGoesWithTheLastPerk checks that
        // it is gone at 0.
        Assert.Contains(A.Screen, d => d.Kind == "texture" && d.Label == "!");
    }

    [Fact]
    public void DifficultyIsChosenAndTheBattleLoads()
    {
        Run("click Singleplayer");
        // The difficulty buttons follow the first three buttons drawn.
        Assert.Equal(new[] { "easy", "medium", "hard" }, Buttons(A).Skip(3));
        Run("click hard");
        // Choosing hard stores difficulty 12 and loads the battle.
        Assert.Equal(("12", "basegameoffline"), (Pref(A, "difficulty"), A.loadedLevelName));
    }

    [Fact]
    public void EscapeClosesTheDifficultyRowThenQuits()
    {
        // The first Escape only closes the difficulty row; the second one quits.
        Run("click Singleplayer", "key Escape", "wait 0.05");
        Assert.DoesNotContain("easy", Buttons(A));
        Assert.False(A.Quit);
        Run("key Escape");
        Assert.True(A.Quit);
    }

    [Fact]
    public void MusicIsMadeOnceAndKeptAcrossScenes()
    {
        Run("click Upgrades", "click Back", "wait 0.1");
        Assert.Equal("mainmenu", A.loadedLevelName);
        // Leaving the main menu and coming back still leaves exactly one music clone.
        Assert.Single(All(A, "Musik(Clone)"));
    }

    [Fact]
    public void TheExclamationMarkGoesWithTheLastPerk()
    {
        Set(A, "perks", 0);
        Run("wait 0.05");
        Assert.DoesNotContain(A.Screen, d => d.Label == "!");
        Run("click Multiplayer");
        Assert.Equal("multiplayer", A.loadedLevelName);
    }
}

public class UpgradeTests : Play
{
    public UpgradeTests() { Run("click Upgrades", "wait 0.05"); }

    [Fact]
    public void PerksAreSpentOnTheChosenAnimal()
    {
        Run("click Momo");
        // The chosen animal moves to x 0 and the others to -10.
        Assert.Equal(new[] { -10f, 0, -10, -10 }, new[] { "frankie", "momo", "ram", "sheep" }.Select(n => Find(A, n).transform.position.x));
        Run("click Damage");
        // A perk spent on Damage spawns a clone named eins.
        Assert.NotNull(Find(A, "eins(Clone)"));
        Run("click Health", "wait 0.05");
        // The two perks spent on Momo leave 1 of the 3 first-start perks.
        Assert.Equal(("1", "1", "1"), (Pref(A, "momodamage"), Pref(A, "momohealth"), Pref(A, "perks")));
        Assert.Equal("Upgrades available: 1", Find(A, "perk").GetComponent<Text>().text);
    }

    [Fact]
    public void NothingChangesWithoutPerksOrAtFifteen()
    {
        // At 15 a Damage click changes nothing, and with 0 perks a Health click does nothing.
        // frankiehealth reads "" because it was never written.
        Set(A, "frankiedamage", 15);
        Run("click Damage");
        Set(A, "perks", 0);
        Run("click Health", "wait 0.05");
        Assert.Equal(("15", "", "0"), (Pref(A, "frankiedamage"), Pref(A, "frankiehealth"), Pref(A, "perks")));
        Assert.Null(Find(A, "eins(Clone)"));
    }

    [Fact]
    public void ResetGivesBackThreePerksALevel()
    {
        // Reset gives back 3 perks per level: 4 × 3 = 12.
        Set(A, "level", 4f);
        Run("click Sheep", "click Damage", "click Reset");
        Assert.Equal(("0", "12"), (Pref(A, "sheepdamage"), Pref(A, "perks")));
    }

    [Fact]
    public void BarsStepFourPixelsTowardTheChosenAnimal()
    {
        var bar = Find(A, "punchdamagemax").GetComponent<GUITexture>();
        Run("click Ram");
        float before = bar.pixelInset.width;
        Run("wait 0.05");
        // The bar grows 4 pixels a frame, so two frames add 8.
        Assert.Equal(before + 8, bar.pixelInset.width);
        Run("wait 3");
        // After 3 s the bar settles at the Ram's full width, ScreenWidth / 1.6. Halves are
        // compared after rounding, which allows a step of a pixel; at a width of 800 both sides
        // are 250.
        Assert.Equal(Mathf.RoundToInt((int)(A.ScreenWidth / 1.6f) / 2), Mathf.RoundToInt(bar.pixelInset.width / 2));
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        Run("key Escape");
        Assert.Equal("mainmenu", A.loadedLevelName);
    }
}

public class NameEntryTests : Play
{
    public NameEntryTests() { Run("click Multiplayer", "wait 0.05"); }

    [Fact]
    public void TheTypedNameOpensPlayWithAFriend()
    {
        Run("click Insert Multiplayername Here");
        Assert.DoesNotContain("Play with a friend", Buttons(A));
        // The typed name is saved to the name pref, and only then does "Play with a friend"
        // appear.
        Run("type Alice", "wait 0.05");
        Assert.Equal("Alice", Pref(A, "name"));
        Run("click Play with a friend", "wait 0.05");
        Assert.Equal("multiplayerfriend", A.loadedLevelName);
        Assert.Contains("Alice", Buttons(A));
        Run("key Escape", "wait 0.05");
        Assert.Equal("multiplayer", A.loadedLevelName);
        Run("key Escape");
        Assert.Equal("mainmenu", A.loadedLevelName);
    }

    [Fact]
    public void AnEmptyNameHidesPlayWithAFriend()
    {
        // Player.Command trims the line, so "type " types an empty string, and the friend button
        // stays hidden.
        Run("click Insert Multiplayername Here", "type ", "wait 0.05");
        Assert.Equal("", Pref(A, "name"));
        Assert.DoesNotContain("Play with a friend", Buttons(A));
    }
}
