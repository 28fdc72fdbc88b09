/*
 * Each test launches level 1 with Play.Start, which clears saved values and static flags and loads
 * the menu before the level. It then drives frames with Play.Wait (sixty frames per second
 * waited), button messages and touches, and checks animator bools, distances between named
 * objects, panel visibility and the clip names the voice source has played. A moment in time is
 * checked by waiting to just short of it and then just past it. Where an Equal call is given a
 * precision, xUnit rounds both values to that many decimals.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using Xunit;

public class level_tests
{
    /// <summary>
    /// The list belongs to the AudioSource stub and is never cleared, so it holds every clip name
    /// played since the scene loaded, in order.
    /// </summary>
    static List<string> Voice => Play.O("voice").GetComponent<AudioSource>().played;

    static bool Animates(string name, string state) => Play.O(name).GetComponent<Animator>().GetBool(state);

    /// <summary>
    /// World-space distance, so it still holds if either object sits under a moved parent.
    /// </summary>
    static float Away(string name, string point) => Vector3.Distance(Play.O(name).transform.position, Play.O(point).transform.position);

    [Fact]
    public void a_hostage_left_alone_for_15_seconds_loses_the_mission_once()
    {
        Play.Start("1");
        // 14.9 s and then 0.2 s more bracket the 15-second limit, so the loss must come inside
        // that tenth-of-a-second window either side.
        Play.Wait(14.9f);
        Assert.False(Animates("hostage", "died") || Play.Shown("game_lost_panel"));
        Play.Wait(0.2f);
        Assert.True(Animates("hostage", "died") && Animates("enemy_soldier", "died"));
        Assert.True(Animates("police", "stand") && Animates("civilian", "running") && Animates("pedestrian", "running"));
        Assert.True(Play.Shown("fail_view") && Play.Shown("game_lost_panel"));
        // The 5 further seconds let the fleeing figures reach their refuges, and the exact
        // three-clip list shows that the fail sound was not repeated meanwhile.
        Play.Wait(5f);
        Assert.True(Away("civilian", "civilian_shelter") < 0.01f && Away("pedestrian", "pedestrian_refuge") < 0.01f);
        Assert.Equal(new[] { "fire_sound", "scream_sound", "generic_mission_fail" }, Voice);
    }

    [Fact]
    public void an_alerted_hostage_runs_to_safety_and_its_effects_are_placed()
    {
        Play.Start("1");
        Play.O("hostage").GetComponent<hostage_controller>().is_alert = true;
        // Alerted before the 15 seconds run out, the hostage runs instead of dying, so neither the
        // death nor the loss happens.
        Play.Wait(16f);
        Assert.True(Animates("hostage", "running") && !Animates("hostage", "died"));
        Assert.True(Away("hostage", "hostage_exit") < 0.01f);
        Assert.False(Play.Shown("game_lost_panel"));
        Play.Send("hostage", "blood_effect");
        Play.Send("hostage", "start_view");
        Assert.Equal(new Vector3(0, 1, 0), Play.O("blood(Clone)").transform.position);
        Assert.Equal(new Vector3(0, 0.5f, 0), Play.O("start_blood(Clone)").transform.position);
    }

    [Fact]
    public void the_walker_walks_its_path_argues_and_loses_the_mission_4_seconds_later()
    {
        Play.Start("1");
        Play.O("hostage").GetComponent<hostage_controller>().is_alert = true;
        // Not arguing at 18.5 s but arguing by 20 s, close to walk_end; the panel is still hidden
        // then and shows by 24 s, which is the 4-second delay in the test's name.
        Play.Wait(18.5f);
        Assert.False(Animates("walker", "argu"));
        Play.Wait(1.5f);
        Assert.True(Animates("walker", "argu") && Away("walker", "walk_end") <= 0.2f);
        Assert.False(Play.Shown("game_lost_panel"));
        Play.Wait(4f);
        Assert.True(Play.Shown("game_lost_panel"));
    }

    [Fact]
    public void a_pedestrian_walks_its_points_once_and_runs_only_when_alerted()
    {
        Play.Start("1");
        Play.Wait(1f);
        // One unit from the start after one second, checked to one decimal, fixes the walking
        // speed at about 1 unit per second.
        Assert.Equal(1f, Away("pedestrian", "pedestrian_start"), 1);
        Play.Wait(5f);
        Assert.True(Away("pedestrian", "pedestrian_shop") <= 0.1f && !Animates("pedestrian", "running"));
        Play.O("pedestrian").GetComponent<padestarian_moving>().pad_alert = true;
        Play.Wait(1f);
        Assert.True(Animates("pedestrian", "running"));
        // After one second of running it is 7.5 units from the refuge, checked to one decimal.
        Assert.Equal(7.5f, Away("pedestrian", "pedestrian_refuge"), 1);
    }

    [Fact]
    public void a_shot_pedestrian_dies_alerts_the_soldiers_and_loses_the_mission()
    {
        Play.Start("1");
        Play.Send("pedestrian", "died_actions");
        // The hit disables the walking script and retags the body, and that one message also
        // alerts the soldier and plays the spotted line.
        Assert.False(Play.O("pedestrian").GetComponent<padestarian_moving>().enabled);
        Assert.True(Animates("pedestrian", "died") && Play.O("pedestrian").tag == "dead_soldier");
        Assert.True(Play.O("enemy_soldier").GetComponent<running_alert>().is_alert);
        Assert.Equal(new[] { "you_are_spotted" }, Voice);
        Play.Send("pedestrian", "start_view");
        Assert.True(Play.Shown("fail_view") && Play.Shown("game_lost_panel"));
    }

    [Fact]
    public void alerted_police_stand_and_civilians_stop_walking_and_run()
    {
        Play.Start("1");
        Play.O("police").GetComponent<police_controller>().is_alert = true;
        Play.O("civilian").GetComponent<running_alert>().is_alert = true;
        Play.Wait(1f);
        Assert.True(Animates("police", "stand") && Animates("civilian", "running"));
        Assert.True(Play.O("civilian").GetComponent<Animator>().enabled);
        // Both walking scripts must be off, or they would keep steering the civilian against the
        // run.
        Assert.False(Play.O("civilian").GetComponent<gentle_man_walk>().enabled || Play.O("civilian").GetComponent<receiver_walk>().enabled);
        Assert.Equal(8f, Away("civilian", "civilian_shelter"), 1);
    }

    [Fact]
    public void voice_lines_wait_for_each_other_and_are_silent_at_volume_0()
    {
        Play.Start("1");
        Play.Send("voice", "play_open_fire");
        // Both requests arrive while open_fire is still playing; after 1.1 s only try_again has
        // followed it, and golden_shot has not played even by 2.2 s.
        Play.Send("voice", "play_try_again");
        Play.Send("voice", "play_golden_shot");
        Assert.Equal(new[] { "open_fire" }, Voice);
        Play.Wait(1.1f);
        Assert.Equal(new[] { "open_fire", "try_again" }, Voice);
        Play.Wait(1.1f);
        Play.Send("voice", "play_golden_shot");
        // A count of 1 plays no clip; it only writes the log line checked below.
        Play.Send("voice", "play_mans_left", 1);
        Assert.Equal(new[] { "open_fire", "try_again", "golden_bullet" }, Voice);
        Assert.Contains("check mans left array", Play.log.ToString());
        // At volume 0 both requests add nothing, so the count stays at the 3 clips already played.
        GameManager1.sound_volume = 0f;
        Play.Send("voice", "play_head_shot");
        Play.Send("voice", "play_shoot_for_head");
        GameManager1.sound_volume = 0.5f;
        Assert.Equal(3, Voice.Count);
    }

    [Fact]
    public void the_zoom_dial_turns_with_a_downward_drag_and_holds_its_finger_from_the_look()
    {
        Play.Start("1");
        var dial = Play.O("zoom_dial").GetComponent<radial_slider_zoom>();
        var player = Play.O("player").transform;
        // A zoom of 0.25 fills 25% of a 155-degree arc: 0.25 × 155 / 360 ≈ 0.1076 of a full
        // circle, and the button turns by −0.1076 × 360 = −38.75 degrees.
        var fill = 25f / 100 * 155 / 360;
        Play.O("zoom_dial").GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        Play.Finger(0, TouchPhase.Began, 400);
        Play.Finger(0, TouchPhase.Moved, 300, 0, -100);
        Assert.Equal(fill, dial._bar.fillAmount, 5);
        Assert.Equal(-fill * 360, dial.button.localEulerAngles.z, 4);
        Assert.Equal(0.25f, game_data.Instance.zoom);
        Assert.Equal(47.5f, Camera.main.fieldOfView, 4);
        // The finger held by the dial must not also turn the player.
        Assert.Equal(Vector3.zero, player.localEulerAngles);
        // An upward drag followed by a long downward drag leaves the fill and field of view at the
        // same values.
        Play.Finger(0, TouchPhase.Moved, 500, 0, 200);
        Play.Finger(0, TouchPhase.Moved, 0, 0, -500);
        Assert.Equal(fill, dial._bar.fillAmount, 5);
        Assert.Equal(47.5f, Camera.main.fieldOfView, 4);
        Play.Finger(0, TouchPhase.Ended, 0);
        // Once finger 0 has ended, its moves turn the player again.
        Play.Finger(0, TouchPhase.Moved, 0, 10, 0);
        Assert.NotEqual(Vector3.zero, player.localEulerAngles);

        player.localEulerAngles = Vector3.zero;
        Play.O("zoom_dial").GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        Play.Finger(1, TouchPhase.Began, 400);
        Play.Finger(1, TouchPhase.Moved, 390, 10, 0);
        // The first move right after the press is still taken by the dial; one empty frame later,
        // finger 1 turns the player.
        Assert.Equal(Vector3.zero, player.localEulerAngles);
        Engine.RunFrame();
        Play.Finger(1, TouchPhase.Moved, 380, 10, 0);
        Assert.NotEqual(Vector3.zero, player.localEulerAngles);
        Play.O("zoom_dial").GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        Play.Finger(2, TouchPhase.Began, 200);
        Play.Finger(2, TouchPhase.Moved, 150, 0, -50);
        // Finger 2's drag of 50 leaves the fill where it was.
        Assert.Equal(fill, dial._bar.fillAmount, 5);
    }

    [Fact]
    public void a_moved_touch_turns_the_player_by_its_drag_times_the_sensitivity()
    {
        Play.Start("1");
        MouseLook.sensitivity = 1.5f;
        Play.Finger(3, TouchPhase.Moved, 300, 30, -20);
        // With a drag of (30, −20) and a sensitivity of 1.5, pitch is 20 × 1.5 / 10 = 3 and yaw is
        // 30 × 1.5 / 10 = 4.5; a Began touch with the same drag adds nothing.
        Assert.Equal(new Vector3(3f, 4.5f, 0), Play.O("player").transform.localEulerAngles);
        Play.Finger(3, TouchPhase.Began, 300, 30, -20);
        Assert.Equal(new Vector3(3f, 4.5f, 0), Play.O("player").transform.localEulerAngles);
    }

    [Fact]
    public void a_bullet_flies_to_the_enemy_and_hands_it_the_guns_damage()
    {
        Play.Start("1");
        var bullet = Play.O("bullet").transform;
        // The first frame moves the bullet 1000/60 along z, so it flies at 1000 units per second;
        // a frame at timeScale 0 leaves it where it is.
        Assert.Equal(1000f / 60, bullet.position.z, 3);
        bullet_manager.Instance.bullet_damage_capacity = 30f;
        Time.timeScale = 0f;
        Engine.RunFrame();
        Time.timeScale = 1f;
        Assert.Equal(1000f / 60, bullet.position.z, 3);
        Play.Wait(0.1f);
        Assert.Null(Play.O("bullet"));
        // The 30 damage leaves 70 health; a further 70 then kills the enemy and changes its tag.
        Assert.Equal(70f, Play.O("enemy").GetComponent<enemy_damage>().health);
        Assert.False(Animates("enemy", "died"));
        Play.Send("enemy", "damage_is", 70f);
        Assert.True(Animates("enemy", "died") && Play.O("enemy").tag == "dead_soldier");
        // A bullet sent to a point with nothing there is destroyed too, within 0.1 s.
        new GameObject("stray").AddComponent<simple_bullet_mover>().set_final_target(new Vector3(0, 0, 5));
        Play.Wait(0.1f);
        Assert.Null(Play.O("stray"));
    }

    [Fact]
    public void a_floater_falls_then_settles_where_its_lift_meets_its_weight()
    {
        Play.Start("1");
        var crate = Play.O("crate").transform;
        Play.Wait(0.5f);
        Assert.True(crate.position.y < 5f && Play.O("crate").GetComponent<Rigidbody>().velocity.y < 0);
        var lowest = 5f;
        for (int second = 0; second < 30; second++)
        {
            Play.Wait(1f);
            lowest = System.Math.Min(lowest, crate.position.y);
        }
        // Dropping below 0.4 before resting at 0.5 shows that the crate overshoots and then
        // settles, rather than stopping as soon as it first reaches its resting height.
        Assert.True(lowest < 0.4f);
        Assert.Equal(0.5f, crate.position.y, 2);
    }

    [Fact]
    public void the_scene_is_tidied_at_start()
    {
        Play.Start("1");
        foreach (var renderer in new[] { "rock", "house", "tree" }.Select(n => Play.O(n).GetComponent<MeshRenderer>()))
        {
            Assert.True(renderer.shadowCastingMode == ShadowCastingMode.Off && !renderer.receiveShadows);
        }
        Assert.All(new[] { "rock", "house", "fence" }, n => Assert.Null(Play.O(n).GetComponent<MeshCollider>()));
        // The lamp is unparented and keeps its world position, (6, 0, 1).
        Assert.Null(Play.O("street_lamp").transform.parent);
        Assert.Equal(new Vector3(6, 0, 1), Play.O("street_lamp").transform.position);
    }

    [Fact]
    public void the_zoom_label_shows_the_zoom_at_start()
    {
        Play.Start("1");
        Assert.Equal("4X", Play.Reads("zoom_label"));
    }
}
