/*
 * xUnit tests of the boxing match, run through fight, reach and run commands. They check sprites,
 * gauge scales, saved values and printed sound and scene lines. Steps that depend on the opponent
 * do not use fixed waits: until polls in short steps, and leftPunch times its press to the
 * opponent's sway. Gauge checks compare with damage worked out in closed form to four decimals.
 * The win, loss and ad flows are reached by playing whole matches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : Play
{
    static float compX { get { return at("comp").x; } }
    static bool windingUp { get { return find("comp/hurue_L2").activeSelf || find("comp/hurue_R").activeSelf; } }

    /// <summary>
    /// Runs 0.05 s waits (3 frames of 1/60 s) until the condition holds, at most seconds × 20 of
    /// them (8 s gives 160). It then asserts the condition, so one that is never met fails the test
    /// instead of hanging.
    /// </summary>
    void until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 20 && !condition(); i++) { run("wait 0.05"); }
        Assert.True(condition());
    }

    /// <summary>
    /// Once the opponent sways onto the left, presses left of x 250 (the left punch), drags
    /// <paramref name="drop"/> px down, holds <paramref name="hold"/> s and lets go.
    /// </summary>
    string leftPunch(int drop, float hold)
    {
        // Waiting first for x above -1.9 and then below it catches the moment the opponent sways
        // left, not a time when it is already there.
        until(() => compX > -1.9f, 3);
        until(() => compX < -1.9f, 3);
        // Screen x 100 is left of 250, so this is the left punch; the returned text includes the
        // 0.3 s after the release, where the hit sound is checked.
        return run("press 100 1300", "move 100 " + (1300 - drop), "wait " + hold, "release", "wait 0.3");
    }

    [Fact]
    public void SetupDressesTheBoxerAndLoadsTheRingAndFace()
    {
        fight(2, "maxStage", 2, "afloLevel", 3);
        Assert.Equal("skin/body_w", sprite("comp/body"));
        Assert.Equal("skin/ude_r_w", sprite("kata_l_y/ude_l_y"));
        Assert.Equal("skin/asi_r_w", sprite("comp/asi_l_y"));
        Assert.Equal("globe/pants_ki2", sprite("comp/tranks"));
        Assert.Equal("globe/te2_r_ki2", sprite("ude_r_y/te2_r_ao1"));
        Assert.Equal(Stage.lingBG, sprite("bg"));
        Assert.Equal("boxer_02.png", sprite("comp/kao"));
        Assert.False(find("load").activeSelf);
        Assert.Equal("barbar/back_03", sprite("aflo"));
        Assert.Null(state("guide"));
        Assert.False(find("Fight").activeSelf);
    }

    [Fact]
    public void FirstStagePlaysTheGuideBeforeTheFight()
    {
        reach("ring_btn");
        run("click 1/btn_on", "wait 0.2");
        Assert.True(find("guide").activeSelf);
        Assert.Equal("guide", state("guide"));
        Assert.Equal(0, scale("Fight").x);
        Assert.Contains("[sound] startSE", run("wait 2"));
        Assert.Equal(1, scale("Fight").x);
        Assert.False(find("guide").activeSelf);
    }

    [Fact]
    public void LandedPunchHitsLowersTheGaugeAndPaysCoins()
    {
        fight(1, "coin", 10);
        // Worked: 0.1 × 8/50 = 0.016 and 116.25/2500 = 0.0465, so the opponent's gauge falls to 1
        // - 0.0625 = 0.9375.
        string printed = leftPunch(300, 0.5f);
        Assert.Contains("[sound] hitSE", printed);
        Assert.NotNull(find("red_hit(Clone)"));
        Assert.NotNull(find("STAR_RED(Clone)"));
        Assert.NotNull(find("coin(Clone)"));
        // 31 frames at 300 px below the press point: panchSpeed 116.25, one star and one coin round.
        Assert.Equal(1 - (0.1f * (8f / 50) + 116.25f / 2500), scale("gage_comp/midori").x, 4);
        // A new press resets the speed before the gauge settles; the coins still follow the hit.
        run("press 100 1300", "wait 1.5");
        // Starting from 10, the hit paid between 5 and 9 coins.
        Assert.InRange(saved("coin"), 15, 19);
        Assert.Equal(saved("coin").ToString(), text("coin_bg/Text"));
    }

    [Fact]
    public void ChargingShowsTheGaugeShakingArmAndFallingPower()
    {
        fight(1);
        // A 50 px drag held 0.2 s does not show the gauge yet; 300 px below the press and 0.5 s
        // more do.
        run("press 100 1000", "move 100 950", "wait 0.2");
        Assert.False(find("lGage").activeSelf);
        run("move 100 700", "wait 0.5");
        Assert.True(find("lGage").activeSelf);
        Assert.True(find("player/hurue_L2").activeSelf);
        Assert.Equal("left_stay", state("player"));
        Assert.NotNull(find("power(Clone)"));
        Ctr ctr = find("ctr").GetComponent<Ctr>();
        Assert.True(ctr.leftCount > 0 && ctr.rightCount > 0);
        run("release", "wait 2");
        Assert.False(find("lGage").activeSelf);
        Assert.Null(find("power(Clone)"));
        Assert.Equal(0, ctr.leftCount);
        Assert.Equal(0, ctr.rightCount);
    }

    [Fact]
    public void OpponentWindsUpThenPunchesAndGuardBlocksIt()
    {
        fight(1);
        until(() => windingUp, 8);
        string printed = run("wait 0.3", "click gBtn", "wait 0.6");
        Assert.Contains("[sound] blockSE", printed);
        Assert.DoesNotContain("hitSE", printed);
        Assert.NotNull(find("BLOCK_RED(Clone)"));
        Assert.Equal(1, scale("gage_player/midori").x);
        Assert.Matches("left|right", state("comp"));
    }

    [Fact]
    public void UnguardedPunchLowersThePlayersGaugeByThePower()
    {
        // Worked: 1 - (0.8 × 6 / 10 + 0.1) = 1 - 0.58 = 0.42 of the player's gauge is left after
        // one unguarded hit on stage 3.
        fight(3, "maxStage", 3);
        until(() => windingUp, 8);
        Assert.Contains("[sound] hitSE", run("wait 0.6"));
        Assert.Equal("player", state("player"));
        Assert.Equal(1 - (0.8f * 6 / 10 + 0.1f), scale("gage_player/midori").x, 4);
    }

    [Fact]
    public void OwnedBirdsFlyAtTheOpponentAndAreSpent()
    {
        reach("ring_btn", "maxStage", 2, "bird", 2);
        run("click 2/btn_on", "wait 2.4");
        Assert.NotNull(find("tori_0"));
        Assert.Contains("[sound] birdFly", run("wait 0.2"));
        Assert.Equal("fly", state("tori_0"));
        run("wait 2.5");
        Assert.Null(find("tori_0"));
        Assert.Null(find("tori_1"));
        Assert.Equal(0, scale("tori_2").x);
        // Each bird deals 0.1 × 6/50 + 500/2500 = 0.012 + 0.2 = 0.212, so two birds leave 1 -
        // 0.424 = 0.576.
        Assert.Equal(1 - 2 * (0.1f * (6f / 50) + 500f / 2500), scale("gage_comp/midori").x, 4);
        Assert.Equal(0, saved("bird"));
        Assert.Equal("common/bard_0", find("bird_bg").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void KnockoutWinsCoinsRaisesTheAfroAndUnlocksTheNextStage()
    {
        fight(1, "afloLevel", 1, "bird", 3);
        // At most four strong left punches (1000 px drag, 0.6 s hold), stopping once win is shown.
        for (int i = 0; i < 4 && !find("win").activeSelf; i++) { leftPunch(1000, 0.6f); }
        Assert.True(find("win").activeSelf);
        Assert.Equal(2, saved("afloLevel"));
        Assert.False(find("top_btn").activeSelf);
        run("wait 2");
        // Coins are counted 2 s after the win, and the 9 s that follow add exactly 155 before the
        // return to town.
        int before = saved("coin");
        string printed = run("wait 9");
        Assert.Contains("scene: town", printed);
        Assert.Contains("[sound] kanseiSE", printed);
        Assert.Equal(before + 150 + 5 * 1, saved("coin"));
        Assert.Equal(saved("coin").ToString(), text("coin_bg/Text"));
        Assert.Equal("win", Stage.victory);
        run("click ring_btn", "wait 0.1");
        Assert.Equal(2, saved("maxStage"));
        Assert.True(find("2/btn_on").activeSelf);
    }

    [Fact]
    public void KnockedDownLosesRaisesTheAfroAndEveryThirdLossShowsAnAd()
    {
        // aInt starts at 1, so the second loss here is the third counted. The first loss prints no
        // ad, while the second prints the interstitial and resets aInt to 0. Each loss also raises
        // the afro by one level.
        PlayerPrefs.SetInt("aInt", 1);
        fight(4, "maxStage", 4);
        until(() => find("lose").activeSelf, 15);
        Assert.Equal(1, saved("afloLevel"));
        string printed = run("wait 6");
        Assert.Contains("scene: town", printed);
        Assert.DoesNotContain("[ad]", printed);
        Assert.Equal("lose", Stage.victory);
        run("click ring_btn", "click 4/btn_on", "wait 2.7");
        until(() => find("lose").activeSelf, 15);
        Assert.Contains("[ad] interstitial YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID", run("wait 6"));
        Assert.Equal(0, saved("aInt"));
        Assert.Equal(2, saved("afloLevel"));
    }

    [Fact]
    public void TallScreenMovesTheHeaderOnceAndTheButtonsEveryMatch()
    {
        // The header's place is read on the tall 1125 × 2436 screen before any match. A match
        // moves it down 50 only the first time, even after the screen is set back to 750 × 1334,
        // while gBtn is set to y 50 on every match.
        boot();
        run("screen 1125 2436", "wait 3");
        Vector3 header = at("header");
        run("click ring_btn", "click 1/btn_on", "wait 0.1");
        Assert.Equal(header.y - 50, at("header").y);
        Assert.Equal(50, at("gBtn").y);
        Assert.Equal(50, at("pBtn").y);
        run("click top_btn", "click ring_btn", "click 1/btn_on", "wait 0.1");
        Assert.Equal(header.y - 50, at("header").y);
        Assert.Equal(50, at("gBtn").y);
        // The canvas matches width (0) on the tall screen and height (1) on the 750 × 1334 one.
        Assert.Equal(0, find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
        run("screen 750 1334", "click top_btn", "click ring_btn", "click 1/btn_on", "wait 0.1");
        Assert.Equal(header.y - 50, at("header").y);
        Assert.Equal(1, find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
    }
}
