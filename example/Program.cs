// The start: plays the Unity engine's part for the game's scripts (builds the scene, runs frames, reports contacts)
// and calls what the game's other code calls, printing what a player would see.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Scene.Player adds the Uimanager and ItemManager objects before the player, and each Awake runs
// inside AddComponent and points its static instance at the new object; the kill and score lines
// read those instances.
var player = Scene.Player();
var held = Scene.HeldBlock();
Engine.Step(0.02f);

Console.WriteLine("== Held block");
// A child's position is its parent's position plus a local offset, so the whole rig moves with the
// player: the weapon bone was set at (0.5, 0.8, 0) and now sits at (3.5, 1.8, 0).
player.transform.position = new Vector3(3, 1, 0);
Engine.Step(0.02f);
Console.WriteLine($"player moves to {player.transform.position}; the block follows the weapon bone to {held.transform.position}");
var enemies = new[]
{
    Scene.Target("saudo", typeof(BugsEnamy)), Scene.Target("snail", typeof(SnailEnamy)), Scene.Target("frog", typeof(FlogEnamy)),
    Scene.Target("bird", typeof(Bird), body: false), Scene.Target("crab", typeof(Crab)), Scene.Target("snail", typeof(SnailEnamy), "1Tutle"),
};
// Scene.HeldBlock leaves the block's box collider disabled, and Engine.Contact drops any contact
// while either collider is disabled, so a touch reaches the scripts only once that collider is
// enabled.
held.GetColision(true);
Console.WriteLine("GetColision(true), then the block touches each enemy:");
foreach (var enemy in enemies)
{
    enemy.transform.position = held.transform.position;
    // Touch uses each side's first Collider2D, which here is the target's solid box, and sends
    // OnTriggerEnter2D to the behaviours on both objects.
    Scene.Touch(held, enemy);
}
foreach (var enemy in enemies) Report(enemy);
var late = Scene.Target("frog", typeof(FlogEnamy), "late frog");
// One 0.2 s step runs every timer that falls due within it, so anything scheduled less than 0.2 s
// before has already run by the time of this touch.
Engine.Step(0.2f);
Scene.Touch(held, late);
held.GetColision(true);
Scene.Touch(held, Scene.Target("Player", null, "friend"));
Console.WriteLine("a frog touched after the 0.1 s hit window, then a non-enemy inside a new one:");
Report(late);
// Timers that fall due in the next 3 s, delayed Destroys among them, run at the end of this step,
// and a destroyed enemy then reports as gone.
Engine.Step(3);
Console.WriteLine("3 s later:");
Report(enemies[1]);
Console.WriteLine($"kills {Uimanager.instance.nowenmylength}, score {ItemManager.Instance.score}");

Console.WriteLine("== Thrown block");
var hit = Scene.Throw(8, 360);
var far = Scene.Throw(8, 360);
var onTile = Scene.Throw(-8, -360);
var onHedgehog = Scene.Throw(-8, -360);
var throws = new[] { hit, far, onTile, onHedgehog };
// Each throw's block is a child of a holder placed at the player's (3, 1, 0), with gravity 0, and
// this step runs their Update calls.
Engine.Step(0.25f);
var bug = Scene.Target("saudo", typeof(BugsEnamy), "bug");
bug.transform.position = hit.transform.position;
Scene.Touch(hit, bug);
Scene.Touch(onTile, Scene.Target("tile", null));
Scene.Touch(onHedgehog, Scene.Target("chong", typeof(Hedgehog), "hedgehog"));
Console.WriteLine("a throw at an enemy, one into the open, one at a tile, one at a hedgehog; 0.25 s later:");
foreach (var gun in throws) Flight(gun);
for (var i = 0; i < 4; i++) Engine.Step(0.25f);
Console.WriteLine("1 s later:");
foreach (var gun in throws) Flight(gun);
Engine.Step(2);
Console.WriteLine("2 s later:");
foreach (var gun in throws) Flight(gun);
Console.WriteLine($"kills {Uimanager.instance.nowenmylength}, score {ItemManager.Instance.score}");

Console.WriteLine("== Banner");
var banner = Scene.Make<GGAdsBanner>("banner");
banner.baner = "banner-unit";
GGAdsBanner.instance1.RequestBanner();
GGAdsBanner.instance1.ShowBanner();
GGAdsBanner.instance1.HideBanner();
Console.WriteLine("its object is destroyed:");
// Destroy only queues the kill; the step below carries it out and calls OnDestroy on each
// component first.
UnityEngine.Object.Destroy(banner.gameObject);
Engine.Step(0.02f);

Console.WriteLine("== Interstitial");
var ads = Scene.Ads("interstitial-unit");
Engine.Step(0.02f);
Console.WriteLine("0.1 s after start:");
Engine.Step(0.1f);
// Every root object that DontDestroyOnLoad has not marked ends here, together with its children;
// the line below shows which of the two survived.
SceneManager.LoadScene("level 2");
Console.WriteLine($"after LoadScene: the ad object is {(ads ? "kept" : "gone")}, the player is {(player ? "kept" : "gone")}");
Scene.Make<UnityAds>("UnityAds");
Console.WriteLine("ShowOnmain at once:");
InterstitialAdADS.Instance.ShowOnmain();
Engine.Step(20);
Console.WriteLine("ShowOnmain 20 s later:");
InterstitialAdADS.Instance.ShowOnmain();
Engine.Step(21);
Soundmanager.ismaplock = true;
Console.WriteLine("ShowOnmain 21 s later, the map locked:");
InterstitialAdADS.Instance.ShowOnmain();
Soundmanager.ismaplock = false;
Console.WriteLine("an ad object whose fullbaner is empty:");
var empty = Scene.Ads("");
Engine.Step(0.02f);
Engine.Step(0.1f);
Engine.Step(20);
Console.WriteLine("ShowOnmain 20 s later:");
empty.ShowOnmain();

static void Report(GameObject enemy)
{
    // The bird has no Rigidbody2D, so body is null and its gravity and velocity print empty.
    var body = enemy.GetComponent<Rigidbody2D>();
    Console.WriteLine(!enemy ? $"  {enemy.name}: gone" :
        $"  {enemy.name}: script {(enemy.GetComponent<MonoBehaviour>().enabled ? "on" : "off")}, " +
        $"collider {(enemy.GetComponent<Collider2D>().enabled ? "on" : "off")}, gravity {body?.gravityScale}, velocity {body?.velocity}, scale {enemy.transform.localScale}");
}

// Kill ends children along with their parent, so a thrown block reads as false once its holder is
// destroyed.
static void Flight(blockgun gun) =>
    Console.WriteLine(!gun ? "  gone with its holder" :
        $"  at {gun.transform.position}, angle {gun.transform.eulerAngles.z}, {(gun.ismove ? "flying" : "broken, falling with gravity " + gun.GetComponent<Rigidbody2D>().gravityScale)}");
