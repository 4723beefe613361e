/*
 * Runs a thrown explosive on timers. It is held still for a short delay, then launched at a fixed
 * speed along the stored aim direction. It explodes when its fuse runs out, or right after it hits
 * a head, body or helmet box. The explosion spawns a damaging area prefab, and a separate
 * five-second clock destroys the object itself.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_grenade : MonoBehaviour
{
    public Vector2 movedir;

    public float deathclock;

    public float explotime;

    public int damage;

    public int bttype;

    public int pushpower;

    /// <summary>
    /// Seconds before release; while above zero the grenade stays parented and kinematic, and
    /// hitting a box does not shorten the fuse.
    /// </summary>
    public float throwtime = 0.25f;

    public spt_interface interface_spt;

    public virtual void Start()
    {
        Vector3 velocity = rigidbody.velocity;
        velocity.x = 0;
        velocity.y = 0;
        rigidbody.velocity = velocity;
        rigidbody.isKinematic = true;
        transform.Find("trail").gameObject.active = false;
        // Both clocks start here, so the three-second fuse includes the 0.25 s hold; by default
        // the object outlives its explosion by two seconds.
        explotime = 3f;
        deathclock = 5f;
    }

    public virtual void Update()
    {
        if (throwtime > 0f)
        {
            throwtime -= Time.deltaTime;
            if (throwtime <= 0f)
            {
                rigidbody.isKinematic = false;
                transform.Find("trail").gameObject.active = true;
                transform.parent = null;
                // Dividing by the magnitude fixes the speed at 7.5 whatever the aim length, e.g.
                // (3,4) becomes (4.5,6).
                movedir = interface_spt.tempgundir / interface_spt.tempgundir.magnitude * 7.5f;
                rigidbody.velocity = new Vector3(movedir.x, movedir.y, 0f);
            }
        }
        // Only rotation about z is kept; x and y are pinned every frame after physics may have
        // turned them.
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.x = 0;
        eulerAngles.y = 180;
        transform.eulerAngles = eulerAngles;
        if (explotime > 0f)
        {
            explotime -= Time.deltaTime;
            if (explotime <= 0f)
            {
                explo();
            }
        }
        if (deathclock > 0f)
        {
            deathclock -= Time.deltaTime;
            if (deathclock <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        string name = collision.gameObject.name;
        if (name == "headbox" || name == "bodybox" || name == "helmbox")
        {
            if (throwtime <= 0f)
            {
                // Sets a tiny fuse instead of calling explo directly, so the explosion happens
                // during the next Update.
                explotime = 0.01f;
            }
        }
    }

    public virtual void explo()
    {
        // A negative fuse stops the Update countdown from calling explo a second time.
        explotime = -1f;
        renderer.enabled = false;
        Destroy(rigidbody);
        Destroy(collider);
        spt_test_main.soundplay(13, transform.position);
        spt_test_camera.screenshake += 1;
        GameObject boom = (GameObject)Resources.Load("Prefabs/boom", typeof(GameObject));
        boom = (GameObject)Instantiate(boom);
        boom.transform.position = transform.position;
        spt_aoe aoe_spt = (spt_aoe)boom.GetComponent(typeof(spt_aoe));
        aoe_spt.damage = damage;
        aoe_spt.bttype = bttype;
        // Perk 25 picks scale 1.2 instead of 0.8 for both the damage area and the effect.
        if (!spt_test_main.haveperk[25])
        {
            boom.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            spt_test_main.callsp(7, transform.position + new Vector3(0f, 0f, -2f), new Vector3(0.8f, 0.8f, 0.8f));
        }
        else
        {
            boom.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            spt_test_main.callsp(7, transform.position + new Vector3(0f, 0f, -2f), new Vector3(1.2f, 1.2f, 1.2f));
        }
    }

    public static void Main()
    {
    }
}
