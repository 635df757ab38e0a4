// The start: builds the scene's objects, then plays four seconds of frames as the engine would, with hits on the car and a click on the store's first button.
using UnityEngine;

HealthController car = Scene.Race();
Scene.Store();
loadRotater loading = Scene.Loading();
type1Script type1 = Scene.Type1();
Scene.Type2();
Scene.Type3();
Scene.Type4();
Debug.Log("Decal renderers: " + Scene.Decals().CreateDecalsMeshRenderer() + ", " + Scene.SkinnedDecals().CreateSkinnedDecalsMeshRenderer());
Collider rock = new GameObject("Rock").AddComponent<Collider>();

for (int frame = 0; frame < 40; frame++) {
	Engine.Frame(0.1f, frame == 3 ? new Vector3(150, 130, 0) : null);
	if (frame >= 10 && frame < 25) car.gameObject.SendMessage("OnTriggerEnter", rock);
	if (frame % 10 == 9) Debug.Log($"{Time.time:0.0}s: {loading.loadingTxt.text} arrow x {type1.arrowImg.transform.position.x:0.00}, level done {Inlevelrank.myScript.Is_LevelDone}");
}
