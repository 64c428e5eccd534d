/*
 * Projectile that damages targets tagged ttag, or, with explosion set, enables a child sphere
 * collider for 0.1 s before destroying itself. Touching the object named Terrain freezes it in
 * place, and it is destroyed after time seconds at the latest.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public string ttag;
    public bool explosion;
    public float time;
    public int mindmg;
    public int maxdmg;
    public GameObject fx;
    int count;
    public int maxcount;
    void Start()
    {
        Destroy(gameObject, time);
    }

    void Hurricane()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == ttag)
        {
            // count caps hits at maxcount; only the explosion path lives long enough to register
            // more than one.
            if (count < maxcount)
            {
                if (!explosion)
                {
                    // The int overload of Random.Range excludes maxdmg, so values of 10 and 15
                    // deal 10–14.
                    col.SendMessage("TakeDamage", Random.Range(mindmg, maxdmg));
                    Destroy(gameObject);
                }
                else if (explosion)
                {
                    SphereCollider sp = gameObject.GetComponentInChildren<SphereCollider>();
                    sp.enabled = true;
                    Destroy(gameObject, 0.1f);
                }
                if (fx != null)
                {
                    Instantiate(fx, col.transform.position, Quaternion.identity);
                }
                count++;
            }
        }
        else if (col.name == "Terrain")
        {
            Rigidbody rg = gameObject.GetComponent<Rigidbody>();
            rg.isKinematic = true;
            BoxCollider cb = gameObject.GetComponent<BoxCollider>();
            cb.enabled = false;
        }
    }

}
