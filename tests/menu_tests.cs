/*
 * Drives the menu scene through its UI messages and checks what each action leaves behind: which
 * panels are shown, which labels read what, which saved preferences change, and what lands in the
 * log, the audio list or the last opened URL. Most tests start the scene with Play.Start,
 * sometimes seeding preferences in the callback passed with it, then send messages by object name
 * and assert on the result. Tests also write statics such as main_menu_1.mission_no,
 * language_changer.language_number, read_date.dev_release and Time.timeScale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class menu_tests
{
    /// <summary>
    /// Every sound the main camera has played, such as the "click" for button presses.
    /// </summary>
    static List<string> Clicks => Play.O("main_camera").GetComponent<AudioSource>().played;

    [Fact]
    public void first_launch_seeds_values_and_shows_the_main_menu_or_the_level_selection_when_asked()
    {
        Play.Start("menu");
        // With nothing saved, the menu is expected to seed 10 coins, 2 air strikes, 2 medic packs
        // and 1 unlocked level, and set both volumes to 0.5.
        Assert.Equal(new[] { 10, 2, 2, 1 }, new[] { "total_coins", "air_strike_count", "medic_pack_count", "levels_unlocked" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(new[] { 0.5f, 0.5f }, new[] { "sound_value", "music_value" }.Select(k => PlayerPrefs.GetFloat(k)));
        Assert.True(Play.Shown("main_menu_panel") && Play.Shown("ad_panel") && !Play.Shown("level_selection_panel"));
        Assert.Equal(new[] { "10", "2", "2" }, new[] { "coins", "air_strikes", "medic_packs" }.Select(Play.Reads));

        // Setting this static before the menu reloads should open the level selection instead of
        // the main menu and clear the flag again.
        GameManager1.make_weapon_selection = true;
        SceneManager.LoadScene("menu");
        Engine.RunFrame();
        Assert.True(Play.Shown("level_selection_panel") && !Play.Shown("main_menu_panel"));
        Assert.False(GameManager1.make_weapon_selection);
    }

    [Fact]
    public void play_opens_the_level_selection_with_the_unlocked_missions()
    {
        Play.Start("menu", () => PlayerPrefs.SetInt("levels_unlocked", 45));
        Play.Send("main_menu", "play_btn_presssed");
        Assert.True(Play.Shown("level_selection_panel") && !Play.Shown("main_menu_panel") && !Play.Shown("ad_panel"));
        Assert.Contains("click", Clicks);
        Assert.Equal("0", Play.Reads("stars"));
        // With 45 levels unlocked, missions 0 to 2 show as unlocked and 3 and 4 as locked; 45
        // reaches into the third mission if each mission covers 20 levels.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i <= 2, Play.Shown("mission_unlocked_" + i));
            Assert.Equal(i > 2, Play.Shown("mission_locked_" + i));
        }
    }

    [Fact]
    public void a_mission_opens_its_unlocked_levels()
    {
        Play.Start("menu", () => PlayerPrefs.SetInt("levels_unlocked", 25));
        // With 25 levels unlocked, mission 0 opens all 20 of its levels, mission 1 opens 5 (levels
        // 21 to 25) and mission 2 opens none; going back after each mission lets the next open the
        // panel again.
        foreach (var (mission, open) in new[] { (0, 20), (1, 5), (2, 0) })
        {
            main_menu_1.mission_no = mission;
            Play.Send("main_menu", "levels_panel_open");
            for (int level = 1; level <= 20; level++)
            {
                Assert.Equal(level <= open, Play.Shown("level_unlocked_" + level));
                Assert.Equal(level > open, Play.Shown("level_locked_" + level));
            }
            Play.Send("main_menu", "back_of_level_selection_pressed");
        }
    }

    [Fact]
    public void a_level_button_loads_scene_1_through_the_loading_screen()
    {
        Play.Start("menu");
        main_menu_1.mission_no = 2;
        Play.Send("main_menu", "level_btn_pressed", 3);
        // Mission 2, button 3 gives level 43, which is 2 × 20 + 3.
        Assert.Equal(43, GameManager.level_no);
        Assert.True(Play.Shown("loading_panel") && !Play.Shown("level_selection_panel"));
        var percentages = new List<string>();
        var words = new HashSet<string>();
        // Frames run until the active scene is no longer "menu", capped at 100 so a load that
        // never finishes fails the assertions below instead of looping forever.
        for (int frame = 0; frame < 100 && SceneManager.GetActiveScene().name == "menu"; frame++)
        {
            percentages.Add(Play.Reads("percentage"));
            words.Add(Play.Reads("loading_words"));
            Engine.RunFrame();
        }
        // Repeated readings and the starting "0%" are dropped, so only the order of distinct
        // values is checked: steps of 11 up to 99%, then "Done".
        Assert.Equal(new[] { "11%", "22%", "33%", "44%", "55%", "66%", "77%", "88%", "99%", "Done" }, percentages.Where(p => p != "0%").Distinct());
        Assert.Superset(new HashSet<string> { "LOADING .", "LOADING ..", "LOADING ..." }, words);
        Assert.Equal("1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void settings_open_save_the_sensitivity_and_show_the_sound_icon()
    {
        Play.Start("menu", () => PlayerPrefs.SetString("Sound", "yes"));
        read_date.dev_release = true;
        Play.Send("main_menu", "setting_btn_pressed");
        Assert.True(Play.Shown("settings_panel") && Play.Shown("ad_panel") && !Play.Shown("main_menu_panel"));
        Assert.Contains("an ad would show here", Play.log.ToString());
        Assert.Equal("sound_on", Play.O("sound_button").GetComponent<Image>().sprite.name);
        Assert.Equal("music_off", Play.O("music_button").GetComponent<Image>().sprite.name);
        var slider = Play.O("sensitivity_slider").GetComponent<Slider>();
        // A slider at 0.75 is expected to save 1.5 both to "sen_value" and to
        // MouseLook.sensitivity; at 0 the saved value is 0.1, not 0.
        slider.value = 0.75f;
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(1.5f, MouseLook.sensitivity);
        slider.value = 0f;
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("sen_value"));
        Play.Send("main_menu", "back_of_setting_pressed");
        Assert.True(Play.Shown("main_menu_panel") && !Play.Shown("settings_panel"));
    }

    [Fact]
    public void exit_opens_sharing_and_closing_quits()
    {
        Play.Start("menu");
        Play.Send("main_menu", "exit");
        Assert.True(Play.Shown("share_panel"));
        Play.Send("main_menu", "share_game");
        Assert.Contains(Uri.EscapeDataString(links.rate_us_link), Application.lastOpenedURL);
        Play.Send("main_menu", "back_of_share_to_main");
        Assert.True(Play.Shown("main_menu_panel") && !Play.Shown("share_panel"));
        Play.Send("main_menu", "close_main_menu_pressed");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void link_buttons_open_their_addresses()
    {
        Play.Start("menu");
        var buttons = new[] { ("rate_us_btn_pressed", links.rate_us_link), ("more_game_pressed", links.more_games_link),
            ("open_more_games1", links.more_games_link1), ("privacy_btn", links.privacy_link), ("fb_btn", links.fb_link) };
        foreach (var (button, link) in buttons)
        {
            Play.Send("main_menu", button);
            Assert.Equal(link, Application.lastOpenedURL);
            Assert.True(Uri.IsWellFormedUriString(link, UriKind.Absolute));
        }
    }

    [Fact]
    public void coin_packs_are_asked_for_unpaid_and_return_to_the_panel_they_came_from()
    {
        Play.Start("menu");
        Play.Send("main_menu", "coins_add_pressed");
        Assert.True(Play.Shown("coin_packs_panel") && !Play.Shown("main_menu_panel") && !Play.Shown("ad_panel"));
        Assert.Equal(new[] { "100", "$0.99", "4000", "$14.99" }, new[] { "pack_coins_0", "pack_price_0", "pack_coins_4", "pack_price_4" }.Select(Play.Reads));
        foreach (var pack in new[] { "one", "two", "three", "fourth", "fifth" }) Play.Send("coin_packs_panel", "buy_coins_pack_" + pack);
        // Each of the five packs logs one "unpaid" entry; splitting on the word gives one more
        // piece than there are matches, hence the minus one. The coin total stays at the seeded
        // 10.
        Assert.Equal(5, Play.log.ToString().Split("unpaid").Length - 1);
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
        Play.Send("coin_packs_panel", "active_item_tick", 2);
        Assert.Equal(new[] { false, false, true, false, false }, Enumerable.Range(0, 5).Select(i => Play.Shown("pack_tick_" + i)));
        Play.Send("coin_packs_panel", "ok_pressed");
        Assert.True(Play.Shown("main_menu_panel") && Play.Shown("ad_panel") && !Play.Shown("coin_packs_panel"));

        // Opening the coin packs from settings must hide settings, and pressing ok must bring
        // settings back, not the main menu.
        Play.Send("main_menu", "setting_btn_pressed");
        Play.Send("main_menu", "coins_add_pressed");
        Assert.False(Play.Shown("settings_panel"));
        Play.Send("coin_packs_panel", "ok_pressed");
        Assert.True(Play.Shown("settings_panel"));
    }

    [Fact]
    public void the_store_returns_to_the_panel_it_was_opened_from()
    {
        Play.Start("menu");
        Play.Send("main_menu", "medi_air_add_pressed");
        Assert.True(Play.Shown("store_panel") && !Play.Shown("ad_panel"));
        Play.Send("store_panel", "ok_pressed");
        Assert.True(Play.Shown("main_menu_panel") && Play.Shown("ad_panel") && !Play.Shown("store_panel"));
        Assert.DoesNotContain("has no receiver", Play.log.ToString());
    }

    [Fact]
    public void a_reward_video_adds_200_coins()
    {
        Play.Start("menu");
        Play.Send("main_menu", "reward_video_add_coins");
        // The seeded 10 coins plus 200 for the video make 210.
        Assert.Equal(210, PlayerPrefs.GetInt("total_coins"));
        Assert.True(Play.Shown("doubled_panel") && !Play.Shown("main_menu_panel"));
        Play.Send("main_menu", "ok_pressed_doubled");
        Assert.True(Play.Shown("main_menu_panel") && !Play.Shown("doubled_panel"));
        Assert.Equal("210", Play.Reads("coins"));
    }

    [Fact]
    public void ads_are_asked_for_and_removing_them_is_unpaid()
    {
        Play.Start("menu");
        Play.Send("main_menu", "show_ads");
        Play.Send("main_menu", "show_ads_dev");
        Play.Send("main_menu", "remove_ads");
        // show_ads and show_ads_dev each log the ad line once; remove_ads logs its own unpaid line
        // instead.
        Assert.Equal(2, Play.log.ToString().Split("an ad would show here").Length - 1);
        Assert.Contains("remove ads unpaid", Play.log.ToString());
    }

    [Fact]
    public void panels_open_and_go_back_to_the_main_menu()
    {
        Play.Start("menu");
        foreach (var (open, back, panel) in new[] { ("weapon_panel_open", "back_of_weapon_to_main", "weapon_selection_panel"),
            ("levels_panel_open", "back_of_level_selection_pressed", "level_selection_panel") })
        {
            Play.Send("main_menu", open);
            Assert.True(Play.Shown(panel) && !Play.Shown("main_menu_panel"));
            Play.Send("main_menu", back);
            Assert.True(Play.Shown("main_menu_panel") && !Play.Shown(panel));
        }
    }

    [Fact]
    public void counters_show_the_saved_values_and_the_sum_of_the_stars()
    {
        Play.Start("menu", () =>
        {
            PlayerPrefs.SetInt("total_coins", 33);
            PlayerPrefs.SetInt("medic_pack_count", 4);
            PlayerPrefs.SetInt("air_strike_count", 7);
            // Each star string has 31 digits. The expected 35 equals the digits after each
            // string's first character: 3, plus thirty ones, plus 2. Counting the leading 9 would
            // give 44.
            PlayerPrefs.SetString("stars_value1", "93" + new string('0', 29));
            PlayerPrefs.SetString("stars_value2", "0" + new string('1', 30));
            PlayerPrefs.SetString("stars_value3", "0" + new string('0', 29) + "2");
        });
        Assert.Equal(new[] { "33", "4", "7" }, new[] { "coins", "medic_packs", "air_strikes" }.Select(Play.Reads));
        Play.Send("main_menu", "levels_panel_open");
        Assert.Equal("35", Play.Reads("stars"));
    }

    [Fact]
    public void rate_us_saves_only_when_rated()
    {
        Play.Start("menu");
        Assert.True(rate_us_panel.is_rate_us);
        Play.Send("rate_us_panel", "close_ingame_pressed");
        Assert.False(Play.Shown("rate_us_panel") || rate_us_panel.is_rate_us);
        Assert.Equal(0, PlayerPrefs.GetInt("rate_us_pressed"));
        foreach (var button in new[] { "rate_us_pressed", "rate_us_ingame_pressed" })
        {
            // The flag is reset before each button so each one is shown to save 1 on its own.
            PlayerPrefs.SetInt("rate_us_pressed", 0);
            Play.O("rate_us_panel").SetActive(true);
            Assert.True(rate_us_panel.is_rate_us);
            Play.Send("rate_us_panel", button);
            Assert.False(Play.Shown("rate_us_panel") || rate_us_panel.is_rate_us);
            Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
        }
    }

    [Fact]
    public void labels_show_the_selected_language_and_arabic_shaped_right_to_left()
    {
        Play.Start("menu");
        Assert.Equal("Welcome", Play.Reads("welcome"));
        Assert.Equal("flag_en", Play.O("flag").GetComponent<Image>().sprite.name);
        language_changer.language_number = 5;
        Play.Send("welcome", "change_runtime");
        // alef with hamza, heh, lam and alef: lam-alef ligature (final), heh initial, alef isolated, reversed.
        Assert.Equal("\uFEFC\uFEEB\uFE83", Play.Reads("welcome"));
        // A fresh start with language 3 saved shows the German label.
        Play.Start("menu", () => PlayerPrefs.SetInt("language_selected", 3));
        Assert.Equal("Willkommen", Play.Reads("welcome"));
    }

    [Fact]
    public void pop_ups_grow_to_full_size_then_show_their_buttons()
    {
        Play.Start("menu");
        var panel = Play.O("rate_us_panel").transform;
        // Right after start the pop-up is still growing, between half and nine tenths of full
        // size, and its buttons stay hidden until it reaches full size.
        Assert.InRange(panel.localScale.x, 0.5f, 0.9f);
        Assert.False(Play.Shown("rate_us_buttons"));
        Play.Wait(1.1f);
        Assert.Equal(1f, panel.localScale.x, 2);
        Assert.True(Play.Shown("rate_us_buttons"));
        Play.O("rate_us_panel").SetActive(false);
        Play.O("rate_us_panel").SetActive(true);
        // Reactivating the panel starts the growth again from 0.5 and hides the buttons.
        Assert.Equal(0.5f, panel.localScale.x);
        Assert.False(Play.Shown("rate_us_buttons"));
        // With time frozen, the buttons are still expected to appear after 0.6 seconds of waiting;
        // the scale is reset to 1 at once so the rest of the test runs at normal speed.
        Time.timeScale = 0f;
        Play.Wait(0.6f);
        Time.timeScale = 1f;
        Assert.True(Play.Shown("rate_us_buttons"));

        var hits = Play.O("doubled_panel").GetComponent<AudioSource>().played;
        Play.Send("main_menu", "reward_video_add_coins");
        // The step is expected to be one frame at 60 fps divided by half a second, about 0.0333,
        // compared to four decimal places.
        Assert.Equal((1 / 60f) / 0.5f, Play.O("doubled_panel").GetComponent<popup_scaling>().incrementStep, 4);
        Play.Send("main_menu", "ok_pressed_doubled");
        Play.Send("main_menu", "reward_video_add_coins");
        // hits is read from the same object throughout, so its entries pile up across openings:
        // one "coins_hit" by the second opening, two after a further 0.1 seconds, and four after a
        // third opening and another short wait.
        Assert.Equal(new[] { "coins_hit" }, hits);
        Play.Wait(0.1f);
        Assert.Equal(new[] { "coins_hit", "coins_hit" }, hits);
        Assert.NotNull(Play.O("coins_burst(Clone)"));
        Play.Send("main_menu", "ok_pressed_doubled");
        Play.Send("main_menu", "reward_video_add_coins");
        Play.Wait(0.1f);
        Assert.Equal(4, hits.Count);

        // With sound volume at 0 the doubled pop-up still grows to full size and shows its ok
        // button, but plays nothing.
        Play.Start("menu", () => PlayerPrefs.SetFloat("sound_value", 0f));
        Play.Send("main_menu", "reward_video_add_coins");
        Play.Wait(1.1f);
        Assert.Equal(1f, Play.O("doubled_panel").transform.localScale.x, 2);
        Assert.True(Play.Shown("doubled_ok_button"));
        Assert.Empty(Play.O("doubled_panel").GetComponent<AudioSource>().played);
    }

    [Fact]
    public void loading_tips_prices_fades_and_clicks()
    {
        // With sound volume at 0, pressing a level button plays no click, and the loading tip
        // shown must be one of the texts listed on the tip object.
        Play.Start("menu", () => PlayerPrefs.SetFloat("sound_value", 0f));
        Play.Send("main_menu", "level_btn_pressed", 1);
        Engine.RunFrame();
        Assert.Contains(Play.Reads("tip"), Play.O("tip").GetComponent<show_random_texts>().texts);
        Assert.Empty(Clicks);
        // A fresh start with default volume, so the click from the settings back button is
        // recorded below.
        Play.Start("menu");
        Play.Send("main_menu", "medi_air_add_pressed");
        // The store lists the medic pack at 150.
        Assert.Equal("150", Play.Reads("medic_pack_price"));
        Play.Send("fader", "fade_in");
        Assert.True(Play.O("fader").GetComponent<Animation>().IsPlaying("fade_in"));
        // Only this back button adds a click here; the store and fader messages before it leave
        // Clicks empty.
        Play.Send("main_menu", "back_of_setting_pressed");
        Assert.Equal(new[] { "click" }, Clicks);
    }
}
