/*
 * Start applies the saved "priusclr" index (0 yellow, 1 white, 2 black) to the first material of
 * Body's renderer, and clr cycles yellow, white, black and saves each new index. clr relies on
 * Mats, which Start fills.
 */
using UnityEngine;


public class PriusColour : MonoBehaviour
{
   
	Material[] Mats;
   public Material yellow;
   public Material white;
   public Material black;
   public GameObject Body;

public static int priusclr;

    public GameObject Selectbutton;
    public GameObject AdPan;

    // Use this for initialization
    void Start ()
    {
	    // Renderer.materials returns a copy, so each change to Mats is written back to take
	    // effect.
	    Mats = Body.GetComponent<Renderer>().materials;
        // An unset key reads as 0, so a first run shows yellow; other values leave slot 0 as it
        // was.
        if (PlayerPrefs.GetInt("priusclr") == 0)
        {
            Mats[0] = yellow;
            Body.GetComponent<Renderer>().materials = Mats;
        }
        else if (PlayerPrefs.GetInt("priusclr") == 1)
        {
            Mats[0] = white;
            Body.GetComponent<Renderer>().materials = Mats;
        }
        else if (PlayerPrefs.GetInt("priusclr") == 2)
        {
            Mats[0] = black;
            Body.GetComponent<Renderer>().materials = Mats;
        }	
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}
    public void clr()
    {
        // If slot 0 holds none of the three materials, no branch runs and nothing is saved.
        if (Mats[0] == yellow)
        {
            Mats[0] = white;
            Body.GetComponent<Renderer>().materials = Mats;
            PlayerPrefs.SetInt("priusclr", 1);
        }
        else if (Mats[0] == white)
        {
            Mats[0] = black;
            Body.GetComponent<Renderer>().materials = Mats;
            PlayerPrefs.SetInt("priusclr", 2);
        }
        else if (Mats[0] == black)
        {
            Mats[0] = yellow;
            Body.GetComponent<Renderer>().materials = Mats;
            PlayerPrefs.SetInt("priusclr", 0);
        }

    }
}
