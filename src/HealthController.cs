/*
 * Drives a car's health bar: Start reuses the scene's HealthTexture object or instantiates the
 * prefab from Resources at 200x20, each untagged trigger contact raises a hit count that shrinks
 * the bar, and OutOfGround contacts set Is_OutOfGround and TempCounting. Awake publishes the
 * instance through the static myScript.
 */
using UnityEngine;
public class HealthController : MonoBehaviour {

	public static HealthController myScript;
	public bool Is_OutOfGround=false;
	public int TempCounting=0;
	//=============================================================

	//======================Private Virables=======================
	private GameObject HealthTextureObj = null;
	private GUITexture HealthTexture = null;
	private  int hitCount=0;
	private float GUIPageWidth = 1280,GUIPageHeight = 800;
	//=============================================================
	void Awake()
	{
		myScript=this;
	}

	void Start () 
	{   
		if(GameObject.Find("HealthTexture") == null)
		{
			HealthTextureObj = Instantiate(Resources.Load("HealthTexture"))as GameObject;
			HealthTexture = HealthTextureObj.guiTexture;
			HealthTexture.transform.position = new Vector3(0,0.8f,2);
			
			GuiTextureSizer(HealthTexture,200,20);
		}
		else
		{
			HealthTextureObj = GameObject.Find("HealthTexture");
			HealthTexture = HealthTextureObj.guiTexture;
		}
	}

	void Update () 
	{
		//Hiding HealthBar When Race Is Completed

	if(Inlevelrank.myScript.Is_LevelDone||hidePause.myScript.Is_PauseClick)
		{
			HealthTextureObj.SetActive(false);
		}

	}
	//Activate Health Bar GuiTexture
	public void OnHealthTex()
	{
		HealthTextureObj.SetActive(true);
	}
	void OnTriggerEnter(Collider col)
	{
		Debug.Log("Hited On Trigger");
		if(col.gameObject.tag=="Untagged")
		{  hitCount++;
			Debug.Log("Hit The car");
			// Checked highest first so one branch applies; hits 1–4 leave the width unchanged, 5–9
			// set 100, 10–14 set 50, and every hit from 15 on sets 0 and sends Rank6 again.
			if(hitCount>=15)
			{ 
				GuiTextureSizer(HealthTexture,0,20);
				GameObject.Find("Rank").SendMessage("Rank6");
			}
			else if(hitCount>=10)
			{
			    GuiTextureSizer(HealthTexture,50,20);
			}
			else if(hitCount>=5)
			{
			    GuiTextureSizer(HealthTexture,100,20);
			}
		}

		if (col.tag == "OutOfGround") 
		{
			Is_OutOfGround=true;
			TempCounting=1;
			print(" Car Triggerd By OutOfGround  ");
		}

	}

	void GuiTextureSizer(GUITexture GUITextureToSize,float GUITextureWidth,float GUITextureHeight)
	{
		// Scales sizes on a 1280x800 reference page to the screen: width 200 on a 1920-pixel-wide
		// screen gives 1920*200/1280 = 300 pixels.
		GUITextureToSize.pixelInset = new Rect(0,0,Screen.width * (GUITextureWidth/GUIPageWidth),
		                                     Screen.height * (GUITextureHeight/GUIPageHeight)
		                                     );
		
	}
}
