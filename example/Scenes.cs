/*
 * Builds each scene's object tree in code: each public method is a scene builder that Host
 * registers with SceneManager, and the private helpers make named objects, sprites, buttons with
 * one bound listener, and Animators whose clip events come as flat (state, time, function)
 * triples. A builder adds its controlling script first and then binds buttons to that instance's
 * methods. Objects made with GameObject.Prefab sit outside the world, so their components are not
 * awoken, and they are only handed to scripts as templates.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the game's scene files hold, built as the Unity player would load them: the objects, their
/// components, the button bindings, the prefabs and the clips' animation events.
/// </summary>
static class Scenes
{
    /// <summary>
    /// x and y are local to the parent because SetParent is called without keeping world position.
    /// </summary>
    static GameObject make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) { go.transform.SetParent(parent.transform, false); }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject sprite(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = make(name, parent, x, y);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static GameObject button(string name, UnityAction action, GameObject parent = null)
    {
        GameObject go = make(name, parent);
        go.AddComponent<Button>().onClick.AddListener(action);
        return go;
    }

    /// <summary>
    /// Each event is a triple of state name, time and function name; a time must be a float literal
    /// such as 2f, because unboxing an int or double to float throws InvalidCastException, and a
    /// count not divisible by three throws IndexOutOfRangeException.
    /// </summary>
    static GameObject animated(GameObject go, params object[] events)
    {
        Animator animator = go.AddComponent<Animator>();
        for (int i = 0; i < events.Length; i += 3) {
            animator.AddEvent((string)events[i], (float)events[i + 1], (string)events[i + 2]);
        }
        return go;
    }

    static void camera()
    {
        // Camera.main needs both the MainCamera tag and an active object, and Host's tap by name
        // converts positions through this camera.
        GameObject go = make("Main Camera");
        go.transform.localPosition = new Vector3(0, 0, -10);
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
    }

    /// <summary>
    /// Three tori sprites at the origin; only the game scene gives them Animators.
    /// </summary>
    static void birds(bool animatedBirds)
    {
        for (int i = 0; i < 3; i++) {
            GameObject tori = sprite("tori_" + i);
            if (animatedBirds) { tori.AddComponent<Animator>(); }
        }
    }

    public static void opening()
    {
        camera();
        sprite("opn", null, 8, 0).AddComponent<Opn>();
        GameObject sound = make("soundControl");
        sound.AddComponent<AudioSource>();
        SoundControl control = sound.AddComponent<SoundControl>();
        // Every public AudioClip field of SoundControl gets a clip named after the field, so each
        // PlayOneShot prints that field's name.
        foreach (var field in typeof(SoundControl).GetFields()) {
            if (field.FieldType == typeof(AudioClip)) { field.SetValue(control, new AudioClip { name = field.Name }); }
        }
        GameObject menuBar = make("menuBar");
        Menu menu = menuBar.AddComponent<Menu>();
        GameObject header = make("header", menuBar);
        GameObject coin = make("coin_bg", header);
        coin.AddComponent<Image>();
        make("Text", coin).AddComponent<Text>();
        make("icon", coin).AddComponent<Image>();
        make("bird_bg", header).AddComponent<Image>();
        button("top_btn", menu.goTop, header);
    }

    public static void town()
    {
        camera();
        // Town is added before the buttons because each listener below is a method of this
        // instance.
        Town town = make("town").AddComponent<Town>();
        sprite("kao", null, 0, 2.5f);
        sprite("back", null, 0, 3.2f);
        sprite("hito", null, 0, 1);
        sprite("ashi_L", null, -0.3f, -0.5f);
        sprite("ashi_R", null, 0.3f, -0.5f);
        birds(false);
        button("ring_btn", town.ring);
        button("barbar_btn", town.barbar);
        button("pp_btn", town.pp);
        make("netImg").AddComponent<NetImg>();
        GameObject board = sprite("kannban", null, 1.8f, -2);
        board.tag = "adBtn";
        // The 1.5 x 1 box centred at (1.8, -2) catches world points with x from 1.05 to 2.55 and y
        // from -2.5 to -1.5.
        board.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1);
        sprite("text", board);
        animated(make("kuma", null, -1.8f, -2.5f));
        GameObject ana = make("ana", null, -1.8f, -3.6f);
        ana.AddComponent<Ana>();
        ana.AddComponent<BoxCollider2D>();
        // The oya_hiyoko clip sends startAnimation at time 0 and stopAnimation at time 2 to this
        // object's components.
        GameObject oya = animated(make("oya_hiyoko", null, 0.3f, -3.6f), "oya_hiyoko", 0f, "startAnimation", "oya_hiyoko", 2f, "stopAnimation");
        oya.AddComponent<Ahiru>();
        oya.AddComponent<BoxCollider2D>();
        animated(make("hiyoko_3", null, 1, -4.2f)).AddComponent<HiyokoAnimation>();
    }

    public static void menu()
    {
        camera();
        // The prefab's root is outside the world, so components added anywhere under it are not
        // awoken; Stage receives it through btnPlfb.
        GameObject prefab = GameObject.Prefab("stage_btn");
        GameObject on = make("btn_on", prefab);
        on.AddComponent<Button>().onClick.AddListener(on.AddComponent<StageBtn>().stageGO);
        make("Text", on).AddComponent<Text>();
        make("img", on).AddComponent<RawImage>();
        make("Text", make("btn_off", prefab)).AddComponent<Text>();
        make("Text", make("soon", prefab)).AddComponent<Text>();
        make("ctr").AddComponent<Stage>().btnPlfb = prefab;
        make("load");
        GameObject content = make("Content");
        content.AddComponent<GridLayoutGroup>();
        make("btn_set", content);
    }

    /// <summary>
    /// Each effect is a prefab holding a SpriteRenderer and the effect script, plus a txt sprite
    /// child when text is true; Ctr keeps them in its fields.
    /// </summary>
    static GameObject effect<T>(string name, bool text = false) where T : Component, new()
    {
        GameObject go = GameObject.Prefab(name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<T>();
        if (text) { sprite("txt", go); }
        return go;
    }

    /// <summary>
    /// A boxer gets its clip events, an Effect, a body sprite and two Shake sprites; game later
    /// reaches body by name with Transform.Find.
    /// </summary>
    static GameObject boxer(string name, float x, float y, params object[] events)
    {
        GameObject boxer = animated(make(name, null, x, y), events);
        boxer.AddComponent<Effect>();
        sprite("body", boxer);
        sprite("hurue_L2", boxer).AddComponent<Shake>();
        sprite("hurue_R", boxer).AddComponent<Shake>();
        return boxer;
    }

    public static void game()
    {
        camera();
        Ctr ctr = make("ctr").AddComponent<Ctr>();
        ctr.red_hit = effect<Hit_effects>("red_hit", true);
        ctr.blue_hit = effect<Hit_effects>("blue_hit", true);
        ctr.BLOCK_RED = effect<Hit_effects>("BLOCK_RED", true);
        ctr.BLOCK_BLUE = effect<Hit_effects>("BLOCK_BLUE", true);
        ctr.STAR_RED = effect<Star_effects>("STAR_RED");
        ctr.STAR_BLUE = effect<Star_effects>("STAR_BLUE");
        ctr.kemuri = effect<Star_effects>("kemuri");
        ctr.power = effect<Power>("power");
        ctr.coin = effect<Coin>("coin");
        make("Fight");
        sprite("coin_big");
        foreach (string gage in new[] { "rGage", "lGage" }) { make("iro", make("mask", make(gage))); }
        make("admob").AddComponent<Admob_inter>();
        animated(make("guide"), "guide", 2f, "endGuide").AddComponent<Guide>();
        make("load");
        sprite("bg");
        make("win");
        make("lose");
        birds(true);
        foreach (string gage in new[] { "gage_comp", "gage_player" }) {
            GameObject g = make(gage);
            make("aka", g);
            make("midori", g);
        }
        // Punches turn on at 0.15 and off at 0.35 and the guard runs from 0 to 0.8; the player's
        // clips below are quicker, at 0.1 to 0.3 and 0 to 0.6.
        GameObject comp = boxer("comp", -1.9f, 0.88f,
            "left", 0.15f, "leftOn", "left", 0.35f, "off", "right", 0.15f, "rightOn", "right", 0.35f, "off",
            "guard", 0f, "guardOn", "guard", 0.8f, "off");
        GameObject body = comp.transform.Find("body").gameObject;
        foreach (string side in new[] { "l", "r" }) {
            // Each arm nests ude under kata under body, with two te sprites on the ude.
            GameObject arm = sprite("ude_" + side + "_y", sprite("kata_" + side + "_y", body));
            sprite("te1_" + side + "_ao1", arm);
            sprite("te2_" + side + "_ao1", arm);
        }
        foreach (string part in new[] { "kao", "tranks", "asi_l_y", "asi_r_y" }) { sprite(part, comp); }
        GameObject player = boxer("player", 0, -1.2f,
            "leftPlayer", 0.1f, "leftOnP", "leftPlayer", 0.3f, "offP", "rightPlayer", 0.1f, "rightOnP", "rightPlayer", 0.3f, "offP",
            "guardPlayer", 0f, "guardOnP", "guardPlayer", 0.6f, "offP");
        sprite("aflo", sprite("kao", player));
        GameObject canvas = make("Canvas");
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<CanvasScreenAutoFix>();
        // pBtn gets no Button, so clicking it by name answers "no button on pBtn".
        button("gBtn", ctr.guardP, canvas);
        make("pBtn", canvas);
    }

    public static void barbar()
    {
        camera();
        Barbar barbar = make("ctl").AddComponent<Barbar>();
        make("admob").AddComponent<AdMobReward>();
        make("load");
        foreach (string master in new[] { "master_f", "master_f2", "master_f3" }) { make(master); }
        button("cut_btn", barbar.cutPress);
        button("bird_btn", barbar.birdPress);
        button("ad_btn", barbar.goAd);
        button("re_btn", barbar.reTry);
        button("out_btn", barbar.exitBarbar);
        make("cut");
        GameObject cut = make("cut_bg");
        // ok_btn and esc_btn appear under both cut_bg and bird_bg2, so a lookup by name alone
        // cannot tell the two dialogs' buttons apart; ok_btn is moved to (1, -1) from its parent
        // after make.
        button("ok_btn", barbar.cutPlay, cut).transform.localPosition = new Vector3(1, -1, 0);
        button("esc_btn", barbar.cutEsc, cut);
        make("bird");
        GameObject bird = make("bird_bg2");
        button("ok_btn", barbar.birdPlay, bird).transform.localPosition = new Vector3(1, -1, 0);
        button("esc_btn", barbar.birdEsc, bird);
        for (int i = 1; i <= 3; i++) { make("msg_coin" + i, bird); }
        GameObject cutLoading = make("cut_loading");
        foreach (string part in new[] { "loading_bg", "msg1", "msg2" }) { make(part, cutLoading); }
        GameObject birdLoading = make("bird_loading");
        foreach (string part in new[] { "loading_bg2", "msg3", "msg4" }) { make(part, birdLoading); }
        sprite("kao_01", null, 0, 1.5f);
        sprite("back_01", null, 0, 1.9f);
        sprite("hito_body");
        birds(false);
        // The scissors clip alternates a start and a cut every 0.3 for four cuts, then sends
        // endCut at 2.7.
        animated(make("hasami_oya"), "hasami_slide", 0.3f, "start1", "hasami_slide", 0.6f, "cut1", "hasami_slide", 0.9f, "start2",
            "hasami_slide", 1.2f, "cut2", "hasami_slide", 1.5f, "start3", "hasami_slide", 1.8f, "cut3",
            "hasami_slide", 2.1f, "start4", "hasami_slide", 2.4f, "cut4", "hasami_slide", 2.7f, "endCut").AddComponent<Ke_animation>();
        for (int i = 0; i < 4; i++) { animated(make("ke" + i)); }
        animated(make("tori_oya"), "tori_slide", 2f, "endBird").AddComponent<Tori_animation>();
    }
}
