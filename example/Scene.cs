using System;
using UnityEngine;

// The scene that Unity would load from the game's scene file, built by hand; the example and the tests share it.
public static class Scene
{
    public static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    // The physics reports that the block's collider and the target's first collider touch.
    public static void Touch(Component block, GameObject target) =>
        Engine.Contact(block.GetComponent<Collider2D>(), target.GetComponent<Collider2D>());

    // The managers and the player at the origin, whose rig holds the weapon bone at child 0/0/2/0.
    public static PlayerMoving Player()
    {
        Make<Uimanager>("Uimanager");
        Make<ItemManager>("ItemManager");
        var player = Make<PlayerMoving>("Player");
        player.gameObject.tag = "Player";
        var bone = player.transform;
        // Each level adds index + 1 children and descends into the last, so GetChild(index)
        // exists: 1, 1, 3, then 1 bones.
        foreach (var index in new[] { 0, 0, 2, 0 })
        {
            var parent = bone;
            for (var i = 0; i <= index; i++)
            {
                bone = new GameObject("bone").transform;
                bone.SetParent(parent);
            }
        }
        // This is set once the rig is built. The bone is 0.5 right of the player, so at player x 3
        // it is at 3.5.
        bone.position = new Vector3(0.5f, 0.8f, 0);
        return player;
    }

    // The block in the player's hand: its hit box stays closed until GetColision opens it.
    public static block HeldBlock()
    {
        var held = Make<block>("block");
        held.gameObject.AddComponent<AudioSource>();
        var box = held.gameObject.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        // Contact ignores a disabled collider, so no touch counts until this box is enabled.
        box.enabled = false;
        return held;
    }

    // A thrown block, on a child of the holder that flies, started at the player.
    public static blockgun Throw(float speed, float spin)
    {
        var holder = new GameObject("thrown block");
        var gun = Make<blockgun>("blockgun");
        gun.transform.SetParent(holder.transform);
        // This needs Player() first. The gun sits at the holder's local zero and moves with it.
        holder.transform.position = PlayerMoving.instance.transform.position;
        gun.speedmove = speed;
        gun.speedmoveRotay = spin;
        gun.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        gun.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        gun.gameObject.AddComponent<AudioSource>();
        return gun;
    }

    // Something a block may touch, with the parts that block.cs and blockgun.cs look for: an enemy with its script,
    // a tile or a hedgehog. Its first collider is solid.
    public static GameObject Target(string tag, Type script, string name = null, bool body = true)
    {
        var target = new GameObject(name ?? tag) { tag = tag };
        // The box is added first, so GetComponent<Collider2D> and Touch find it, not the circle.
        target.AddComponent<BoxCollider2D>();
        target.AddComponent<CircleCollider2D>();
        target.AddComponent<Animator>();
        if (body) target.AddComponent<Rigidbody2D>();
        // The script is added last because its Awake runs inside AddComponent, after the
        // colliders, animator and body exist.
        if (script != null) target.AddComponent(script);
        return target;
    }

    public static InterstitialAdADS Ads(string unit)
    {
        Make<UnityAds>("UnityAds");
        var ads = Make<InterstitialAdADS>("ads");
        ads.fullbaner = unit;
        return ads;
    }
}
