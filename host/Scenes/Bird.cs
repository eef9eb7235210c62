// Scene 7, the bird mini-game: VILLY_MANAGMENT, the bird riding the moving camera, and the props it spawns.
using UnityEngine;

static partial class Scenes
{
	/// <summary>
	/// Bird is passed to Engine.RegisterScene under scene number 7 and is not called here.
	/// </summary>
	static partial void RegisterBird()
	{
		Engine.RegisterScene(7, Bird);
	}

	static void Bird()
	{
		GameObject camera = Build.Camera("CAMERA").At(0, 30, 296);
		camera.transform.rotation = Quaternion.Euler(0, 180, 0);
		camera.Add<BoxCollider>();
		camera.Add<CAMERA_MOVE>();
		VILLY_MANAGMENT villy = Build.Place<VILLY_MANAGMENT>("VILLY_MANAGMENT");
		villy.gameObject.Add<AudioSource>(music => music.enabled = false);
		// The grayscale filter starts with _Fade at 0, and VILLY_MANAGMENT keeps it as GRAY.
		villy.GRAY = camera.Add<CameraFilterPack_Color_GrayScale>(gray => gray._Fade = 0);
		villy.BIRD = Build.Obj("BIRD", camera, "Player");
		villy.BIRD_ANIM = villy.BIRD.Add<Animator>();
		villy.BIRD.Add<AudioSource>();
		villy.BIRD.Add<BoxCollider>();
		villy.TUTORIAL = Build.Obj("TUTORIAL", active: false);
		villy.START_OBJ = Build.Obj("START_OBJ", active: false);
		villy.FINISH_UI = Build.Obj("FINISH_UI", active: false);
		// NEW_REC sits under FINISH_UI, which starts inactive, so it cannot appear until FINISH_UI
		// is shown.
		villy.NEW_REC = Shut("NEW_REC", villy.FINISH_UI);
		villy.PAUSE_UI = Build.Obj("PAUSE_UI", active: false);
		villy.RESTART_UI = Build.Obj("RESTART_UI", active: false);
		villy.QUIT_UI = Build.Obj("QUIT_UI", active: false);
		villy.COINS_PREFAB = Build.Prefab("COINS");
		// At sets the world position, so the five coins lie 3 units apart along x: COIN_1 at 0 and
		// COIN_5 at -12.
		for (int i = 0; i < 5; i++) Build.Obj("COIN_" + (i + 1), villy.COINS_PREFAB, "COIN2").At(-3 * i, 0, 0).Add<COLLECT_>();
		villy.RING_PREFAB = Build.Prefab("RING");
		villy.RING_PREFAB.transform.localScale = new Vector3(100, 100, 7.5f);
		villy.RING_PREFAB.Add<RING_>();
		villy.AIRPLANE_PREFAB = Build.Many(2, i => Airplane("AIRPLANE_" + (i + 1)));
		villy.BOMB_PREFAB = Build.Prefab("BOMB");
		villy.BOMB_PREFAB.Add<BIRD_COLLIDER>(bomb => bomb.BOMB = true);
		villy.CAR_PREFAB = Build.Many(3, i => Build.Prefab("CAR_" + (i + 1)).Add<CAR_MOVE>().gameObject);
		villy.MAP_PREFAB = Build.Many(3, i => Build.Prefab("MAP_" + (i + 1)).Add<NEXT_TILE>().gameObject);
		// The scene's own MAP tile is separate from the three MAP_ prefabs that NEXT_TILE holds.
		Build.Place<NEXT_TILE>("MAP").gameObject.At(0, -6.885864f, 409.68f);
		BirdProps();
	}

	/// <summary>An airplane prefab: it flies by itself; its body is the collider that hurts the bird.</summary>
	static GameObject Airplane(string name)
	{
		GameObject airplane = Build.Prefab(name);
		airplane.Add<AIRPLANE_MOVE>();
		// The collider and BIRD_COLLIDER go on the BODY child, not on the airplane root that
		// carries AIRPLANE_MOVE.
		GameObject body = Build.Obj("BODY", airplane);
		body.Add<BoxCollider>();
		body.Add<BIRD_COLLIDER>(hit => hit.DAMAGED = true);
		return airplane;
	}
}
