/*
 * Checks the menu-side scripts using the Game fixture's helpers. Each test builds objects with
 * Make or Button and drives them by advancing frames, tapping, touching or setting Input fields.
 * It then checks static state on AppController, Application and GamePlaySound. Several tests rely
 * on those statics keeping their values from one step to the next (isSound, isMusic, AudioBegin,
 * the loaded level), so the order of taps and frames inside a test matters.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void LoadingOpensTheMenuAfterEightSeconds()
    {
        Make<loading>("Loading", 0, 0);
        // The loop only ends if each Engine.Frame(1) call moves Time.time forward. The level must
        // stay 0 on every frame while Time.time is under 8, and the first frame after that must
        // load level 1.
        while (Time.time < 8)
        {
            Engine.Frame(1);
            Assert.Equal(0, Application.loadedLevel);
        }
        Engine.Frame(1);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SoundButtonStopsAndRestartsMenuMusic()
    {
        var music = Make<MainMenuSound>("Music", 0, 5);
        music.SoundClip = new AudioClip();
        var button = Button<ButtonClick>(0, 0);
        // btnType 4 is the music toggle, as the assertions below show.
        button.btnType = 4;
        button.changeSprite = new Sprite();
        var shown = button.GetComponent<SpriteRenderer>();
        // first keeps the starting sprite so the second tap can be checked to restore it.
        var first = shown.sprite = new Sprite();
        // One frame lets MainMenuSound start a looping AudioSource with SoundClip before any tap.
        Engine.Frame();
        var source = music.GetComponent<AudioSource>();
        Assert.True(source.isPlaying && source.loop);
        Assert.Same(music.SoundClip, source.clip);

        // The first tap swaps in changeSprite, clears AppController.isSound and stops the music;
        // the second tap reverses all three.
        Tap(button);
        Assert.Same(button.changeSprite, shown.sprite);
        Assert.False(AppController.isSound);
        Assert.False(source.isPlaying);

        Tap(button);
        Assert.Same(first, shown.sprite);
        Assert.True(AppController.isSound);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void EffectsButtonTurnsClickSoundsOffAndOn()
    {
        var effects = Button<ButtonClick>(0, 0);
        // btnType 5 toggles AppController.isMusic, which gates click sounds. The store button
        // (btnType 2) is used here only as something that plays Click.
        effects.btnType = 5;
        effects.changeSprite = new Sprite();
        var store = Button<ButtonClick>(3, 0);
        store.btnType = 2;

        Tap(effects);
        Assert.False(AppController.isMusic);
        Assert.Same(effects.changeSprite, effects.GetComponent<SpriteRenderer>().sprite);
        // Click is stopped first so that isPlaying after the store tap reflects only that tap.
        Click.Stop();
        Tap(store);
        Assert.False(Click.isPlaying);

        Tap(effects);
        Assert.True(AppController.isMusic);
        // Turning effects back on restores the button's starting sprite, which was never set here,
        // hence null.
        Assert.Null(effects.GetComponent<SpriteRenderer>().sprite);
        Tap(store);
        Assert.True(Click.isPlaying);
    }

    [Fact]
    public void PlayAndStoreButtonsRespondOnlyToTapsOnThem()
    {
        var rate = Button<ButtonClick>(0, 0);
        rate.btnType = 2;
        var more = Button<ButtonClick>(2, 0);
        more.btnType = 3;
        var play = Button<ButtonClick>(4, 0);
        play.btnType = 1;

        // The touch begins at (1,5) and ends at (0,0), so it is not a tap on any button and must
        // open no URL.
        Touch(1, 5, TouchPhase.Began);
        Touch(0, 0, TouchPhase.Ended);
        Assert.Null(Application.openedURL);
        Tap(rate);
        // btnType 2 and btnType 3 each open a store URL but leave the level at 0; btnType 1 loads
        // level 2.
        Assert.Equal("market://details?id=com.example.studio", Application.openedURL);
        Tap(more);
        Assert.Equal("market://details?id=com.example.studio.cleanupgame", Application.openedURL);
        Assert.Equal(0, Application.loadedLevel);
        Tap(play);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ContinueButtonSwapsScenesAndLevelButtonLoadsItsLevel()
    {
        var next = Button<BtnNext>(0, 0);
        next.btnType = 1;
        next.PreviousScene = Make("Previous", 0, 10);
        // NextScene starts hidden so the tap's effect of showing it can be observed.
        next.NextScene = Hidden(Make("Next", 0, 20));
        // level keeps its default btnType, and a tap loads its lvlNumber.
        var level = Button<BtnNext>(3, 0);
        level.lvlNumber = 4;

        // With btnType 1 the tap shows NextScene and hides both PreviousScene and the button
        // itself.
        Tap(next);
        Assert.True(next.NextScene.activeInHierarchy);
        Assert.False(next.PreviousScene.activeInHierarchy);
        Assert.False(next.gameObject.activeInHierarchy);
        Tap(level);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void BackToMainStopsGameMusicAndResetsProgress()
    {
        // The name must be SoundObject, because the assertion below looks the object up by that
        // name.
        Make<GamePlaySound>("SoundObject", 0, 10);
        var back = Button<BackToMain>(0, 0);
        back.btnType = 1;
        AppController.NextObject = 3;
        AppController.AnimsCount = 7;
        AppController.ItemsDone = 1;
        AppController.PlungeAnimDone = true;

        Tap(back);
        Assert.Null(GameObject.Find("SoundObject"));
        Assert.False(GamePlaySound.AudioBegin);
        // A zero sum stands for all three counters being reset, which holds as long as none of
        // them goes negative.
        Assert.Equal(0, AppController.NextObject + AppController.AnimsCount + AppController.ItemsDone);
        Assert.False(AppController.PlungeAnimDone);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void GameMusicPlaysOnceAcrossLevelsUntilStopped()
    {
        // With isSound off, the first GamePlaySound adds no AudioSource at all.
        AppController.isSound = false;
        var silent = Make<GamePlaySound>("GamePlayM", 0, 0);
        Engine.Frame();
        Assert.Null(silent.GetComponent<AudioSource>());

        AppController.isSound = true;
        Application.LoadLevel(2);
        // The instance made after sound is turned on starts a looping source and survives
        // LoadLevel(3). The instance made in that later level gets no source, so the music is not
        // doubled.
        var music = Make<GamePlaySound>("GamePlayM", 0, 0);
        Engine.Frame();
        Application.LoadLevel(3);
        var later = Make<GamePlaySound>("GamePlayM", 0, 0);
        Engine.Frame();
        var source = music.GetComponent<AudioSource>();
        Assert.True(music.gameObject.activeInHierarchy && source.isPlaying && source.loop);
        Assert.Null(later.GetComponent<AudioSource>());

        Application.LoadLevel(1);
        // A StopGamePlay object in the menu level destroys GamePlayM and clears AudioBegin.
        Make<StopGamePlay>("Menu", 0, 0);
        Engine.Frame();
        Assert.Null(GameObject.Find("GamePlayM"));
        Assert.False(GamePlaySound.AudioBegin);
    }

    [Fact]
    public void EscapeTwiceWithinASecondQuits()
    {
        Make<MobileExit>("Exit", 0, 0);
        // Frames are 0.1 s apart. The first Escape lands at 0.1 s, and fifteen frames later the
        // second lands at 1.7 s, 1.6 s after it, so there is no quit. The third lands 0.1 s after
        // the second and quits.
        Input.keyDown = KeyCode.Escape;
        Engine.Frame(0.1f);
        for (int i = 0; i < 15; i++)
            Engine.Frame(0.1f);
        Input.keyDown = KeyCode.Escape;
        Engine.Frame(0.1f);
        Assert.False(Application.quitRequested);
        Input.keyDown = KeyCode.Escape;
        Engine.Frame(0.1f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ScalesDesignUnitsToTheScreenAndBack()
    {
        // At 1920 by 1080 each axis scales by 1.5 (640 to 960, 360 to 540), consistent with a 1280
        // by 720 design size. The getR methods divide back.
        Screen.width = 1920;
        Screen.height = 1080;
        Assert.Equal(960, AppController.getMWidth(640));
        Assert.Equal(540, AppController.getMHeight(360));
        Assert.Equal(640, AppController.getRWidth(960));
        Assert.Equal(360, AppController.getRHeight(540));
    }

    [Fact]
    public void SoundHelpersPlayTheirNamedObjects()
    {
        // EatSound is found by its object name. ClickSound must play only Click and leave it
        // silent.
        var eat = Make("EatSound", 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
        AppController.ClickSound();
        Assert.True(Click.isPlaying);
        Assert.False(eat.isPlaying);
        AppController.EatSound();
        Assert.True(eat.isPlaying);
    }

    [Fact]
    public void MouseDragShowsTheHeldSpriteUntilReleasedOffAndroid()
    {
        var toy = Make<Draging>("Toy", 0, 0, typeof(SpriteRenderer), typeof(Collider2D));
        toy.changeSprite = new Sprite();
        var shown = toy.GetComponent<SpriteRenderer>();
        var idle = shown.sprite = new Sprite();
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(0.25f, 0, 0);
        // On Android the mouse path is ignored, so a held mouse over the object leaves the sprite
        // unchanged.
        Application.platform = RuntimePlatform.Android;
        Engine.Frame();
        Assert.Same(idle, shown.sprite);

        // A press that starts off the object does not take it when the mouse moves over it.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Input.mouseHeld = false;
        Engine.Frame();
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(3, 0, 0);
        Engine.Frame();
        Input.mousePosition = new Vector3(0.25f, 0, 0);
        Engine.Frame();
        Input.mouseHeld = false;
        Engine.Frame();
        Assert.Same(idle, shown.sprite);
        Assert.Equal(new Vector3(0, 0, 0), toy.transform.position);

        // The press at (0.25,0) lands on the object. Moving to (3.25,1) puts it at (3,1), keeping
        // the 0.25 grab offset, and it shows changeSprite until released.
        Input.mouseHeld = true;
        Engine.Frame();
        Input.mousePosition = new Vector3(3.25f, 1, 0);
        Engine.Frame();
        Assert.Equal(new Vector3(3, 1, 0), toy.transform.position);
        Assert.Same(toy.changeSprite, shown.sprite);
        Input.mouseHeld = false;
        Engine.Frame();
        Assert.Same(idle, shown.sprite);
    }

    [Fact]
    public void AnimationEventsPlayAndStopSoundAndShowNext()
    {
        var clip = Make<Anims>("Clip", 0, 0, typeof(AudioSource));
        clip.BtnNext = Hidden(Make("BtnNext", 0, 10));
        var sound = clip.GetComponent<AudioSource>();
        // SendMessage calls the named animation-event methods. PlaySound plays only while
        // AppController.isMusic is true.
        clip.gameObject.SendMessage("PlaySound");
        Assert.True(sound.isPlaying);
        clip.gameObject.SendMessage("StopSound");
        Assert.False(sound.isPlaying);
        AppController.isMusic = false;
        clip.gameObject.SendMessage("PlaySound");
        Assert.False(sound.isPlaying);
        clip.gameObject.SendMessage("NextButton");
        Assert.True(clip.BtnNext.activeInHierarchy);
    }
}
