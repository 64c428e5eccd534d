/*
 * Resets the game's counters and item stocks in PlayerPrefs when the scene starts, then creates
 * unit prefabs on request and pays for each one from those stored item counts. Start branches on
 * "isTut". When it is 0, it also writes the audio and quality settings and starts no timer.
 * Otherwise it resets "Level", starts a repeating free warrior spawn and sends "Wave0" to the
 * spawner. The only shared state is PlayerPrefs, whose "Units" and "Workers" counts are raised by
 * the Unit and Worker scripts as the spawned objects start.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI : MonoBehaviour 
{    
    /// <summary>
    /// Prefab table, indexed by role: 0 is used by SpawnWarrior, 1 archer, 2 defender, 3 mage, 4
    /// barbarian, 5 paladin, 6 killer and 7 worker, so it needs at least eight entries.
    /// </summary>
    public GameObject[] unit;
    /// <summary>
    /// Scratch position that each spawn method overwrites before use; it carries nothing between
    /// calls.
    /// </summary>
    Vector3 spawn;
    public Vector3 workerspawn;
    /// <summary>
    /// Yaw in degrees for fighters; workers are turned the opposite way with -rot.
    /// </summary>
    public float rot;
    /// <summary>
    /// Must have a receiver for "Wave0", because SendMessage with default options logs an error
    /// when no method takes it.
    /// </summary>
    public GameObject spawner;



    void Start () 
	{
        // GetInt returns 0 for a missing key, so a first run with no stored "isTut" takes this
        // branch.
        if(PlayerPrefs.GetInt("isTut")==0)
        {
            PlayerPrefs.SetFloat("MusicVolume", 1);
            PlayerPrefs.SetFloat("SoundVolume", 0.4f);
            PlayerPrefs.SetInt("Qualitylvl", 1);
            PlayerPrefs.SetInt("AAlvl", 0);
            // Stock values are written fresh on every scene start, so counts spent in an earlier
            // run do not carry over.
            PlayerPrefs.SetInt("Stone", 999888);
            PlayerPrefs.SetInt("Enemies", 0);
			PlayerPrefs.SetInt("Units", 0);  
            PlayerPrefs.SetInt("Sorcery", 0);  
            PlayerPrefs.SetInt("Wood", 999888);            
            PlayerPrefs.SetInt("Workers", 0);            
            PlayerPrefs.SetInt("Castle", 0);
            PlayerPrefs.SetInt("Magic", 999888);
            PlayerPrefs.SetInt("Iron", 999888);
            PlayerPrefs.SetInt("Swords", 999888);
            PlayerPrefs.SetInt("Shields", 999888);
            PlayerPrefs.SetInt("Bows", 999888);
            PlayerPrefs.SetInt("Wands", 999888);



        }
		else
        {           
			PlayerPrefs.SetInt("Enemies", 0);
			PlayerPrefs.SetInt("Units", 0);            
            PlayerPrefs.SetInt("Sorcery", 0);  
            PlayerPrefs.SetInt("Stone", 999888);  
            // Only this branch clears "Level"; in the other branch the stored value stays, and
            // SpawnWorker reads it.
            PlayerPrefs.SetInt("Level", 0); 
        
            PlayerPrefs.SetInt("Wood", 999888);            
            PlayerPrefs.SetInt("Workers", 0);
            PlayerPrefs.SetInt("Castle", 0); 

            PlayerPrefs.SetInt("Magic", 999888);
            PlayerPrefs.SetInt("Iron", 999888);
            PlayerPrefs.SetInt("Swords", 999888);
            PlayerPrefs.SetInt("Shields", 999888);
            PlayerPrefs.SetInt("Bows", 999888);
            PlayerPrefs.SetInt("Wands", 999888);
            // The first warrior comes after 85 seconds, then one every 10 seconds; the string must
            // match the method name minions.
            InvokeRepeating("minions", 85, 10);
            spawner.SendMessage("Wave0");
        }
	}
    /// <summary>
    /// Each call adds another timer, so calling it twice spawns two warriors every 10 seconds.
    /// </summary>
    public void SpawnMinions()
    {        
        InvokeRepeating("minions", 85, 10);       
    }
    void minions()
    {
        Invoke("SpawnWarrior",0);        
    }
    /// <summary>
    /// Costs nothing and has no stock check, unlike the other spawn methods.
    /// </summary>
    public void SpawnWarrior ()
    {		
		// x uses the integer overload of Random.Range, so it is a whole number; z is a float
		// between -7.5 and -6.
		spawn = new Vector3(Random.Range(-30,-32), 0, Random.Range(-7.5f,-6));		
        Instantiate (unit[0], spawn, Quaternion.Euler (0,rot,0));
    }
    public void SpawnArcher()
    {
        // Costs one bow; the check is > 0, so a stock of exactly 1 is enough and leaves 0.
        if(PlayerPrefs.GetInt("Bows")>0)
        {
            spawn = new Vector3(Random.Range(-30,-32), 0, Random.Range(-7.5f,-6));		
            Instantiate (unit[1], spawn, Quaternion.Euler (0,rot,0));
            PlayerPrefs.SetInt("Bows", PlayerPrefs.GetInt("Bows")- 1);
        }
    }
    public void SpawnWorker()
    {        
        // The thresholds match the cost of 3 wood, 2 stone and 2 iron, so stocks never go
        // negative. For example, Wood 3, Stone 2 and Iron 2 pass and all become 0.
        if(PlayerPrefs.GetInt("Wood")>2 && PlayerPrefs.GetInt("Stone")>1 && PlayerPrefs.GetInt("Iron")>1)
        {			
            Instantiate (unit[7], workerspawn, Quaternion.Euler (0,-rot,0));
            PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood")- 3);
            PlayerPrefs.SetInt("Iron", PlayerPrefs.GetInt("Iron")- 2);
            PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone")- 2);
            // While "Level" is 0, every worker spawned also sends "four" to the main camera.
            if(PlayerPrefs.GetInt("Level")==0)
            {
                Camera.main.SendMessage("four");
            }

        }
    }
    public void SpawnDefender()
    {
        // Costs two shields; > 1 means a stock of 1 is refused.
        if(PlayerPrefs.GetInt("Shields")>1)
        {
            spawn = new Vector3(Random.Range(-30,-32), 0, Random.Range(-7.5f,-6));		
            Instantiate (unit[2], spawn, Quaternion.Euler (0,rot,0));
            PlayerPrefs.SetInt("Shields", PlayerPrefs.GetInt("Shields")- 2);
        }

    }
    public void SpawnMage()
    {
        // Costs one wand and one bow.
        if(PlayerPrefs.GetInt("Wands")>0 && PlayerPrefs.GetInt("Bows")>0)
        {
            spawn = new Vector3(Random.Range(-30,-32), 0, Random.Range(-7.5f,-6));		
            Instantiate (unit[3], spawn, Quaternion.Euler (0,rot,0));
            PlayerPrefs.SetInt("Wands", PlayerPrefs.GetInt("Wands")- 1);
            PlayerPrefs.SetInt("Bows", PlayerPrefs.GetInt("Bows")- 1);
        } 

    }
    public void SpawnBarbarian()
    {
        // Costs two swords.
        if(PlayerPrefs.GetInt("Swords")>1)
        {
            spawn = new Vector3(Random.Range(-30,-32), 0, Random.Range(-7.5f,-6));		
            Instantiate (unit[4], spawn, Quaternion.Euler (0,rot,0));
            PlayerPrefs.SetInt("Swords", PlayerPrefs.GetInt("Swords")- 2);
        }

    }
    public void SpawnPaladin()
    {
        // Costs one wand and one shield.
        if(PlayerPrefs.GetInt("Wands")>0 && PlayerPrefs.GetInt("Shields")>0)
        {
            spawn = new Vector3(Random.Range(-30,-32), 0, Random.Range(-7.5f,-6));		
            Instantiate (unit[5], spawn, Quaternion.Euler (0,rot,0));
            PlayerPrefs.SetInt("Wands", PlayerPrefs.GetInt("Wands")- 1);
            PlayerPrefs.SetInt("Shields", PlayerPrefs.GetInt("Shields")- 1);
        }

    }
    public void SpawnKiller()
    {
        // Costs one sword and one shield.
        if(PlayerPrefs.GetInt("Swords")>0 && PlayerPrefs.GetInt("Shields")>0)
        {
            spawn = new Vector3(Random.Range(-30,-32), 0, Random.Range(-7.5f,-6));		
            Instantiate (unit[6], spawn, Quaternion.Euler (0,rot,0));
            PlayerPrefs.SetInt("Swords", PlayerPrefs.GetInt("Swords")- 1);
            PlayerPrefs.SetInt("Shields", PlayerPrefs.GetInt("Shields")- 1);
        }

    }
 
}
