// Scene 0's garage screens: the driver shop, upgrades, tuning, race seasons and achievements. Each
// panel starts inactive, so the MENU_MANAGER button that opens it runs its OnEnable.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	static readonly int[] STAGE_COST = { 0, 500, 1000, 2000, 4000 };
	static readonly int[] STAGE_GEAR = { 0, 5, 10, 20, 30 };
	static readonly int[] STAGE_LEVEL = { 0, 0, 5, 10, 15 };

	static partial void GarageScreens(MENU_MANAGER menu)
	{
		DRIVER_MENU driver = Build.Place<DRIVER_MENU>("DRIVERMENU_UI", d => d.CHARACTERS = menu.CHARACTERS, active: false);
		driver.gameObject.Add<AudioSource>();
		driver.BUYCHAR_UI = Build.Obj("BUYCHAR_UI", driver.gameObject, active: false);
		// Set for the driver shown once it appears: its info, level popup, buttons, lock and price or bought mark.
		GameObject d = driver.gameObject;
		driver.CHARACTER_INFO = Shut("CHARACTER_INFO", d); driver.NEED_LVL_POPUP = Shut("NEED_LVL_POPUP", d);
		driver.UNLOCK_BUTTON = Build.Place<Button>("UNLOCK_BUTTON", b => b.interactable = false, d, active: false).gameObject;
		driver.UNLOCK_BUTTON.Add<Image>();
		driver.CURRENT_BUTTON = Shut("CURRENT_BUTTON", d); driver.SELECT_BUTTON = Shut("SELECT_BUTTON", d); driver.ZAMOK_IMAGE = Shut("ZAMOK_IMAGE", d);
		driver.COST_OBJ = Shut("COST_OBJ", d); driver.BUYED_OBJ = Shut("BUYED_OBJ", d);
		menu.DRIVERMENU_UI = driver.gameObject;

		// Each category panel holds its stages 0..4; the price texts are the screen's own.
		UPGRADE_MENU upgrade = Build.Place<UPGRADE_MENU>("UPGRADEMENU_UI", active: false);
		upgrade.COST_TXT = Build.Obj("COST_TXT", upgrade.gameObject).Add<Text>();
		upgrade.GEAR_TXT = Build.Obj("GEAR_TXT", upgrade.gameObject).Add<Text>();
		// The chosen stage's buy button (greyed unless it can be bought) with its lock, the confirmation,
		// a category's info panel and the last stage's complete mark.
		upgrade.BUY_BUTTON = Build.Place<Button>("BUY_BUTTON", b => b.interactable = false, upgrade.gameObject, active: false).gameObject;
		upgrade.BUY_BUTTON.Add<Image>();
		upgrade.ZAMOK = Shut("ZAMOK", upgrade.gameObject); upgrade.BUY_UI = Shut("BUY_UI", upgrade.gameObject);
		upgrade.INFO_UI = Shut("INFO_UI", upgrade.gameObject); upgrade.COMPLETE_OBJ = Shut("COMPLETE_OBJ", upgrade.gameObject);
		upgrade.ENGINES_MENU = Stages(upgrade, "ENGINE", u => u.ENGINE = true);
		upgrade.TIRES_MENU = Stages(upgrade, "TIRES", u => u.TIRES = true);
		upgrade.TRANS_MENU = Stages(upgrade, "TRANS", u => u.TRANS = true);
		upgrade.BRAKES_MENU = Stages(upgrade, "BRAKES", u => u.BRAKES = true);
		upgrade.NITRO_MENU = Stages(upgrade, "NITRO", u => u.NITRO = true);
		upgrade.SUSPENSION_MENU = Stages(upgrade, "SUSP", u => u.SUSP = true);
		upgrade.WEIGHT_MENU = Stages(upgrade, "WEIGHT", u => u.WEIGHT = true);
		menu.UPGRADEMENU_UI = upgrade.gameObject;

		// A part button's CHANGE_ argument is the car it comes from (INDEX, owned to unlock it);
		// INDEX2 is the part code that CHANGE_ sets for that car.
		TUNING_MENU tuning = Build.Place<TUNING_MENU>("TUNINGMENU_UI", active: false);
		tuning.FRONT_MENU = Parts(tuning, "FRONT", new[] { 0, 1, 2, 3, 4, 6, 7 }, new[] { 0, 1, 2, 3, 4, 5, 6 }, t => t.IS_FRONT = true, out tuning.FRONT_BUTTONS);
		tuning.BACK_MENU = Parts(tuning, "BACK", new[] { 0, 1, 2, 3, 5, 6, 7 }, new[] { 0, 1, 2, 3, 4, 5, 6 }, t => t.IS_BACK = true, out tuning.BACK_BUTTONS);
		tuning.MIDDLE_MENU = Parts(tuning, "MIDDLE", new[] { 0, 1, 2, 4, 5, 6, 7 }, new[] { 0, 1, 2, 3, 4, 5, 6 }, t => t.IS_MIDDLE = true, out tuning.MIDDLE_BUTTONS);
		tuning.WHEELS_MENU = Parts(tuning, "WHEELS", new[] { 0, 1, 2, 4, 5 }, new[] { 0, 1, 4, 3, 2 }, t => t.IS_WHEELS = true, out tuning.WHEELS_BUTTONS);
		// The camber, colour and plate pages, and the colour one's preview.
		tuning.CAMBER_MENU = Shut("CAMBER_MENU", tuning.gameObject); tuning.COLORS_MENU = Shut("COLORS_MENU", tuning.gameObject);
		tuning.PLATE_MENU = Shut("PLATE_MENU", tuning.gameObject); tuning.TO_COLOR_OBJ = Shut("TO_COLOR_OBJ", tuning.gameObject);
		menu.TUNINGMENU_UI = tuning.gameObject;

		// Six seasons (levels 0, 10 ... 50); the 83 races and 62 traffic races spread over them in
		// order; seasons 2, 4 and 6 are in the city.
		RACE_MENU races = Build.Place<RACE_MENU>("RACEMENU_UI", active: false);
		races.SEASONS = Build.Many(6, s => Build.Obj("SEASON_" + (s + 1), races.gameObject, active: false));
		for (int i = 0; i < 83; i++) Race(races.SEASONS, i * 6 / 83, "RACE_", i, false);
		for (int i = 0; i < 62; i++) Race(races.SEASONS, i * 6 / 62, "RACE_TRAFFIC", i, true);
		// Shown instead of a season the player's level does not reach.
		races.NEED_LEVEL = Shut("NEED_LEVEL", races.gameObject);
		menu.RACEMENU_UI = races.gameObject;

		TARGETS_MENU targets = Build.Place<TARGETS_MENU>("TARGETS_UI", active: false);
		targets.END_GAME = Build.Obj("END_GAME", targets.gameObject, active: false);
		menu.TARGETS_UI = targets.gameObject;
	}

	static GameObject Stages(UPGRADE_MENU upgrade, string part, System.Action<CHECK_UPGRADE_ITEM> flag)
	{
		GameObject panel = Build.Obj(part + "_MENU", upgrade.gameObject, active: false);
		for (int s = 0; s < 5; s++)
			Build.Place<CHECK_UPGRADE_ITEM>(part + "_" + s, u =>
			{
				flag(u);
				u.STADIA = s; u.COST = STAGE_COST[s]; u.GEAR = STAGE_GEAR[s]; u.NEED_LEVEL = STAGE_LEVEL[s];
				u.COST_TXT = upgrade.COST_TXT; u.GEAR_TXT = upgrade.GEAR_TXT;
			}, panel);
		return panel;
	}

	static GameObject Parts(TUNING_MENU tuning, string part, int[] car, int[] code, System.Action<TUNING_ITEM_CHECK> flag, out GameObject[] buttons)
	{
		GameObject panel = Build.Obj(part + "_MENU", tuning.gameObject, active: false);
		buttons = Build.Many(car.Length, i => Build.Place<TUNING_ITEM_CHECK>(part + "_" + car[i], t =>
		{
			flag(t);
			t.INDEX = car[i]; t.INDEX2 = code[i];
		}, panel).gameObject);
		return panel;
	}

	static void Race(GameObject[] seasons, int season, string key, int index, bool traffic)
	{
		GameObject button = Build.Obj(key + index, seasons[season]);
		button.Add<Image>();
		button.Add<RACE_>(r => { r.INDEX = index; r._TRAFFIC_RACE = traffic; r.CITY = season % 2 == 1; r.FARM = season % 2 == 0; r.COMPLETE_ = Shut("COMPLETE_", button); });
	}
}
