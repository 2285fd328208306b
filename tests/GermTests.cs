/*
 * Drives the germ level's tools through the stub engine with the Game helpers, each test seeding
 * AppController's counters as the previous tool would leave them. Besides spot counts, the tests
 * check ItemsDone, which each finished tool raises by one and which loads level 5 once it reaches
 * seven.
 */
using UnityEngine;
using Xunit;

public class GermTests : Game
{
    [Fact]
    public void SprayBottleCleansThreeSpotsAndUnlocksTheCloth()
    {
        AppController.AnimsCount = 7;
        AppController.NextObject = 2;
        var spray = Tool<SprayBottle>(0);
        spray.ObjForCollision = spray.gameObject;
        spray.collid = Spots(3);
        spray.NextObject = Locked();

        AssertLeftSpotPauses(spray.collid);
        Drag(spray, spray.collid, "DirtAnim");
        Assert.Equal(3, AppController.AnimsCount);
        Assert.Equal(1, AppController.ItemsDone);
        AssertUnlocked(spray.NextObject, 1);
    }

    [Fact]
    public void ClothWipesThreeSpotsThenSevenItemsLoadTheNextLevel()
    {
        AppController.AnimsCount = 3;
        AppController.NextObject = 1;
        AppController.ItemsDone = 1;
        var cloth = Tool<ClothDrag>(0);
        cloth.collid = Spots(3);
        cloth.NextObject = Locked();

        AssertLeftSpotPauses(cloth.collid);
        Drag(cloth, cloth.collid, "DirtAnim");
        Assert.Equal(6, AppController.AnimsCount);
        Assert.Equal(2, AppController.ItemsDone);
        AssertUnlocked(cloth.NextObject, 2);
        Assert.Equal(0, Application.loadedLevel);
        // With ItemsDone jumped to 7, one more frame must load level 5.
        AppController.ItemsDone = 7;
        Engine.Frame();
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void GermSprayKillsThreeGermsThenShowsNext()
    {
        AppController.AnimsCount = 6;
        AppController.NextObject = 2;
        AppController.ItemsDone = 2;
        var spray = Tool<GermSpray>(0);
        spray.ObjForCollision = spray.gameObject;
        spray.collid = Spots(3);
        spray.BtnNext = Hidden(Make("BtnNext", 0, 20));

        // No clip event is played, so the germs must disappear just from the tool passing over
        // them.
        Drag(spray, spray.collid);
        Assert.All(spray.collid, germ => Assert.False(germ.activeInHierarchy));
        Assert.Equal(9, AppController.AnimsCount);
        Assert.True(spray.BtnNext.activeInHierarchy);
        Assert.Equal(3, AppController.ItemsDone);
    }

    [Fact]
    public void DustDroppedInTheBinCountsOnce()
    {
        var dust = Tool<Dusts>(0);
        // Here collid is a single bin at x = 4, and the dust dragged onto it must disappear.
        dust.collid = Make("Bin", 4, 0, typeof(SpriteRenderer));

        Drag(dust, new[] { dust.collid });
        Assert.False(dust.gameObject.activeInHierarchy);
        Assert.Equal(1, AppController.ItemsDone);
    }
}
