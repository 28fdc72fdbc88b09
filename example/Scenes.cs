// The host's part: Unity would load these two scenes from the editor's files; here they are built in
// code on the engine stand-in, each object with the inspector values its scripts need. Art and sound
// are blank placeholders: a sprite is a name, a clip a name and a length.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes in code. Register hands the two builders to SceneManager under their names.
/// Each builder creates its scene's objects with the helpers below and fills the public fields that
/// the game's scripts read.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Program loads "menu" by this name at start, and "1" builds the level.
        SceneManager.Register("menu", Menu);
        SceneManager.Register("1", Level);
    }

    /// <summary>
    /// Parent and tag are set before SetActive, so activeInHierarchy is already settled when
    /// components are added. A component added to an object that is inactive, or that sits under an
    /// inactive parent, gets no Awake or OnEnable until the object is shown, because the stub's
    /// Attach wakes components only on active objects.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var obj = new GameObject(name);
        if (tag != null) obj.tag = tag;
        if (parent != null) obj.transform.parent = parent.transform;
        obj.SetActive(active);
        return obj;
    }

    static GameObject[] Objs(string name, int count, GameObject parent)
    {
        // Names are numbered from zero: Objs("pack_tick", 5, panel) makes pack_tick_0 to
        // pack_tick_4, all children of panel.
        return Enumerable.Range(0, count).Select(i => Obj(name + "_" + i, parent)).ToArray();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // The Text sits on its own new child object, so the host's Show prints it under "name
        // reads".
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>An object outside the scene, as a prefab is, for Instantiate to copy.</summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // The constructor has already listed the object in Engine.objects. Taking it out hides it
        // from Find, tag searches, frame messages and the printed screen, while Instantiate can
        // still copy it.
        Engine.objects.Remove(prefab);
        return prefab;
    }

    static Transform Point(string name, float x, float y, float z)
    {
        // Used only for its world position, as a waypoint, a spawn spot or a person's place.
        var point = Obj(name).transform;
        point.position = new Vector3(x, y, z);
        return point;
    }

    static GameObject Person(string name, string tag, float x, float z)
    {
        // People stand at height 0. Each gets an Animator so that scripts can set its bools, which
        // Show prints under "animates".
        var person = Point(name, x, 0, z).gameObject;
        if (tag != null) person.tag = tag;
        person.AddComponent<Animator>();
        return person;
    }

    static void Counter(string name, GameObject parent, show_values.value_type type)
    {
        // The show_values and the Text it is given share one object, so the count shows as that
        // object's text.
        var counter = Obj(name, parent).AddComponent<show_values>();
        counter.type = type;
        counter.text = counter.gameObject.AddComponent<Text>();
    }

    /// <summary>A settings button whose icon shows its saved "yes" or not.</summary>
    static GameObject Icon(string name, GameObject parent, string sprite, bool is_music_button)
    {
        // For example, sprite "sound" gives image_1 "sound_off" and image_2 "sound_on". The Image
        // on the same object is the one whose icon Show prints.
        var button = Obj(name, parent);
        button.AddComponent<Image>();
        var icon = button.AddComponent<sprite_switch>();
        icon.image_1 = new Sprite(sprite + "_off");
        icon.image_2 = new Sprite(sprite + "_on");
        icon.is_music_button = is_music_button;
        return button;
    }

    static popup_scaling Popup(GameObject panel, string button)
    {
        // The curve is a straight line from 0 at time 0 to 1 at time 1, and the scale factors run
        // from half to full. next_obj is a new active child of the panel, named by button.
        var popup = panel.AddComponent<popup_scaling>();
        popup.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        popup.initial_scale_factor = 0.5f;
        popup.final_scale_factor = 1f;
        popup.next_obj = new[] { Obj(button, panel) };
        return popup;
    }

    static void Menu()
    {
        // The camera carries an AudioSource because GameManager1.Click plays its clip through
        // GetComponent<AudioSource>() on its own object.
        var camera = Obj("main_camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<GameManager1>().click = new AudioClip("click", 0.2f);
        Obj("ads", tag: "ads_obj").AddComponent<ads_stand_in>();
        Obj("share").AddComponent<Share>();
        var fader = Obj("fader");
        fader.AddComponent<Animation>();
        fader.AddComponent<fade>().anim_name = "fade_in";

        // main_menu_1 reaches each panel through its fields. Every panel here is made inactive
        // except rate_us_panel, so scripts on those panels wake only when a panel is first shown.
        var menu = Obj("main_menu");
        var m = menu.AddComponent<main_menu_1>();
        // The backdrop is a top-level object and not under main_menu, so hiding main_menu does not
        // hide it.
        m.env_obj = Obj("menu_backdrop", active: false);

        m.main_menu_panel = Obj("main_menu_panel", menu, active: false);
        Counter("coins", m.main_menu_panel, show_values.value_type.coins);
        Counter("medic_packs", m.main_menu_panel, show_values.value_type.medic);
        Counter("air_strikes", m.main_menu_panel, show_values.value_type.airstrike);
        // These texts and the flag sprites below keep one order of six languages, so index i of
        // one matches index i of the other; for example, index 1 is "Welcome" and flag_en.
        Label("welcome", m.main_menu_panel).gameObject.AddComponent<language_changer>().texts =
            new[] { "Bienvenue", "Welcome", "Bienvenido", "Willkommen", "Benvenuto", "أهلا" };
        var flag = Obj("flag", m.main_menu_panel);
        flag.AddComponent<Image>();
        flag.AddComponent<language_changer>().textures = new[] { "fr", "en", "es", "de", "it", "ar" }.Select(n => new Sprite("flag_" + n)).ToArray();

        m.level_selection_panel = Obj("level_selection_panel", menu, active: false);
        Counter("stars", m.level_selection_panel, show_values.value_type.stars);
        var missions = m.level_selection_panel.AddComponent<mission_sel_locking>();
        missions.mission_unlocked = Objs("mission_unlocked", 5, m.level_selection_panel);
        missions.mission_locked = Objs("mission_locked", 5, m.level_selection_panel);
        var levels = Obj("levels_panel", m.level_selection_panel).AddComponent<level_selection_locking>();
        // Each list holds one more object than levels_in_mission, for unlocked and locked alike,
        // numbered from 0.
        levels.unlocked_levels = Objs("level_unlocked", mission_sel_locking.levels_in_mission + 1, levels.gameObject);
        levels.locked_levels = Objs("level_locked", mission_sel_locking.levels_in_mission + 1, levels.gameObject);

        m.loading_panel = Obj("loading_panel", menu, active: false);
        var loading = m.loading_panel.AddComponent<loading_text>();
        // The labels, bar and next_button are all children of loading_panel, so they hide and show
        // with it.
        loading.loading_string = Label("loading_words", m.loading_panel);
        loading.percentage_loaded = Label("percentage", m.loading_panel);
        loading.loading_bar = Obj("loading_bar", m.loading_panel).AddComponent<Image>();
        loading.objs = new[] { Obj("next_button", m.loading_panel) };
        Label("tip", m.loading_panel).gameObject.AddComponent<show_random_texts>().texts =
            new[] { "Aim for the head.", "Mind the wind.", "Save the hostage first." };

        m.setting_menu_panel = Obj("settings_panel", menu, active: false);
        var sensitivity = m.setting_menu_panel.AddComponent<sensitivity_value>();
        sensitivity.sen_slider = Obj("sensitivity_slider", m.setting_menu_panel).AddComponent<Slider>();
        // The slider's new value is dropped here, and on_slider_change is called with no argument
        // on each change.
        sensitivity.sen_slider.onValueChanged = value => sensitivity.on_slider_change();
        // Each array holds one button. The sound icon is built with is_music_button false and the
        // music icon with it true.
        m.settings_sound_btn = new[] { Icon("sound_button", m.setting_menu_panel, "sound", false) };
        m.settings_music_btn = new[] { Icon("music_button", m.setting_menu_panel, "music", true) };

        m.Weapon_Selection = Obj("weapon_selection_panel", menu, active: false);
        m.Weapon_upgrade_panel = Obj("weapon_upgrade_panel", menu, active: false);
        m.adv_panel = Obj("ad_panel", menu, active: false);
        m.share_panel = Obj("share_panel", menu, active: false);
        // The only menu panel created active, so it is up when the menu scene appears.
        m.rate_us_panel = Obj("rate_us_panel", menu);
        m.rate_us_panel.AddComponent<rate_us_panel>();
        Popup(m.rate_us_panel, "rate_us_buttons");
        m.doubled_panel = Obj("doubled_panel", menu, active: false);
        m.doubled_panel.AddComponent<AudioSource>();
        // The panel carries its own AudioSource beside hit_sound. The coin burst is a prefab, so
        // only copies of it enter the scene.
        var doubled = Popup(m.doubled_panel, "doubled_ok_button");
        doubled.is_sound_depended = true;
        doubled.hit_sound = new AudioClip("coins_hit", 0.5f);
        doubled.sound_end_effect = Prefab("coins_burst");

        m.not_enough_panel = Obj("coin_packs_panel", menu, "nec", false);
        var packs = m.not_enough_panel.AddComponent<nec_selection>();
        // Five packs in parallel arrays: index i pairs coins_count[i], buy_prices[i], the labels
        // pack_coins_i and pack_price_i, and pack_tick_i. For example, pack 2 is 600 coins at
        // "$3.99".
        packs.coins_count = new[] { 100, 250, 600, 1500, 4000 };
        packs.buy_prices = new[] { "$0.99", "$1.99", "$3.99", "$7.99", "$14.99" };
        packs.pack_coins_text_fields = Enumerable.Range(0, 5).Select(i => Label("pack_coins_" + i, m.not_enough_panel)).ToArray();
        packs.pack_price_text_fields = Enumerable.Range(0, 5).Select(i => Label("pack_price_" + i, m.not_enough_panel)).ToArray();
        packs.items_active = Objs("pack_tick", 5, m.not_enough_panel);

        m.store_panel = Obj("store_panel", menu, "store", false);
        var store = m.store_panel.AddComponent<nec_selection>();
        // The store reuses nec_selection with empty arrays, so it has no coin packs of its own.
        // Its one entry is the medic pack below, priced 150 for one item.
        store.coins_count = new int[0];
        store.buy_prices = new string[0];
        store.pack_coins_text_fields = store.pack_price_text_fields = new Text[0];
        store.items_active = new GameObject[0];
        var entry = Obj("medic_pack_entry", m.store_panel).AddComponent<purchase_meta>();
        entry.price = 150;
        entry.number_of_items = 1;
        entry.text_label = Label("medic_pack_price", entry.gameObject);
        // Set only after both panels exist, since each needs the ad panel and the main menu panel.
        foreach (var panel in new[] { packs, store })
        {
            panel.adv_panel = m.adv_panel;
            panel.main_menu_panel = m.main_menu_panel;
        }
    }

    static void Level()
    {
        Obj("main_camera", tag: "MainCamera").AddComponent<Camera>();
        var env = Obj("env", tag: "env");
        // fail_view starts hidden under env.
        env.AddComponent<array_start_pos>().cam_obj = Obj("fail_view", env, active: false);
        var gui = Obj("ingame_gui", tag: "ingamegui");
        // game_lost_called shows this panel, which starts hidden under the interface.
        gui.AddComponent<GameManager>().game_lost_panel = Obj("game_lost_panel", gui, active: false);

        var voice = Obj("voice");
        voice.AddComponent<AudioSource>();
        var lines = voice.AddComponent<interactive_sound_player>();
        // Each public AudioClip field of interactive_sound_player gets a one-second clip named
        // after the field, and each AudioClip[] field gets a one-clip array named the same way, so
        // every clip can be told apart by its field's name. Fields of other types keep their
        // defaults.
        foreach (var field in typeof(interactive_sound_player).GetFields())
        {
            if (field.FieldType == typeof(AudioClip)) field.SetValue(lines, new AudioClip(field.Name, 1f));
            if (field.FieldType == typeof(AudioClip[])) field.SetValue(lines, new[] { new AudioClip(field.Name, 1f) });
        }

        // The hostage stands at the origin with its exit 10 units back along z. The two blood
        // prefabs stay outside the scene, with their spots 1 and 0.5 above the ground.
        var hostage = Person("hostage", null, 0, 0).AddComponent<hostage_controller>();
        hostage.run_point = Point("hostage_exit", 0, 0, -10);
        hostage.blood_prefab = Prefab("blood");
        hostage.blood_spwan_pos = Point("blood_spot", 0, 1, 0);
        hostage.start_blood_prefab = Prefab("start_blood");
        hostage.start_blood_pos = Point("start_blood_spot", 0, 0.5f, 0);
        // Tagged "enemy_soldier", with a cover point 10 units further along z.
        Person("enemy_soldier", "enemy_soldier", 1, 1).AddComponent<running_alert>().running_pos = Point("soldier_cover", 1, 0, 11);
        Person("police", "police", -5, 0).AddComponent<police_controller>();
        var civilian = Person("civilian", "civilions", 3, -3);
        // The civilian's Animator starts disabled. Its two walk scripts are the ones that
        // running_alert switches off, according to their own comments.
        civilian.GetComponent<Animator>().enabled = false;
        civilian.AddComponent<gentle_man_walk>();
        civilian.AddComponent<receiver_walk>();
        civilian.AddComponent<running_alert>().running_pos = Point("civilian_shelter", 3, 0, -13);
        var pedestrian = Person("pedestrian", "public", 0, -5);
        var walk = pedestrian.AddComponent<padestarian_moving>();
        // Three points taken in order. run_at_point is given as an object, not as a transform.
        walk.moving_positions = new[] { Point("pedestrian_start", 0, 0, -5), Point("pedestrian_corner", 2, 0, -5), Point("pedestrian_shop", 2, 0, -7) };
        walk.run_at_point = Point("pedestrian_refuge", 12, 0, -7).gameObject;
        pedestrian.AddComponent<padestarian_damage>();
        Person("walker", null, -3, 8).AddComponent<move_toward>().moving_positions =
            new[] { Point("walk_start", -3, 0, 8), Point("walk_turn", -3, 0, 13), Point("walk_end", 2, 0, 13) };

        Obj("player", tag: "Player").AddComponent<MouseLook>();
        // Damage 100 equals enemy_damage's default health of 100. A hit that hands over the full
        // damage leaves 100 - 100 = 0, and since 0 <= 0 the enemy dies at once and is retagged
        // "dead_soldier".
        var gun = Obj("gun", tag: "gun");
        // Starts at 0.4, which reads as 4X by game_data's comment, until fov_radial_slider_value
        // replaces it.
        gun.AddComponent<game_data>().zoom = 0.4f;
        gun.AddComponent<bullet_manager>().bullet_damage_capacity = 100f;
        var enemy = Person("enemy", "enemy", 0, 50);
        enemy.AddComponent<enemy_damage>();
        var bullet = Obj("bullet").AddComponent<simple_bullet_mover>();
        // The bullet is aimed at the enemy's starting place, (0, 0, 50), and at the enemy object
        // itself.
        bullet.set_final_target(enemy.transform.position);
        bullet.set_final_gb(enemy);

        var dial = Obj("zoom_dial").AddComponent<radial_slider_zoom>();
        dial._bar = Obj("zoom_bar", dial.gameObject).AddComponent<Image>();
        // An empty fill. Show prints fills below 1, so the bar appears as "zoom_bar filled: 0".
        dial._bar.fillAmount = 0f;
        dial.button = Obj("zoom_knob", dial.gameObject).AddComponent<RectTransform>();
        var zoom_label = Obj("zoom_label");
        // test writes to a Text on its own object.
        zoom_label.AddComponent<test>().zoom_level_text = zoom_label.AddComponent<Text>();

        var crate = Point("crate", 10, 5, 0).gameObject;
        // The crate starts 5 units up with a Rigidbody, which the engine steps each frame after
        // FixedUpdate. Floater gets a height of 2, damping of 0.05 and a centre half a unit below
        // the crate.
        crate.AddComponent<Rigidbody>();
        var floater = crate.AddComponent<Floater>();
        floater.floatHeight = 2f;
        floater.bounceDamp = 0.05f;
        floater.buoyancyCentreOffset = new Vector3(0, -0.5f, 0);

        Obj("toner").AddComponent<env_component_toner>();
        // Renderers and colliders come in three mixes: both on rock and house, a renderer only on
        // tree, and a collider only on fence.
        foreach (var name in new[] { "rock", "house" })
        {
            var mesh = Obj(name);
            mesh.AddComponent<MeshRenderer>();
            mesh.AddComponent<MeshCollider>();
        }
        Obj("tree").AddComponent<MeshRenderer>();
        Obj("fence").AddComponent<MeshCollider>();
        // The lamp is placed at (6, 0, 1) after being put under street, which stands at (5, 0, 0).
        // remove_parent is on the lamp.
        var lamp = Obj("street_lamp", Point("street", 5, 0, 0).gameObject);
        lamp.transform.position = new Vector3(6, 0, 1);
        lamp.AddComponent<remove_parent>();
    }
}
