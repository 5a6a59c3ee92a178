// The host's screen and taps: `look` names the pictures, and a tap on a picture obeys its state.
using System;
using Xunit;

public class HostTests : GameTest
{
    public HostTests()
    {
        StartMission(1);
        Talk();
    }

    [Fact]
    public void LookNamesThePictureInTheBagSlot()
    {
        Do("tap Mission1(Clone) Btn_OpenCupboard", "tap Mission1(Clone) Btn_GetPaper");
        Assert.Contains("/BagItem(Clone)/Icon [PaperSprite]" + Environment.NewLine, Host.Look());
    }

    [Fact]
    public void ATapOnAPictureRunsItsScriptOnlyWhileThePictureTakesClicks()
    {
        Assert.Throws<InvalidOperationException>(() => Do("tap PaperImage Btn_GetPaper"));
        Do("tap Mission1(Clone) Btn_OpenCupboard", "tap PaperImage Btn_GetPaper");
        Assert.Equal("Paper", Item(1));
        Assert.Throws<InvalidOperationException>(() => Do("tap PaperImage Btn_GetPaper"));
        Assert.Null(Item(2));
    }
}
