// Scene 5, the driving school: SCHOOL_MANAGER, the taxi, medic and cop lesson panels, the lesson levels
// with their props (PARKING_FINISH, TIME_ADD checkpoints, GUARDs with GUARD_CHECK) and the school cars.
// The 96 lessons (24 of each kind: parking, checkpoint, orientation, guard, in that order) fill the three
// panels 32 apiece: taxi PARKING 0-23 and CHECKPOINT 0-7, medic CHECKPOINT 8-23 and ORIENTIR 0-15, cop
// ORIENTIR 16-23 and GUARD 0-23. The ten orientation landmarks (TIME_ADD, INDEX 0-9) stand in the town for
// every orientation lesson.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	static readonly string[] KINDS = { "PARKING", "CHECKPOINT", "ORIENTIR", "GUARD" };

	static partial void RegisterSchool() { Engine.RegisterScene(5, School); }

	static void School()
	{
		GameObject camera = Build.Camera("RCC_CAMERA").At(0, 50, 0);
		camera.Add<RCC_Camera>();
		camera.Add<FxPro>(f => f.enabled = false);
		SCHOOL_MANAGER school = Build.Obj("SCHOOL_MANAGER").Add<SCHOOL_MANAGER>();
		school.gameObject.Add<AudioSource>();
		school.RCC_CAMERA = camera;
		school.FGX_ = camera.Add<CameraFilterPack_Color_GrayScale>(f => f.enabled = false);
		// The boost flash and the nitro mark of a checkpoint lesson.
		school.CAM_FX2 = Build.Place<SpriteRenderer>("CAM_FX2", parent: camera, active: false).gameObject;
		school.NITRO_AVA = Shut("NITRO_AVA");
		school.TUTORIAL = Build.Obj("TUTORIAL", active: false);
		school.TUTORIAL2 = Build.Obj("TUTORIAL2", active: false);
		school.TUTORIAL3 = Build.Obj("TUTORIAL3", active: false);
		school.TUTORIAL4 = Build.Obj("TUTORIAL4", active: false);
		school.LOADING_SCREEN = Build.Obj("LOADING_SCREEN", active: false);
		school.TAXI_LICENSE_GET_UI = Build.Obj("TAXI_LICENSE_GET_UI", active: false);
		school.MEDIC_LICENSE_GET_UI = Build.Obj("MEDIC_LICENSE_GET_UI", active: false);
		school.COP_LICENSE_GET_UI = Build.Obj("COP_LICENSE_GET_UI", active: false);
		school.SKIP_UI = Build.Obj("SKIP_UI", active: false);
		school.COMPLETE_UI = Build.Obj("COMPLETE_UI", active: false);
		school.PAUSE_UI = Build.Obj("PAUSE_UI", active: false);
		school.PAUSE_UI_MAIN = Build.Obj("PAUSE_UI_MAIN", school.PAUSE_UI);
		school.PAUSE_REAL_QUIT = Build.Obj("PAUSE_REAL_QUIT", school.PAUSE_UI, active: false);
		school.PAUSE_REAL_RESTART = Build.Obj("PAUSE_REAL_RESTART", school.PAUSE_UI, active: false);
		school.NITROS_PREFABS = Build.Prefab("NITROS");
		school.PLAYER_PREFAB = Build.Many(5, i => SchoolCar("SCHOOL_CAR_" + i));

		GameObject canvas = Build.Obj("LEVEL_CANVAS");
		school.TAXI_SCHOOL_UI = Build.Obj("TAXI_SCHOOL_UI", canvas);
		school.MEDIC_SCHOOL_UI = Build.Obj("MEDIC_SCHOOL_UI", canvas);
		school.COP_SCHOOL_UI = Build.Obj("COP_SCHOOL_UI", canvas);
		GameObject[] panels = { school.TAXI_SCHOOL_UI, school.MEDIC_SCHOOL_UI, school.COP_SCHOOL_UI };
		for (int n = 0; n < 96; n++) Lesson(school, canvas, panels[n / 32], n / 24, n % 24);

		school.PARKING_LEVELS = Build.Many(24, i => Level("PARKING", 0, i, 4 + i / 8f, 0, level =>
			Build.Place<PARKING_FINISH>("PARKING_FINISH", parent: level).gameObject.At(level.transform.position.x, 0, level.transform.position.z + 25)));
		school.CHECKPOINT_LEVELS = Build.Many(24, i => Level("CHECKPOINT", 1, i, 3 + i / 8f, 3 + i / 8, level =>
		{
			for (int k = 1; k <= 3 + i / 8; k++) Checkpoint("CHECKPOINT_" + k, level, k, 40 * k);
		}));
		school.ORIENTIR_LEVELS = Build.Many(24, i => Level("ORIENTIR", 2, i, 2, 3 + i / 8));
		GameObject landmarks = Build.Obj("ORIENTIRS");
		for (int k = 0; k < 10; k++) Checkpoint("ORIENTIR_" + k, landmarks, k, 80 * k + 50);
		school.GUARD_LEVELS = Build.Many(24, i => Level("GUARD", 3, i, 3 + i / 8f, 2 + i / 8, level =>
		{
			for (int k = 1; k <= 2 + i / 8; k++)
			{
				Vector3 at = level.transform.position + new Vector3(0, 0, 60 * k);
				GameObject guard = Build.Obj("GUARD_" + k, level).At(at.x, 0, at.z);
				guard.Add<GUARD>(g =>
				{
					g.STATIC = i < 12; g.DYNAMIC = i >= 12;
					g.LEFT = new[] { Lane("LEFT", guard, at.x - 4, at.z) };
					g.CENTER = new[] { Lane("CENTER", guard, at.x, at.z) };
					g.RIGHT = new[] { Lane("RIGHT", guard, at.x + 4, at.z) };
				});
				Build.Place<GUARD_CHECK>("GUARD_CHECK_" + k, c => c.FX = Shut("FX", c.gameObject), guard).gameObject.At(at.x, 0, at.z + 5);
			}
		}));
		SchoolProps();
	}

	/// <summary>A lesson button: the first of each kind has no lock (its unlock key is never written).</summary>
	static void Lesson(SCHOOL_MANAGER school, GameObject canvas, GameObject panel, int kind, int index)
	{
		GameObject button = Build.Obj(KINDS[kind] + "_LESSON_" + index, panel);
		button.Add<Image>();
		button.Add<Button>(b => b.interactable = index == 0);
		button.Add<SCHOOLRACE_>(s =>
		{
			s.TAXI_ = panel == school.TAXI_SCHOOL_UI; s.MEDIC_ = panel == school.MEDIC_SCHOOL_UI; s.COP_ = panel == school.COP_SCHOOL_UI;
			s.PARKING = kind == 0; s.CHECKPOINT = kind == 1; s.ORIENTIR = kind == 2; s.GUARD = kind == 3;
			s.INDEX = index;
			s.MANAGER = school.gameObject;
			s.LEVEL_CANVAS = canvas;
			s.COMPLETE_UI = Build.Obj("DONE", button, active: false);
			if (index > 0) s.CLOSE_UI = Build.Obj("LOCK", button);
			else Engine.LeaveEmpty(s, "CLOSE_UI");
		});
	}

	static GameObject Level(string kind, int row, int index, float time, int need, System.Action<GameObject> props = null)
	{
		GameObject level = Build.Obj(kind + "_LEVEL_" + index, active: false).At(100 * (index % 6), 0, 200 * row + 100 * (index / 6) + 100);
		level.Add<_LEVEL>(l =>
		{
			l.X = level.transform.position.x; l.Z = level.transform.position.z; l.ROT = 90 * (index % 4);
			l.TIME = time; l.NEED_LEVEL_FOR_CHECKPOINT = need;
		});
		props?.Invoke(level);
		return level;
	}

	/// <summary>A checkpoint box; its HUD marker and pass effect are off until the game shows them.</summary>
	static void Checkpoint(string name, GameObject level, int index, float ahead)
	{
		GameObject box = Build.Obj(name, level, "CHEKPOINT").At(level.transform.position.x + ahead / 2, 0, level.transform.position.z + ahead);
		box.Add<TIME_ADD>(t =>
		{
			t.INDEX = index;
			t.HUD = Build.Obj("HUD", box, active: false);
			t.FX = Build.Obj("FX", box, active: false);
		});
	}

	/// <summary>One lane of a guard barrier: red and solid when closed, green and open when open.</summary>
	static GameObject Lane(string name, GameObject guard, float x, float z)
	{
		GameObject lane = Build.Obj(name, guard).At(x, 0, z);
		lane.Add<SpriteRenderer>();
		lane.Add<BoxCollider>();
		return lane;
	}

	static GameObject SchoolCar(string name)
	{
		GameObject car = Build.Prefab(name, "Player");
		car.Add<BoxCollider>();
		car.Add<RCC_CarControllerV3>();
		return car;
	}
}
