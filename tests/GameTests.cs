/*
 * Plays the game's scenes through Game.Run, the same command lines the console host reads, and
 * checks printed output, active objects, positions and saved prefs. xUnit makes a new instance per
 * test, so the constructor's Game.Play gives each test a fresh engine, store and prefs, and a
 * writer of its own. Parallel runs are off because the console and the engine's state are static.
 * Run clears the writer first, so it returns only its own commands' output.
 */
using System;
using System.IO;
using System.Linq;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's own scenes through its typed commands, from a fresh play.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Game.Play();
    }

    string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Game.Run(command);
        return output.ToString();
    }

    static bool Active(string name) => Game.Find(name).activeInHierarchy;

    /// <summary>
    /// "wait 1.6" runs 102 frames plus one, about 1.61 s, which is past the splash's 1.5 s; the
    /// Play press then loads Level_00 at the end of its frame.
    /// </summary>
    void ToLevel() => Run("wait 1.6", "press Play");

    [Fact]
    public void SplashLoadsMainMenuOnlyAfterItsWait()
    {
        // 1.4 s gives round(89.6) = 90 frames plus one, 91 frames or about 1.42 s. The next 0.2 s
        // adds 13 plus one, 105 frames or about 1.64 s, so the load falls in between.
        Assert.DoesNotContain("Scene MainMenu", Run("wait 1.4"));
        Assert.Contains("Scene MainMenu", Run("wait 0.2"));
    }

    [Fact]
    public void EscapeShowsExitPanelCancelHidesItExitQuits()
    {
        Run("wait 1.6", "key Escape");
        Assert.True(Active("ExitPanel"));
        Run("press Cancel");
        Assert.False(Active("ExitPanel"));
        Assert.Contains("Quit", Run("key Escape", "press Exit"));
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void OptionsPanelAndSoundTogglePauseAndResumeAudio()
    {
        Run("wait 1.6", "press Options");
        Assert.True(Active("OptionPanel"));
        Assert.Equal("off", Run("press Sound").Trim());
        Assert.True(AudioListener.pause);
        Assert.Equal("on", Run("press Sound").Trim());
        Assert.False(AudioListener.pause);
        Run("press Back");
        Assert.False(Active("OptionPanel"));
    }

    [Fact]
    public void RateUsOpensUrlPlayLoadsLevelAndEscapeReturnsToMenu()
    {
        Run("wait 1.6");
        Assert.Contains("OpenURL url", Run("press RateUs"));
        Assert.Contains("Scene Level_00", Run("press Play"));
        Assert.Contains("Scene MainMenu", Run("key Escape"));
    }

    [Fact]
    public void ColliderInGameOverTriggerEndsRoundOnceWithoutAd()
    {
        ToLevel();
        // The block's Collider is handed to the zone's scripts. The second trigger's error shows
        // GameOverZone no longer exists at all, since Find also searches inactive objects.
        Run("trigger GameOverZone, Block");
        Assert.True(Active("GameOverPanel"));
        Assert.False(Active("Pause"));
        Assert.False(Active("AdPanel"));
        Assert.Contains("No object named GameOverZone", Run("trigger GameOverZone, Block"));
    }

    [Fact]
    public void GameOverButtonShowsAdAndEndsRound()
    {
        ToLevel();
        Run("press GameOverButton");
        Assert.True(Active("AdPanel"));
        Assert.True(Active("GameOverPanel"));
        Assert.False(Active("Pause"));
    }

    [Fact]
    public void SharePageSwapsGameOverButtonsAndBackUndoesIt()
    {
        ToLevel();
        var buttons = new[] { "Share", "Facebook", "Tweet", "ShareBack" };
        Run("press GameOverButton", "press Share");
        Assert.Equal(new[] { false, true, true, true }, buttons.Select(Active));
        Run("press ShareBack");
        Assert.Equal(new[] { true, false, false, false }, buttons.Select(Active));
    }

    [Fact]
    public void TweetOpensUrlWithEscapedTextOfGameNameAndUrl()
    {
        ToLevel();
        Assert.Contains("OpenURL http://twitter.com/intent/tweet?text=Hurraahh!+Get+Block+Tap+free+on+Android+https%3a%2f%2fexample.com%2fblock-tap&",
            Run("press GameOverButton", "press Share", "press Tweet"));
    }

    [Fact]
    public void BlockDropsThenSweepsRightThenLeftAndRight()
    {
        ToLevel();
        var block = Game.Find("Block").transform;
        Run("wait 0.2");
        // After 14 frames the block is still on its way down from y = 4; 20 more frames, 34 in
        // all, must have settled it at 1.8.
        Assert.InRange(block.position.y, 1.81f, 3.99f);
        Run("wait 0.3");
        Assert.Equal(1.8f, block.position.y, 4);
        // Each "wait 0" runs exactly one frame, so xs holds 300 consecutive x positions. The first
        // -2 must come after a 2, and a 2 must follow it again.
        var xs = Enumerable.Range(0, 300).Select(_ => { Run("wait 0"); return block.position.x; }).ToList();
        var left = xs.IndexOf(-2f);
        Assert.InRange(xs.IndexOf(2f), 1, left - 1);
        Assert.Equal(2f, xs.Skip(left).Max());
        Assert.Equal(-2f, xs.Min());
        Assert.Equal(1.8f, block.position.y, 4);
    }

    [Fact]
    public void TapMovesMarkerAboveHitPointAndMissLeavesIt()
    {
        ToLevel();
        // The first tap is expected to put the marker 1.5 above its ground hit. The second starts
        // at x = 1000, past the ground's edge at 50, and misses, so the marker stays.
        Assert.Contains("Marker (1.00, 1.50, 2.00)", Run("tap 100 200", "show"));
        Assert.Contains("Marker (1.00, 1.50, 2.00)", Run("tap 100000 0", "show"));
    }

    // Both the body's script and the wheels' scripts move the anchors, each on its own too.
    [Theory]
    [InlineData("")]
    [InlineData("Car body")]
    [InlineData("FrontWheel,RearWheel")]
    public void WheelTouchingCarBodyMovesItsAnchorAndPartingRestoresIt(string withoutScripts)
    {
        ToLevel();
        // This removes the object's first MonoBehaviour, WheelJoinControll on the body or
        // WheelControll on a wheel, since joints and colliders are not MonoBehaviours.
        foreach (var name in withoutScripts.Split(',', StringSplitOptions.RemoveEmptyEntries))
            UnityEngine.Object.Destroy(Game.Find(name).GetComponent<MonoBehaviour>());
        var joints = Game.Find("Car body").GetComponents<WheelJoint2D>();
        Run("touch FrontWheel, RearWheel");
        Assert.Equal(new Vector2(0.372f, -0.4244975f), joints[1].anchor);
        Run("touch FrontWheel, Car body", "touch RearWheel, Car body");
        Assert.Equal(new Vector2(0.372f, -0.5714754f), joints[1].anchor);
        Assert.Equal(new Vector2(-0.372f, -0.5714754f), joints[0].anchor);
        Assert.Contains("RearWheelExit", Run("part FrontWheel, Car body", "part RearWheel, Car body"));
        Assert.Equal(new Vector2(0.372f, -0.4244975f), joints[1].anchor);
        Assert.Equal(new Vector2(-0.3696916f, -0.4209293f), joints[0].anchor);
    }

    [Fact]
    public void KeptObjectsOutliveLoadsAndSecondStoreRemovesOnlyItself()
    {
        ToLevel();
        Run("key Escape");
        // Keeper survives Level_00 and the return to MainMenu exactly once. The older, kept Store
        // still has its IAPInitializer, while the rebuilt menu's Store has lost its own.
        Assert.Single(Engine.Objects, o => o.name == "Keeper");
        var stores = Engine.Objects.Where(o => o.name == "Store").ToList();
        Assert.Equal(2, stores.Count);
        Assert.NotNull(stores[0].GetComponent<IAPInitializer>());
        Assert.Null(stores[1].GetComponent<IAPInitializer>());
    }

    [Fact]
    public void UnpaidPurchaseSavesNothingAndUnknownItemLogsError()
    {
        Run("wait 1.6");
        // Reset left MarketPays false, so the market only prints, and TotalCoin stays at the
        // missing-key default of 0.
        Assert.Contains("Market: purchase of coin_bundle_one not paid", Run("press coin_bundle_one"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
        // The buy is expected to use the button's current name, so "coins" reaches the store as an
        // unknown ID and the game logs the error.
        Game.Find("coin_bundle_one").name = "coins";
        Assert.Contains("Error In-App-Purchase : No purchasable item with ID coins", Run("press coins"));
    }

    [Fact]
    public void PaidPurchasesSaveWhatEachItemGivesAndHideBoughtItems()
    {
        Run("wait 1.6");
        SoomlaStore.MarketPays = true;
        var log = Run("press coin_bundle_one", "press coin_bundle_one", "press remove_ads_iap", "press unlock_firefighter", "press unlock_chief_firefighter_officer");
        Assert.Equal(5, log.Split("Play BuySound").Length - 1);
        foreach (var id in new[] { "coin_bundle_two", "coin_bundle_three", "coin_2x" }) StoreInventory.BuyItem(id);
        Assert.Equal(45000, PlayerPrefs.GetInt("TotalCoin"));
        Assert.True(new[] { "removeAd", "UnlockFirefighter", "UnlockChiefFirefighterOfficer", "coindouble" }.All(PlayerPrefsX.GetBool));
        // Escape's frame rebuilds MainMenu at its end, and "wait 0" runs the frame in which the
        // new menu's scripts first Start.
        Run("press Play", "key Escape", "wait 0");
        Assert.False(Active("FirefighterPanel"));
        Assert.False(Active("ChiefPanel"));
        Assert.Contains("remove_ads_iap is not interactable", Run("press remove_ads_iap"));
    }
}
