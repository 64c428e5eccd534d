/*
 * Moves a worker along world -x at 2 units per second and counts it in the PlayerPrefs "Workers"
 * value. When it enters a trigger named "Cave", it stops and starts creating resource prefabs at
 * random points in a fixed area. When "isTut" is 0, it drops one fixed batch after 5 seconds,
 * takes itself off the count and is destroyed after 7 seconds. Otherwise it creates one random
 * resource every 30 seconds, starting after 5, for as long as it exists.
 */
using UnityEngine;

public class Worker : MonoBehaviour {

    Animator anim;
    /// <summary>
    /// Needs at least eight entries, because TutRes uses index 7.
    /// </summary>
    public GameObject[] res;
    Vector3 spawn;

    void Start () 
    {
        PlayerPrefs.SetInt("Workers", PlayerPrefs.GetInt("Workers")+ 1);
        GetComponent<Rigidbody>().velocity = -Vector3.right*2f;
        anim = GetComponent<Animator>();
        spawn = new Vector3(Random.Range(-57, -53), 2, Random.Range(-10, -12));   
    }

    void Res()
    {
        spawn = new Vector3(Random.Range(-57, -53), 2, Random.Range(-10, -12));   
        // The integer Random.Range excludes its upper bound, so any index of res can be picked.
        Instantiate (res[Random.Range(0,res.Length)], spawn, Quaternion.Euler (0, 315, 0));
    }
    /// <summary>
    /// Drops three of res[0] and one of res[7], each at its own random point.
    /// </summary>
    void TutRes()
    {
        spawn = new Vector3(Random.Range(-57, -53), 2, Random.Range(-10, -12));   
        Instantiate (res[0], spawn, Quaternion.Euler (0, 315, 0));
        spawn = new Vector3(Random.Range(-57, -53), 2, Random.Range(-10, -12));   
        Instantiate (res[0], spawn, Quaternion.Euler (0, 315, 0));    
        spawn = new Vector3(Random.Range(-57, -53), 2, Random.Range(-10, -12));   
        Instantiate (res[0], spawn, Quaternion.Euler (0, 315, 0));
        spawn = new Vector3(Random.Range(-57, -53), 2, Random.Range(-10, -12));   
        Instantiate (res[7], spawn, Quaternion.Euler (0, 315, 0));
    }

    void OnTriggerEnter(Collider col)
    {
        // The name must match exactly. A trigger collider and a Rigidbody on one side are needed
        // for this to fire.
        if(col.name== "Cave")
        {
            if(PlayerPrefs.GetInt("isTut")==0)
            {
                Invoke("TutRes",5);
                PlayerPrefs.SetInt("Workers", PlayerPrefs.GetInt("Workers")- 1);
                GetComponent<Rigidbody>().velocity =Vector3.zero;
                // The 7-second destroy comes after TutRes runs at 5 seconds, so the batch is
                // dropped first.
                Destroy(gameObject, 7);

            }
            else
            {
                // Each new entry into Cave adds another repeating timer.
                InvokeRepeating ("Res", 5f, 30f);
                GetComponent<Rigidbody>().velocity =Vector3.zero;
            }
        }
    }       
   
}
