/// <summary>
/// Shared state of one run, made on first use and kept across scene loads.
/// </summary>
public class GameManager {

	static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager ();
			}
			return instance;
		}
	}

	/// <summary>
	/// Product chosen on the selection screen: 1 lipstick, 2 blush, 3 eye shadow, 4 nail polish.
	/// </summary>
	public int selBtn;
	public int kitPack;
	public int moldInFridge;
	public int selUnlockCount;
	public bool spoonRect1;
	public bool spoonRect2;
	/// <summary>
	/// Set once the logo has played, so later menu visits skip it.
	/// </summary>
	public bool b_IsFirstTime;
	public bool b_ExitDialogEnable;
}
