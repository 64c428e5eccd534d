/*
 * Pages through entries that each pair a sprite with header, body and optional ability text. Next
 * and Previous move the page index within 0..maxamount and wrap at both ends. Update redraws the
 * current page every frame from the arrays chosen by the Language value in PlayerPrefs: 0 selects
 * header, text and engability, and 1 selects the rus-prefixed arrays.
 */
using UnityEngine;
using UnityEngine.UI;
public class Book : MonoBehaviour {

    /// <summary>
    /// Highest page index, inclusive, so the arrays need maxamount + 1 entries. Update only handles
    /// indices 0 to 6.
    /// </summary>
    public int maxamount;
    /// <summary>
    /// Current page; it starts at 0, so the first page shows before any button press.
    /// </summary>
    int amount;


    public Image img;
    public Text headerobj;
    public Text textobj;
    /// <summary>
    /// Optional: every write to it is null-checked, so a book without an ability line can leave it
    /// unset.
    /// </summary>
    public Text abilityobj;

    /// <summary>
    /// Language 0 arrays, indexed by page like images.
    /// </summary>
    public string[] header;
    public string[] text;

    public string[] rusability;
    public string[] engability;

    public string[] rusheader;
    public string[] rustext;


    public Sprite[] images;

  

	void Start () {

	}
	
	void Update () {
       
        // Because this runs every frame, a change to Language shows on the next frame without any
        // callback. Each branch reads the same index from every array: page 2 with Language 1
        // shows images[2], rusheader[2], rustext[2] and rusability[2].
        if (amount == 0)
        {
            img.sprite = images[0];
            // A Language value other than 0 or 1 matches neither branch, so the sprite updates but
            // the texts keep whatever was last written.
            if (PlayerPrefs.GetInt("Language") == 0)
            {
                headerobj.text = header[0];
                textobj.text = text[0];
                if (abilityobj != null)
                {
                    abilityobj.text = engability[0];
                }
            }
            if(PlayerPrefs.GetInt("Language") == 1)
            {
                headerobj.text = rusheader[0];
                textobj.text = rustext[0];
                if (abilityobj != null)
                {
                    abilityobj.text = rusability[0];
                }
            }
        }

        if (amount == 1)
        {
            img.sprite = images[1];
            if (PlayerPrefs.GetInt("Language") == 0)
            {
                headerobj.text = header[1];
                textobj.text = text[1];
                if (abilityobj != null)
                {
                    abilityobj.text = engability[1];
                }
            }
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                headerobj.text = rusheader[1];
                textobj.text = rustext[1];
                if (abilityobj != null)
                {
                    abilityobj.text = rusability[1];
                }
            }
        }

        if (amount == 2)
        {
            img.sprite = images[2];
            if (PlayerPrefs.GetInt("Language") == 0)
            {
                headerobj.text = header[2];
                textobj.text = text[2];
                if (abilityobj != null)
                {
                    abilityobj.text = engability[2];
                }
            }
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                headerobj.text = rusheader[2];
                textobj.text = rustext[2];
                if (abilityobj != null)
                {
                    abilityobj.text = rusability[2];
                }
            }
        }

        if (amount == 3)
        {
            img.sprite = images[3];


            if (PlayerPrefs.GetInt("Language") == 0)
            {
                headerobj.text = header[3];
                textobj.text = text[3];
                if (abilityobj != null)
                {
                    abilityobj.text = engability[3];
                }
            }


            if (PlayerPrefs.GetInt("Language") == 1)
            {
                headerobj.text = rusheader[3];
                textobj.text = rustext[3];
                if (abilityobj != null)
                {
                    abilityobj.text = rusability[3];
                }
            }
        }

        if (amount == 4)
        {
            img.sprite = images[4];

            if (PlayerPrefs.GetInt("Language") == 0)
            {
                headerobj.text = header[4];
                textobj.text = text[4];
                if (abilityobj != null)
                {
                    abilityobj.text = engability[4];
                }
            }

            if (PlayerPrefs.GetInt("Language") == 1)
            {
                headerobj.text = rusheader[4];
                textobj.text = rustext[4];
                if (abilityobj != null)
                {
                    abilityobj.text = rusability[4];
                }
            }
        }

        if (amount == 5)
        {
            img.sprite = images[5];


            if (PlayerPrefs.GetInt("Language") == 0)
            {
                headerobj.text = header[5];
                textobj.text = text[5];
                if (abilityobj != null)
                {
                    abilityobj.text = engability[5];
                }
            }

            if (PlayerPrefs.GetInt("Language") == 1)
            {
                headerobj.text = rusheader[5];
                textobj.text = rustext[5];
                if (abilityobj != null)
                {
                    abilityobj.text = rusability[5];
                }
            }
        }

        // Pages above 6 match no branch, so whatever was last drawn stays on screen.
        if (amount == 6)
        {
            img.sprite = images[6];

            if (PlayerPrefs.GetInt("Language") == 0)
            {
                headerobj.text = header[6];
                textobj.text = text[6];
                if (abilityobj != null)
                {
                    abilityobj.text = engability[6];
                }
            }

            if (PlayerPrefs.GetInt("Language") == 1)
            {
                headerobj.text = rusheader[6];
                textobj.text = rustext[6];
                if (abilityobj != null)
                {
                    abilityobj.text = rusability[6];
                }
            }

        }  
    }
    /// <summary>
    /// Wraps past the end: with maxamount 6, Next from 6 goes to 0.
    /// </summary>
    public void Next()
    {
        amount++;
        if (amount > maxamount)
        {
            amount = 0;
        }
    }
    /// <summary>
    /// Wraps before the start: Previous from 0 goes to maxamount, so both buttons cycle through the
    /// same maxamount + 1 pages.
    /// </summary>
    public void Previous()
    {
        amount--;
        if (amount < 0)
        {
            amount = maxamount;
        }
    }
}
