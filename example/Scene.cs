/*
 * Builds the game's object graph in code and then drives it from text commands. Build puts each
 * script on its own object and wires its fields to child objects, but runs no script code: Awake
 * and Start wait for the first Engine.RunFrame. Run turns a command into a key press, a run of
 * frames or a reflected call on one of the held scripts, and always ends with one more frame so
 * Update and coroutines react. PrintScreen reads the result back from Image components and
 * UpScrollBar's static counter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, built in code as the scene file would hold it, with the example's
/// commands (clicks, the back key, waiting) and what the screen shows.
/// </summary>
public class Scene {
    /// <summary>
    /// Build sets every one of these, and Click matches a command's type name against their runtime
    /// type names.
    /// </summary>
    public Admob admob;
    public UnityAdsExample unityAds;
    public SoundManager sound;
    public SplashScreen splash;
    public ExitApplication exit;
    public test background;
    public UpScrollBar picker;

    /// <summary>
    /// PrintScreen indexes this by picker.tool_id, so only tool ids 0 to 6 can be printed.
    /// </summary>
    static readonly string[] categories = { "no category", "vamps", "heels", "socks", "skin colour", "ornaments", "scene" };

    public static Scene Build() {
        Scene scene = new Scene();
        scene.admob = new GameObject("Admob").AddComponent<Admob>();
        scene.admob.bannerAdID = "ca-app-pub-0000000000000000/1111111111";
        scene.admob.interstitialAdID = "ca-app-pub-0000000000000000/2222222222";
        scene.unityAds = new GameObject("UnityAds").AddComponent<UnityAdsExample>();
        scene.unityAds.gameId = "1234567";

        GameObject music = new GameObject("SoundManager");
        music.AddComponent<AudioSource>();
        scene.sound = music.AddComponent<SoundManager>();
        new GameObject("Audio Source For Button click").AddComponent<AudioSource>();
        new GameObject("Audio Source For tool button click").AddComponent<AudioSource>();

        GameObject splash = new GameObject("SplashScreen");
        scene.splash = splash.AddComponent<SplashScreen>();
        scene.splash.moreApp_button = Child(splash, "moreApp_button");
        scene.splash.start_button = Child(splash, "start_button");
        scene.splash.soundOn = new Sprite("sound on");
        scene.splash.soundOff = new Sprite("sound off");
        scene.splash.soundButton = Part(splash, "soundButton", scene.splash.soundOn);
        scene.splash.moreGameUrl = "https://example.com/more-games";

        scene.exit = new GameObject("ExitApplication").AddComponent<ExitApplication>();
        GameObject background = new GameObject("Background");
        background.AddComponent<Renderer>();
        scene.background = background.AddComponent<test>();

        GameObject gamePlay = new GameObject("GamePlay");
        UpScrollBar picker = scene.picker = gamePlay.AddComponent<UpScrollBar>();
        GameObject panel = picker.UpScrollPanelUI = Child(gamePlay, "UpScrollPanelUI");
        // The closed picker waits at y 1306 and inactive; PanelOpensAndCloses expects it to settle
        // at -133 when open and back at 1306 when closed.
        panel.transform.localPosition = new Vector3(0, 1306, 0);
        panel.SetActive(false);
        // Pages hold 8 slots, but the last vamps page holds 6 and the last socks page 7: at 8
        // items a page, the 30 vamps leave items 24 to 29 for page 3, and the 31 socks leave items
        // 24 to 30.
        picker.first_panel = Slots(panel, "first_panel", 8);
        picker.first_panel_scene = Slots(panel, "first_panel_scene", 8);
        picker.last_panel_vamps = Slots(panel, "last_panel_vamps", 6);
        picker.last_panel_socks = Slots(panel, "last_panel_socks", 7);
        // Only first_panel starts active; PrintScreen shows the first active page of the four, so
        // one of them must be active while the picker is open.
        picker.first_panel_scene.SetActive(false);
        picker.last_panel_vamps.SetActive(false);
        picker.last_panel_socks.SetActive(false);
        picker.nextButton = Child(panel, "nextButton");
        picker.previousButton = Child(panel, "previousButton");

        // Vamps to item 29, heels to 31, socks and ornaments to 30 (the empty choice), the rest one page.
        picker.vampsTexture = Sprites("vamps", 30);
        picker.heelsTexture = Sprites("heels", 32);
        picker.socksTexture = Sprites("socks", 31);
        picker.skinColorTexture = Sprites("skin colour", 8);
        picker.ornamentTexture = Sprites("ornaments", 31);
        picker.sceneTexture = Sprites("scene", 8);

        GameObject shoe = Child(gamePlay, "Shoe");
        // Part hides an Image whose sprite is null, so socks and the four ornament parts start
        // hidden until an item is chosen for them.
        picker.heels = Part(shoe, "heels", picker.heelsTexture[0]);
        picker.vamp = Part(shoe, "vamp", picker.vampsTexture[0]);
        picker.socks = Part(shoe, "socks", null);
        picker.skinColor = Part(shoe, "skinColor", picker.skinColorTexture[0]);
        picker.flower = Part(shoe, "flower", null);
        picker.bow = Part(shoe, "bow", null);
        picker.anklet = Part(shoe, "anklet", null);
        picker.jweles = Part(shoe, "jweles", null);
        picker.gamePlayBG = Part(gamePlay, "gamePlayBG", picker.sceneTexture[0]);
        picker.FinalPageBG = Part(gamePlay, "FinalPageBG", picker.sceneTexture[0]);
        picker.flowerAnimation = Part(gamePlay, "flowerAnimation", null);
        // The tests read this Animator's run flag to tell whether the selection animation is
        // playing.
        picker.flowerAnimation.AddComponent<Animator>();
        return scene;
    }

    static GameObject Child(GameObject parent, string name) {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    // An object with an Image, hidden while it has no sprite.
    static GameObject Part(GameObject parent, string name, Sprite sprite) {
        GameObject part = Child(parent, name);
        Image image = part.AddComponent<Image>();
        image.sprite = sprite;
        image.enabled = sprite != null;
        return part;
    }

    /// <summary>
    /// Each slot is a plain holder whose first child, item, carries the Image; PrintScreen and the
    /// tests read slot.GetChild(0), so item has to stay the first child.
    /// </summary>
    static GameObject Slots(GameObject parent, string name, int count) {
        GameObject panel = Child(parent, name);
        for (int i = 0; i < count; i++) {
            Child(Child(panel, "slot " + i), "item").AddComponent<Image>();
        }
        return panel;
    }

    /// <summary>
    /// Names run from name 0 to name count-1, so Sprites("scene", 8) gives scene 0 to scene 7; the
    /// printout and the tests tell choices apart only by these names.
    /// </summary>
    static Sprite[] Sprites(string name, int count) {
        return Enumerable.Range(0, count).Select(i => new Sprite(name + " " + i)).ToArray();
    }

    /// <summary>
    /// Runs one command, then a frame: "Type.Method [number]" clicks a button wired to that public
    /// method, "Escape" presses the back key, "wait S" lets S seconds of frames pass.
    /// </summary>
    public void Run(string command) {
        // RemoveEmptyEntries drops extra spaces, so a blank line gives no words and only the
        // closing frame runs.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1 && words[0] == "Escape") {
            Engine.PressKey(KeyCode.Escape);
        } else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds)) {
            // Runs the rounded frame count minus one, because the closing RunFrame is the last:
            // wait 2 gives 120 frames in all, 2 seconds of Time.time, and a wait under half a
            // frame gives only the closing one.
            for (int i = 1; i < Math.Round(seconds / Time.deltaTime); i++) {
                Engine.RunFrame();
            }
        } else if (words.Length > 0) {
            Click(words);
        }
        Engine.RunFrame();
    }

    /// <summary>
    /// The first word splits on dots into a type name and a method name, as in
    /// UpScrollBar.SelectItemFromPanel; with no dot or more than one, no method is looked up.
    /// </summary>
    void Click(string[] words) {
        string[] name = words[0].Split('.');
        MonoBehaviour script = new MonoBehaviour[] { admob, unityAds, sound, splash, exit, background, picker }
            .FirstOrDefault(s => s.GetType().Name == name[0]);
        // Each further word becomes an int if it parses as one and stays a string otherwise, so
        // SelectItemFromPanel 2 looks for an overload taking one int.
        object[] args = words.Skip(1).Select(w => int.TryParse(w, out int number) ? number : (object)w).ToArray();
        // GetMethod with a type list finds only a public method whose parameters accept these
        // argument types, so the argument count and kinds pick the overload.
        MethodInfo method = name.Length == 2 && script != null ? script.GetType().GetMethod(name[1], args.Select(a => a.GetType()).ToArray()) : null;
        if (script == null) {
            Console.WriteLine("No component " + name[0] + " in the scene.");
        } else if (method == null) {
            Console.WriteLine("No public method " + words[0] + " taking " + args.Length + " number(s).");
        } else {
            try {
                method.Invoke(script, args);
            } catch (TargetInvocationException e) {
                // The engine logs an exception that a click throws, and goes on.
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public void PrintScreen() {
        Console.WriteLine("sound icon: " + Shown(splash.soundButton));
        // A counter of 1 means open; the printed y shows how far the panel has moved.
        Console.WriteLine("picker: " + (UpScrollBar.counter == 1 ? "open" : "closed") + " at y "
            + picker.UpScrollPanelUI.transform.localPosition.y.ToString("F0", CultureInfo.InvariantCulture));
        if (UpScrollBar.counter == 1) {
            GameObject page = new[] { picker.first_panel, picker.first_panel_scene, picker.last_panel_vamps, picker.last_panel_socks }.First(p => p.activeSelf);
            IEnumerable<string> slots = page.transform.Cast<Transform>().Select(slot => Shown(slot.GetChild(0).gameObject));
            Console.WriteLine("  " + categories[picker.tool_id] + ", page " + picker.panel_counter + ": " + string.Join(", ", slots)
                + (picker.previousButton.activeSelf ? " | previous" : "") + (picker.nextButton.activeSelf ? " | next" : ""));
        }
        GameObject[] parts = { picker.vamp, picker.heels, picker.socks, picker.skinColor, picker.flower, picker.bow, picker.jweles, picker.anklet, picker.gamePlayBG, picker.FinalPageBG };
        Console.WriteLine("shoe: " + string.Join(", ", parts.Select(part => part.name + " " + Shown(part))));
        Console.WriteLine("animation " + (picker.flowerAnimation.GetComponent<Image>().enabled ? "showing" : "hidden")
            + "; music " + (sound.GetComponent<AudioSource>().isPlaying ? "playing" : "paused")
            + "; click sounds " + (GameObject.Find("Audio Source For Button click").GetComponent<AudioSource>().enabled ? "on" : "off"));
    }

    /// <summary>
    /// Hidden for a disabled Image, empty for an enabled one with no sprite, otherwise the sprite's
    /// name; the object must carry an Image.
    /// </summary>
    static string Shown(GameObject gameObject) {
        Image image = gameObject.GetComponent<Image>();
        return !image.enabled ? "hidden" : image.sprite == null ? "empty" : image.sprite.name;
    }
}
