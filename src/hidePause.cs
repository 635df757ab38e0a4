/*
 * Sets Is_PauseClick when a left click lands inside this object's enabled GUITexture. Nothing here
 * clears the flag again.
 */
using UnityEngine;

public class hidePause : MonoBehaviour {

	public static hidePause myScript;
	public bool Is_PauseClick=false;

	void Awake()
	{
		myScript=this;
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)&&gameObject.guiTexture.GetScreenRect().Contains(Input.mousePosition)&&gameObject.guiTexture.enabled){
			Is_PauseClick=true;
		}
	}
}
