/*
 * Walks through the toilet stage: plunger, liquid bottle, blue brush and flush, seeding AnimsCount
 * and NextObject from the previous step. In the plunger and bottle tests the tool hands off to
 * hidden Anims objects. Those objects then receive animation-event messages through SendMessage,
 * which reactivate the tool held in RespectiveSplash and update AppController. The flush test
 * instead drives two FlushBtn buttons around a water Anims.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToiletTests : Game
{
    [Fact]
    public void PlungerPlungesOnceThenUnlocksTheBottle()
    {
        var plunger = Tool<plunge>(0);
        var idle = plunger.GetComponent<SpriteRenderer>().sprite = new Sprite();
        plunger.changeSprite = new Sprite();
        var plunging = Make<Anims>("Plunging", 4, 0, typeof(SpriteRenderer));
        plunging.type = 1;
        plunging.RespectiveSplash = plunger.gameObject;
        plunger.collid = Hidden(plunging.gameObject);
        plunger.NextObject = Locked();

        // A drop on the hidden plunge animation shows it and hides the plunger until the
        // PlungeAnim event fires.
        Drag(plunger, new[] { plunger.collid });
        Assert.True(plunger.collid.activeInHierarchy);
        Assert.False(plunger.gameObject.activeInHierarchy);
        // PlungeAnim sets PlungeAnimDone, adds one to AnimsCount and brings the plunger back.
        plunger.collid.SendMessage("PlungeAnim");
        Assert.True(AppController.PlungeAnimDone);
        Assert.Equal(1, AppController.AnimsCount);
        Assert.True(plunger.gameObject.activeInHierarchy);
        AssertUnlocked(plunger.NextObject, 1);

        // Once PlungeAnimDone is set, a second drop does not start the animation again and the
        // plunger keeps its idle sprite.
        Drag(plunger, new[] { plunger.collid });
        Assert.False(plunger.collid.activeInHierarchy);
        Assert.Same(idle, plunger.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void BottlePoursOnEachTargetOnceThenUnlocksTheBrush()
    {
        AppController.AnimsCount = 1;
        AppController.NextObject = 1;
        var bottle = Tool<LiquidBottle>(0);
        // Three hidden targets sit at x = 2, 4 and 6, each with a hidden pour animation at the
        // same x.
        bottle.Indication = Enumerable.Range(1, 3).Select(i => Hidden(Make("Target", 2 * i, 0, typeof(SpriteRenderer)))).ToArray();
        bottle.collid = Enumerable.Range(1, 3).Select(i => Make<Anims>("Pour", 2 * i, 5)).ToArray().Select(pour =>
        {
            pour.type = 2;
            pour.RespectiveSplash = bottle.gameObject;
            return Hidden(pour.gameObject);
        }).ToArray();
        bottle.NextObject = Locked();
        // While the bottle's step is current, a touch shows every target.
        Touch(0, 0, TouchPhase.Began);
        Assert.All(bottle.Indication, target => Assert.True(target.activeInHierarchy));
        Touch(0, 0, TouchPhase.Ended);

        for (int i = 0; i < 3; i++)
        {
            Drag(bottle, new[] { bottle.Indication[i] });
            Assert.True(bottle.collid[i].activeInHierarchy);
            // A poured target is renamed Done.
            Assert.Equal("Done", bottle.Indication[i].name);
            Assert.False(bottle.gameObject.activeInHierarchy);
            bottle.collid[i].SendMessage("LiquidBottle");
            Assert.True(bottle.gameObject.activeInHierarchy);
        }
        // 1 plus three pours gives 4. After unlocking, a touch no longer shows the targets.
        Assert.Equal(4, AppController.AnimsCount);
        AssertUnlocked(bottle.NextObject, 2);
        Touch(0, 0, TouchPhase.Began);
        Assert.All(bottle.Indication, target => Assert.False(target.activeInHierarchy));
    }

    [Fact]
    public void BlueBrushRubsAwayThreeSplashesThenShowsNext()
    {
        AppController.AnimsCount = 4;
        AppController.NextObject = 2;
        var brush = Tool<BlueBrush>(0);
        var splashes = Spots(3);
        brush.collid = splashes;
        brush.DirtAnim = Make("Foam", 0, 10, typeof(Animator));
        brush.BtnNext = Hidden(Make("BtnNext", 0, 20));

        // splashes[0] is passed over twice but counted once, so AnimsCount goes from 4 to 7.
        Drag(brush, new[] { splashes[0], splashes[0], splashes[1], splashes[2] });
        Assert.All(splashes, splash => Assert.False(splash.activeInHierarchy));
        Assert.Equal(7, AppController.AnimsCount);
        Assert.True(brush.BtnNext.activeInHierarchy);
        Assert.Equal(3, AppController.NextObject);
        // Finishing also sets NextObject to 3 and stops the foam Animator by setting its speed to
        // 0.
        Assert.Equal(0, brush.DirtAnim.GetComponent<Animator>().speed);
    }

    [Fact]
    public void FlushRunsTheWaterThenItsButtonFinishesIt()
    {
        var water = Make<Anims>("Water", 0, 10, typeof(Animator), typeof(DirtAnimStop));
        var flush = Button<FlushBtn>(0, 0);
        flush.WaterAnim = water.gameObject;
        var done = Button<FlushBtn>(3, 0);
        done.btnType = 1;
        done.WaterAnim = water.gameObject;
        water.BtnNext = Hidden(done.gameObject);
        var stream = water.GetComponent<Animator>();

        // The first button, with default btnType, starts the water Animator and hides itself.
        // NextButton reveals the done button, whose tap hides the water and counts one finished
        // item.
        Tap(flush);
        Assert.Equal(1, stream.speed);
        Assert.False(flush.gameObject.activeInHierarchy);
        water.gameObject.SendMessage("NextButton");
        Tap(done);
        Assert.False(water.gameObject.activeInHierarchy);
        Assert.Equal(1, AppController.ItemsDone);
    }
}
