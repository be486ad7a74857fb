// One test a job of shared/JOBS.md, each through the scenes as example/ lays them out and through
// typed input: taps at the printed rects.
using UnityEngine;
using Xunit;

/// <summary>
/// Every test starts from new game(), which puts the writable static fields back to their first
/// values (collections come back empty) and opens a session with seed 1. The test then drives it
/// with tap, which finds a button or GUI texture by name on the last printed screen and clicks its
/// centre, or with typed commands such as wait, drag, key, click and press. Assertions read either
/// g.screen, the text from the last "-- scene" header on, or the string a call returns, which holds
/// everything printed during that call.
/// </summary>
public class jobs
{
	[Fact]
	public void menu_navigation_steps_through_the_screens_and_locks_levels()
	{
		var g = new game();
		g.tap("play_btn");
		Assert.Contains("button time_mode_btn", g.screen);
		Assert.Contains("audio Main Camera on, played 1", g.screen);
		g.run("key escape");
		Assert.Contains("button play_btn", g.screen);
		g.taps("play_btn", "compaign_mode_btn");
		// The trailing space counts only open level buttons, since locked ones print as
		// level_btn_lock; a fresh game has one of ten open.
		Assert.Equal(1, game.count(g.screen, "button level_btn "));
		Assert.Equal(9, game.count(g.screen, "button level_btn_lock"));
		g.run("key escape");
		Assert.Contains("button compaign_mode_btn", g.screen);
		// tap cannot hit a locked button, because its pattern wants the name followed only by a
		// ":" suffix, a bracketed note or the rect, and "_lock" is none of these.
		g.taps("compaign_mode_btn", "level_btn");
		Assert.Contains("-- scene 1", g.screen);
		Assert.Contains("You have to kill 2 Bikers", g.screen);
	}

	[Fact]
	public void settings_mute_sound_and_music_and_are_read_back()
	{
		var g = new game();
		g.taps("settings_btn", "sound_btn", "music_btn");
		Assert.Contains("audio Main Camera muted", g.screen);
		Assert.Contains("audio music muted", g.screen);
		g.taps("back_btn", "play_btn", "time_mode_btn");
		Assert.Contains("audio Main Camera muted", g.screen);
		Assert.Contains("audio music muted", g.screen);
		g.taps("touch_to_start", "pause_btn", "home_btn", "settings_btn");
		// The :active suffix shows the saved mute was read back; tap's pattern allows such a
		// suffix, so the next tap still finds the button.
		Assert.Contains("button sound_btn:active", g.screen);
		g.tap("sound_btn");
		Assert.Contains("audio Main Camera on", g.screen);
		Assert.Contains("audio music muted", g.screen);
	}

	[Fact]
	public void store_links_and_the_cross_promotion_panel_open_store_pages()
	{
		var g = new game();
		Assert.Contains("panel advertise_obj", g.screen);
		Assert.Contains("OpenURL: https://store.example/apps/details?id=com.example.sniper.deathmoto.hunter", g.tap("rate_us_btn"));
		Assert.Contains("OpenURL: https://store.example/apps/developer?id=Example+Games", g.tap("more_games_btn"));
		// These two promotion links are reached with the press command, not with a tap at a
		// printed rect.
		Assert.Contains("OpenURL: https://store.example/apps/details?id=com.example.gunshipbattle.gunner", g.run("press onclick_gunship_button"));
		Assert.Contains("OpenURL: https://store.example/apps/details?id=com.example.gunship.gunner.battle3d", g.run("press onclick_best_shooting_game"));
		g.tap("play_btn");
		Assert.DoesNotContain("panel advertise_obj", g.screen);
	}

	[Fact]
	public void share_hands_the_store_link_to_a_mailto_link()
	{
		var g = new game();
		// The store page link is percent-encoded as the mail body, with no recipient.
		Assert.Contains("OpenURL: mailto:?subject=A%20sniper%20game%20to%20try&body=https%3A%2F%2Fstore.example%2Fapps%2Fdetails%3Fid%3Dcom.example.sniper.deathmoto.hunter", g.tap("share_btn"));
	}

	[Fact]
	public void leaderboard_shows_the_best_kills_submitted_at_round_end()
	{
		var g = new game();
		Assert.Contains("Leaderboard: best kills 0", g.tap("leader_board_btn"));
		g.taps("play_btn", "endless_mode_btn", "touch_to_start");
		g.shoot_biker();
		// After the kill, the five further shots are meant to use up the five bullets endless mode
		// lets a player waste; a count of 1 proves the score is submitted once.
		string end = g.taps("gun", "gun", "gun", "gun", "gun");
		Assert.Equal(1, game.count(end, "Leaderboard: score 1 submitted"));
		g.tap("later_btn");
		Assert.Contains("texture game_over_bg", g.screen);
		g.tap("home_btn");
		Assert.Contains("Leaderboard: best kills 1", g.tap("leader_board_btn"));
	}

	[Fact]
	public void close_shows_the_rate_panel_which_quits_from_the_menu_and_stops_prompting_once_rated()
	{
		var g = new game();
		g.tap("close_btn");
		Assert.Contains("button quit_btn", g.screen);
		Assert.DoesNotContain("play_btn", g.screen);
		g.tap("later_btn");
		Assert.Contains("button play_btn", g.screen);
		g.tap("close_btn");
		// From the menu the rate panel offers quit, which logs Application.Quit.
		Assert.Contains("Application.Quit", g.tap("quit_btn"));

		g.taps("later_btn", "play_btn", "endless_mode_btn", "touch_to_start", "gun", "gun", "gun", "gun", "gun");
		Assert.Contains("button rate_btn", g.screen);
		// At a round end the same panel shows rate_btn instead of quit_btn, and restart_btn only
		// appears once the panel is dealt with, here by rating.
		Assert.DoesNotContain("quit_btn", g.screen);
		Assert.DoesNotContain("restart_btn", g.screen);
		Assert.Contains("OpenURL: https://store.example/apps/details?id=com.example.sniper.deathmoto.hunter", g.tap("rate_btn"));
		g.taps("restart_btn", "touch_to_start", "gun", "gun", "gun", "gun", "gun");
		Assert.DoesNotContain("rate_btn", g.screen);
		// Once rated, a round end goes straight to the restart screen without the panel.
		Assert.Contains("button restart_btn", g.screen);
	}

	[Fact]
	public void round_start_screen_tells_the_mission_and_waits_for_the_tap()
	{
		var g = new game();
		g.taps("play_btn", "time_mode_btn");
		// The doubled backslash makes the assertion expect a literal backslash and n in the
		// printed text, not a line break.
		Assert.Contains("You have 1:30 mins \\n kill maximum bikers", g.screen);
		g.run("wait 5");
		Assert.DoesNotContain("biker x", g.screen);
		g.tap("touch_to_start");
		// The clock shows 01:29 at once, not 01:30, so the display drops any partial second.
		Assert.Contains("label time [600,20 160x60] \"01:29\"", g.screen);
		Assert.DoesNotContain("touch_to_start", g.screen);

		g.taps("pause_btn", "home_btn", "play_btn", "endless_mode_btn");
		Assert.Contains("You can only waste 5 Bullets", g.screen);
		g.tap("touch_to_start");
		Assert.DoesNotContain("label time", g.screen);
		Assert.Contains("texture bullet_missed_bg", g.screen);
	}

	[Fact]
	public void timer_counts_down_in_whole_seconds_and_ends_the_round_once()
	{
		var g = new game();
		g.taps("play_btn", "time_mode_btn", "touch_to_start");
		// From 90 s, waiting 29.5 s leaves about 60.5 s, then seven steps of 0.1 s cross the
		// minute: the display must go from 01:00 to 00:59 without ever printing 00:60.
		string half = g.run("wait 29.5", "wait 0.1", "wait 0.1", "wait 0.1", "wait 0.1", "wait 0.1", "wait 0.1", "wait 0.1");
		Assert.Contains("\"00:59\"", half);
		Assert.DoesNotContain(":60\"", half);
		// The remaining 30 s run out inside the first wait; the extra 5 s check that reaching zero
		// submits the score once, not every frame.
		string end = g.run("wait 60", "wait 5");
		g.tap("later_btn");
		Assert.Contains("texture game_over_bg", g.screen);
		Assert.Contains("panel advertise_obj", g.screen);
		Assert.Equal(1, game.count(end, "Leaderboard: score 0 submitted"));
	}

	[Fact]
	public void traffic_drives_two_lanes_opposite_ways_and_frees_the_cap_at_the_far_end()
	{
		var g = new game();
		g.taps("play_btn", "time_mode_btn", "touch_to_start");
		g.run("wait 10");
		Assert.Matches("biker x \\S+ z 560.8 heading \\+x", g.screen);
		Assert.Matches("biker x \\S+ z 565.3 heading -x", g.screen);
		g.run("wait 70");
		Assert.InRange(game.count(g.screen, "biker x"), 1, 16);
		// After 70 s more, the biker count stays between 1 and 16 and no biker is left at x 480.0
		// or 285.0.
		Assert.DoesNotMatch("biker x (480|285).0", g.screen);
	}

	[Fact]
	public void drag_aims_within_limits_and_zoom_steps_between_0_and_3()
	{
		var g = new game();
		g.taps("play_btn", "time_mode_btn", "touch_to_start");
		g.run("wait 1");
		Assert.Contains("camera yaw -170.6 pitch 0.0 fov 60", g.screen);
		g.run("drag 2000 2000", "drag 2000 2000", "drag 2000 2000");
		// Three large drags overshoot, so the aim stops at its limits, yaw -135 and pitch 10, from
		// a start of -170.6 and 0.
		Assert.Contains("camera yaw -135.0 pitch 10.0", g.screen);
		g.taps("zoom_in", "zoom_in", "zoom_in");
		Assert.Contains("fov 15", g.screen);
		g.tap("zoom_in");
		// The field of view moves in steps of 15, 60 to 45 to 30 to 15; a fourth zoom_in stays at
		// 15, and five zoom_outs stop at 60.
		Assert.Contains("fov 15", g.screen);
		g.taps("zoom_out", "zoom_out", "zoom_out", "zoom_out", "zoom_out");
		Assert.Contains("fov 60", g.screen);
	}

	[Fact]
	public void a_shot_kills_the_biker_under_the_crosshair_and_a_miss_costs_a_coin()
	{
		var g = new game();
		g.taps("play_btn", "time_mode_btn", "touch_to_start");
		g.shoot_biker();
		Assert.Contains("label kills [110,20 100x60] \"1\"", g.screen);
		Assert.Contains("label coins [240,10 200x80] \"5\"", g.screen);
		Assert.Matches("guitexture (nice|great|awesome)_shot", g.screen);
		g.run("wait 1.5");
		Assert.DoesNotMatch("guitexture (nice|great|awesome)_shot", g.screen);
		g.tap("gun");
		Assert.Contains("label kills [110,20 100x60] \"1\"", g.screen);
		// A miss leaves the kills alone and costs one coin, 5 down to 4.
		Assert.Contains("label coins [240,10 200x80] \"4\"", g.screen);
	}

	[Fact]
	public void campaign_round_passes_at_its_target_unlocking_the_next_level_and_fails_below_it()
	{
		var g = new game();
		g.taps("play_btn", "compaign_mode_btn", "level_btn", "touch_to_start");
		g.shoot_biker();
		g.shoot_biker();
		g.run("wait 90");
		g.tap("later_btn");
		Assert.Contains("texture game_success_bg", g.screen);
		g.tap("next_btn");
		Assert.Contains("You have to kill 3 Bikers", g.screen);
		g.taps("touch_to_start");
		g.run("wait 90");
		g.tap("later_btn");
		// With no kill, level 2, which asks for 3, fails, yet the level unlocked by the pass stays
		// open, so two buttons count below.
		Assert.Contains("texture game_fail_bg", g.screen);
		g.taps("home_btn", "play_btn", "compaign_mode_btn");
		Assert.Equal(2, game.count(g.screen, "button level_btn "));
	}

	[Fact]
	public void the_last_level_passed_has_no_next_level()
	{
		var g = new game();
		PlayerPrefs.SetInt("levels_unlocked", 10);
		g.taps("play_btn", "time_mode_btn", "touch_to_start", "pause_btn", "home_btn", "play_btn", "compaign_mode_btn");
		// tap would pick the first level_btn on the screen, so the last one is clicked at its
		// coordinates.
		g.run("click 1025 525"); // level 10, the last button
		Assert.Contains("You have to kill 24 Bikers", g.screen);
		g.tap("touch_to_start");
		for (int i = 0; i < 24; i++)
			g.shoot_biker();
		g.run("wait 90");
		g.tap("later_btn");
		Assert.Contains("texture game_success_bg", g.screen);
		Assert.DoesNotContain("next_btn", g.screen);
		Assert.Contains("button home_btn", g.screen);
	}

	[Fact]
	public void pause_freezes_the_round_and_hides_the_gun_until_resumed()
	{
		var g = new game();
		g.taps("play_btn", "time_mode_btn", "touch_to_start", "pause_btn");
		Assert.Contains("texture pause_bg", g.screen);
		Assert.DoesNotContain("guitexture", g.screen);
		string paused = g.screen.Substring(g.screen.IndexOf('\n'));
		g.run("wait 3");
		// Everything below the first line of the screen must be unchanged after 3 s, so the round
		// stands still while paused.
		Assert.Equal(paused, g.screen.Substring(g.screen.IndexOf('\n')));
		g.tap("resume_btn");
		Assert.Contains("guitexture gun", g.screen);
		g.taps("pause_btn", "restart_btn");
		Assert.Contains("button touch_to_start", g.screen);
		g.taps("touch_to_start", "pause_btn", "home_btn");
		Assert.Contains("button play_btn", g.screen);
	}

	[Fact]
	public void ads_show_the_banner_in_the_menu_and_interstitials_with_the_start_app_fallback()
	{
		var g = new game();
		Assert.Matches("AdMob: ad ca-app-pub-0000000000000000/000000000[23] destroyed", g.screen);
		string menu = g.run("wait 1");
		Assert.Contains("banner ca-app-pub-0000000000000000/0000000001 shown at the Bottom", menu);
		Assert.Contains("banner ca-app-pub-0000000000000000/0000000001 hidden", g.taps("play_btn", "time_mode_btn"));
		Assert.Contains("AdMob: interstitial", g.taps("touch_to_start", "pause_btn"));
		string home = g.tap("home_btn");
		// Going home destroys the banner unit's ad and shows the other network's interstitial,
		// while the first network logs no interstitial of its own.
		Assert.Contains("AdMob: ad ca-app-pub-0000000000000000/0000000001 destroyed", home);
		Assert.Contains("StartApp: interstitial shown", home);
		Assert.DoesNotContain("AdMob: interstitial", home);
	}
}
