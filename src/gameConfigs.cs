
/// <summary>
/// Holds the PlayerPrefs key under which the no-ads purchase is recorded.
/// </summary>
public class gameConfigs {
	public const string NoAdsDone="NoAdsDone";
}
