/*
 * Runs one bus level: a countdown, collision damage, passenger stops and the win or lose screens.
 * Start sets the time limit from the saved LevelNumber and looks up scene objects by tag. When the
 * bus is slow enough on a stop trigger, OnTriggerStay freezes it, turns passengers on and sets
 * girlrun. Update then walks each passenger toward the gate or the drop point and releases the bus
 * once none remain. The final stop is accepted only when no other stop trigger is still active,
 * and it leads through LevelUpd to WinLevl. The shared levelOver flag lets only the first win or
 * loss take effect.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class Player : MonoBehaviour
{
 
    public Canvas EndingCanvas;
    public GameObject Cmpltpanel;
    public GameObject Lospanel;
    public GameObject nextbtn;
    public GameObject trybtn;
    public GameObject loading;
    public Text Checkpoints;
    /// <summary>
    /// Counts hits in this run. Each hit adds 10% to Damagetxt.
    /// </summary>
    int collisions;

    public GameObject particleWave;

    /// <summary>
    /// Set once the level is decided. The time-up, collision, water and final-stop paths check it
    /// before acting.
    /// </summary>
    private bool levelOver;

    public Text WinLose;
    public AudioSource win;
    public AudioSource lose;
    public AudioSource good;
    public GameObject RateusBtn;
    public GameObject CamChangeBtn;



    public AudioSource ThankYou;
    public AudioSource FeelComfort;
    public AudioSource RateUs;

    public AudioSource MiniCubeGiveSound;
    public AudioSource MiniCubeGiveSoundFirst;

    public AudioSource crowdSound;
    public AudioSource Droppassenger;
    public AudioSource park;
    public AudioSource drop2;



    /// <summary>
    /// The passenger that Update is currently moving. When it is gone, Update replaces it with the
    /// next one it finds by tag.
    /// </summary>
    GameObject girl;
    /// <summary>
    /// Set by every stop in OnTriggerStay and cleared in Update once no passenger is left to move.
    /// </summary>
    bool girlrun;
    public GameObject[] InsideCharacters;
    public GameObject[] OutsideCharacters;
    public GameObject passengerCam;
    public GameObject MainCam;

    /// <summary>
    /// Makes sure the camera is restored only once per stop, even though the no-passenger branch in
    /// Update runs on every frame until girlrun is cleared.
    /// </summary>
    bool mainCamRestored;

    /// <summary>
    /// These are the walk targets. Passengers tagged girl walk to BusGate and those tagged
    /// girlinside walk to DropPoint. Both are looked up only in Start.
    /// </summary>
    GameObject BusGate;
    GameObject DropPoint;

	public Text timing;
	/// <summary>
	/// Seconds left. It keeps falling below zero, and only the display clamps it.
	/// </summary>
	float timer;

	/// <summary>
	/// Seconds since Start in scaled time. It decides when the voice prompts play.
	/// </summary>
	float timeSound;
	int minutes;
	int seconds;

	public Text Damagetxt;

    public GameObject InsideSprit;

    Animator animator;

    public GameObject TimerImage;

	void Start () 
	{
		// timeScale persists across scene loads, and WinLevl and LoseLevl leave it at 0.001.
		// Without this reset a Restart would begin nearly frozen.
		if (Time.timeScale !=1)
		{
			Time.timeScale=1;
		}

		// Levels 1 to 5 get 300 seconds (05:00). Any other value gets 500 seconds (08:20),
		// including 0, which GetInt returns when the key was never saved.
		if(PlayerPrefs.GetInt("LevelNumber")==1||PlayerPrefs.GetInt("LevelNumber")==2||PlayerPrefs.GetInt("LevelNumber")==3||PlayerPrefs.GetInt("LevelNumber")==4||PlayerPrefs.GetInt("LevelNumber")==5)
		{
			timer = 300;
		}
		else
		{
			timer = 500;
		}

		Damagetxt.text = "0%";

        // Shows how many objects tagged Cubes exist at load. The label is set only here.
        Checkpoints.text = GameObject.FindGameObjectsWithTag("Cubes").Length.ToString();
        // Audio is unpaused for the same reason, since the end screens pause the listener.
        AudioListener.pause = false;
        Time.timeScale = 1;

        WinLose.gameObject.SetActive(false);

        // FindWithTag returns only active objects. Update searches for girl again later, but
        // BusGate and DropPoint keep whatever is found here, or null.
        if ((GameObject.FindWithTag("girl")))
        {
            girl = GameObject.FindWithTag("girl");
        }


        if ((GameObject.FindWithTag("busgate")))
        {
            BusGate = GameObject.FindWithTag("busgate");
        }
        if ((GameObject.FindWithTag("Cubes")))
        {
            DropPoint = GameObject.FindWithTag("Cubes");
        }

        animator = GetComponent<Animator>();
	}
    /// <summary>
    /// Invoked from Update about ten seconds after the rate-us window.
    /// </summary>
    void HideRateUsBtn() {
        RateusBtn.SetActive(false);
    }

	void Update () 
	{
			timer -=Time.deltaTime;
			// The cast applies before the division. For example, 125.7 seconds becomes 125, which
			// gives 2 minutes and 5 seconds and shows "02:05". Once the time is up it shows "00:00".
			minutes = (int)Mathf.Max(timer, 0) / 60;
			seconds = (int)Mathf.Max(timer, 0) % 60;
			timing.text =  minutes.ToString("00")+":"+seconds.ToString("00");

			// This only fires while the timer is between -1 and 0. levelOver is set straight away so
			// the following frames in that second do not schedule another loss.
			if(timer <0&& timer>-1 && levelOver ==false)
			{
				WinLose.gameObject.SetActive(true);
				WinLose.text="Times Up";
				Invoke("LoseLevl", 2.0f);
				levelOver = true;

			}
            timeSound += Time.deltaTime;
            // This runs on every frame of the 150 to 151 second window. RateUs starts only once
            // because of the isPlaying check. Each frame schedules another HideRateUsBtn, and the
            // last of these hides the button about ten seconds after the window ends.
            if (timeSound > 150 && timeSound < 151) {
                RateusBtn.SetActive(true);
                if (RateUs.isPlaying == false) {
                    RateUs.Play();
                }
                Invoke("HideRateUsBtn", 10f);
            }
            else if (timeSound > 60 && timeSound < 61 && FeelComfort.isPlaying == false && MiniCubeGiveSound.isPlaying == true && MiniCubeGiveSoundFirst.isPlaying == true && Droppassenger.isPlaying == true && park.isPlaying == true && drop2.isPlaying == true) {
                FeelComfort.Play();
            }
            if (girlrun)
            {




                // While a passenger is moving, the view switches to passengerCam and the camera
                // button is disabled. mainCamRestored is cleared so the main camera is restored once
                // the passengers are gone.
                if (girl)
                {
                    MainCam.SetActive(false);
                    passengerCam.SetActive(true);
                    CamChangeBtn.GetComponent<Button>().interactable = false;
                    mainCamRestored = false;

                    if (RCC_MobileButtons.CamSprt == true) {
                        InsideSprit.SetActive(false);
                    }


                    if (crowdSound.isPlaying == false)
                    {
                        crowdSound.Play();
                    }
                    // The run animation bool is chosen by exact object name. A passenger with any
                    // other name moves without setting one.
                    if (girl.name == "Civilian_Mother")
                    {
                        girl.GetComponent<Animator>().SetBool("RunMother", true);
                    }

                    else if (girl.name == "Civilian_Male03")
                    {
                        girl.GetComponent<Animator>().SetBool("RunMale1", true);
                    }
                    else if (girl.name == "Civilian_Female02")
                    {
                        girl.GetComponent<Animator>().SetBool("RunFemale2", true);
                    }
                    else if (girl.name == "Civilian_Female01")
                    {
                        girl.GetComponent<Animator>().SetBool("RunFemale1", true);
                    }
                    else if (girl.name == "Civilian_Father")
                    {
                        girl.GetComponent<Animator>().SetBool("RunFather", true);
                    }
                    // Each frame covers 1.5% of the remaining distance, so the pace depends on
                    // frame rate and slows near the target. For example, a passenger 10 units away
                    // is 9.85 units away after one frame and about 2.2 after 100 frames. A
                    // passenger with neither tag does not move.
                    if (girl.tag == "girl")
                    {
                        girl.transform.position = new Vector3(
                              Mathf.Lerp(girl.transform.position.x, BusGate.transform.position.x, .015f),
                              Mathf.Lerp(girl.transform.position.y, BusGate.transform.position.y, .015f),
                              Mathf.Lerp(girl.transform.position.z, BusGate.transform.position.z, .015f));
                    }
                    else if (girl.tag == "girlinside")
                    {
                        girl.transform.position = new Vector3(
                                 Mathf.Lerp(girl.transform.position.x, DropPoint.transform.position.x, .015f),
                                 Mathf.Lerp(girl.transform.position.y, DropPoint.transform.position.y, .015f),
                                 Mathf.Lerp(girl.transform.position.z, DropPoint.transform.position.z, .015f));
                    }
                }
                else if ((GameObject.FindWithTag("girl")))
                {
                    girl = GameObject.FindWithTag("girl");
                }
                else if ((GameObject.FindWithTag("girlinside")))
                {
                    girl = GameObject.FindWithTag("girlinside");
                }
                else
                {
                    if (!mainCamRestored)
                    {
                        // Puts the main camera back at a fixed offset from the bus. A bus at (0,
                        // 0, 0) puts the camera at (-11, 5, -3.78).
                        MainCam.transform.position = this.gameObject.transform.position - new Vector3(11, -5, 3.78f);
                        passengerCam.SetActive(false);
                        MainCam.SetActive(true);

                        mainCamRestored = true;
                        CamChangeBtn.GetComponent<Button>().interactable = true;
                    }
                    // This releases the freeze set in OnTriggerStay so the bus can drive again. It
                    // runs once a stop, so the freeze at the final stop holds.
                    this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    girlrun = false;

                    // Ends the crowd loop that started while passengers moved.
                    crowdSound.Stop();

                    if (RCC_MobileButtons.CamSprt == true) {
                        InsideSprit.SetActive(true);
                    }
                
                 }
            } 
	}





    
    void Gobtn() 
    {

    }
    /// <summary>
    /// Hides the message label. It is invoked one or two seconds after a message is shown.
    /// </summary>
    void hideTxt() 
    {
        WinLose.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every collision counts as damage, whatever was hit. Each one adds 10%, so the tenth
    /// collision shows 100% and loses the level. Once the level is won or lost, collisions no
    /// longer count.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (levelOver) return;
        collisions++;
        print("live  "+collisions);
        Damagetxt.text = (10 * collisions).ToString()+"%";

        if (collisions > 9)
        {
           
            WinLose.gameObject.SetActive(true);
            lose.Play();
            WinLose.text = "CRASHED";
            Invoke("LoseLevl", 2.0f);
            levelOver = true;

        }

        // Falling into water loses the level at once, but only before the level is won or lost.
        if(other.gameObject.tag == "water" && levelOver == false)
        {
            WinLose.gameObject.SetActive(true);
            lose.Play();
            WinLose.text = "CRASHED";
            Invoke("LoseLevl", 2.0f);
            levelOver = true;
        }


    }
    /// <summary>
    /// Leaving a sphere trigger plays ThankYou only if ThankYou is silent and all five stop clips
    /// are playing at that moment.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if(other.gameObject.tag=="sphere" && ThankYou.isPlaying==false && MiniCubeGiveSound.isPlaying == true && MiniCubeGiveSoundFirst.isPlaying == true && Droppassenger.isPlaying == true && park.isPlaying == true && drop2.isPlaying == true)
        {
            ThankYou.Play();
        }

        // Leaving a water trigger loses at once, without the two-second message delay that
        // OnCollisionEnter uses.
        if (other.gameObject.tag == "water" && levelOver == false) {
            LoseLevl();
            lose.Play();
        }
    }


				
    /// <summary>
    /// Shows the complete panel with the next button and pauses all audio. timeScale 0.001 nearly
    /// stops play, and Invoke counts scaled time, so any call still pending runs about a thousand
    /// times later.
    /// </summary>
    public void WinLevl() {
        Time.timeScale = 0.001f;
        print("win In");
        EndingCanvas.enabled = true;
        Cmpltpanel.SetActive(true);
        Lospanel.SetActive(false);
        nextbtn.SetActive(true);
        trybtn.SetActive(false);
        AudioListener.pause = true;

        // When ADSUNLOCK is 0, the first provider in this chain that reports ready shows an
        // interstitial. The last branch loads and shows with no readiness check. A native banner
        // is then shown and the default banner removed.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
            else if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.fetch();
                Heyzap.HZInterstitialAd.show();
            }
            else
            {
                StartApp.StartAppWrapper.loadAd();
                StartApp.StartAppWrapper.showAd();
            }

            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
		}

        // Setting levelOver blocks later time-up, collision, water and drop-off triggers.
        levelOver = true;
    }
    /// <summary>
    /// Does the same as WinLevl, but with the lose panel and try button and a different order of ad
    /// providers. It is called directly on leaving water and otherwise through Invoke after a
    /// message.
    /// </summary>
    public void LoseLevl()
    {

        Time.timeScale = 0.001f;
        print("Lose In");
        EndingCanvas.enabled = true;
		Cmpltpanel.SetActive(false);
        Lospanel.SetActive(true);
        nextbtn.SetActive(false);
        trybtn.SetActive(true);
        AudioListener.pause = true;

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.fetch();
                Heyzap.HZInterstitialAd.show();
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
            else
            {
                StartApp.StartAppWrapper.loadAd();
                StartApp.StartAppWrapper.showAd();
            }

            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
		}

        levelOver = true;
    }

    /// <summary>
    /// Reloads the current scene. This creates a new Player, so the counters, cget, cgive and
    /// levelOver start over, and Start undoes the slowed time and paused audio.
    /// </summary>
    public void Restart ()
	{
		Application.LoadLevel(Application.loadedLevel);

	}


    /// <summary>
    /// Runs on every physics step while the bus overlaps a trigger. A stop counts only while
    /// RCC_CarControllerV3.speed is below 2.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (this.gameObject.GetComponent<RCC_CarControllerV3>().speed < 2)
        {
            // Each stop deactivates its own trigger, so it is handled once and FindWithTag no
            // longer finds it in the final-stop check. The bus is frozen in position and rotation
            // until Update releases it.
            if (other.gameObject.tag == "cubeget")
            {
                MainCubeGet();
                other.gameObject.SetActive(false);
                girlrun = true;
                WinLose.gameObject.SetActive(true);
                WinLose.text = "Wait for the Passengers";
                Invoke("hideTxt", 1f);
                this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                Invoke("Gobtn", 2f);

            }
            else if (other.gameObject.tag == "cubestopget")
            {
                MiniCubeGet();
                other.gameObject.SetActive(false);
                girlrun = true;
                WinLose.gameObject.SetActive(true);
                WinLose.text = "Wait for the Passengers";
                Invoke("hideTxt", 1f);
                this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                Invoke("Gobtn", 2f);

            }
            else if (other.gameObject.tag == "cubestopgive")
            {
                MiniCubeGive();
                other.gameObject.SetActive(false);
                girlrun = true;
                WinLose.gameObject.SetActive(true);
                WinLose.text = "Wait for the Passengers";
                Invoke("hideTxt", 1f);
                this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                Invoke("Gobtn", 2f);
            }
            else if (other.gameObject.tag == "cubegive")
            {
                // The final stop counts only after every cubeget, cubestopget and cubestopgive
                // trigger has been served. Until then the trigger stays active, the warning
                // repeats on later steps, and the stop can be tried again.
                if (levelOver == false && (GameObject.FindWithTag("cubeget")) == false && (GameObject.FindWithTag("cubestopget")) == false && (GameObject.FindWithTag("cubestopgive")) == false)
                {
                    print("hello2");
                    other.gameObject.SetActive(false);

                    this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                    // TimerImage is shown during the two seconds before LevelUpd runs.
                    TimerImage.SetActive(true);
                    // LevelUpd runs two seconds later to show the win message. The win is decided
                    // here, so a later crash or time-up can no longer lose the level.
                    Invoke("LevelUpd", 2f);
                    levelOver = true;
                }
                else
                {
                    WinLose.gameObject.SetActive(true);
                    WinLose.text = "Passenger Waiting for You";
                    Invoke("hideTxt", 2f);
                }
            }

        }
        else
        {
            // Only a cubeget trigger warns about speed. The other stop triggers do nothing while
            // the bus is too fast.
            if (other.gameObject.tag == "cubeget")
            {
                WinLose.gameObject.SetActive(true);
                WinLose.text = "Slow Down Your Speed";
                Invoke("hideTxt", 2f);
            }
        }
    }


    void LevelUpd() {
        // Below 15, the saved level goes up by one before the win screen, so anything that reads
        // LevelNumber afterwards sees the next level. At 15 the Loading scene loads with no
        // increment and no win screen. Values above 15 do nothing.
        if (PlayerPrefs.GetInt("LevelNumber") < 15)
        {
            PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
            WinLose.gameObject.SetActive(true);
            WinLose.text = "Congratulations! You Win";
            win.Play();

            Invoke("WinLevl", 2.0f);


        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 15)
            {
            Application.LoadLevel("Loading");

            }
        }


// Here is For Serving the character. start
void SoundTwoSec()
    {
        // Invoked ten seconds after a cubeget stop. It starts MiniCubeGiveSoundFirst unless that
        // clip is already playing.
        if (MiniCubeGiveSoundFirst.isPlaying == false)
        {
            MiniCubeGiveSoundFirst.Play();
        }
    }

    /// <summary>
    /// Every level from 1 to 15 turns on OutsideCharacters[3] and [2]. Any other LevelNumber turns
    /// on none, although the sound is still scheduled. OutsideCharacters needs at least four
    /// entries.
    /// </summary>
    void MainCubeGet()
    {
        Invoke("SoundTwoSec", 10f);
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            OutsideCharacters[3].SetActive(true);
            OutsideCharacters[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 2)
        {
            OutsideCharacters[3].SetActive(true);
            OutsideCharacters[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 3)
        {
            OutsideCharacters[3].SetActive(true);
            OutsideCharacters[2].SetActive(true);
         }

         else if (PlayerPrefs.GetInt("LevelNumber") == 4)
         {
            OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 5)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 6)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 7)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 8)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 9)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 10)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 11)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 12)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 13)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 14)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }
         else if (PlayerPrefs.GetInt("LevelNumber") == 15)
         {
             OutsideCharacters[3].SetActive(true);
             OutsideCharacters[2].SetActive(true);
         }

    }

    /// <summary>
    /// Invoked ten seconds after the first cubestopget stop on levels 6 to 15.
    /// </summary>
    void SoundTwoSecMiniGet() {
        if (MiniCubeGiveSound.isPlaying == false)
        {
            MiniCubeGiveSound.Play();
        }
    }
    /// <summary>
    /// Invoked ten seconds after a cubestopget stop that brings out OutsideCharacters[0].
    /// </summary>
    void SoundTwoSecDrop()
    {
        if (Droppassenger.isPlaying == false)
        {
            Droppassenger.Play();
        }
    }
    /// <summary>
    /// Counts cubestopget stops in this scene. It resets only when the scene reloads.
    /// </summary>
    int cget;
    /// <summary>
    /// On levels 1 to 5, every call turns on OutsideCharacters[1] and [0]. On levels 6 to 15 the
    /// first call turns on [1] with MiniCubeGiveSound and later calls turn on [0] with
    /// Droppassenger. For example, two stops on level 7 bring out [1] and then [0].
    /// </summary>
    void MiniCubeGet()
    {
        cget++;
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            Invoke("SoundTwoSecDrop", 10f);
            OutsideCharacters[1].SetActive(true);
            OutsideCharacters[0].SetActive(true);
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 2)
        {
            Invoke("SoundTwoSecDrop", 10f);
            OutsideCharacters[1].SetActive(true);
            OutsideCharacters[0].SetActive(true);
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 3)
        {
            Invoke("SoundTwoSecDrop", 10f);
            OutsideCharacters[1].SetActive(true);
            OutsideCharacters[0].SetActive(true);
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 4)
        {
            Invoke("SoundTwoSecDrop", 10f);
            OutsideCharacters[1].SetActive(true);
            OutsideCharacters[0].SetActive(true);
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 5)
        {
            Invoke("SoundTwoSecDrop", 10f);
            OutsideCharacters[1].SetActive(true);
            OutsideCharacters[0].SetActive(true);
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 6)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 7)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 8)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 9)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 10)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 11)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 12)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 13)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 14)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }
        else
        if (PlayerPrefs.GetInt("LevelNumber") == 15)
        {
            if (cget == 1)
            {
                Invoke("SoundTwoSecMiniGet", 10f);
                OutsideCharacters[1].SetActive(true);
            }
            else
            {
                Invoke("SoundTwoSecDrop", 10f);
                OutsideCharacters[0].SetActive(true);
            }
        }

    }

    /// <summary>
    /// Invoked ten seconds after a cubestopgive stop that brings out InsideCharacters[1].
    /// </summary>
    void ParkBus() {
        if (park.isPlaying == false)
        {
            park.Play();
        }
    }

    /// <summary>
    /// Invoked ten seconds after the first cubestopgive stop on levels 6 to 15.
    /// </summary>
    void DroppassengerSt2()
    {
        if(drop2.isPlaying == false)
        {
            drop2.Play();
        }
    }
    /// <summary>
    /// Counts cubestopgive stops in this scene. It resets only when the scene reloads.
    /// </summary>
    int cgive;
    /// <summary>
    /// On levels 1 to 5, every call turns on InsideCharacters[0] and [1] and schedules ParkBus. On
    /// levels 6 to 15 the first call turns on [0] with drop2 and later calls turn on [1] with park.
    /// Other level numbers change nothing.
    /// </summary>
    void MiniCubeGive()
    {
        cgive++;
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            Invoke("ParkBus", 10f);
            InsideCharacters[0].SetActive(true);
            InsideCharacters[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 2)
        {
            Invoke("ParkBus", 10f);
            InsideCharacters[0].SetActive(true);
            InsideCharacters[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 3)
        {
            Invoke("ParkBus", 10f);
            InsideCharacters[0].SetActive(true);
            InsideCharacters[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 4)
        {
            Invoke("ParkBus", 10f);
            InsideCharacters[0].SetActive(true);
            InsideCharacters[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 5)
        {
            Invoke("ParkBus", 10f);
            InsideCharacters[0].SetActive(true);
            InsideCharacters[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 6)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 7)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 8)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 9)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 10)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 11)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 12)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 13)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 14)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 15)
        {
            if (cgive == 1)
            {
                Invoke("DroppassengerSt2", 10f);
                InsideCharacters[0].SetActive(true);
            }
            else
            {
                Invoke("ParkBus", 10f);
                InsideCharacters[1].SetActive(true);
            }
        }
    }

	//End Serving

}
