/*
 * Drives the host as a user would, checking the opening slide, the town's display of saved coins,
 * birds and afro level, its buttons and tappable animals, and the advert board, whose picture and
 * link come from an XML file served from the test output folder. Tests boot, wait about three
 * seconds for town, then inspect objects by name or read the printed replies.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTests : Play
{
    [Fact]
    public void HostStartsTheGameAndAnswersEveryCommand()
    {
        boot();
        // The unmatched button name, the unknown command and the missing object each get a printed
        // reply rather than an error, so run's check for error: still passes.
        string printed = run("wait 3", "list", "show kao", "click rign_btn", "jump", "show nobody");
        Assert.Contains("scene: town", printed);
        Assert.Contains("\nkannban\n  text\n", printed);
        Assert.Contains("kao: active True, position (0, 2.5, 0), scale (1, 1, 1), sprite barbar/kao_00", printed);
        Assert.Contains("no object rign_btn", printed);
        Assert.Contains("unknown command: jump", printed);
        Assert.Contains("no object nobody", printed);
    }

    [Fact]
    public void OpeningSlidesInThenLoadsTown()
    {
        boot();
        // The opening starts at x 8 and slides toward 0; at 1.5 seconds it is between the two and
        // the scene is still opening, and town has loaded by 2.6 seconds.
        Assert.Equal(8, at("opn").x);
        run("wait 1.5");
        Assert.InRange(at("opn").x, 0.1f, 7.9f);
        Assert.Equal("opening", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Contains("scene: town", run("wait 1.1"));
    }

    [Fact]
    public void HeaderShowsSavedCoinsAndBirdsAndItsTopButtonGoesHome()
    {
        boot("coin", 120, "bird", 2);
        run("wait 0.1");
        // The header stays hidden during the opening and appears in town without its top button.
        Assert.False(find("header").activeSelf);
        run("wait 3");
        Assert.True(find("header").activeInHierarchy);
        Assert.False(find("top_btn").activeSelf);
        Assert.Equal("120", text("coin_bg/Text"));
        Assert.Equal("common/bard_2", find("bird_bg").GetComponent<Image>().sprite.name);
        Assert.Contains("scene: menu", run("click ring_btn"));
        string printed = run("click top_btn");
        Assert.Contains("[sound] btnSE", printed);
        Assert.Contains("scene: town", printed);
    }

    [Fact]
    public void TownShowsTheSavedAfroLevelAndBirdsAfterAStart()
    {
        boot("afloLevel", 5, "bird", 3);
        run("wait 3");
        Assert.Equal("barbar/kao_05", sprite("kao"));
        Assert.Equal("barbar/back_05", sprite("back"));
        Assert.Equal(4.4f, at("back").y);
        // With three birds the first bird is placed and mirrored by a negative x scale, while the
        // second keeps a positive one.
        Assert.Equal(new Vector3(0.674f, 3.748f, 0), at("tori_1"));
        Assert.Equal(-0.15f, scale("tori_1").x);
        Assert.Equal(0.15f, scale("tori_2").x);
    }

    [Fact]
    public void TownLevelsZeroAndSixAndFewerBirds()
    {
        boot("afloLevel", 6, "bird", 1);
        run("wait 3");
        Assert.False(find("kao").activeSelf);
        Assert.False(find("hito").activeSelf || find("ashi_L").activeSelf || find("ashi_R").activeSelf);
        Assert.Equal("barbar/hito_06", sprite("back"));
        // With one bird, tori_1 is hidden by a zero x scale.
        Assert.Equal(0, scale("tori_1").x);
        // The level changes after boot; going to the menu and back reloads town, which then reads
        // level 0 and shows no back sprite.
        PlayerPrefs.SetInt("afloLevel", 0);
        run("click ring_btn", "click top_btn", "wait 0.1");
        Assert.Null(sprite("back"));
        Assert.Equal("barbar/kao_00", sprite("kao"));
    }

    [Fact]
    public void TownButtonsGoToStagesBarberAndPrivacyPage()
    {
        boot();
        run("wait 3");
        Assert.Contains("[open] http://studio.example/boxing/pp/", run("click pp_btn"));
        string printed = run("click barbar_btn");
        Assert.Contains("[sound] btnSE", printed);
        Assert.Contains("scene: barbar", printed);
        run("click out_btn");
        Assert.Contains("scene: menu", run("click ring_btn"));
    }

    [Fact]
    public void TappedAnimalsPlayTheirClips()
    {
        boot();
        run("wait 3", "tap ana");
        Assert.Equal("kuma", state("kuma"));
        // The chick's animator is on right after the tap and off again two seconds later.
        run("tap oya_hiyoko", "wait 0.1");
        Assert.Equal("hiyoko", state("hiyoko_3"));
        Assert.True(find("hiyoko_3").GetComponent<Animator>().enabled);
        run("wait 2");
        Assert.False(find("hiyoko_3").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void AdvertBoardShowsItsPictureAndOpensItsLink()
    {
        boot();
        run("wait 3");
        Assert.True(find("kannban").activeSelf);
        Assert.Equal("ad_01.png", sprite("text"));
        Assert.Contains("[open] https://studio.example/boxing/", run("tap kannban"));
        // A tap away from the board opens nothing.
        Assert.DoesNotContain("[open]", run("tap 10 10"));
    }

    [Theory]
    [InlineData("", "https://studio.example/", false)]
    [InlineData("ad_01.png", "mailto:someone@studio.example", true)]
    [InlineData("ad_01.png", "boxing/", true)]
    public void AdvertBoardNeedsAPictureAndOpensOnlyWebLinks(string img, string url, bool shown)
    {
        // Each case rewrites the served XML and restores it in finally so later tests see the
        // original; disabled test parallelization keeps other tests from reading it meanwhile. An
        // empty picture hides the board, while a mailto or relative link keeps it shown but a tap
        // opens nothing.
        string file = Path.Combine(System.AppContext.BaseDirectory, "server/game-host.example/boxing/xml/img.xml");
        string served = File.ReadAllText(file);
        try {
            File.WriteAllText(file, "<data><img>" + img + "</img><url>" + url + "</url></data>");
            boot();
            run("wait 3");
            Assert.Equal(shown, find("kannban").activeSelf);
            Assert.DoesNotContain("[open]", run("tap 615 400"));
        } finally {
            File.WriteAllText(file, served);
        }
    }
}
