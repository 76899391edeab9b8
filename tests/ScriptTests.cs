/*
 * These xUnit tests build small scenes through Scene, advance time with Engine.Step and report
 * contacts with Scene.Touch. They then check components, the kill count, the score, or the ad
 * lines captured from standard output. The stub's object list and clock are never reset, so
 * objects left from earlier tests stay alive and keep getting Update. Each test first makes its
 * own managers or ad objects, whose Awake points the static instances at the fresh ones, so kills
 * and score start at zero.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's objects, clock and Soundmanager.ismaplock are static, and the ad tests read standard output.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// Swaps Console.Out for a StringWriter while act runs and restores it in finally even if act
    /// throws; it returns one entry per printed line, with blank lines dropped.
    /// </summary>
    static string[] Output(Action act)
    {
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { act(); }
        finally { Console.SetOut(old); }
        return writer.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Makes a fresh player and held block, then runs one step so each new behaviour has had Start
    /// and one Update.
    /// </summary>
    static block Held()
    {
        Scene.Player();
        var held = Scene.HeldBlock();
        Engine.Step(0.02f);
        return held;
    }

    [Fact]
    public void HeldBlockFollowsTheWeaponBoneAndKnocksOutABug()
    {
        var held = Held();
        var player = PlayerMoving.instance.transform;
        var bone = player.GetChild(0).GetChild(0).GetChild(2).GetChild(0);
        // The bone was placed at (0.5, 0.8, 0) with every ancestor at the origin, so this move
        // puts it at (3.5, 1.8, 0), which the held block must match after the step.
        player.position = new Vector3(3, 1, 0);
        player.GetChild(0).localScale = new Vector3(-1, 1, 1);
        bone.eulerAngles = new Vector3(0, 0, 30);
        Engine.Step(0.02f);
        Assert.Equal((3.5f, bone.position), (held.transform.position.x, held.transform.position));
        // The stub passes neither rotation nor scale down the rig, so the 30 and -1 on the held
        // block can only have been set by its own script.
        Assert.Equal((30f, -1f), (held.transform.eulerAngles.z, held.transform.localScale.x));

        var bug = Scene.Target("saudo", typeof(BugsEnamy));
        held.GetColision(true);
        Scene.Touch(held, bug);
        var body = bug.GetComponent<Rigidbody2D>();
        Assert.False(bug.GetComponent<BugsEnamy>().enabled || bug.GetComponent<BoxCollider2D>().enabled || bug.GetComponent<CircleCollider2D>().enabled);
        // The stub adds each AddForceAtPosition straight to velocity, so (0, 6) is the sum of the
        // forces applied to the bug.
        Assert.Equal((2f, new Vector2(0, 6), -1f), (body.gravityScale, body.velocity, bug.transform.localScale.y));
        Assert.Equal((1, 100), (Uimanager.instance.nowenmylength, ItemManager.Instance.score));
        Assert.True(held.GetComponent<AudioSource>().isPlaying);
    }

    [Theory]
    [InlineData(true, 0.2f)]
    [InlineData(false, 0f)]
    public void HeldBlockHitsOnlyWithinItsWindow(bool open, float wait)
    {
        var held = Held();
        var bug = Scene.Target("saudo", typeof(BugsEnamy));
        held.GetColision(open);
        // The first case waits 0.2 s after opening before the touch and the second never opens;
        // neither may score a kill.
        Engine.Step(wait);
        Scene.Touch(held, bug);
        Assert.True(bug.GetComponent<BugsEnamy>().enabled);
        Assert.Equal(0, Uimanager.instance.nowenmylength);
    }

    [Theory]
    [InlineData("snail", typeof(SnailEnamy), true, 1)]
    [InlineData("frog", typeof(FlogEnamy), true, 1)]
    [InlineData("bird", typeof(Bird), false, 1)]
    [InlineData("bird", typeof(Dragon), false, 1)]
    [InlineData("bird", typeof(Spider), false, 1)]
    [InlineData("crab", typeof(Crab), true, 0)]
    public void HeldBlockKnocksOutEachKindOfEnemy(string tag, Type script, bool body, int kills)
    {
        var held = Held();
        var enemy = Scene.Target(tag, script, body: body);
        held.GetColision(true);
        Scene.Touch(held, enemy);
        Assert.False(enemy.GetComponent<MonoBehaviour>().enabled);
        // The crab is expected to get gravity 2 but no velocity and no kill; every other kind gets
        // (0, 6) and one kill worth 100 points.
        Assert.Equal((2f, kills == 1 ? new Vector2(0, 6) : default), (enemy.GetComponent<Rigidbody2D>().gravityScale, enemy.GetComponent<Rigidbody2D>().velocity));
        Assert.Equal((kills, kills * 100), (Uimanager.instance.nowenmylength, ItemManager.Instance.score));
        Assert.Equal((tag == "frog", tag == "snail"), (enemy.GetComponent<Animator>().GetBool("die"), enemy.GetComponent<Animator>().GetBool("issnail")));
        // Step(3.1) runs every timer due within 3.1 s, and only the snail is expected to exist
        // afterwards.
        Engine.Step(3.1f);
        Assert.Equal(tag != "snail", (bool)enemy);
    }

    [Theory]
    [InlineData("snail", typeof(SnailEnamy), "1Tutle", false)]
    [InlineData("Player", typeof(BugsEnamy), "Player", false)]
    [InlineData("saudo", typeof(BugsEnamy), "saudo", true)]
    public void HeldBlockSparesTurtlesNonEnemiesAndTriggers(string tag, Type script, string name, bool trigger)
    {
        var held = Held();
        var target = Scene.Target(tag, script, name);
        target.GetComponent<Collider2D>().isTrigger = trigger;
        held.GetColision(true);
        Scene.Touch(held, target);
        Assert.True(target.GetComponent<MonoBehaviour>().enabled);
        Assert.Equal(0, Uimanager.instance.nowenmylength);
    }

    [Fact]
    public void ThrownBlockFliesSpinsAndBreaksPastSevenUnits()
    {
        Scene.Player();
        var gun = Scene.Throw(10, 90);
        var holder = gun.transform.parent.gameObject;
        // With speed 10 and spin 90, half a second gives x 5 from the player at the origin and
        // angle 45.
        Engine.Step(0.5f);
        Assert.Equal((5f, 45f, true), (gun.transform.position.x, gun.transform.eulerAngles.z, gun.ismove));
        // At 0.75 s the block would be 7.5 units out, past seven, so it is expected to stop
        // flying.
        Engine.Step(0.25f);
        Assert.False(gun.ismove);
        // The holder is expected to last until at least 2.65 s into the flight and to be gone,
        // with its block, by 2.85 s.
        Engine.Step(1.9f);
        Assert.True(holder);
        Engine.Step(0.2f);
        Assert.False(holder || gun);
    }

    [Theory]
    [InlineData("tile", null, true)]
    [InlineData("chong", typeof(Hedgehog), true)]
    [InlineData("chong", null, false)]
    public void ThrownBlockBreaksOnTilesAndHedgehogs(string tag, Type script, bool breaks)
    {
        Scene.Player();
        var gun = Scene.Throw(10, 90);
        Engine.Step(0.1f);
        Scene.Touch(gun, Scene.Target(tag, script));
        Assert.Equal(!breaks, gun.ismove);
        Assert.Equal(breaks ? 1 : 0, gun.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal((!breaks, breaks), (gun.GetComponent<BoxCollider2D>().enabled, gun.GetComponent<AudioSource>().isPlaying));
    }

    [Fact]
    public void ThrownBlockKnocksOutTheEnemyItBreaksOn()
    {
        Scene.Player();
        var gun = Scene.Throw(10, 90);
        var frog = Scene.Target("frog", typeof(FlogEnamy));
        Engine.Step(0.1f);
        Scene.Touch(gun, frog);
        Assert.False(gun.ismove || frog.GetComponent<FlogEnamy>().enabled);
        Assert.Equal(1, Uimanager.instance.nowenmylength);
    }

    [Fact]
    public void BannerRequestShowHideAndDestroyReachAdMob()
    {
        var banner = Scene.Make<GGAdsBanner>("banner");
        banner.baner = "banner-unit";
        var seen = Output(() =>
        {
            GGAdsBanner.instance1.RequestBanner();
            GGAdsBanner.instance1.ShowBanner();
            GGAdsBanner.instance1.HideBanner();
            // Destroy runs only at the step below, where Kill calls OnDestroy, so the second
            // hidden line and the destroyed line are expected from it.
            UnityEngine.Object.Destroy(banner.gameObject);
            Engine.Step(0.02f);
        });
        Assert.Equal(new[]
        {
            "AdMob banner banner-unit loaded: SmartBanner at Bottom", "AdMob banner banner-unit shown",
            "AdMob banner banner-unit hidden", "AdMob banner banner-unit hidden", "AdMob banner banner-unit destroyed",
        }, seen);
    }

    [Fact]
    public void InterstitialLoadsAfterStartAndShowsAtMostEvery20Seconds()
    {
        var ads = Scene.Ads("unit");
        // Start runs in the first step and nothing prints; the load is expected to fall due before
        // the clock is 0.15 s past creation.
        Assert.Empty(Output(() => Engine.Step(0.05f)));
        Assert.Equal(new[] { "AdMob interstitial unit loaded" }, Output(() => Engine.Step(0.1f)));
        Engine.Step(20);
        Assert.Equal(new[] { "AdMob interstitial unit shown", "AdMob interstitial unit loaded" }, Output(ads.ShowOnmain));
        Engine.Step(19);
        Assert.Empty(Output(ads.ShowOnmain));
    }

    [Fact]
    public void InterstitialWaitsWhileTheMapIsLocked()
    {
        var ads = Scene.Ads("unit");
        Engine.Step(0.05f);
        Engine.Step(21);
        Soundmanager.ismaplock = true;
        // The flag is static, so finally clears it even when the assert fails.
        try { Assert.Empty(Output(ads.ShowOnmain)); }
        finally { Soundmanager.ismaplock = false; }
        Assert.Contains("AdMob interstitial unit shown", Output(ads.ShowOnmain));
    }

    [Fact]
    public void UnityAdsPlaysWhenNoInterstitialIsLoaded()
    {
        var ads = Scene.Ads("");
        Engine.Step(0.05f);
        Engine.Step(21);
        // An empty unit id never loads, so the Unity Ads video is expected instead, followed by
        // another failed load.
        Assert.Equal(new[] { "Unity Ads video shown", "AdMob interstitial: no ad unit id, nothing loaded" }, Output(ads.ShowOnmain));
    }

    [Fact]
    public void InterstitialIsKeptAcrossSceneLoadsWhileOtherObjectsGo()
    {
        var ads = Scene.Ads("unit");
        var player = Scene.Player();
        Engine.Step(0.05f);
        Engine.Step(0.1f);
        SceneManager.LoadScene("next");
        Assert.True(ads);
        // Kill walks the children, so the player's first bone is gone along with the player.
        Assert.False(player || player.transform.GetChild(0));
    }
}
