/*
 * Walks through the sink stage tool by tool: dirt spray, cloth, cap, machine and crack spray. Each
 * test seeds AppController.AnimsCount and NextObject with what the previous tool leaves behind. A
 * spot tool dragged across its collid spots adds one to AnimsCount per spot and then unlocks the
 * next tool. AssertUnlocked is given 1, 2, 3 and 4 in turn, matching the NextObject seed of the
 * following test. The last tool shows BtnNext instead.
 */
using UnityEngine;
using Xunit;

public class SinkTests : Game
{
    [Fact]
    public void DirtSprayCleansFourSpotsAndUnlocksTheCloth()
    {
        var spray = Tool<DragDirtSpray>(0);
        spray.ObjForCollision = spray.gameObject;
        spray.collid = Spots(4);
        spray.NextObject = Locked();

        AssertLeftSpotPauses(spray.collid);
        Drag(spray, spray.collid, "DirtAnim");
        // Four spots starting from 0 give AnimsCount 4.
        Assert.Equal(4, AppController.AnimsCount);
        AssertUnlocked(spray.NextObject, 1);
    }

    [Fact]
    public void ClothWipesFourSpotsAndUnlocksTheCap()
    {
        // These seeds match what the dirt spray leaves: 4 animations and NextObject 1.
        AppController.AnimsCount = 4;
        AppController.NextObject = 1;
        var cloth = Tool<DragCloth>(0);
        cloth.collid = Spots(4);
        cloth.NextObject = Locked();

        AssertLeftSpotPauses(cloth.collid);
        Drag(cloth, cloth.collid, "DirtAnim");
        Assert.Equal(8, AppController.AnimsCount);
        AssertUnlocked(cloth.NextObject, 2);
    }

    [Fact]
    public void CapReturnsUnlessDroppedOnItsPlace()
    {
        AppController.NextObject = 2;
        var cap = Tool<DragCap>(0);
        cap.RespectiveObject = Hidden(Make("CapOn", 4, 0, typeof(SpriteRenderer)));
        cap.NextObject = Locked();
        // A drop on this object leaves the cap in play with CapOn still hidden. Only a drop on
        // RespectiveObject swaps the two and unlocks the next tool.
        var elsewhere = Make("Elsewhere", 2, 5);

        Drag(cap, new[] { elsewhere });
        Assert.True(cap.gameObject.activeInHierarchy);
        Assert.False(cap.RespectiveObject.activeInHierarchy);

        Drag(cap, new[] { cap.RespectiveObject });
        Assert.True(cap.RespectiveObject.activeInHierarchy);
        Assert.False(cap.gameObject.activeInHierarchy);
        AssertUnlocked(cap.NextObject, 3);
    }

    [Fact]
    public void MachineScrubsFourSpotsAndUnlocksTheCrackSpray()
    {
        AppController.AnimsCount = 8;
        AppController.NextObject = 3;
        var machine = Tool<DragMachine>(0);
        machine.ObjForCollision = machine.gameObject;
        machine.collid = Spots(4);
        machine.NextObject = Locked();

        AssertLeftSpotPauses(machine.collid);
        Drag(machine, machine.collid, "DirtAnim");
        // 8 plus four spots gives 12.
        Assert.Equal(12, AppController.AnimsCount);
        AssertUnlocked(machine.NextObject, 4);
    }

    [Fact]
    public void CrackSprayFillsThreeCracksThenShowsNext()
    {
        AppController.AnimsCount = 12;
        AppController.NextObject = 4;
        var spray = Tool<DragCrackSpray>(0);
        spray.ObjForCollision = spray.gameObject;
        spray.collid = Spots(3);
        spray.BtnNext = Hidden(Make("BtnNext", 0, 20));

        AssertLeftSpotPauses(spray.collid);
        Drag(spray, spray.collid, "DirtAnim");
        // 12 plus three cracks gives 15. The crack spray has no NextObject, so it shows BtnNext.
        Assert.Equal(15, AppController.AnimsCount);
        Assert.True(spray.BtnNext.activeInHierarchy);
    }
}
