// The engine player's part: the two scenes that the scripts expect, built in code with blank
// placeholder art (there are no scene files), as the Unity editor would have laid them out.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class scenes
{
	const string menu_layout = @"
		titleR 340 40 600 160
		play_btnR 540 260 200 90
		settings_btnR 40 680 90 90
		rate_us_btnR 160 680 90 90
		share_btnR 280 680 90 90
		more_game_btnR 1030 680 90 90
		leader_board_btnR 1150 680 90 90
		close_btnR 1170 20 90 90
		back_btnR 40 20 110 90
		time_mode_btnR 190 300 260 200
		endless_mode_btnR 510 300 260 200
		compaign_mode_btnR 830 300 260 200
		loading_labelR 440 360 400 80
		settings_backR 950 140 90 90";

	const string round_layout = @"
		pause_btnR 1170 20 90 90
		pause_bgR 390 150 500 500
		resume_btnR 540 250 200 90
		restart_btnR 540 370 200 90
		home_btnR 540 490 200 90
		game_over_bgR 290 100 700 600
		game_success_bgR 290 100 700 600
		game_fail_bgR 290 100 700 600
		game_final_btnR 380 580 150 90 | 565 580 150 90 | 750 580 150 90
		game_over_textR 640 220 200 60 | 640 290 200 60 | 640 360 200 60 | 640 430 200 60
		level_fail_btns_R 450 580 150 90 | 680 580 150 90
		remaining_timeR 600 20 160 60
		remain_time_bgR 580 10 200 80
		enemy_killedR 110 20 100 60
		bikder_killed_bgR 20 10 200 80
		coins_bgR 240 10 200 80
		bullet_missed_bgR 460 10 100 80";

	const string start_layout = @"
		touch_to_startR 0 0 1280 800
		level_start_des_R 340 300 600 200";

	const string rate_us_layout = @"
		panel_bgR 340 200 600 400
		rate_btnR 400 450 150 80
		later_btnR 565 450 150 80
		quit_btnR 730 450 150 80";

	public static void register()
	{
		Player.scene(0, "menu", menu);
		Player.scene(1, "1", round);
	}

	/// <summary>
	/// Scene 0: the ads object (kept across scenes) first, so that its Start runs before the menu
	/// asks it for an interstitial, and GameManager1 before the AudioPauses that read it.
	/// </summary>
	static void menu()
	{
		GameObject ads = make("ads", "ads_obj");
		ads.AddComponent<GoogleMobileAdsImplement>();
		ads.AddComponent<start_app_ads>();
		ads.AddComponent<leaderboard>();
		make("GameManager1").AddComponent<GameManager1>();
		camera();
		music();
		GameObject menu_obj = make("main_menu");
		main_menu menu_script = add<main_menu>(menu_obj, menu_layout);
		menu_script.level_btnR = Enumerable.Range(0, 11).Select(i => i == 0 ? new Rect() : new Rect(190 + (i - 1) % 5 * 190, 250 + (i - 1) / 5 * 200, 150, 150)).ToArray();
		menu_script.skin = skin();
		menu_script.share_script = menu_obj.AddComponent<Share>();
		menu_script.advertise_obj = advertise();
		menu_script.rate_us_panel_obj = rate_us();
	}

	/// <summary>
	/// Scene "1": the camera's intro swing ends facing the road, where the bikers cross the
	/// crosshair.
	/// </summary>
	static void round()
	{
		make("global_variables").AddComponent<global_variables>();
		GameObject biker = make("biker");
		biker.AddComponent<car_AI>();
		BoxCollider box = biker.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 1.25f, 0);
		box.size = new Vector3(1.5f, 2.5f, 5);
		Player.prefab(biker);
		make("spawner").AddComponent<spawner>().enemy_cars = new[] { biker };

		GameObject cam = camera();
		cam.transform.position = new Vector3(392, 11.85f, 623);
		MouseLook look = cam.AddComponent<MouseLook>();
		look.minimumX = -215;
		look.maximumX = -135;
		look.minimumY = -10;
		look.maximumY = 10;

		GameObject gun_obj = make("gun", "gun");
		Gun gun = gun_obj.AddComponent<Gun>();
		gun.fire_btn = gui_texture(gun_obj, "fire_btn", 1080, 60, 160, 160);
		gun.nice_shot_obj = nice_shot();
		GameObject zoom = make("zoom_btns", "zoom_btns");
		zoom_button(zoom, "zoom_in", ZoomInOut.ButtonType.zoomIn, 220);
		zoom_button(zoom, "zoom_out", ZoomInOut.ButtonType.zoomOut, 80);

		GameObject timer = make("time_controller");
		timer.AddComponent<time_controller>();
		timer.SetActive(false);
		game_mode_controller mode = add<game_mode_controller>(make("game_mode_controller"), start_layout);
		mode.time_controller = timer;
		mode.current_gun_script = gun;
		make("game_status", "game_status").AddComponent<game_status_controller>();
		ingame_gui gui = add<ingame_gui>(make("ingame_gui", "ingame_gui"), round_layout);
		gui.skin = skin();
		gui.advertise_obj = advertise();
		gui.advertise_obj.SetActive(false);
		gui.rate_us_obj = rate_us();
		music();
	}

	static GameObject make(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	/// <summary>
	/// Adds the script and sets its Rect fields from lines of "field x y width height", arrays
	/// with " | " between the entries.
	/// </summary>
	static T add<T>(GameObject go, string layout) where T : Component
	{
		T script = go.AddComponent<T>();
		foreach (string line in layout.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
		{
			string[] parts = line.Split(' ', 2);
			Rect[] rects = parts[1].Split('|')
				.Select(r => r.Trim().Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray())
				.Select(n => new Rect(n[0], n[1], n[2], n[3])).ToArray();
			FieldInfo field = typeof(T).GetField(parts[0]);
			field.SetValue(script, field.FieldType.IsArray ? (object)rects : rects[0]);
		}
		return script;
	}

	static GUISkin skin()
	{
		string[] names = { "kills", "time", "level_number", "loading", "coins", "result", "result_coins" };
		return new GUISkin { customStyles = names.Select(n => new GUIStyle(n)).ToArray() };
	}

	/// <summary>
	/// The main camera with the click sound, muted by its AudioPause when sound is off.
	/// </summary>
	static GameObject camera()
	{
		GameObject cam = make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<AudioPause>();
		cam.AddComponent<click_sound>();
		return cam;
	}

	static void music()
	{
		GameObject music_obj = make("music");
		music_obj.AddComponent<AudioSource>();
		music_obj.AddComponent<AudioPause>().isMusic = true;
	}

	/// <summary>
	/// The cross-promotion panel: the host's UI presses its two buttons (press NAME).
	/// </summary>
	static GameObject advertise()
	{
		GameObject panel = make("advertise_obj");
		panel.AddComponent<test>();
		return panel;
	}

	static GameObject rate_us()
	{
		GameObject panel = make("rate_us_panel");
		add<rate_us_panel>(panel, rate_us_layout);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>
	/// pixelInset counts from the screen's bottom left, as Unity's does.
	/// </summary>
	static GUITexture gui_texture(GameObject go, string texture, float x, float y, float width, float height)
	{
		GUITexture t = go.AddComponent<GUITexture>();
		t.texture = new Texture2D(texture);
		t.pixelInset = new Rect(x, y, width, height);
		return t;
	}

	static void zoom_button(GameObject parent, string name, ZoomInOut.ButtonType type, float y)
	{
		GameObject button = make(name);
		button.transform.parent = parent.transform;
		ZoomInOut zoom = button.AddComponent<ZoomInOut>();
		zoom.guiBtn = gui_texture(button, name, 40, y, 110, 110);
		zoom.btnType = type;
	}

	/// <summary>
	/// The popup prefab: nice_shot turns on one of its children.
	/// </summary>
	static GameObject nice_shot()
	{
		GameObject popup = make("nice_shot");
		popup.AddComponent<nice_shot>().objs = new[] { "nice_shot", "great_shot", "awesome_shot" }.Select(name =>
		{
			GameObject child = make(name);
			child.transform.parent = popup.transform;
			gui_texture(child, name, 440, 500, 400, 100);
			child.SetActive(false);
			return child;
		}).ToArray();
		Player.prefab(popup);
		return popup;
	}
}
