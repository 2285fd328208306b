using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays Unity's part for the tests: each starts from an empty scene, with AppController's values
// as a fresh game has them and the ClickObj that every click sound plays.
public abstract class Game
{
    protected Game()
    {
        Engine.Reset();
        AppController.isSound = AppController.isMusic = AppController.adMobCall = AppController.adMobShow = true;
        AppController.PlungeAnimDone = false;
        AppController.AnimsCount = AppController.ItemsDone = AppController.NextObject = 0;
        GamePlaySound.AudioBegin = false;
        Make("ClickObj", 0, -50, typeof(AudioSource));
    }

    protected static AudioSource Click
    {
        get { return GameObject.Find("ClickObj").GetComponent<AudioSource>(); }
    }

    protected static GameObject Make(string name, float x, float y, params Type[] components)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        foreach (var type in components)
            o.AddComponent(type);
        return o;
    }

    protected static T Make<T>(string name, float x, float y, params Type[] components) where T : Component
    {
        return Make(name, x, y, components).AddComponent<T>();
    }

    protected static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    protected static T Button<T>(float x, float y) where T : Component
    {
        return Make<T>(typeof(T).Name, x, y, typeof(SpriteRenderer), typeof(Collider2D));
    }

    // A draggable tool at (x, 0); a locked one has its collider disabled.
    protected static T Tool<T>(float x, bool locked = false) where T : Component
    {
        var tool = Button<T>(x, 0);
        tool.gameObject.AddComponent<Animator>();
        tool.gameObject.AddComponent<AudioSource>();
        tool.GetComponent<Collider2D>().enabled = !locked;
        return tool;
    }

    // Dirt spots two units apart from x = 2, frozen by DirtAnimStop, each showing a hidden splash
    // when its clip ends.
    protected static GameObject[] Spots(int count)
    {
        return Enumerable.Range(1, count).Select(i =>
        {
            var spot = Make<Anims>("Spot", 2 * i, 0, typeof(SpriteRenderer), typeof(Animator), typeof(DirtAnimStop));
            spot.RespectiveSplash = Hidden(Make("Splash", 2 * i, 0));
            return spot.gameObject;
        }).ToArray();
    }

    protected static GameObject Locked()
    {
        var next = Make("NextTool", 0, 30, typeof(Collider2D), typeof(Animator));
        next.GetComponent<Collider2D>().enabled = false;
        return next;
    }

    // The next tool is unlocked, and a later touch does not move NextObject on again.
    protected static void AssertUnlocked(GameObject next, int nextObject)
    {
        Touch(0, 40, TouchPhase.Began);
        Assert.True(next.GetComponent<Collider2D>().enabled);
        Assert.Equal(1, next.GetComponent<Animator>().GetFloat("IdleToPop"));
        Assert.Equal(nextObject, AppController.NextObject);
    }

    // Takes the tool at x 0 over the first two spots at once, then over the second alone: the
    // first, left behind, pauses while the second runs.
    protected static void AssertLeftSpotPauses(GameObject[] spots)
    {
        var first = spots[0].GetComponent<Animator>();
        var second = spots[1].GetComponent<Animator>();
        Touch(0, 0, TouchPhase.Began);
        Touch(3, 0, TouchPhase.Moved);
        Assert.Equal(1, first.speed);
        Touch(4.5f, 0, TouchPhase.Moved);
        Assert.Equal(0, first.speed);
        Assert.Equal(1, second.speed);
        Touch(4.5f, 0, TouchPhase.Ended);
    }

    protected static void Touch(float x, float y, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Engine.Frame();
    }

    protected static void Tap(Component button)
    {
        var at = button.transform.position;
        Touch(at.x, at.y, TouchPhase.Began);
        Touch(at.x, at.y, TouchPhase.Ended);
    }

    // Touches the tool, moves it over each object in turn and lets go. With a clip event, each
    // object's Animator must be running once the tool is over it, and the event then ends its clip
    // as Unity's Animator would. A tool still shown is back at its start.
    protected static void Drag(Component tool, GameObject[] over, string clipEnd = null)
    {
        var start = tool.transform.position;
        var at = start;
        Touch(at.x, at.y, TouchPhase.Began);
        foreach (var o in over)
        {
            at = o.transform.position;
            Touch(at.x, at.y, TouchPhase.Moved);
            if (clipEnd == null)
                continue;
            Assert.Equal(1, o.GetComponent<Animator>().speed);
            o.SendMessage(clipEnd);
        }
        Touch(at.x, at.y, TouchPhase.Ended);
        if (tool.gameObject.activeInHierarchy)
            Assert.Equal(start, tool.transform.position);
    }
}
