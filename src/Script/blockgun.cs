/*
 * Moves a spinning projectile: each frame its parent travels along its own x axis at speedmove,
 * and this object turns at speedmoveRotay degrees per second until DesTroi stops it. DesTroi drops
 * the projectile under gravity with a random push, turns off its collider and removes the parent
 * two seconds later. DesTroi runs when the projectile gets more than 7 units from the player, or
 * when it hits a tile, a Hedgehog tagged chong, or an enemy. Enemy hits are handled as in block:
 * the enemy is disabled, counted in Uimanager.instance.nowenmylength, passed to
 * ItemManager.Instance.ShowStarMove and launched upward.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using Random = UnityEngine.Random;

public class blockgun : MonoBehaviour
{
    /// <summary>
    /// The object that actually travels; destroying it also removes this child.
    /// </summary>
    GameObject parent;
    public float speedmove;
    public float speedmoveRotay;
    public bool ismove;
    /// <summary>
    /// Ranges for DesTroi's random push: up to plus or minus 100 horizontally and from -100 to 400
    /// vertically, applied at a point up to 5 units from this object's position on each axis.
    /// </summary>
    float force = 100;
    float forceOffset=5;
    private static Dictionary<string, int> ct;

    /// <summary>
    /// Gravity scale given to each knocked-out enemy; together with the upward velocity of 6, the
    /// enemy rises and then falls.
    /// </summary>
    float gravity = 2;
    Transform player;
    void Start()
    {
        GetData();
    }
    /// <summary>
    /// Calling it again sets ismove back to true and rereads parent and player. It needs a parent
    /// transform and PlayerMoving.instance, or it throws.
    /// </summary>
    public  void GetData()
    {
        ismove = true;
        parent = transform.parent.gameObject;
        player = PlayerMoving.instance.transform;
    }
   
    // Update is called once per frame
    void Update()
    {
        if (ismove)
        {
            // Translate works in the parent's local space, so a rotated parent moves along its
            // rotated x axis; with speedmove 5, it covers 5 units per second.
            parent.transform.Translate(speedmove * Time.deltaTime, 0, 0);
            transform.Rotate(0, 0, speedmoveRotay * Time.deltaTime);
            // DesTroi clears ismove, so for this projectile the distance check stops after the
            // first time it fires.
            if (Vector2.Distance(player.position, transform.position) > 7)
            {
                DesTroi();
            }

        }

    }
    /// <summary>
    /// Example: a force of (60, 250) applied 3 units right of and 2 units below this object's
    /// position both throws it up and sets it spinning, because the push lands away from its
    /// centre. The parent survives two more seconds, so the tumble stays visible.
    /// </summary>
    public void DesTroi()
    {
        ismove = false;
        Destroy(parent, 2);
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-force, force) , Random.Range(-force, force + 300)),
            new Vector2(transform.position.x+Random.Range(-forceOffset, forceOffset), transform.position.y+ Random.Range(-forceOffset, forceOffset)));
        // With the box off, the projectile triggers no further hits during the two seconds before
        // removal.
        GetComponent<BoxCollider2D>().enabled = false;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Tile and Hedgehog hits end the projectile without touching the other object.
        if ( collision.gameObject.tag == "tile")
        {
            DesTroi();
            GetComponent<AudioSource>().Play();
        }
        // A chong-tagged object ends the projectile only if it has a Hedgehog; a chong without one
        // goes on to the enemy filter below, passes its first two checks, but is not in the tag
        // list.
        if(collision.gameObject.tag=="chong" && collision.GetComponent<Hedgehog>())
        {
            DesTroi();
            GetComponent<AudioSource>().Play();
        }
        // Same filter as block: a solid first Collider2D, or a frog, cactus or chong tag, and none
        // of bullet, Player or sowanimation.
        if (collision.gameObject.GetComponent<Collider2D>().isTrigger == false || collision.gameObject.tag == "frog" || collision.gameObject.tag == "cactus" || collision.gameObject.tag == "chong")
        {
            if (collision.gameObject.tag != "bullet" && collision.gameObject.tag != "Player" && collision.gameObject.tag != "sowanimation")
            {
                if (collision.gameObject.tag == "saudo" || collision.gameObject.tag == "snail" || collision.gameObject.tag == "frog" || collision.gameObject.tag == "bird" || collision.gameObject.tag == "crab")
                {
                    // DesTroi and the sound come first, so the projectile stops on every enemy
                    // with these five tags, even one the switch leaves untouched, such as a turtle
                    // snail.
                    DesTroi();
                    GetComponent<AudioSource>().Play();
                    switch (collision.gameObject.tag)
                    {
                        
                        case "octopus":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {

                                collision.gameObject.GetComponent<Octopus>().enabled = false;
                                Uimanager.instance.nowenmylength += 1;
                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);

                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = gravity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);

                            }

                            break;
                        case "saudo":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {

                                collision.gameObject.GetComponent<BugsEnamy>().enabled = false;
                                Uimanager.instance.nowenmylength += 1;
                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);

                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = gravity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                // Negating the y scale turns the enemy upside down before it is
                                // launched upward.
                                collision.gameObject.transform.localScale = new Vector2(collision.gameObject.transform.localScale.x, collision.gameObject.transform.localScale.y * -1);
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                            }

                            break;
                        case "snail":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                // Drops the first character of the name and tests whether the rest
                                // appears inside "Tutle"; "1Tutle" gives "Tutle" and is skipped,
                                // while "Snail" gives "nail" and is knocked out.
                                bool isTurtle = "Tutle".Contains(collision.gameObject.name.Substring(1));
                                if (!isTurtle)
                                {
                                    collision.gameObject.GetComponent<SnailEnamy>().enabled = false;
                                    collision.gameObject.GetComponent<Animator>().SetBool("issnail", true);
                                    Uimanager.instance.nowenmylength += 1;
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = gravity;
                                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                                    // Only the snail case schedules removal, three seconds after
                                    // the hit.
                                    Destroy(collision.gameObject, 3);
                                }
                            }

                            break;
                        case "frog":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                collision.gameObject.GetComponent<FlogEnamy>().enabled = false;
                                Uimanager.instance.nowenmylength += 1;
                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = gravity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<Animator>().SetTrigger("die");
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);

                            }

                            break;
                        // Each of the three component types is disabled with its collider if
                        // present; the score, star and launch below run in every bird case.
                        case "bird":
                            if (collision.gameObject.GetComponent<Bird>())
                            {
                                collision.gameObject.GetComponent<Bird>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;


                            }
                            if (collision.gameObject.GetComponent<Dragon>())
                            {
                                collision.gameObject.GetComponent<Dragon>().enabled = false;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;


                            }
                            if (collision.gameObject.GetComponent<Spider>())
                            {
                                collision.gameObject.GetComponent<Spider>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                            }
                            Uimanager.instance.nowenmylength += 1;
                            ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                            // AddComponent gives the enemy a body that gravity can act on; the
                            // next lines read it back with GetComponent.
                            collision.gameObject.AddComponent<Rigidbody2D>();

                            collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = gravity;
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);


                            break;
                        case "crab":
                            
                                // Needs an existing Rigidbody2D. This case adds no score, shows no
                                // star and sets no velocity, so the crab only drops under gravity.
                                collision.gameObject.GetComponent<Crab>().enabled = false;
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = gravity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                            
                            break;
                        default:


                            break;

                    }
                }
            }
        }

    }
}
