/*
 * Drives the example scene through Scene.Run commands and checks the results in component state,
 * static fields and captured console text. Output swaps Console.Out for a StringWriter around one
 * action and restores it in finally, so the console comes back even if the action throws. Pick
 * chains the clicks a player makes to choose an item: open the picker, choose a category, page
 * forward, click a slot. Because the scene and the statics persist and xUnit sets no order between
 * tests, several tests first reset UpScrollBar.counter, Application.quitCalled or the Unity Ads
 * game id themselves.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs, through the example's scene and the stand-in's frame loop. Statics live for the whole
/// run, as in the engine, so the scene is built once and each test holds whatever ran before it.
/// </summary>
public class GameTests {
    /// <summary>
    /// Holds the console text of the first frame, when every script's Awake and Start ran; the
    /// banner and Unity Ads tests search it instead of a later frame.
    /// </summary>
    static readonly Scene scene;
    static readonly string firstFrame;

    // Before any test makes objects of its own.
    static GameTests() {
        scene = Scene.Build();
        firstFrame = Output(Engine.RunFrame);
    }

    static string Output(Action action) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static Image Image(GameObject gameObject) {
        return gameObject.GetComponent<Image>();
    }

    /// <summary>
    /// Returns the sprite names of a page's items in slot order; an item with no sprite would
    /// throw, so it reads only pages the picker has just filled.
    /// </summary>
    static string[] Slots(GameObject panel) {
        return panel.transform.Cast<Transform>().Select(slot => Image(slot.GetChild(0).gameObject).sprite.name).ToArray();
    }

    /// <summary>
    /// Names("vamps", 24, 6) gives vamps 24 to vamps 29, the same names Scene.Sprites makes.
    /// </summary>
    static string[] Names(string list, int first, int count) {
        return Enumerable.Range(first, count).Select(i => list + " " + i).ToArray();
    }

    /// <summary>
    /// Each Run also runs a frame. The item picked is page * 8 + slot in the category's list, so
    /// Pick("Heels", 1, 2) picks heels 10.
    /// </summary>
    static void Pick(string category, int page, int slot) {
        scene.Run("UpScrollBar.DownScrollPanel");
        scene.Run("UpScrollBar." + category + "_button_clicked");
        for (int i = 0; i < page; i++) {
            scene.Run("UpScrollBar.Next_Button_Clicked");
        }
        scene.Run("UpScrollBar.SelectItemFromPanel " + slot);
    }

    [Fact]
    public void SplashShowsBannerTogglesSoundAndOpensMoreGames() {
        Assert.Contains("Banner " + scene.admob.bannerAdID + " (SmartBanner, Top): shown", firstFrame);
        // Read rather than assumed, since the flag is static and other tests set it; the two
        // clicks bring it back.
        bool sound = SoundManager.sound_play;
        Assert.Equal(sound ? "sound on" : "sound off", Image(scene.splash.soundButton).sprite.name);
        scene.Run("SplashScreen.Sound_button_clicked");
        Assert.Equal(!sound, SoundManager.sound_play);
        Assert.Equal(sound ? "sound off" : "sound on", Image(scene.splash.soundButton).sprite.name);
        scene.Run("SplashScreen.Sound_button_clicked");
        Assert.Equal(sound, SoundManager.sound_play);
        scene.Run("SplashScreen.MoreGames_button_clicked");
        Assert.Equal(scene.splash.moreGameUrl, Application.lastOpenedURL);
    }

    [Fact]
    public void SoundFlagPausesMusicAndClicks() {
        AudioSource music = scene.sound.GetComponent<AudioSource>();
        AudioSource[] clicks = { GameObject.Find("Audio Source For Button click").GetComponent<AudioSource>(),
            GameObject.Find("Audio Source For tool button click").GetComponent<AudioSource>() };
        SoundManager.sound_play = false;
        // One frame is enough for the flag to reach the music and both click sources.
        Engine.RunFrame();
        Assert.False(music.isPlaying);
        Assert.All(clicks, click => Assert.False(click.enabled));
        SoundManager.sound_play = true;
        Engine.RunFrame();
        Assert.True(music.isPlaying);
        Assert.All(clicks, click => Assert.True(click.enabled));
    }

    [Fact]
    public void InterstitialShowsThenUnityAdsStandIn() {
        string interstitial = "Interstitial " + scene.admob.interstitialAdID + ": ";
        Assert.Contains(interstitial + "loaded", Output(() => scene.Run("Admob.RequestInterstitial")));
        string shown = Output(() => scene.Run("Admob.ShowInterstitial"));
        Assert.Contains(interstitial + "shown", shown);
        Assert.Contains(interstitial + "destroyed", shown);
        // With the interstitial shown and destroyed, the next show goes to Unity Ads instead.
        string next = Output(() => scene.Run("Admob.ShowInterstitial"));
        Assert.Contains("Unity Ads: showing an ad for game " + scene.unityAds.gameId, next);
        Assert.DoesNotContain("Interstitial", next);
    }

    [Fact]
    public void UnityAdsStartsWithItsGameId() {
        Assert.Contains("Unity Ads: initialized for game " + scene.unityAds.gameId, firstFrame);
    }

    [Fact]
    public void PanelOpensAndCloses() {
        // Reset, since an earlier test may have left the picker open.
        UpScrollBar.counter = 0;
        Transform panel = scene.picker.UpScrollPanelUI.transform;
        scene.Run("UpScrollBar.DownScrollPanel");
        float y = panel.localPosition.y;
        // A second open click keeps the counter at 1 rather than closing, while the frames move
        // the panel further down.
        scene.Run("UpScrollBar.DownScrollPanel");
        Assert.Equal(1, UpScrollBar.counter);
        Assert.True(scene.picker.UpScrollPanelUI.activeSelf);
        Assert.True(panel.localPosition.y < y);
        scene.Run("wait 5");
        // With precision 0, both values are rounded to whole units, so five seconds of frames must
        // bring the panel within half a unit of -133.
        Assert.Equal(-133, panel.localPosition.y, 0);
        scene.Run("UpScrollBar.UpScrollPanel");
        scene.Run("UpScrollBar.UpScrollPanel");
        Assert.Equal(0, UpScrollBar.counter);
        scene.Run("wait 5");
        Assert.Equal(1306, panel.localPosition.y, 0);
        scene.Run("UpScrollBar.DownScrollPanel");
        Assert.Equal(1, UpScrollBar.counter);
    }

    [Fact]
    public void CategoriesFillTheirPages() {
        UpScrollBar picker = scene.picker;
        scene.Run("UpScrollBar.DownScrollPanel");
        // The last page depends on the list size: 30 vamps leave 6 items on page 3, 32 heels fill
        // a whole first_panel, and 31 socks or ornaments leave 7, so both use last_panel_socks.
        foreach ((string category, string list, GameObject lastPage) in new[] { ("Vamp", "vamps", picker.last_panel_vamps),
            ("Heels", "heels", picker.first_panel), ("Socks", "socks", picker.last_panel_socks), ("Ornaments", "ornaments", picker.last_panel_socks) }) {
            scene.Run("UpScrollBar." + category + "_button_clicked");
            Assert.Equal(Names(list, 0, 8), Slots(picker.first_panel));
            Assert.False(picker.previousButton.activeSelf);
            Assert.True(picker.nextButton.activeSelf);
            // Three next clicks go from page 0 to page 3, the last page of each of these lists.
            for (int page = 1; page <= 3; page++) {
                scene.Run("UpScrollBar.Next_Button_Clicked");
            }
            Assert.True(lastPage.activeSelf);
            Assert.Equal(Names(list, 24, lastPage.transform.childCount), Slots(lastPage));
            Assert.True(picker.previousButton.activeSelf);
            Assert.False(picker.nextButton.activeSelf);
        }
        // Skin colour and scene have 8 sprites, a single page, so next stays hidden; scene fills
        // its own first_panel_scene.
        scene.Run("UpScrollBar.SkinColor_button_clicked");
        Assert.False(picker.nextButton.activeSelf);
        scene.Run("UpScrollBar.Scene_button_clicked");
        Assert.False(picker.nextButton.activeSelf);
        Assert.False(picker.first_panel.activeSelf);
        Assert.Equal(Names("scene", 0, 8), Slots(picker.first_panel_scene));
        scene.Run("UpScrollBar.UpScrollPanel");
    }

    [Fact]
    public void SelectingPutsTheItemOnTheShoeWithAnAnimation() {
        Image animation = Image(scene.picker.flowerAnimation);
        Animator animator = scene.picker.flowerAnimation.GetComponent<Animator>();
        // Lets an animation from an earlier pick run out before this one starts.
        scene.Run("wait 2");
        Pick("Heels", 1, 2);
        Assert.Equal("heels 10", Image(scene.picker.heels).sprite.name);
        Assert.Equal(0, UpScrollBar.counter);
        Assert.False(scene.picker.UpScrollPanelUI.activeSelf);
        Assert.True(animation.enabled && animator.GetBool("run"));
        // The animation lasts between 1.9 and 2.1 seconds: it is still shown after 1.9 and is
        // hidden, with its run flag cleared, by 2.1.
        scene.Run("wait 1.9");
        Assert.True(animation.enabled);
        scene.Run("wait 0.2");
        Assert.False(animation.enabled || animator.GetBool("run"));
        // Picking heels 10 again, when it is already on the shoe, leaves the animation hidden.
        Pick("Heels", 1, 2);
        Assert.False(animation.enabled);
    }

    [Fact]
    public void BackKeyQuitsOnlyWithThePanelClosed() {
        UpScrollBar.counter = 0;
        Application.quitCalled = false;
        // Each Escape press is read as a key down in the closing frame that Run gives it.
        scene.Run("UpScrollBar.DownScrollPanel");
        scene.Run("Escape");
        Assert.False(Application.quitCalled);
        scene.Run("UpScrollBar.UpScrollPanel");
        scene.Run("Escape");
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void BackgroundScrollsWithTime() {
        scene.Run("wait 1");
        Assert.Equal(new Vector2(Time.time, 0), scene.background.GetComponent<Renderer>().material.mainTextureOffset);
    }

    // The rules that the jobs rest on.

    [Fact]
    public void SecondAdmobOrSoundManagerDestroysItsOwnObject() {
        // Each duplicate removes its own object in its first frame without showing a banner, and
        // the static Instance keeps the scene's original.
        new GameObject("Second Admob").AddComponent<Admob>();
        new GameObject("Second SoundManager").AddComponent<SoundManager>();
        Assert.DoesNotContain("Banner", Output(Engine.RunFrame));
        Assert.Null(GameObject.Find("Second Admob"));
        Assert.Null(GameObject.Find("Second SoundManager"));
        Assert.Same(scene.admob, Admob.Instance);
        Assert.Same(scene.sound, SoundManager.Instance);
    }

    [Fact]
    public void BannerRetriesOnceWithAStandardBannerOnNoFill() {
        // Only a failure whose message is No fill loads again, with the standard Banner size, and
        // only the first time; a network error, a null message or a second No fill load nothing.
        Assert.DoesNotContain("loaded", Output(() => scene.admob.BannerAdLoadFailed(null, new AdFailedToLoadEventArgs { Message = "Network error" })));
        Assert.DoesNotContain("loaded", Output(() => scene.admob.BannerAdLoadFailed(null, new AdFailedToLoadEventArgs())));
        Assert.Contains("(Banner, Top): loaded", Output(() => scene.admob.BannerAdLoadFailed(null, new AdFailedToLoadEventArgs { Message = "No fill" })));
        Assert.DoesNotContain("loaded", Output(() => scene.admob.BannerAdLoadFailed(null, new AdFailedToLoadEventArgs { Message = "No fill" })));
    }

    [Fact]
    public void SocksOrnamentsAndScenesGoOnTheirParts() {
        // Page 3, slot 6 is socks item 30, the empty choice, which hides the socks part.
        Pick("Socks", 3, 6);
        Assert.False(Image(scene.picker.socks).enabled);
        Pick("Socks", 0, 1);
        Assert.True(Image(scene.picker.socks).enabled);
        Assert.Equal("socks 1", Image(scene.picker.socks).sprite.name);
        GameObject[] ornaments = { scene.picker.flower, scene.picker.bow, scene.picker.jweles, scene.picker.anklet };
        // Each pair is an ornament item and the one part it should show, taken at the edges of the
        // expected ranges: 5 on flower, 6 and 17 on bow, 18 and 23 on jweles, 24 and 29 on anklet,
        // 30 on none. Item 17 is picked as page 2, slot 1.
        foreach ((int item, GameObject shown) in new[] { (5, scene.picker.flower), (6, scene.picker.bow), (17, scene.picker.bow),
            (18, scene.picker.jweles), (23, scene.picker.jweles), (24, scene.picker.anklet), (29, scene.picker.anklet), (30, null) }) {
            Pick("Ornaments", item / 8, item % 8);
            // Among the four parts, only the expected one may be enabled, or none for item 30.
            Assert.Equal(new[] { shown }.Where(part => part != null), ornaments.Where(part => Image(part).enabled));
            if (shown != null) {
                Assert.Equal("ornaments " + item, Image(shown).sprite.name);
            }
        }
        Pick("Scene", 0, 3);
        Assert.Equal("scene 3", Image(scene.picker.gamePlayBG).sprite.name);
        Assert.Equal("scene 3", Image(scene.picker.FinalPageBG).sprite.name);
    }

    [Fact]
    public void InterstitialIsDestroyedWhenNeitherAdIsReady() {
        scene.Run("Admob.ShowInterstitial");
        // An empty game id makes Advertisement.IsReady false in the stub, so the next show has
        // neither ad ready.
        Advertisement.Initialize("");
        string output = Output(() => scene.Run("Admob.ShowInterstitial"));
        // Restores the game id for the tests that run afterwards.
        Advertisement.Initialize(scene.unityAds.gameId);
        Assert.Contains("Interstitial " + scene.admob.interstitialAdID + ": destroyed", output);
        Assert.DoesNotContain("Unity Ads: showing", output);
    }
}
