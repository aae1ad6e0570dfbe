/*
 * Drives the main menu. Awake configures the ad SDK once per run and requests a banner, and Start
 * chooses between a rate prompt and an interstitial, wires every button and collapses the settings
 * panel. Press handlers only play the click sound when effects are on, while release handlers
 * toggle music, effects or the settings panel, open web pages or load level selection. Update
 * keeps the menu music matching isSound and asks for an exit ad on the Android back key.
 */
using UnityEngine;
using PelderixAdSdk;

/// <summary>
/// Extends the SDK's network delegate, and Awake passes this instance to the NetworkHandler it
/// creates.
/// </summary>
public class MainMenuClickListener : PELDERIXNetworkHandlerDelegate {

    public GameObject play;
    public GameObject sound;
    public GameObject rateus;
    public GameObject moreapp;
    public GameObject setting;
    public GameObject effects;
    public GameObject FB;
    public GameObject Rate;
    public GameObject Achievements;
    public GameObject Signin;
    GameObject mainmenusound;
    GameObject btnClick;

    /// <summary>
    /// On a failed request the SDK is still initialized, with null in place of the fetched data.
    /// </summary>
    public override void NetworkCallFailure (string errorMsg) {
        MelrovikAds.init (null);
    }

    public override void NetworkCallSuccess (string data) {
        MelrovikAds.init (data);
    }

    void Awake () {
        // The SDK flag keeps a return to this scene from configuring it again; the banner request
        // and screen log below run on every Awake.
        if (!MelrovikAds.melrovikAdsSdk_initialized) {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            NetworkHandler netHandlerObject = new NetworkHandler (this);
            MelrovikAds.setConfig (
                    false, "com.examplestudio.wildlife.rhinosimulator",
                    "Rhino Simulator", "1",
                    netHandlerObject, MelrovikAds.ScreenOrientation_Landscape);
        }
        MelrovikAds.getBanner ("MainMenu", MelrovikAds.BannerTopLeftPosition, true);
        MelrovikAds.logScreen ("MainMenu");
    }

    void Start() {
        int alreadyRated = PlayerPrefs.GetInt ("AlreadyRated", 0);
        int totalAds = PlayerPrefs.GetInt ("rateDialog", 1);
        if (alreadyRated == 0) {
            // Until the user has rated, even counts hide the menu buttons and show the Rate panel
            // instead of an ad. The first visit reads the default 1 and gets an interstitial, the
            // second reads 2 and gets the panel, and later visits alternate the same way.
            if (totalAds % 2 == 0) {
                play.SetActive (false);
                FB.SetActive (false);
                setting.SetActive (false);
                sound.SetActive (false);
                effects.SetActive (false);
                moreapp.SetActive (false);
                rateus.SetActive (false);
                Rate.SetActive (true);
            } else {
                PelderixAdSdk.MelrovikAds.getInterestitial ("MainMenu");
            }
        } else {
            MelrovikAds.getInterestitial ("MainMenu");
        }
        // The incremented count is saved whichever branch ran, which is what makes the visits
        // alternate.
        totalAds = totalAds + 1;
        PlayerPrefs.SetInt ("rateDialog", totalAds);
        play.GetComponent<DialogButton> ().TouchDown_Click_Event +=
                new System.Action<GameObject> (playCLickEvent);
        play.GetComponent<DialogButton> ().TouchUp_Click_Event +=
                new System.Action<GameObject> (playUpCLickEvent);
        sound.GetComponent<DialogButton> ().TouchDown_Click_Event +=
                new System.Action<GameObject> (soundCLickEvent);
        sound.GetComponent<DialogButton> ().TouchUp_Click_Event +=
                new System.Action<GameObject> (soundUpCLickEvent);
        rateus.GetComponent<DialogButton> ().TouchDown_Click_Event +=
                new System.Action<GameObject> (rateusCLickEvent);
        rateus.GetComponent<DialogButton> ().TouchUp_Click_Event +=
                new System.Action<GameObject> (rateusUpCLickEvent);
        moreapp.GetComponent<DialogButton> ().TouchDown_Click_Event +=
                new System.Action<GameObject> (moreappsCLickEvent);
        moreapp.GetComponent<DialogButton> ().TouchUp_Click_Event +=
                new System.Action<GameObject> (moreappsUpCLickEvent);
        setting.GetComponent<DialogButton> ().TouchDown_Click_Event +=
                new System.Action<GameObject> (settingClickEvent);
        setting.GetComponent<DialogButton> ().TouchUp_Click_Event +=
                new System.Action<GameObject> (settingUpClickEvent);
        effects.GetComponent<DialogButton> ().TouchDown_Click_Event +=
                new System.Action<GameObject> (effectsClickEvent);
        effects.GetComponent<DialogButton> ().TouchUp_Click_Event +=
                new System.Action<GameObject> (effectsUpClickEvent);
        FB.GetComponent<DialogButton> ().TouchDown_Click_Event +=
                new System.Action<GameObject> (FBClickEvent);
        FB.GetComponent<DialogButton> ().TouchUp_Click_Event +=
                new System.Action<GameObject> (FBUpClickEvent);
        mainmenusound = GameObject.Find ("MainMenuSound");
        btnClick = GameObject.Find ("btnClickSound");
        // The settings panel starts collapsed to match issetting being true, and
        // settingUpClickEvent flips both together.
        sound.SetActive (false);
        effects.SetActive (false);
        StaticVariables.issetting = true;
        if (StaticVariables.isSound)
            GameObject.Find ("MainMenuSound").audio.Play ();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Icons default to the on sprites, so only off states need swapping in; sprites are loaded
        // by name from a Resources folder.
        if (!StaticVariables.iseffects) {
            Debug.Log ("Sound is off");
            effects.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volumeoff", typeof(Sprite)) as Sprite;
        }
        if (!StaticVariables.isSound) {
            Debug.Log ("Music is off");
            sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("musicoff", typeof(Sprite)) as Sprite;
        }
    }

    void OnApplicationQuit () {
        Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
        PelderixAdSdk.MelrovikAds.onApplicationQuit ();
    }

    void Update () {
        // On Android the back key arrives as Escape, and pressing it asks the SDK for an exit ad.
        if (Input.GetKeyDown (KeyCode.Escape)) {
            if (Application.platform == RuntimePlatform.Android)
                PelderixAdSdk.MelrovikAds.getExitAd ("MainMenu");
        }
        // Checked every frame, so a toggle made in soundUpCLickEvent takes effect here: off pauses
        // the music, and on resumes it if it is not already playing.
        if (!StaticVariables.isSound) {
            mainmenusound.audio.Pause ();
        } else if (StaticVariables.isSound && !mainmenusound.audio.isPlaying) {
            mainmenusound.audio.Play ();
        }
    }

    void FBClickEvent (GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play ();
    }

    void FBUpClickEvent (GameObject Sender) {
        Application.OpenURL ("https://www.facebook.com/examplestudiopage");
    }

    /// <summary>
    /// Press only gives audio feedback; the scene change waits for the release.
    /// </summary>
    void playCLickEvent (GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play ();
    }

    void playUpCLickEvent (GameObject Sender) {
        Application.LoadLevel ("LevelSelection");
    }

    void soundCLickEvent (GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play ();
    }

    /// <summary>
    /// Flips isSound and its icon; the music itself follows on the next Update.
    /// </summary>
    void soundUpCLickEvent (GameObject Sender) {
        if (StaticVariables.isSound) {
            sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("musicoff", typeof(Sprite)) as Sprite;
            StaticVariables.isSound = false;
        } else {
            sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("music", typeof(Sprite)) as Sprite;
            StaticVariables.isSound = true;
        }
    }

    void rateusCLickEvent (GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play ();
    }

    void rateusUpCLickEvent (GameObject Sender) {
        // Opens this app's store page.
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.wildlife.rhinosimulator");
    }

    void moreappsCLickEvent (GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play ();
    }

    void moreappsUpCLickEvent (GameObject Sender) {
        // Opens the developer's store listing.
        Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    void settingUpClickEvent (GameObject Sender) {
        // issetting true means the panel is collapsed, so one release expands it by showing the
        // sound and effects buttons and the next collapses it again.
        if (StaticVariables.issetting) {
            setting.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("settingsoff", typeof(Sprite)) as Sprite;
            StaticVariables.issetting = false;
            sound.SetActive (true);
            effects.SetActive (true);
        } else {
            setting.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("settings", typeof(Sprite)) as Sprite;
            StaticVariables.issetting = true;
            sound.SetActive (false);
            effects.SetActive (false);
        }
    }

    void settingClickEvent (GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play ();
    }

    /// <summary>
    /// The press handler reads iseffects before the release toggles it, so switching effects off
    /// still clicks and switching them on does not.
    /// </summary>
    void effectsClickEvent (GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play ();
    }

    void effectsUpClickEvent (GameObject Sender) {
        if (StaticVariables.iseffects) {
            effects.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volumeoff", typeof(Sprite)) as Sprite;
            StaticVariables.iseffects = false;
        } else {
            effects.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volume", typeof(Sprite)) as Sprite;
            StaticVariables.iseffects = true;
        }
    }

} //class
