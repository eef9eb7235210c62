// Scene 0, the farm screen: FARM_MANAGER on FARMMENU_UI, the three plots with 20 sectors each, the crop prefabs.
using UnityEngine;

static partial class Scenes
{
	static partial void FarmScreen(MENU_MANAGER menu)
	{
		GameObject ui = Build.Obj("FARMMENU_UI", active: false);
		menu.FARMMENU_UI = ui;
		ui.Add<FARM_MANAGER>(f =>
		{
			f.WARN_SEED = Build.Obj("WARN_SEED", ui, active: false);
			f.WARN_WATER = Build.Obj("WARN_WATER", ui, active: false);
			f.BYED_FARM = Build.Obj("BYED_FARM", ui, active: false);
			f.LOCKED_UI = Build.Obj("LOCKED_UI", ui, active: false);
			f.INFO_UI = Build.Obj("INFO_UI", ui, active: false);
			f.WATER_UI = Shut("WATER_UI", ui);
			f.MINUS_UI = Build.Place<Animator>("MINUS_UI", parent: ui, active: false).gameObject;
			f.FARMCAMERA = menu.FARMCAMERA;
			f.FIELD_1_OBJ = Field(1, 170f, 168f, out f.FIELD_1_SECTORS);
			f.FIELD_2_OBJ = Field(2, 240f, 166f, out f.FIELD_2_SECTORS);
			f.FIELD_3_OBJ = Field(3, 200f, 30f, out f.FIELD_3_SECTORS);
			f.SEED_LOW = Build.Prefab("SEED_LOW", "SEED");
			f.SEED_MED = Build.Prefab("SEED_MED", "SEED");
			f.SEED_HIGH = Build.Prefab("SEED_HIGH", "SEED");
			// SEED_MAX is tagged GEAR, while the other three seeds are tagged SEED.
			f.SEED_MAX = Build.Prefab("SEED_MAX", "GEAR");
			f.SEED_MAX.Add<SF_OFF>();
			f.SEED_OFF = Build.Prefab("SEED_OFF");
			f.SEED_OFF.Add<SF_OFF>();
			// SEED_OFF's collider sits on the SF_OFF_ child, not on the prefab root.
			Build.Obj("SF_OFF_", f.SEED_OFF).Add<BoxCollider>();
		});
	}

	/// <summary>A plot: 20 sectors Fn_S0..Fn_S19 in a 5 by 4 grid, each tappable.</summary>
	static GameObject Field(int n, float x, float z, out GameObject[] sectors)
	{
		GameObject field = Build.Obj("FIELD_" + n);
		sectors = Build.Many(20, i =>
		{
			// Both i % 5 and i / 5 use integers before scaling. For example, i = 7 gives column 2
			// and row 1, so field 1 places it at (178, 32, 172). Each grid spans x to x+16 and z
			// to z+12.
			GameObject sector = Build.Obj("F" + n + "_S" + i, field, "SECTOR").At(x + i % 5 * 4f, 32f, z + i / 5 * 4f);
			// Many passes i as a parameter, so each sector's lambda keeps its own INDEX from 0 to
			// 19, matching its slot in the sectors array.
			sector.Add<SECTOR>(s => { s.INDEX = i; s.FREE = true; });
			sector.Add<BoxCollider>();
			sector.Add<SpriteRenderer>();
			return sector;
		});
		return field;
	}
}
