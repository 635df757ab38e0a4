using UnityEngine;

public class Inlevelrank : MonoBehaviour {

	public static Inlevelrank myScript;
	public bool Is_LevelDone=false;

	void Awake()
	{
		myScript=this;
	}
	//Car Is Wrecked: The Race Ends At Rank 6
	void Rank6()
	{
		Is_LevelDone=true;
		Debug.Log("Race Ended At Rank 6");
	}
}
