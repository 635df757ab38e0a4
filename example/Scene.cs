// The objects that the game's scenes hold, with the project's components and the fields the editor would set.
using UnityEngine;

/// <summary>
/// Creation order here is also update order, because Engine.Frame walks GameObject.all in the order
/// the objects were made.
/// </summary>
public static class Scene {
	public static HealthController Race() {
		// Rank is made first. Its Awake sets Inlevelrank.myScript, which Program and the tests
		// read.
		new GameObject("Rank").AddComponent<Inlevelrank>();
		// hidePause goes on the button's own object because it reads gameObject.guiTexture.
		Button("PauseButton", 0.9f, 0.9f).gameObject.AddComponent<hidePause>();
		return new GameObject("Car").AddComponent<HealthController>();
	}

	public static JStore Store() {
		JStore store = new GameObject("Store").AddComponent<JStore>();
		store.storeObj = store.gameObject;
		store.btn1 = Button("NoAds", 0.11f, 0.15f);
		store.btn2 = Button("UnlockBikes", 0.42f, 0.15f);
		store.btn3 = Button("UnlockBikesLevels", 0.71f, 0.15f);
		return store;
	}

	/// <summary>
	/// The position is a fraction of the screen, and GetScreenRect scales it. At 1280x800, x 0.9
	/// and y 0.9 give a 100x50 rect starting at 1152,720.
	/// </summary>
	static GUITexture Button(string name, float x, float y) {
		GUITexture button = new GameObject(name).AddComponent<GUITexture>();
		button.transform.position = new Vector3(x, y, 1);
		button.pixelInset = new Rect(0, 0, 100, 50);
		return button;
	}

	public static loadRotater Loading() {
		loadRotater loading = new GameObject("Spinner").AddComponent<loadRotater>();
		loading.bg = new GameObject("bg");
		loading.bg.AddComponent<SpriteRenderer>();
		loading.loadingTxt = new GameObject("LoadingText").AddComponent<TextMesh>();
		return loading;
	}

	public static type1Script Type1() {
		type1Script icon = Icon<type1Script>("MoreGamesType1");
		icon.arrowImg = new GameObject("Arrow");
		// 1.08 is the start position that the tests expect arrowInitialPos to restore.
		icon.arrowImg.transform.position = new Vector3(1.08f, 0, 0);
		icon.type1SpirteList = Sprites(4);
		return icon;
	}

	public static type2script Type2() => Icon<type2script>("MoreGamesType2");

	public static type3Script Type3() {
		type3Script icon = Icon<type3Script>("MoreGamesType3");
		icon.transform.position = new Vector3(0, 1, 0);
		icon.type3Spark1 = new GameObject("Spark1");
		icon.type3Spark2 = new GameObject("Spark2");
		icon.MGIcon = new GameObject("MGIcon");
		return icon;
	}

	public static type4Script Type4() {
		type4Script icon = Icon<type4Script>("MoreGamesType4");
		icon.type4SpirteList = Sprites(5);
		return icon;
	}

	/// <summary>
	/// Each icon's SpriteRenderer is on the same object as its script, and the tests read sprite
	/// names from it.
	/// </summary>
	static T Icon<T>(string name) where T : Component, new() {
		GameObject icon = new GameObject(name);
		icon.AddComponent<SpriteRenderer>();
		return icon.AddComponent<T>();
	}

	// Blank placeholders for the icons' art.
	static Sprite[] Sprites(int count) {
		var sprites = new Sprite[count];
		// The numbered names let the tests tell which sprite is showing.
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = "sprite" + i };
		return sprites;
	}

	public static DS_Decals Decals() {
		// All four projector components share one object, which is made before the Decals object.
		GameObject projectors = new GameObject("DecalProjectors");
		projectors.AddComponent<DS_DecalProjectorGroup>();
		projectors.AddComponent<DS_DecalProjector>();
		projectors.AddComponent<DS_SkinnedDecalProjectorGroup>();
		projectors.AddComponent<DS_SkinnedDecalProjector>();
		return new GameObject("Decals").AddComponent<DS_Decals>();
	}

	public static DS_SkinnedDecals SkinnedDecals() => new GameObject("SkinnedDecals").AddComponent<DS_SkinnedDecals>();
}
