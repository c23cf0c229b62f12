// Builds the game's three scenes in code, as the Unity editor's scene files would hold them, and
// registers them with the player's level loading: 0 opening, 1 menu, 2 level. Placeholder assets
// (textures, fonts, materials, audio clips, animation clips) are made here.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// These numbers are the ones level loading uses; Program starts with 0.
		Player.RegisterLevel(0, Opening);
		Player.RegisterLevel(1, Menu);
		Player.RegisterLevel(2, Level);
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Parenting comes before localPosition, so the offset is taken from the parent: a gun at
	/// (-0.4, 0.3, 0) under Gibson's unrotated body at (0, 1, 0) lands at (-0.4, 1.3, 0).
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Depth is set equal to width, so the 16 by 10 backdrop is also 16 deep; each call makes its
	/// own Material, so no two objects share one.
	/// </summary>
	static Renderer Show(GameObject o, float width, float height, string material)
	{
		Renderer r = o.AddComponent<Renderer>();
		r.size = new Vector3(width, height, width);
		r.sharedMaterial = new Material(material);
		return r;
	}

	/// <summary>
	/// The colour's fourth value is the alpha passed in (1 for fades, 0.5 for logos, titles and
	/// icons), which Screen prints as "alpha 1" or "alpha 0.5".
	/// </summary>
	static GUITexture Picture(GameObject o, string texture, Rect inset, float alpha)
	{
		GUITexture t = o.AddComponent<GUITexture>();
		t.texture = new Texture(texture);
		t.pixelInset = inset;
		t.color = new Color(0.5f, 0.5f, 0.5f, alpha);
		return t;
	}

	static GUIText Words(GameObject o)
	{
		return o.AddComponent<GUIText>();
	}

	static AudioClip[] Clips(params string[] names)
	{
		AudioClip[] clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++)
			clips[i] = new AudioClip(names[i], 0.8f);
		return clips;
	}

	/// <summary>
	/// Registered under its own name, so Play and indexing by that name find it; the clip is
	/// returned so callers can add events or make it the default.
	/// </summary>
	static AnimationClip Clip(Animation a, string name, float length, WrapMode mode)
	{
		AnimationClip c = new AnimationClip(name, length, mode);
		a.AddClip(c, name);
		return c;
	}

	/// <summary>
	/// The stub Animation fires the event when playback crosses its time, calling the named method
	/// on every MonoBehaviour of the object.
	/// </summary>
	static void Event(AnimationClip clip, string function, float time)
	{
		AnimationEvent e = new AnimationEvent();
		e.functionName = function;
		e.time = time;
		clip.AddEvent(e);
	}

	/// <summary>
	/// Only the name is set; the GUI stub shows a label's style name when its text is empty, so
	/// these names can appear in screen output.
	/// </summary>
	static GUIStyle Style(string name)
	{
		GUIStyle s = new GUIStyle();
		s.name = name;
		return s;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main looks for; all three scenes place this camera at (0,
	/// 1, -10).
	/// </summary>
	static void Camera(float y)
	{
		GameObject o = Make("Main Camera", 0, y, -10);
		o.tag = "MainCamera";
		o.AddComponent<Camera>();
	}

	// Three of each, by FontsManager's ids.
	static void Fonts()
	{
		// Index i of all six arrays belongs to font id i, so with length 3 only ids 0 to 2 exist.
		FontsManager f = Make("FontsManager", 0, 0, 0).AddComponent<FontsManager>();
		f.fontsSmall = new Font[3];
		f.fontsMed = new Font[3];
		f.fontsBig = new Font[3];
		f.materialSmall = new Material[3];
		f.materialMed = new Material[3];
		f.materialBig = new Material[3];
		for (int i = 0; i < 3; i++) {
			f.fontsSmall[i] = new Font("small" + i);
			f.fontsMed[i] = new Font("medium" + i);
			f.fontsBig[i] = new Font("big" + i);
			f.materialSmall[i] = new Material("small" + i);
			f.materialMed[i] = new Material("medium" + i);
			f.materialBig[i] = new Material("big" + i);
		}
	}

	// In the order of EffectManager's SFX ids.
	static void Sounds(string music)
	{
		// Thirteen clips, one for each sound effect, at the index its id names.
		Make("EffectManager", 0, 0, 0).AddComponent<EffectManager>().auxAudioClips = Clips("briefing", "shot", "enemyExplosion",
			"impactArmored", "impactDamage", "shotPower", "getItem", "achievement", "itemFreeze", "itemTime", "itemGrenade", "die", "warning");
		Make("MusicManager", 0, 0, 0).AddComponent<MusicManager>().auxAudioClips = Clips(music);
	}

	static GameObject Fade()
	{
		GameObject o = Make("fade", 0, 0, 0);
		// The inset spans the whole screen at the size it has when the scene is built.
		Picture(o, "fade", new Rect(0, 0, Screen.width, Screen.height), 1);
		return o;
	}

	static GUITextControl Loading()
	{
		// GUIText is placed by viewport fraction, so (0.5, 0.5) is the centre of the screen.
		GameObject o = Make("loading", 0.5f, 0.5f, 0);
		Words(o);
		GUITextControl c = o.AddComponent<GUITextControl>();
		c.textID = TextLibrary.TEXT_LOADING;
		return c;
	}

	static void Opening()
	{
		Camera(1);
		Fonts();
		GameObject logo = Make("openingLogo", 0, 0, 0);
		Picture(logo, "openingLogo", new Rect(272, 112, 256, 256), 0.5f);
		// GUITextureCustomized is added after Picture, so the GUITexture it reaches through
		// guiTexture already exists; the logo follows the same order.
		GUITextureCustomized fade = Fade().AddComponent<GUITextureCustomized>();
		fade.fadeSpeed = 0.05f;
		Opening o = Make("Opening", 0, 0, 0).AddComponent<Opening>();
		o.fade = fade;
		o.openingLogo = logo.AddComponent<GUITextureCustomized>();
		// A bare GUIText, without the GUITextControl that Loading() adds in the other two scenes.
		o.loading = Words(Make("loading", 0.5f, 0.5f, 0));
		// Not put on any object; only Opening holds it.
		o.zenravel = new Texture("zenravel");
	}

	static void Menu()
	{
		Camera(1);
		Fonts();
		Sounds("menuMusic");
		MainMenu m = Make("MainMenu", 0, 0, 0).AddComponent<MainMenu>();
		// A plain GUITextureControl set to full screen, where the opening uses the
		// GUITextureCustomized subclass.
		m.fade = Fade().AddComponent<GUITextureControl>();
		m.fade.fadeSpeed = 0.05f;
		m.fade.fullScreen = true;
		m.loading = Loading();
		GameObject background = Make("background", 0, -1.5f, 5);
		Show(background, 16, 10, "background");
		m.background = background.AddComponent<VerticalMovement>();
		m.background.speed = 0.75f;
		m.title = Make("title", 0, 0, 0);
		Picture(m.title, "title", new Rect(200, 300, 400, 120), 0.5f);
		m.subTitle = Make("subTitle", 0, 0, 0);
		Picture(m.subTitle, "subTitle", new Rect(250, 240, 300, 50), 0.5f);
		m.touchScreen = Words(Make("touchScreen", 0.5f, 0.2f, 0));
		GameObject back = Make("buttonBack", 0, 0, 0);
		back.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 64, 64);
		m.buttonBack = back.AddComponent<ButtonCustomized>();
		m.style = Style("menu");
		m.styleClear = Style("clear");
		m.styleButtonExtrasOptions = Style("extras");
		m.styleWindowExtrasMenu = Style("extrasWindow");
	}

	/// <summary>
	/// The one explosion object is shared by all enemies (in both their FX fields), all items and
	/// the projectile.
	/// </summary>
	static GameObject Explosion()
	{
		GameObject o = new GameObject("explosion");
		Show(o, 1, 1, "explosionSheet");
		o.AddComponent<AnimatedTextureUV>();
		Player.MakePrefab(o);
		return o;
	}

	static TextMesh ScoreUp()
	{
		GameObject o = new GameObject("scoreUp");
		// The TextMesh is returned rather than its object, since Enemy and Item take a TextMesh
		// for scoreUp.
		TextMesh t = o.AddComponent<TextMesh>();
		Show(o, 1, 0.4f, "scoreUp");
		o.AddComponent<ScoreUp>();
		Player.MakePrefab(o);
		return t;
	}

	/// <summary>
	/// endured feeds both endured and mass, so the cube at 8 is also eight times as heavy as the
	/// enemies at 1.
	/// </summary>
	static GameObject Enemy(string name, string tag, int layer, int endured, GameObject explosion, TextMesh scoreUp)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.layer = layer;
		Show(o, 0.8f, 0.8f, name);
		// Radius 0.4 is half the 0.8 width, so the sphere just fits the shown square.
		o.AddComponent<SphereCollider>().radius = 0.4f;
		o.AddComponent<Rigidbody>();
		Animation a = o.AddComponent<Animation>();
		// As the default clip, idle starts when the object does and loops; the four open_ clips
		// clamp and hold their last time.
		a.clip = Clip(a, "idle", 1, WrapMode.Loop);
		for (int i = 0; i < 4; i++)
			Clip(a, "open_" + i, 0.3f, WrapMode.ClampForever);
		AnimationClip teleport = Clip(a, "teleport_mod", 0.5f, WrapMode.Once);
		// At 0.5, the clip's whole length: forward playback clamps to the length and the stub
		// fires events up to and including it, so RandomPosition runs as the clip ends.
		Event(teleport, "RandomPosition", 0.5f);
		// The stub fires an event at time 0 only when the time moves down onto 0, as with a
		// negative speed; forward playback from 0 never fires it, since that needs the event time
		// to be above the start.
		Event(teleport, "TeleportIdle", 0);
		Enemy e = o.AddComponent<Enemy>();
		e.FX_Explosion = explosion;
		e.FX_Armored = explosion;
		e.defaultSpeed = 0.8f;
		e.endured = endured;
		e.mass = endured;
		e.scoreUp = scoreUp;
		Player.MakePrefab(o);
		return o;
	}

	// A deep box: the item turns and drifts along z, and the shot stays at z = 0.
	static GameObject Item(string name, string tag, GameObject explosion, TextMesh scoreUp)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.layer = Simulator.LAYER_ITEM;
		Show(o, 0.8f, 0.8f, name);
		o.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 40);
		Item i = o.AddComponent<Item>();
		i.FX_Explosion = explosion;
		// Items get defaultSpeed 2, enemies 0.8.
		i.defaultSpeed = 2;
		i.scoreUp = scoreUp;
		Player.MakePrefab(o);
		return o;
	}

	static GameObject Area(string name, float x, float y, float width, float height)
	{
		GameObject o = Make(name, x, y, 0);
		// The renderer gives the area its size but is disabled, so nothing draws it and Screen
		// lists no line for it.
		Show(o, width, height, name).enabled = false;
		return o;
	}

	static void Level()
	{
		Camera(1);
		// Fully qualified because Camera in this class names its own method; Camera(1) above made
		// the object that Camera.main finds.
		UnityEngine.Camera.main.gameObject.AddComponent<CustomCamera>();
		Fonts();
		Sounds("levelMusic");
		GameObject plane = Make("screenPlane", 0, 0, 0);
		plane.layer = Simulator.LAYER_SCREEN_PLANE;
		BoxCollider planeBox = plane.AddComponent<BoxCollider>();
		planeBox.isTrigger = true;
		planeBox.size = new Vector3(40, 30, 0.1f);
		GameObject scenery = Make("scenery", 0, 1, 5);
		scenery.layer = Simulator.LAYER_SCENERY;
		Show(scenery, 16, 10, "scenery");
		scenery.AddComponent<VerticalMovementOnPlay>();

		Simulator s = Make("Simulator", 0, 0, 0).AddComponent<Simulator>();
		s.fade = Fade().AddComponent<GUITextureControl>();
		s.fade.fadeSpeed = 0.05f;
		s.fade.fullScreen = true;
		s.loading = Loading();
		s.pointLight = Make("pointLight", 0, 3, -3);
		s.pointLight.AddComponent<Light>().intensity = 2.1f;
		s.style = Style("hud");
		s.styleFullGameBanner = Style("fullGameBanner");
		s.skin = new GUISkin();

		// Built first, because the projectile, enemies and items all take these.
		GameObject explosion = Explosion();
		TextMesh scoreUp = ScoreUp();
		Gibson(explosion);

		GameObject projectile = new GameObject("projectile");
		Show(projectile, 0.2f, 0.2f, "projectile");
		projectile.AddComponent<SphereCollider>().radius = 0.1f;
		// A heavy shot: its launch impulse of 1000 gives it 20 units a second.
		projectile.AddComponent<Rigidbody>().mass = 50;
		projectile.AddComponent<Projectile>().effectExplosion = explosion;
		Player.MakePrefab(projectile);
		// The weapon sits at the camera's spot, (0, 1, -10), and keeps the projectile's transform
		// as its prefab.
		Make("weapon", 0, 1, -10).AddComponent<Weapon>().projectilePrefab = projectile.transform;

		EnemyManager enemies = Make("EnemyManager", 0, 0, 0).AddComponent<EnemyManager>();
		enemies.enemyGenerationAreaTop = Area("enemyAreaTop", 0, 7, 12, 1);
		enemies.enemyGenerationAreaBottom = Area("enemyAreaBottom", 0, -5.5f, 12, 1);
		enemies.enemyGenerationAreaLeft = Area("enemyAreaLeft", -10, 1, 1, 8);
		enemies.enemyGenerationAreaRight = Area("enemyAreaRight", 10, 1, 1, 8);
		// capsule stays Untagged, unlike the gyro, cube and teleport; only the cube is on the
		// armored layer, with endured 8.
		enemies.enemyGyro = Enemy("gyro", "e_gyro", Simulator.LAYER_ENEMY, 1, explosion, scoreUp);
		// Added after Enemy() returns, so only the gyro has Rotate.
		enemies.enemyGyro.AddComponent<Rotate>();
		enemies.enemyCapsule = Enemy("capsule", "Untagged", Simulator.LAYER_ENEMY, 1, explosion, scoreUp);
		enemies.enemyCube = Enemy("cube", "e_cube", Simulator.LAYER_ENEMY_ARMORED, 8, explosion, scoreUp);
		enemies.enemyTeleport = Enemy("teleport", "e_tele", Simulator.LAYER_ENEMY, 1, explosion, scoreUp);

		ItemManager items = Make("ItemManager", 0, 0, 0).AddComponent<ItemManager>();
		items.itemGenerationAreaTop = Area("itemArea", 0, 3.5f, 14, 1);
		items.items = new GameObject[] {
			Item("clock", "item_clock", explosion, scoreUp), Item("shot", "item_shot", explosion, scoreUp),
			Item("freeze", "item_freez", explosion, scoreUp), Item("bomb", "item_bomb", explosion, scoreUp) };

		LinksManager links = Make("LinksManager", 0, 0, 0).AddComponent<LinksManager>();
		links.linksOnGame = new Link[5];
		links.linksOnReserve = new Link[1];
		// Six links at one spot: i from 0 to 4 fill linksOnGame, and i = 5 becomes
		// linksOnReserve[0].
		for (int i = 0; i < 6; i++) {
			GameObject link = Make("link" + i, -7.5f, 0, 2);
			Show(link, 1, 3.11f, "link");
			if (i < 5)
				links.linksOnGame[i] = link.AddComponent<Link>();
			else
				links.linksOnReserve[0] = link.AddComponent<Link>();
		}
	}

	static void Gibson(GameObject explosion)
	{
		GameObject o = Make("Gibson", 0, 1, 0);
		Show(o, 1, 2, "gibson");
		o.AddComponent<SphereCollider>().radius = 0.5f;
		LineRenderer line = o.AddComponent<LineRenderer>();
		line.size = Vector3.zero;
		foreach (string gun in new string[] { "gun", "gun2" }) {
			// Both guns share the offset (-0.4, 0.3, 0); each holds a model and a flash at x -0.3
			// from the gun, named shotFlash or shotFlash2.
			GameObject g = Child(o, gun, -0.4f, 0.3f, 0);
			Show(Child(g, gun + "Model", 0, 0, 0), 0.4f, 0.2f, gun);
			Show(Child(g, gun == "gun" ? "shotFlash" : "shotFlash2", -0.3f, 0, 0), 0.3f, 0.3f, "flash");
		}
		Animation a = o.AddComponent<Animation>();
		foreach (string name in new string[] { "idle", "pull_out", "aim_-67", "aim_-22", "aim_0", "aim_22", "aim_67", "turn_zenith", "turn_180_mod", "die" })
			Clip(a, name, name == "idle" ? 1 : 0.3f, name == "idle" ? WrapMode.Loop : WrapMode.Once);
		foreach (string angle in new string[] { "-90", "-67", "-45", "-22", "0", "22", "45", "67", "90" })
			Event(Clip(a, "shot_" + angle, 0.3f, WrapMode.Once), "ShotFlash", 0.05f);
		Gibson gibson = o.AddComponent<Gibson>();
		// Empty children 0.5 and 0.3 above Gibson's origin; only their transforms are kept.
		gibson.eyes = Child(o, "eyes", 0, 0.5f, 0).transform;
		gibson.aimOrigin = Child(o, "aimOrigin", 0, 0.3f, 0).transform;
		gibson.shotPowerTexture = Picture(Make("shotPower", 0, 0, 0), "shotPowerIcon", new Rect(10, 400, 64, 64), 0.5f);
		gibson.shotPowerText = Words(Make("shotPowerText", 0.1f, 0.85f, 0));
		// The emitter is a separate object at Gibson's position, not a child.
		gibson.particlesCab = Make("particlesCab", 0, 1, 0).AddComponent<ParticleEmitter>();
		GameObject wave = new GameObject("FX_wave");
		Show(wave, 4, 4, "wave");
		Player.MakePrefab(wave);
		gibson.FX_wave = wave;
		// Behind the scene at z 8, with the same 2.1 intensity as the level's point light.
		gibson.bgLight = Make("bgLight", 0, 1, 8).AddComponent<Light>();
		gibson.bgLight.intensity = 2.1f;
	}
}
