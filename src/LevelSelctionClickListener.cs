/*
 * Runs the level-selection screen. Start wires every button, hides the lock overlays of unlocked
 * levels and starts the menu music. Press handlers only play the click sound when effects are on,
 * and release handlers act. Releasing an open level stores its settings and loads the play scene,
 * while releasing a locked one opens a dialog that OK closes.
 */
using UnityEngine;

public class LevelSelctionClickListener : MonoBehaviour {
    public GameObject lockeddialog;
    public GameObject OK;
    public GameObject back;
    public GameObject watchVideo;
    Levels LevelsObj;
    GameObject[] levelbutton;
    GameObject mainmenusound;
    GameObject btnClick;

    void Awake() {
        PelderixAdSdk.MelrovikAds.logScreen("SelectionScene");
    }

    void Start() {
        GameObject lockedLevels = GameObject.Find("LevelsLocked");
        int totalAds = PlayerPrefs.GetInt("cad");
        if (totalAds % 2 == 0) {
            PlayerPrefs.SetInt("cad", totalAds);
        }
        // Each Start adds one to the stored cad count, so PlayerPrefs keeps a running total of
        // visits.
        totalAds = totalAds + 1;
        PlayerPrefs.SetInt("cad", totalAds);
        lockeddialog.SetActive(false);
        int LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
        LevelsObj = transform.GetComponent<Levels>();
        OK.GetComponent<DialogButton>().TouchDown_Click_Event +=
                new System.Action<GameObject>(okClickEvent);
        OK.GetComponent<DialogButton>().TouchUp_Click_Event +=
                new System.Action<GameObject>(okUpClickEvent);
        back.GetComponent<DialogButton>().TouchDown_Click_Event +=
                new System.Action<GameObject>(backClickEvent);
        back.GetComponent<DialogButton>().TouchUp_Click_Event +=
                new System.Action<GameObject>(backUpClickEvent);
        watchVideo.SetActive(false);
        GameObject levelButtons = GameObject.Find("Levels");
        for (int i = 0; i < (levelButtons.transform.childCount); i++) {
            levelButtons.transform.GetChild(i).GetComponent<DialogButton>().TouchDown_Click_Event +=
                    new System.Action<GameObject>(levelClickEvent);
            levelButtons.transform.GetChild(i).GetComponent<DialogButton>().TouchUp_Click_Event +=
                    new System.Action<GameObject>(levelUpClickEvent);
        }
        // LevelsLocked children are overlays in level order, so LevelsUnlocked 3 hides children 0
        // to 2; the object needs at least that many children.
        for (int i = 0; i < LevelsUnlocked; i++) {
            lockedLevels.transform.GetChild(i).gameObject.SetActive(false);
        }
        mainmenusound = GameObject.Find("MainMenuSound");
        btnClick = GameObject.Find("btnClickSound");
        // Music starts only if isSound is set; Update keeps it in step afterwards.
        if (StaticVariables.isSound)
            GameObject.Find("MainMenuSound").audio.Play();
    }

    void levelClickEvent(GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play();
    }

    void levelUpClickEvent(GameObject Sender) {
        int LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
        int selectLevel = Sender.GetComponent<DialogButton>().Tagging;
        // A tag equal to LevelsUnlocked still opens, so with 2 unlocked, tags 0 to 2 load;
        // currentLevel is one-based, so tag 2 becomes level 3.
        if (selectLevel <= LevelsUnlocked) {
            StaticVariables.currentLevel = selectLevel + 1;
            // Target score and time limit go through PlayerPrefs and the spawn point through
            // StaticVariables, all set before LoadLevel leaves this scene.
            PlayerPrefs.SetInt("targetScore", LevelsObj.lInfo[selectLevel].targetScore);
            PlayerPrefs.SetInt("timeLimit", LevelsObj.lInfo[selectLevel].timeLimit);
            StaticVariables.xpos = LevelsObj.lInfo[selectLevel].randomPoistion.transform.position.x;
            StaticVariables.ypos = LevelsObj.lInfo[selectLevel].randomPoistion.transform.position.y;
            StaticVariables.zpos = LevelsObj.lInfo[selectLevel].randomPoistion.transform.position.z;
            Application.LoadLevel("Time Mode");
        }
        else {
            lockeddialog.SetActive(true);
        }
    }

    void okClickEvent(GameObject Sender) {
        if (StaticVariables.iseffects) {
            btnClick.audio.Play();
        }
    }

    void okUpClickEvent(GameObject Sender) {
        lockeddialog.SetActive(false);
    }

    void backClickEvent(GameObject Sender) {
        if (StaticVariables.iseffects) {
            btnClick.audio.Play();
        }
    }

    void backUpClickEvent(GameObject Sender) {
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Polled each frame so that a change to isSound made elsewhere pauses or resumes the menu
    /// music.
    /// </summary>
    void Update() {
        if (!StaticVariables.isSound) {
            mainmenusound.audio.Pause();
        } else if (StaticVariables.isSound && !mainmenusound.audio.isPlaying) {
            mainmenusound.audio.Play();
        }
    }
} //class
