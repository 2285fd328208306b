/*
 * Drives the floor tools (spray, pink brush, shower and tissue) through the stub engine with the
 * Game helpers. Each test seeds AppController's counters as the previous tool would leave them and
 * builds the tool at x = 0 with five spots and a locked next tool or hidden next button. It checks
 * that a spot left behind pauses, drags over every spot while playing its DirtAnim event, then
 * checks the counts and what was unlocked. One test checks that a locked tool neither moves nor
 * starts a spot.
 */
using UnityEngine;
using Xunit;

public class FloorTests : Game
{
    [Fact]
    public void SprayCleansFiveSpotsAndUnlocksTheBrush()
    {
        // Counters start as the previous tool would leave them; five spots take AnimsCount from 9
        // to 5.
        AppController.AnimsCount = 9;
        AppController.NextObject = 2;
        var spray = Tool<SprayDrag>(0);
        spray.ObjForCollision = spray.gameObject;
        spray.collid = Spots(5);
        spray.NextObject = Locked();

        AssertLeftSpotPauses(spray.collid);
        Drag(spray, spray.collid, "DirtAnim");
        Assert.Equal(5, AppController.AnimsCount);
        Assert.All(spray.collid, spot => Assert.False(spot.activeInHierarchy));
        Assert.All(spray.collid, spot => Assert.True(spot.GetComponent<Anims>().RespectiveSplash.activeInHierarchy));
        AssertUnlocked(spray.NextObject, 1);
    }

    [Fact]
    public void LockedToolDoesNotMoveAndSpotRunsOnlyUnderTheTool()
    {
        // A locked tool's collider is disabled, so the touch at (0, 0) finds nothing: the tool
        // stays put and the spot at x = 2 keeps speed 0.
        var brush = Tool<PinkBrush>(0, locked: true);
        brush.collid = Spots(5);
        brush.NextObject = Locked();
        var spot = brush.collid[0].GetComponent<Animator>();
        Touch(0, 0, TouchPhase.Began);
        Touch(2, 0, TouchPhase.Moved);
        Assert.Equal(new Vector3(0, 0, 0), brush.transform.position);
        Assert.Equal(0, spot.speed);
        Touch(2, 0, TouchPhase.Ended);

        // Once the collider is enabled, the same drag runs the spot under (2, 0), and moving to
        // (3, 5), outside its box, pauses it.
        brush.GetComponent<Collider2D>().enabled = true;
        Touch(0, 0, TouchPhase.Began);
        Touch(2, 0, TouchPhase.Moved);
        Assert.Equal(1, spot.speed);
        Touch(3, 5, TouchPhase.Moved);
        Assert.Equal(0, spot.speed);
    }

    [Fact]
    public void BrushScrubsFiveSpotsAndUnlocksTheShower()
    {
        AppController.AnimsCount = 5;
        AppController.NextObject = 1;
        var brush = Tool<PinkBrush>(0);
        brush.collid = Spots(5);
        brush.NextObject = Locked();

        AssertLeftSpotPauses(brush.collid);
        Drag(brush, brush.collid, "DirtAnim");
        Assert.Equal(10, AppController.AnimsCount);
        AssertUnlocked(brush.NextObject, 2);
    }

    [Fact]
    public void ShowerRinsesFiveSpotsAndUnlocksTheTissue()
    {
        AppController.AnimsCount = 10;
        AppController.NextObject = 2;
        var shower = Tool<Shower>(0);
        shower.ObjForCollision = shower.gameObject;
        shower.collid = Spots(5);
        shower.NextObject = Locked();

        AssertLeftSpotPauses(shower.collid);
        Drag(shower, shower.collid, "DirtAnim");
        // Each rinsed spot's Animator must have JhaagToDrop set to 1.
        Assert.All(shower.collid, spot => Assert.Equal(1, spot.GetComponent<Animator>().GetFloat("JhaagToDrop")));
        Assert.Equal(15, AppController.AnimsCount);
        AssertUnlocked(shower.NextObject, 3);
    }

    [Fact]
    public void TissueDriesFiveSpotsThenShowsNext()
    {
        AppController.AnimsCount = 15;
        AppController.NextObject = 3;
        var tissue = Tool<Tissue>(0);
        // The Wipe object given to d starts hidden and must end hidden and back at the origin.
        tissue.d = Hidden(Make("Wipe", 0, 0, typeof(SpriteRenderer)));
        tissue.ObjForCollision = tissue.d;
        tissue.collid = Spots(5);
        tissue.BtnNext = Hidden(Make("BtnNext", 0, 20));

        AssertLeftSpotPauses(tissue.collid);
        Drag(tissue, tissue.collid, "DirtAnim");
        Assert.Equal(20, AppController.AnimsCount);
        Assert.True(tissue.BtnNext.activeInHierarchy);
        Assert.False(tissue.d.activeInHierarchy);
        Assert.Equal(new Vector3(0, 0, 0), tissue.d.transform.position);
    }
}
