/*
 * Checks the project's scripts against the stubs: each test builds objects through Scene, plays
 * 0.1-second frames with Engine.Frame, and asserts on transforms, GUI rects, sprite names,
 * PlayerPrefs and logged text. The constructor resets the static state the stubs keep and sends
 * console output to the log writer. Most tests play a frame first, because Awake and Start run
 * only inside Engine.Frame, and billing answers arrive one frame after the call that asked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time, each from an empty scene.
public class ScriptTests {
	/// <summary>
	/// These product IDs are marked paid by TestBuy, and the tests expect the store to ask billing
	/// for the same IDs.
	/// </summary>
	const string NoAds = "com.daldalor.racingmania3d.noads", Bikes = "com.daldalor.racingmania3d.unlockallbikes", BikesAndLevels = "com.daldalor.racingmania3d.unlockallbikesandlevels";
	readonly StringWriter log = new StringWriter();

	public ScriptTests() {
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		GoogleIABManager.TestReset();
		WebViewTest.ismoreGamesShowing = false;
		Screen.width = 1280;
		Screen.height = 800;
		System.Console.SetOut(log);
	}

	static void Play(int frames) {
		for (int i = 0; i < frames; i++) Engine.Frame(0.1f);
	}
	/// <summary>
	/// Clicks one pixel inside the button's lower-left corner. NoAds at 0.11,0.15 on 1280x800 spans
	/// 140.8 to 240.8 by 120 to 170, so the click lands at 141.8,121.
	/// </summary>
	static void Click(GUITexture button) => Engine.Frame(0.1f, new Vector3(button.GetScreenRect().x + 1, button.GetScreenRect().y + 1, 0));
	/// <summary>
	/// Find skips inactive objects, so tests that hide the bar keep a reference to it first.
	/// </summary>
	static GameObject Bar() => GameObject.Find("HealthTexture(Clone)");
	static List<string> SpriteNames(Component icon, int framesApart) {
		var names = new List<string>();
		// The first name is the sprite shown at the time of the call, and each later name follows
		// one wait.
		for (int i = 0; i < 5; i++, Play(framesApart)) names.Add(icon.gameObject.GetComponent<SpriteRenderer>().sprite.name);
		return names;
	}

	[Fact]
	public void HealthBarAtStart() {
		// This is half the default screen, and the expected width of 100 is half the 200 seen at
		// 1280x800.
		Screen.width = 640;
		Screen.height = 400;
		Scene.Race();
		Play(1);
		Assert.Equal(new Vector3(0, 0.8f, 2), Bar().transform.position);
		Assert.Equal(new Rect(0, 0, 100, 10), Bar().guiTexture.pixelInset);
	}

	[Fact]
	public void HitsShrinkTheBarAtFiveTenAndFifteenThenWreckTheCar() {
		HealthController car = Scene.Race();
		Play(1);
		Collider rock = new GameObject("Rock").AddComponent<Collider>();
		var widths = new List<float>();
		for (int hit = 1; hit <= 15; hit++) {
			Assert.False(Inlevelrank.myScript.Is_LevelDone);
			car.gameObject.SendMessage("OnTriggerEnter", rock);
			widths.Add(Bar().guiTexture.pixelInset.width);
		}
		// The width halves on hits 5 and 10 and reaches 0 on hit 15; only after that hit is the
		// level done.
		Assert.Equal(new float[] { 200, 200, 200, 200, 100, 100, 100, 100, 100, 50, 50, 50, 50, 50, 0 }, widths);
		Assert.True(Inlevelrank.myScript.Is_LevelDone);
	}

	[Fact]
	public void HealthTextureAlreadyInTheSceneIsTheBar() {
		GUITexture bar = new GameObject("HealthTexture").AddComponent<GUITexture>();
		HealthController car = Scene.Race();
		Play(1);
		for (int hit = 1; hit <= 5; hit++) car.gameObject.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Assert.Equal(100, bar.pixelInset.width);
		// The bar is expected to hide during the frame after Rank6, not at the message itself.
		GameObject.Find("Rank").SendMessage("Rank6");
		Play(1);
		Assert.False(bar.gameObject.activeSelf);
	}

	[Fact]
	public void BarHidesOnLevelDoneAndPauseClickAndOnHealthTexShowsIt() {
		HealthController car = Scene.Race();
		Play(1);
		GameObject bar = Bar();
		GameObject.Find("Rank").SendMessage("Rank6");
		Play(1);
		Assert.False(bar.activeSelf);
		Inlevelrank.myScript.Is_LevelDone = false;
		car.OnHealthTex();
		Play(1);
		Assert.True(bar.activeSelf);
		// PauseButton precedes Car in Scene.Race, so in the click's frame hidePause sets
		// Is_PauseClick before the car's Update runs.
		Click(GameObject.Find("PauseButton").guiTexture);
		Assert.False(bar.activeSelf);
	}

	[Fact]
	public void OutOfGroundIsNoHit() {
		HealthController car = Scene.Race();
		Play(1);
		GameObject edge = new GameObject("Edge") { tag = "OutOfGround" };
		// Five entries on the tagged edge are expected to count once and cost no health.
		for (int i = 0; i < 5; i++) car.gameObject.SendMessage("OnTriggerEnter", edge.AddComponent<Collider>());
		Assert.True(car.Is_OutOfGround);
		Assert.Equal(1, car.TempCounting);
		Assert.Equal(200, Bar().guiTexture.pixelInset.width);
	}

	[Fact]
	public void StoreOpensHidingWhatIsBoughtAndRestoresTheInventory() {
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		GoogleIABManager.TestBuy(BikesAndLevels);
		JStore store = Scene.Store();
		// The first frame hides btn1 from the prefs alone. The inventory answer queued during that
		// frame runs only in the second frame.
		Play(1);
		Assert.False(store.btn1.gameObject.activeSelf);
		Assert.True(store.btn3.gameObject.activeSelf);
		Play(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Bike7unlocked"));
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.False(store.btn2.gameObject.activeSelf || store.btn3.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(6, 10, true, true)]
	[InlineData(7, 9, false, true)]
	[InlineData(7, 10, false, false)]
	public void CheckLocksNeedsAllSixBikesThenTenLevels(int lastBike, int levels, bool btn2Shown, bool btn3Shown) {
		// btn2 is expected to be hidden once bikes 2 to 7 are set, and btn3 once 10 levels are set
		// as well.
		for (int bike = 2; bike <= lastBike; bike++) PlayerPrefs.SetInt("Bike" + bike + "unlocked", 1);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levels);
		JStore store = Scene.Store();
		Play(1);
		Assert.Equal(btn2Shown, store.btn2.gameObject.activeSelf);
		Assert.Equal(btn3Shown, store.btn3.gameObject.activeSelf);
	}

	[Fact]
	public void StoreClickUnlocksOnlyWhatBillingAnswersAsPaid() {
		JStore store = Scene.Store();
		Play(2);
		GoogleIABManager.TestBuy(NoAds);
		Click(store.btn2);
		Play(2);
		// With only NoAds paid, buying via btn2 leaves Bike7 at 0, while btn1 ends up hidden.
		Assert.Equal(0, PlayerPrefs.GetInt("Bike7unlocked"));
		Assert.False(store.btn1.gameObject.activeSelf);
		GoogleIABManager.TestBuy(Bikes);
		Click(store.btn2);
		Play(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Bike7unlocked"));
		Assert.False(store.btn2.gameObject.activeSelf);
	}

	[Fact]
	public void PendingPurchaseOrMoreGamesPageBlocksClicks() {
		JStore store = Scene.Store();
		Play(2);
		WebViewTest.ismoreGamesShowing = true;
		Click(store.btn2);
		WebViewTest.ismoreGamesShowing = false;
		Click(store.btn1);
		Click(store.btn2);
		Click(store.btn2);
		// The click made while the more-games page shows and the second of the back-to-back btn2
		// clicks are expected to log nothing. Trim drops carriage returns.
		Assert.Equal(new[] { "Btn Click1", "Btn Click2" }, log.ToString().Split('\n').Where(l => l.StartsWith("Btn Click")).Select(l => l.Trim()));
	}

	[Fact]
	public void ButtonCalculations() {
		guiControl.buttoncalculations(200, 100, 1280, 800);
		Assert.Equal(new[] { 2, 125, 6.4f, 12.8f }, new[] { guiControl.xval, guiControl.xdashval, guiControl.ydashval, guiControl.zval });
	}

	[Fact]
	public void LoadingTextSpinnerAndBgFade() {
		loadRotater loading = Scene.Loading();
		SpriteRenderer bg = loading.bg.GetComponent<SpriteRenderer>();
		Play(11);
		Assert.Equal("Loading..", loading.loadingTxt.text);
		Assert.Equal(0, bg.color.a);
		Play(10);
		Assert.Equal("Loading.", loading.loadingTxt.text);
		Assert.InRange(bg.color.a, 0.4f, 0.6f);
		// The stub's Rotate does not wrap angles, so the spinner reads -63 rather than 297.
		Assert.Equal(-63, loading.transform.eulerAngles.z, 3);
		Play(15);
		Assert.Equal(1, bg.color.a);
	}

	[Fact]
	public void Type1ArrowLoopsAndRestartsAndSpritesTurn() {
		type1Script icon = Scene.Type1();
		Transform arrow = icon.arrowImg.transform;
		Play(7);
		// After 10 frames the arrow is at 0.99, past the 0.9 it reached at frame 7, so its move
		// loops. arrowInitialPos then resets it to 1.08 at once.
		Assert.Equal(0.9f, arrow.position.x, 3);
		Play(3);
		Assert.Equal(0.99f, arrow.position.x, 3);
		icon.arrowInitialPos();
		Assert.Equal(1.08f, arrow.position.x, 3);
		Play(9);
		Assert.Equal(0.99f, arrow.position.x, 3);
		Assert.Equal(new[] { "sprite1", "sprite2", "sprite3", "sprite0", "sprite1" }, SpriteNames(icon, 12));
	}

	[Fact]
	public void Type2FlipsScaleEverySixTenths() {
		type2script icon = Scene.Type2();
		var ys = new List<float>();
		for (int i = 0; i < 3; i++, ys.Add(icon.transform.localScale.y)) Play(6);
		Assert.Equal(new float[] { 0, 1, 0 }, ys);
	}

	[Fact]
	public void Type3PulsesTheIconAndRunsTheSparksAround() {
		type3Script icon = Scene.Type3();
		Transform spark1 = icon.type3Spark1.transform, spark2 = icon.type3Spark2.transform;
		Play(6);
		Assert.Equal(0.7f, icon.MGIcon.transform.localScale.x, 3);
		var path = new List<string>();
		foreach (int frames in new[] { 5, 5, 10, 5 }) {
			Play(frames);
			path.Add($"{spark1.position.x:0.00},{spark1.position.y:0.00} {spark2.position.x:0.00}");
		}
		Assert.Equal(1, icon.MGIcon.transform.localScale.y, 3);
		// The sparks swap sides between the second and third readings while spark1 climbs.
		Assert.Equal(new[] { "-1.18,0.00 1.13", "-1.18,0.58 1.13", "1.13,0.58 -1.18", "1.13,1.35 -1.18" }, path);
	}

	[Fact]
	public void Type4SpritesTurnEveryHalfSecond() {
		type4Script icon = Scene.Type4();
		Play(8);
		// After eight frames sprite1 is showing, and the sprite then steps every five frames,
		// wrapping round to sprite0.
		Assert.Equal(new[] { "sprite1", "sprite2", "sprite3", "sprite4", "sprite0" }, SpriteNames(icon, 5));
	}

	[Fact]
	public void DecalSystemGetsTheProjectsMeshRenderers() {
		// The project's DS_ subclasses supply the renderer types that the stubs' Create methods
		// return.
		Assert.IsType<DS_DecalsMeshRenderer>(Scene.Decals().CreateDecalsMeshRenderer());
		Assert.IsType<DS_SkinnedDecalsMeshRenderer>(Scene.SkinnedDecals().CreateSkinnedDecalsMeshRenderer());
	}
}
