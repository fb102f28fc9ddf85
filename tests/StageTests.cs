/*
 * Checks the stage select reached from town: which stage buttons show for a saved maxStage, how a
 * result left in Stage changes the saved maxStage, and what a stage button loads into Stage before
 * the match. Each test boots afresh after the Play constructor clears saved values and resets
 * Stage.victory.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    [Fact]
    public void StageSelectListsTheServersStagesUpToTheSavedOne()
    {
        // The saved afloLevel must reach Stage.afloLevel, which the constructor set to 0.
        reach("ring_btn", "maxStage", 4, "afloLevel", 2);
        Assert.Equal("01", text("1/btn_on/Text"));
        Assert.Equal("boxer_01.png", find("1/btn_on/img").GetComponent<RawImage>().texture.name);
        Assert.True(find("4/btn_on").activeSelf);
        Assert.True(find("5/soon").activeSelf);
        Assert.False(find("5/btn_on").activeSelf || find("5/btn_off").activeSelf);
        Assert.False(find("load").activeSelf);
        Assert.True(find("top_btn").activeInHierarchy);
        Assert.Equal(460, at("Content").y);
        Assert.Equal(2560, find("Content").GetComponent<GridLayoutGroup>().cellSize.y);
        Assert.Equal(2, Stage.afloLevel);
    }

    [Fact]
    public void LaterStagesAreGreyedAndCannotBeStarted()
    {
        // With nothing saved only stage 1 is open, so stage 2 shows its off button, and a click on
        // the hidden on button is refused and the menu scene stays active.
        reach("ring_btn");
        Assert.False(find("2/btn_on").activeSelf);
        Assert.True(find("2/btn_off").activeSelf);
        Assert.Equal(0.7f, find("2/btn_on/Text").GetComponent<Text>().color.r);
        Assert.Contains("2/btn_on is not active", run("click 2/btn_on"));
        Assert.Equal("menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("win", 2, 2, 3)]
    [InlineData("win", 1, 2, 2)]
    [InlineData("lose", 2, 2, 2)]
    [InlineData("win", 4, 4, 5)]
    public void WinOnTheHighestStageUnlocksTheNext(string result, int played, int max, int unlocked)
    {
        // Set after the constructor has cleared them. A win on stage 4 with max 4 saves 5, yet the
        // button checked is Min(5, 4) = 4, as stage 5 only shows its soon marker.
        Stage.victory = result;
        Stage.nowStage = played;
        reach("ring_btn", "maxStage", max);
        Assert.Equal(unlocked, saved("maxStage"));
        Assert.True(find(System.Math.Min(unlocked, 4) + "/btn_on").activeSelf);
    }

    [Fact]
    public void StageButtonStartsThatBoxersMatch()
    {
        reach("ring_btn", "maxStage", 3);
        string printed = run("click 3/btn_on");
        Assert.Contains("[sound] btnSE", printed);
        Assert.Contains("scene: game", printed);
        Assert.Equal(3, Stage.nowStage);
        Assert.Equal("boxer_03.png", Stage.kao);
        Assert.Equal("b", Stage.skin);
        Assert.Equal(3, Stage.globe);
        Assert.Equal(new[] { 6f, 6f, 5f, 6f, 6f }, new[] { Stage.power, Stage.stamina, Stage.speed, Stage.technique, Stage.experience });
        Assert.Matches("ring_0[123].png", Stage.lingBG);
    }
}
