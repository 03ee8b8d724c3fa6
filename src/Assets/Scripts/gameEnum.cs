/// <summary>
/// Holds string constants, each equal to its own name, used as keys: levels unlocked, score, buses
/// 2 to 5 unlocked and gplusclicked.
/// </summary>
public class gameEnum {
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string Score = "Score";
	public const string Bus2unlocked = "Bus2unlocked";
	public const string Bus3unlocked = "Bus3unlocked";
	public const string Bus4unlocked = "Bus4unlocked";
	public const string Bus5unlocked = "Bus5unlocked";
	public const string gplusclicked = "gplusclicked";
}
