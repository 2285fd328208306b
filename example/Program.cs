// Plays Unity's part on the engine's stand-in (stubs/UnityEngine), and no more: builds each scene
// the game reaches as GameObjects carrying the project's own scripts, runs frames, feeds touches
// and plays the animation events that Unity's Animator would, printing a line a step.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Builds the scenes one after another, each after the step that leaves the previous one. The
    /// stub's Application.LoadLevel destroys every object not marked with DontDestroyOnLoad, so
    /// each scene makes its own ClickObj.
    /// </summary>
    public static void Main()
    {
        Make<loading>("Loading", 0, 0);
        // Half-second frames run until a script calls Application.LoadLevel. The first of these
        // frames also wakes and starts the loading script.
        while (Application.loadedLevel == 0)
            Engine.Frame(0.5f);
        // Time.time has already moved past the frame that changed the level, so subtracting
        // deltaTime gives that frame's start. A change in the third frame leaves Time.time at 1.5
        // and prints 1.
        Print("scene 0: loading opened the menu after " + (Time.time - Time.deltaTime) + " s");

        Make("ClickObj", 0, -20, typeof(AudioSource));
        Make<MainMenuSound>("MainMenuSound", 0, 20);
        Make<StopGamePlay>("StopGamePlay", 0, 20);
        Make<MobileExit>("MobileExit", 0, 20);
        // The SpriteRenderer and Collider2D let a touch find the button, since
        // Physics2D.OverlapPoint checks the 1 by 1 box around its position.
        var play = Make<ButtonClick>("Play", 0, 0, typeof(SpriteRenderer), typeof(Collider2D));
        play.btnType = 1;
        // One frame gives the new scripts Awake, OnEnable and Start before the menu state is
        // printed.
        Engine.Frame();
        Print("menu: music playing " + MainMenuSound.SoundSource.isPlaying);
        Tap(play);
        Print("menu: Play tapped");

        Make("ClickObj", 0, -20, typeof(AudioSource));
        Make<GamePlaySound>("SoundObject", 0, 20);
        var toiletLevel = Make<BtnNext>("ToiletLevel", 0, 0, typeof(SpriteRenderer), typeof(Collider2D));
        toiletLevel.lvlNumber = 3;
        Engine.Frame();
        Print("levels: game music playing " + GamePlaySound.AudioBegin);
        Tap(toiletLevel);
        Print("levels: toilet tapped");

        Make("ClickObj", 0, -20, typeof(AudioSource));
        var toilet = Make("Toilet", 0, 10);
        // Tools sit on the row y = -4, each with a renderer, collider, animator and audio source.
        var plunger = Tool<plunge>("Plunger", -6);
        var plunging = Make<Anims>("PlungeAnim", 0, 0, typeof(SpriteRenderer));
        plunging.type = 1;
        plunging.RespectiveSplash = plunger.gameObject;
        // Frames skip hidden objects, so their scripts get Awake and OnEnable only when
        // SetActive(true) shows them.
        plunger.collid = Hidden(plunging.gameObject);
        var bottle = Tool<LiquidBottle>("Bottle", -3);
        // With its collider disabled, the bottle cannot be touched; the print after the plunge
        // reports whether it was enabled again.
        bottle.GetComponent<Collider2D>().enabled = false;
        plunger.NextObject = bottle.gameObject;
        bottle.Indication = new GameObject[3];
        bottle.collid = new GameObject[3];
        // Builds three pour targets at x = -2, 0 and 2 on y = 4, each with a hidden indication and
        // a hidden pour animation tied to the bottle.
        for (int i = 0; i < 3; i++)
        {
            bottle.Indication[i] = Hidden(Make("Indication", 2 * i - 2, 4, typeof(SpriteRenderer)));
            var pour = Make<Anims>("Pour", 2 * i - 2, 4, typeof(SpriteRenderer));
            pour.type = 2;
            pour.RespectiveSplash = bottle.gameObject;
            bottle.collid[i] = Hidden(pour.gameObject);
        }
        var brush = Tool<BlueBrush>("Brush", 6);
        brush.GetComponent<Collider2D>().enabled = false;
        bottle.NextObject = brush.gameObject;
        // The brush shares the bottle's array, so it works over the same three pour objects.
        brush.collid = bottle.collid;
        brush.DirtAnim = Make("Foam", 6, 10, typeof(Animator));
        var next = Make<BtnNext>("Continue", 8, 8, typeof(SpriteRenderer), typeof(Collider2D));
        next.btnType = 1;
        brush.BtnNext = Hidden(next.gameObject);
        var flush = Make<FlushBtn>("Flush", 4, 8, typeof(SpriteRenderer), typeof(Collider2D));
        next.PreviousScene = toilet;
        next.NextScene = Hidden(flush.gameObject);
        var water = Make<Anims>("Water", 0, 12, typeof(Animator), typeof(DirtAnimStop));
        flush.WaterAnim = water.gameObject;
        var flushed = Make<FlushBtn>("Flushed", 2, 8, typeof(SpriteRenderer), typeof(Collider2D));
        flushed.btnType = 1;
        flushed.WaterAnim = water.gameObject;
        water.BtnNext = Hidden(flushed.gameObject);
        var back = Make<BackToMain>("Back", -8, 8, typeof(SpriteRenderer), typeof(Collider2D));
        back.btnType = 1;

        // The drag takes three frames: a touch begins at the plunger, moves onto the hidden
        // plunging object's position and ends there.
        Drag(plunger, plunging.gameObject);
        Print("toilet: plunger dropped on the toilet, plunging shown " + plunging.gameObject.activeInHierarchy);
        // Plays the animation event that Unity's Animator would send at the end of this clip; the
        // next frame lets scripts react to it.
        plunging.gameObject.SendMessage("PlungeAnim");
        Engine.Frame();
        Print("toilet: plunge ended, bottle unlocked " + bottle.GetComponent<Collider2D>().enabled);
        for (int i = 0; i < 3; i++)
        {
            Drag(bottle, bottle.Indication[i]);
            bottle.collid[i].SendMessage("LiquidBottle");
            Print("toilet: bottle poured on target " + i + ", now named " + bottle.Indication[i].name);
        }
        // Each drag starts from wherever the brush is at that moment, because Drag reads the
        // tool's position when it begins.
        foreach (var splash in brush.collid)
            Drag(brush, splash);
        Print("toilet: brushed, splashes left " + brush.collid.Count(s => s.activeInHierarchy) + ", continue shown " + next.gameObject.activeInHierarchy);
        Tap(next);
        Print("toilet: continue tapped, flush shown " + flush.gameObject.activeInHierarchy + ", toilet shown " + toilet.activeInHierarchy);
        Tap(flush);
        Print("toilet: flush tapped, water running " + (water.GetComponent<Animator>().speed == 1));
        // Plays the water clip's NextButton event, as its Animator would.
        water.gameObject.SendMessage("NextButton");
        Tap(flushed);
        Print("toilet: flushed, water shown " + water.gameObject.activeInHierarchy);
        Tap(back);
        // GameObject.Find skips inactive objects, and the stub's Destroy takes objects out of the
        // scene list, so false means the music object is gone or hidden.
        Print("back to main: game music left " + (GameObject.Find("SoundObject") != null));
    }

    static void Print(string step)
    {
        // Each line ends with the level and AppController's shared counters, so every step's
        // effect on them shows.
        Console.WriteLine(step + " | level " + Application.loadedLevel + " | AnimsCount " + AppController.AnimsCount
            + " | NextObject " + AppController.NextObject + " | ItemsDone " + AppController.ItemsDone);
    }

    /// <summary>
    /// Objects start at (x, y, 0) and get the components in the order given; GetComponent returns
    /// the first match.
    /// </summary>
    static GameObject Make(string name, float x, float y, params Type[] components)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        foreach (var type in components)
            o.AddComponent(type);
        return o;
    }

    /// <summary>
    /// The script is added last and returned, so its fields can be set before the first frame wakes
    /// it.
    /// </summary>
    static T Make<T>(string name, float x, float y, params Type[] components) where T : Component
    {
        return Make(name, x, y, components).AddComponent<T>();
    }

    static T Tool<T>(string name, float x) where T : Component
    {
        return Make<T>(name, x, -4, typeof(SpriteRenderer), typeof(Collider2D), typeof(Animator), typeof(AudioSource));
    }

    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// A touch lasts one frame, because Engine.Frame clears Input.touches after running it.
    /// </summary>
    static void Touch(Vector3 at, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = new Vector2(at.x, at.y), phase = phase } };
        Engine.Frame();
    }

    /// <summary>
    /// A tap is two frames at the button's position, Began then Ended.
    /// </summary>
    static void Tap(Component button)
    {
        Touch(button.transform.position, TouchPhase.Began);
        Touch(button.transform.position, TouchPhase.Ended);
    }

    static void Drag(Component tool, GameObject onto)
    {
        Touch(tool.transform.position, TouchPhase.Began);
        Touch(onto.transform.position, TouchPhase.Moved);
        Touch(onto.transform.position, TouchPhase.Ended);
    }
}
