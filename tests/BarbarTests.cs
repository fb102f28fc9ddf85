/*
 * xUnit tests of the barber scene. Each test reaches the scene with chosen saved values, drives it
 * with click and wait commands, and checks sprites, positions, scales, button states, saved values
 * and printed lines. Together they fix the scene's rules at their edges: a cut costs 300 coins and
 * needs an afro above level 0, a second bird costs 600, none can be bought with three, a shortfall
 * leaves coins and level untouched, and each ad click pays 100. The waits follow the scene's
 * timings, so slower animations make the later checks fail.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BarbarTests : Play
{
    /// <summary>
    /// Reads the Button's flag rather than its scale, so a button can be fully shown yet refuse
    /// clicks, as in the retry case at level 0.
    /// </summary>
    static bool interactable(string name) { return find(name).GetComponent<Button>().interactable; }

    [Fact]
    public void BarberShowsTheLookAndBringsTheMasterAndButtonsIn()
    {
        // The afro level becomes the two-digit suffix of the barber sprites: _05 here, with _06
        // and _00 in the tests below.
        reach("barbar_btn", "afloLevel", 5, "bird", 1);
        Assert.Equal("barbar/kao_05", sprite("kao_01"));
        Assert.Equal("barbar/back_05", sprite("back_01"));
        Assert.Equal(2.17f, at("back_01").y);
        Assert.Equal(new Vector3(-0.84f, 1.95f, 0), at("tori_0"));
        // At entry the master waits at x -1400 and both buttons at scale 0; 2.6 s later all have
        // arrived.
        Assert.Equal(-1400, at("master_f").x);
        Assert.Equal(0, scale("cut_btn").x);
        run("wait 2.6");
        Assert.Equal(0, at("master_f").x);
        Assert.Equal(1, scale("cut_btn").x);
        Assert.Equal(1, scale("bird_btn").x);
        Assert.True(interactable("cut_btn") && interactable("bird_btn"));
        Assert.True(find("top_btn").activeInHierarchy);
    }

    [Fact]
    public void NoCutAtLevelZeroNoBirdWithThreeAndLevelSixHidesTheFace()
    {
        // No afloLevel is given, so the afro is at level 0 and there is nothing to cut; three
        // owned birds disable buying another.
        reach("barbar_btn", "bird", 3);
        Assert.False(interactable("cut_btn"));
        Assert.False(interactable("bird_btn"));
        Assert.Contains("cut_btn is not interactable", run("click cut_btn"));
        // The level is changed under the open scene, so the test leaves and re-enters for it to be
        // read again.
        PlayerPrefs.SetInt("afloLevel", 6);
        run("click out_btn", "click barbar_btn");
        Assert.False(find("kao_01").activeSelf || find("hito_body").activeSelf);
        Assert.Equal("barbar/hito_06", sprite("back_01"));
    }

    [Fact]
    public void CutWithExactlyItsPriceResetsTheAfro()
    {
        reach("barbar_btn", "afloLevel", 3, "coin", 300);
        run("click cut_btn", "wait 0.6");
        Assert.Equal(1, scale("cut_bg").x);
        Assert.Contains("[sound] cutLoading", run("click cut_bg/ok_btn"));
        Assert.Equal(0, saved("coin"));
        Assert.Equal("0", text("coin_bg/Text"));
        // The cut plays as a timeline: the scissors slide at once. After 1.6 s the first hair has
        // ended and the second is animating, and after 1.2 s more the level is 0, with the bald
        // face and no back sprite.
        Assert.Equal("hasami_slide", state("hasami_oya"));
        run("wait 1.6");
        Assert.Equal("ke_end", state("ke1"));
        Assert.Equal("ke_animation", state("ke2"));
        run("wait 1.2");
        Assert.Equal(0, saved("afloLevel"));
        Assert.Equal("barbar/kao_00", sprite("kao_01"));
        Assert.Null(sprite("back_01"));
        // By 6.3 s after OK (1.6 + 1.2 + 3.5), the loading screen has closed and master_f2, re_btn
        // and out_btn have come in.
        run("wait 3.5");
        Assert.Equal(0, scale("cut_loading").x);
        Assert.Equal(0, at("master_f2").x);
        Assert.Equal(1, scale("re_btn").x);
        Assert.Equal(1, scale("out_btn").x);
    }

    [Fact]
    public void TooFewCoinsShakeOkAndKeepThePopupAndCoins()
    {
        // One coin short of the 300 cut, and the one owned bird makes the next cost 600, also
        // beyond 299.
        reach("barbar_btn", "afloLevel", 3, "coin", 299, "bird", 1);
        run("click cut_btn", "wait 0.6", "click cut_bg/ok_btn", "wait 0.1");
        // 0.1 s into the refusal the OK button is off its resting x of 1, and 0.6 s after the
        // click it is back, so the shake ends where it began.
        Assert.NotEqual(1, at("cut_bg/ok_btn").x);
        run("wait 0.5");
        Assert.Equal(1, at("cut_bg/ok_btn").x);
        Assert.Equal(1, scale("cut").x);
        Assert.Equal(299, saved("coin"));
        Assert.Equal(3, saved("afloLevel"));
        run("click cut_bg/esc_btn", "wait 0.6");
        Assert.Equal(0, scale("cut_bg").x);
        run("click bird_btn", "wait 0.6", "click bird_bg2/ok_btn", "wait 0.6");
        Assert.Equal(1, scale("bird").x);
        Assert.Equal(299, saved("coin"));
        Assert.Equal(1, saved("bird"));
    }

    [Fact]
    public void BirdWithExactlyItsPriceJoinsTheFlock()
    {
        reach("barbar_btn", "afloLevel", 2, "coin", 600, "bird", 1);
        run("click bird_btn", "wait 0.6");
        // With one bird owned only msg_coin2 is shown, and exactly 600 coins buy the bird, leaving
        // 0.
        Assert.True(find("msg_coin2").activeSelf);
        Assert.False(find("msg_coin1").activeSelf || find("msg_coin3").activeSelf);
        Assert.Contains("[sound] birdLoading", run("click bird_bg2/ok_btn"));
        Assert.Equal(0, saved("coin"));
        Assert.Equal("tori_slide", state("tori_oya"));
        run("wait 2.1");
        Assert.Equal(2, saved("bird"));
        Assert.Equal("common/bard_2", find("bird_bg").GetComponent<Image>().sprite.name);
        Assert.Equal(-0.2f, scale("tori_1").x);
        Assert.Equal(new Vector3(0.84f, 1.85f, 0), at("tori_1"));
        run("wait 3.5");
        Assert.Equal(0, at("master_f3").x);
        Assert.Equal(1, scale("re_btn").x);
    }

    [Fact]
    public void RewardAdPaysOneHundredCoinsOncePerAdOnEveryVisit()
    {
        // 5 coins become 105, then 205 after leaving and coming back, so each visit's ad click
        // pays 100.
        reach("barbar_btn", "coin", 5);
        string printed = run("click ad_btn");
        Assert.Contains("[ad] reward video YOUR_ANDROID_REWARD_AD_UNIT_ID", printed);
        Assert.Equal(105, saved("coin"));
        Assert.Equal("105", text("coin_bg/Text"));
        run("click out_btn", "click barbar_btn", "click ad_btn");
        Assert.Equal(205, saved("coin"));
    }

    [Fact]
    public void RetryBringsTheButtonsBackCheckedAndOutGoesHome()
    {
        reach("barbar_btn", "afloLevel", 1, "coin", 300);
        // A 6.5 s wait covers the whole 6.3 s cut sequence, so re_btn is in place when clicked.
        run("click cut_btn", "wait 0.6", "click cut_bg/ok_btn", "wait 6.5", "click re_btn");
        // The cut has reset level 1 to 0, so after retry cut_btn is back at full scale but not
        // interactable.
        Assert.Equal(-1400, at("master_f2").x);
        run("wait 2.6");
        Assert.Equal(0, scale("re_btn").x);
        Assert.Equal(1, scale("cut_btn").x);
        Assert.False(interactable("cut_btn"));
        string printed = run("click out_btn");
        Assert.Contains("[sound] btnSE", printed);
        Assert.Contains("scene: town", printed);
    }
}
