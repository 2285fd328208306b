/*
 * Holds app-wide static flags and counters, and converts sizes between a fixed 1280x720 layout and
 * the actual screen resolution in both directions. It also plays two named scene sounds.
 */
using System;
using UnityEngine;

[SerializableAttribute()]
public partial class AppController : MonoBehaviour
{
    public static bool isSound;
    public static bool isMusic;
    public static bool adMobCall;
    public static bool adMobShow;
    public static bool PlungeAnimDone;
    public static int AnimsCount;
    public static int ItemsDone;
    public static int NextObject;

    /// <summary>
    /// Sound, music and both ad flags start enabled before any member of the class is first used.
    /// </summary>
    static AppController()
    {
        adMobCall = true;
        adMobShow = true;

        isSound = true;
        isMusic = true;
    }

    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public static float getMWidth(float pWidth)
    {
        // Scales a 1280-wide layout value to the screen, e.g. 640 on a 1920-wide screen gives 0.5
        // × 1920 = 960; the ×100 and ÷100 cancel.
        return (100 * pWidth / 1280) / 100 * Screen.width;
    }

    public static float getMHeight(float pHeight)
    {
        return (100 * pHeight / 720) / 100 * Screen.height;
    }

    public static float getRWidth(float pWidth)
    {
        // Inverse of getMWidth, e.g. 960 on a 1920-wide screen maps back to 640.
        return (100 * pWidth / Screen.width) / 100 * 1280;
    }

    public static float getRHeight(float pHeight)
    {
        return (100 * pHeight / Screen.height) / 100 * 720;
    }

    public static void ClickSound()
    {
        // The scene needs an active object named ClickObj with an AudioSource.
        var clickObj = GameObject.Find("ClickObj");

        clickObj.GetComponent<AudioSource>().Play();
    }

    public static void EatSound()
    {
        var eatSound = GameObject.Find("EatSound");

        eatSound.GetComponent<AudioSource>().Play();
    }

    public virtual void Main()
    {
    }
}
