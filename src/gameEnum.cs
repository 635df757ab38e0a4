
/// <summary>
/// Holds the PlayerPrefs key for the number of unlocked levels.
/// </summary>
public class gameEnum {
	public const string LevelsUnlocked="LevelsUnlocked";
}
