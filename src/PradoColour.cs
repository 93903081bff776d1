/*
 * Sets the vehicle's body colour in material slot 2 of Body's renderer and keeps the choice in the
 * pradoclr preference. Start applies the saved value, where 0 is yellow, 1 is white and 2 is
 * black, and clr steps to the next colour.
 */
using UnityEngine;

public class PradoColour : MonoBehaviour
{
    Material[] Mats;
    public Material yellow, white, black;
    public GameObject Body;
    public static int pradoclr;
    public GameObject Selectbutton;
    public GameObject AdPan;

    void Start()
    {
        // Renderer.materials gives back an array, so a change to it takes effect only once the
        // array is assigned back, as each branch does.
        Mats = Body.GetComponent<Renderer>().materials;


        // Any saved value other than 0, 1 or 2 leaves slot 2 unchanged.
        if (PlayerPrefs.GetInt("pradoclr") == 0)
        {
            Mats[2] = yellow;
            Body.GetComponent<Renderer>().materials = Mats;


        }
        else if (PlayerPrefs.GetInt("pradoclr") == 1)
        {
            Mats[2] = white;
            Body.GetComponent<Renderer>().materials = Mats;



        }
        else if (PlayerPrefs.GetInt("pradoclr") == 2)
        {
            Mats[2] = black;
            Body.GetComponent<Renderer>().materials = Mats;


        }



    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Cycles yellow, white, black, yellow and saves 1, 2 or 0 to match Start. If slot 2 holds none
    /// of the three colours, nothing changes.
    /// </summary>
    public void clr()
    {
        if (Mats[2] == yellow)
        {
            Mats[2] = white;
            Body.GetComponent<Renderer>().materials = Mats;
            PlayerPrefs.SetInt("pradoclr", 1);

        }

        else if (Mats[2] == white)
        {
            Mats[2] = black;
            Body.GetComponent<Renderer>().materials = Mats;
            PlayerPrefs.SetInt("pradoclr", 2);

        }


        else if (Mats[2] == black)
        {
            Mats[2] = yellow;
            Body.GetComponent<Renderer>().materials = Mats;
            PlayerPrefs.SetInt("pradoclr", 0);

        }
    }
}
