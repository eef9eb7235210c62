// Scene 1's side missions, houses, daily missions and word of the day. The mission points stand under
// each map's 3D points (RACE3D_POINTS_FARM / _CITY, which MISSION_MANAGER also hides as POINTS3D_*): a
// point re-checks itself each time they are shown again, so a finished mission hides at CLOSE_FINISH and
// a level-gated one shows after a level-up. Mission n's course is MISSION_PREFAB[n] (pickups, or the
// drift, air and destroy zones) and its offer text MISSION_UI.MISSIONS[n]. Houses stand in the static
// scenes; the letter prefab is what LETTER spawns for the word of the day.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	static partial void Missions(GameObject game)
	{
		GAME_MANAGER g = game.GetComponent<GAME_MANAGER>();
		MISSION_MANAGER m = game.GetComponent<MISSION_MANAGER>();
		m.POINTS3D_FARM = g.RACE3D_POINTS_FARM;
		m.POINTS3D_CITY = g.RACE3D_POINTS_CITY;
		// INDEX, MONEY, NEED_LEVEL, x, z.
		MissionPoint(g.RACE3D_POINTS_FARM, 0, 300, 0, 330, 620);
		MissionPoint(g.RACE3D_POINTS_FARM, 1, 600, 0, 450, 700);
		MissionPoint(g.RACE3D_POINTS_FARM, 2, 900, 5, 520, 300);
		MissionPoint(g.RACE3D_POINTS_CITY, 3, 400, 0, 360, 700);
		MissionPoint(g.RACE3D_POINTS_CITY, 4, 1200, 10, 620, 820);
		m.MISSION_PREFAB = new[]
		{
			Course(0, 330, 620, ("BOX_1", 0.25f), ("BOX_2", 0.25f), ("BOX_3", 0.25f), ("SPEED_POINT", 0.25f)),
			Course(1, 450, 700, ("DRIFT_ZONE", 0), ("AIR_ZONE", 0), ("DESTROY_ZONE", 0), ("BOX_1", 0.12f)),
			Course(2, 520, 300, ("BOX_1", 0.25f), ("BOX_2", 0.25f), ("BOX_3", 0.25f), ("BOX_4", 0.25f)),
			Course(3, 360, 700, ("BOX_1", 0.5f), ("SPEED_POINT", 0.5f)),
			Course(4, 620, 820, ("DRIFT_ZONE", 0), ("AIR_ZONE", 0), ("DESTROY_ZONE", 0), ("BOX_1", 0.12f)),
		};
		string[] texts = { "COLLECT 3 BOXES AND PASS THE SPEED POINT", "DRIFT, JUMP AND SMASH IN THE ZONES", "COLLECT 4 BOXES",
			"COLLECT THE BOX AND PASS THE SPEED POINT", "DRIFT, JUMP AND SMASH IN THE CITY" };
		// The offer, the HUD bar and the panels below open when the code calls for them.
		g.MISSION_UI = Build.Obj("MISSION_UI", active: false);
		g.MISSION_UI.Add<MISSION_UI>(u => u.MISSIONS = Build.Many(texts.Length, i =>
		{
			GameObject text = Build.Obj("MISSION_TEXT_" + i, g.MISSION_UI);
			text.Add<Text>(t => t.text = texts[i]);
			return text;
		}));
		m.MISSION_UI = Build.Obj("MISSION_PROGRESS_UI", active: false);
		m.MISSION_COMPLETE_UI = Build.Obj("MISSION_COMPLETE_UI", active: false);

		g.HOUSE_BUY_UI = Build.Obj("HOUSE_BUY_UI", active: false);
		g.HOUSE_AWARD_UI = Build.Obj("HOUSE_AWARD_UI", active: false);
		g.HOUSE_AWARD_AVAIBLE = Build.Obj("HOUSE_AWARD_AVAIBLE", g.HOUSE_AWARD_UI, active: false);
		g.HOUSE_AWARD_NOT_AVAIBLE = Build.Obj("HOUSE_AWARD_NOT_AVAIBLE", g.HOUSE_AWARD_UI, active: false);
		g.DAILY_MISSIONS = Build.Obj("DAILY_MISSIONS", active: false);
		g.DPART_COMPLETE = Build.Obj("DPART_COMPLETE", active: false);
		g.DAILY_COMPLETE = Build.Obj("DAILY_COMPLETE", active: false);
		// Each daily mission's complete marks.
		g.DM_1_CMP = Shut("DM_1_CMP"); g.DM_2_CMP = Shut("DM_2_CMP"); g.DM_3_CMP = Shut("DM_3_CMP");
		g.COMPLETE_1_MISSION = Shut("COMPLETE_1_MISSION"); g.COMPLETE_2_MISSION = Shut("COMPLETE_2_MISSION"); g.COMPLETE_3_MISSION = Shut("COMPLETE_3_MISSION");
		g.WORD_OF_DAY_UI = Build.Obj("WORD_OF_DAY_UI", active: false);
		g.FIND_WORD_UI = Build.Obj("FIND_WORD_UI", active: false);
		g.LETTER_OBJ = Pickup<LETTER_CHECK>("LETTER", "LETTER");
	}

	static partial void MissionPoints(bool city)
	{
		if (city)
		{
			House(2, 8000, "APARTMENT", "КВАРТИРА", 380, 640);
			House(3, 40000, "PENTHOUSE", "ПЕНТХАУС", 700, 760);
		}
		else
		{
			House(0, 3000, "FARMHOUSE", "ФЕРМЕРСКИЙ ДОМ", 340, 580);
			House(1, 15000, "VILLA", "ВИЛЛА", 600, 450);
		}
	}

	static void MissionPoint(GameObject points, int index, int money, int level, float x, float z)
	{
		Build.Place<MISSION_TRIGGER>("MISSION_POINT_" + index, t => { t.INDEX = index; t.MONEY = money; t.NEED_LEVEL = level; }, points).gameObject.At(x, 32, z);
	}

	/// <summary>A mission's course: pickups with their progress, and the zones (0.34, 0.2 and 0.34 of their own).</summary>
	static GameObject Course(int index, float x, float z, params (string name, float add)[] pieces)
	{
		GameObject course = Build.Prefab("MISSION_" + index, "MISSION_").At(x, 32, z);
		for (int i = 0; i < pieces.Length; i++)
		{
			(string name, float add) = pieces[i];
			GameObject piece = Build.Obj(name, course).At(x + 30 * (i + 1), 32, z);
			if (name == "DRIFT_ZONE") piece.Add<DRIFT_ZONE>();
			else if (name == "AIR_ZONE") piece.Add<air_zone>();
			else if (name == "DESTROY_ZONE") piece.Add<destoy_zone>();
			else piece.Add<PIKCUP_ITEM>(p => { p.PROGRESS_ADD = add; p.IS_SPEED_POINT = name == "SPEED_POINT"; });
		}
		return course;
	}

	static void House(int id, int cost, string eng, string rus, float x, float z)
	{
		GameObject house = Build.Obj("HOUSE_" + id).At(x, 32, z);
		GameObject box = Build.Obj("CASE", house);
		box.Add<MeshRenderer>();
		house.Add<HOUSE_TRIGGER>(h => { h.ID = id; h.COST = cost; h.NAME_ENG = eng; h.NAME_RUS = rus; h.CASE = box; });
	}
}
