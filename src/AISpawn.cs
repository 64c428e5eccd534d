/*
 * Drives the enemy side of a match as a timed chain of waves. Each WaveN method raises the stored
 * MaxLevel, records the current Level in PlayerPrefs, restarts the countdown on the timer object
 * via SendMessage, flashes the wave label through the alpha coroutine, and queues its units and
 * the next wave with Invoke. Unit spawners pick a random point in a fixed area and instantiate one
 * prefab from the unit array, each spawner bound to its own index. The chain ends in Victory,
 * which swaps the victory object in for the canvas. Methods are invoked by name string, so
 * renaming one breaks every call that names it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AISpawn : MonoBehaviour
{
    /// <summary>
    /// Prefabs indexed by the spawn methods below: 0 Warrior, 1 Archer, 2 Defender, 3 Mage, 4
    /// Berserker, 5 Paladin, 6 Killer. The array therefore needs at least seven entries.
    /// </summary>
    public GameObject[] unit;
    /// <summary>
    /// Receives SetTime with each wave's length in seconds, which matches the delay before the next
    /// wave is invoked.
    /// </summary>
    public GameObject timer;
    /// <summary>
    /// Scratch spawn point; each spawner overwrites it before instantiating, so it carries nothing
    /// between calls.
    /// </summary>
    Vector3 spawn;
    /// <summary>
    /// Yaw in degrees given to every spawned unit.
    /// </summary>
    public float rot;
    bool spawntime;
    bool buildtime;
    public GameObject victory;
    public GameObject canv;

    /// <summary>
    /// Wave label flashed by alpha; it is disabled between flashes.
    /// </summary>
    public Text txt;
    void Start()
    {
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Flashes txt for about 4.8 seconds: six 0.8 s waits interleave three fade-outs and two
    /// fade-ins, and each fade lasts as long as the wait after it. The label is disabled only after
    /// the last fade-out has had time to finish. With ignoreTimeScale false, both the fades and the
    /// waits follow Time.timeScale.
    /// </summary>
    IEnumerator alpha()
    {
        txt.enabled = true;
        yield return new WaitForSeconds(0.8f);
        txt.CrossFadeAlpha(0, 0.8f, false);

        yield return new WaitForSeconds(0.8f);
        txt.CrossFadeAlpha(1, 0.8f, false);
        yield return new WaitForSeconds(0.8f);
        txt.CrossFadeAlpha(0, 0.8f, false);
        yield return new WaitForSeconds(0.8f);
        txt.CrossFadeAlpha(1, 0.8f, false);
        yield return new WaitForSeconds(0.8f);
        txt.CrossFadeAlpha(0, 0.8f, false);
        yield return new WaitForSeconds(0.8f);
        txt.enabled = false;
        StopCoroutine("alpha");
    }

    /// <summary>
    /// Sets each of the Swords, Shields and Bows values to 2, flashes the label and queues three
    /// Warrior spawns with zero delay. Each Invoke is a separate call, so the three units appear at
    /// independent random points.
    /// </summary>
    public void TutorialSpawn()
    {
        PlayerPrefs.SetInt("Swords", 2);
        PlayerPrefs.SetInt("Shields", 2);
        PlayerPrefs.SetInt("Bows", 2);
        StartCoroutine("alpha");
        Invoke("Warrior", 0f);
        Invoke("Warrior", 0f);
        Invoke("Warrior", 0f);
    }
    /// <summary>
    /// Opening countdown: the timer is set to 85 s only if its object is active in the hierarchy,
    /// but Wave1 is scheduled after 85 s either way. From here the chain to Victory spans 85 + (84
    /// + 83 + … + 66) + 100 = 85 + 1425 + 100 = 1610 seconds.
    /// </summary>
    void Wave0()
    {
        if (timer.activeInHierarchy)
        {
            timer.SendMessage("SetTime", 85);
        }
        Invoke("Wave1", 85f);
    }


    /// <summary>
    /// Target of Wave1's InvokeRepeating: it spawns one Warrior 1 s after Wave1 starts and then
    /// every 10 s. Nothing in this class cancels it, so it keeps running through every later wave
    /// and after Victory.
    /// </summary>
    void minions()
    {
        Invoke("Warrior", 0f);
    }

    void Wave1()
    {
        InvokeRepeating("minions",1, 10);
        StartCoroutine("alpha");

         // MaxLevel only rises: replaying an earlier wave leaves a higher stored value untouched.
         // Level, by contrast, is overwritten with the wave in progress.
         if(PlayerPrefs.GetInt("MaxLevel")<1)
            {
                PlayerPrefs.SetInt("MaxLevel", 1);
            }
        timer.SendMessage("SetTime", 84);
        PlayerPrefs.SetInt("Level", 1);
        // The int overload of Random.Range excludes its max, so Random.Range(1, 4) yields a delay
        // of 1, 2 or 3 s; several units may land in the same second.
        Invoke("Archer", Random.Range(1, 4));

        Invoke("Archer", Random.Range(1, 4));
        
        // Each wave's next-wave delay equals the value it sends to SetTime, which keeps the
        // on-screen countdown and the real schedule in step. The pair drops by one second per
        // wave, from 84 here to 66 in Wave19.
        Invoke("Wave2", 84f);
    }

    void Wave2()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 2)
        {
            PlayerPrefs.SetInt("MaxLevel", 2);
        }
        timer.SendMessage("SetTime", 83);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 2);
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));

        Invoke("Wave3", 83f);
    }

    void Wave3()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 3)
        {
            PlayerPrefs.SetInt("MaxLevel", 3);
        }
        timer.SendMessage("SetTime", 82);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 3);
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));

        Invoke("Wave4", 82f);
    }

    void Wave4()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 4)
        {
            PlayerPrefs.SetInt("MaxLevel", 4);
        }
        timer.SendMessage("SetTime", 81);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 4);
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));

        Invoke("Wave5", 81f);
    }

    void Wave5()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 5)
        {
            PlayerPrefs.SetInt("MaxLevel", 5);
        }
        timer.SendMessage("SetTime", 80);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 5);
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));

        Invoke("Wave6", 80f);
    }
    void Wave6()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 6)
        {
            PlayerPrefs.SetInt("MaxLevel", 6);
        }
        timer.SendMessage("SetTime", 79);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 6);
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Berserker", Random.Range(1, 4));

        Invoke("Wave7", 79f);
    }

    void Wave7()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 7)
        {
            PlayerPrefs.SetInt("MaxLevel", 7);
        }
        timer.SendMessage("SetTime", 78);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 7);
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Wave8", 78f);
    }

    void Wave8()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 8)
        {
            PlayerPrefs.SetInt("MaxLevel", 8);
        }
        timer.SendMessage("SetTime", 77);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 8);
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Wave9", 77f);
    }

    void Wave9()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 9)
        {
            PlayerPrefs.SetInt("MaxLevel", 9);
        }
        timer.SendMessage("SetTime", 76);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 9);
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Wave10", 76f);
    }

    void Wave10()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 10)
        {
            PlayerPrefs.SetInt("MaxLevel", 10);
        }
        timer.SendMessage("SetTime", 75);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 10);
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Wave11", 75f);
    }

    void Wave11()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 11)
        {
            PlayerPrefs.SetInt("MaxLevel", 11);
        }
        timer.SendMessage("SetTime", 74);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 11);
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Paladin",Random.Range(1,4));
        
        Invoke("Wave12", 74f);
    }
    void Wave12()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 12)
        {
            PlayerPrefs.SetInt("MaxLevel", 12);
        }
        timer.SendMessage("SetTime", 73);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 12);
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Wave13", 73f);
    }
    void Wave13()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 13)
        {
            PlayerPrefs.SetInt("MaxLevel", 13);
        }
        timer.SendMessage("SetTime", 72);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 13);
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Mage", Random.Range(1, 4));
        Invoke("Mage", Random.Range(1, 4));
        Invoke("Mage", Random.Range(1, 4));
        Invoke("Wave14", 72f);
    }
    void Wave14()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 14)
        {
            PlayerPrefs.SetInt("MaxLevel", 14);
        }
        timer.SendMessage("SetTime", 71);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 14);
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Wave15", 71f);
    }
    void Wave15()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 15)
        {
            PlayerPrefs.SetInt("MaxLevel", 15);
        }
        timer.SendMessage("SetTime", 70);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 15);
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Wave16", 70f);
    }
    void Wave16()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 16)
        {
            PlayerPrefs.SetInt("MaxLevel", 16);
        }
        timer.SendMessage("SetTime", 69);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 16);
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Mage", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Wave17", 69f);
    }

    /// <summary>
    /// Spawns are queued before SetTime here, as in Wave20. Every spawn is delayed by at least a
    /// second, so this order has no visible effect.
    /// </summary>
    void Wave17()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 17)
        {
            PlayerPrefs.SetInt("MaxLevel", 17);
        }
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Paladin",Random.Range(1,4));
        timer.SendMessage("SetTime", 68);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 17);
        Invoke("Wave18", 68f);
    }

    void Wave18()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 18)
        {
            PlayerPrefs.SetInt("MaxLevel", 18);
        }
        timer.SendMessage("SetTime", 67);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 18);
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        // This second group of four uses Random.Range(6, 9), so those archers arrive 6–8 s in. The
        // first group arrives at 1–3 s, which splits the wave into two staggered volleys.
        Invoke("Archer", Random.Range(6, 9));
        Invoke("Archer", Random.Range(6, 9));
        Invoke("Archer", Random.Range(6, 9));
        Invoke("Archer", Random.Range(6, 9));
        Invoke("Wave19", 67f);
    }

    void Wave19()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 19)
        {
            PlayerPrefs.SetInt("MaxLevel", 19);
        }
        timer.SendMessage("SetTime", 66);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 19);
        // Two copies of the Wave16 mix, one of each of six unit types, for twelve units in all.
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Mage", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Berserker", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Archer", Random.Range(1, 4));
        Invoke("Mage", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Killer", Random.Range(1, 4));
        Invoke("Wave20", 66f);
    }

    /// <summary>
    /// Final wave: the timer gets 100 s instead of continuing the one-second-shorter sequence.
    /// After the same 100 s, Victory is invoked instead of another wave.
    /// </summary>
    void Wave20()
    {
        if (PlayerPrefs.GetInt("MaxLevel") < 20)
        {
            PlayerPrefs.SetInt("MaxLevel", 20);
        }
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        Invoke("Paladin", Random.Range(1, 4));
        Invoke("Defender", Random.Range(1, 4));
        timer.SendMessage("SetTime", 100);
        StartCoroutine("alpha");
        PlayerPrefs.SetInt("Level", 20);
        Invoke("Victory", 100f);
    }
    /// <summary>
    /// Activates the victory object and deactivates canv; it does not cancel minions or any pending
    /// spawns.
    /// </summary>
    void Victory()
    {
        victory.SetActive(true);
        canv.SetActive(false);
    }
    void Warrior()
    {
        // x comes from the int overload of Random.Range, so it is 36, 37, 38 or 39, while z is any
        // float from -7.5 to -6. An example result is (38, 0, -6.8).
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
        // Index 0 of unit. The other spawners repeat this body and differ only in index, from 1
        // (Archer) to 6 (Killer).
        Instantiate(unit[0], spawn, Quaternion.Euler(0f, rot, 0f));
    }
    void Archer()
    {
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
        Instantiate(unit[1], spawn, Quaternion.Euler(0f, rot, 0f));
    }
    void Defender()
    {
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
        Instantiate(unit[2], spawn, Quaternion.Euler(0f, rot, 0f));
    }
    void Mage()
    {
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
        Instantiate(unit[3], spawn, Quaternion.Euler(0f, rot, 0f));
    }
    void Berserker()
    {
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
        Instantiate(unit[4], spawn, Quaternion.Euler(0f, rot, 0f));
    }
    void Paladin()
    {
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
        Instantiate(unit[5], spawn, Quaternion.Euler(0f, rot, 0f));
    }
    void Killer()
    {
        spawn = new Vector3(Random.Range(36, 40), 0, Random.Range(-7.5f, -6));
        Instantiate(unit[6], spawn, Quaternion.Euler(0f, rot, 0f));
    }
}
