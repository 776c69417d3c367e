/// <summary>
/// Game state shared by every scene. Progress, settings, the chosen stage and the page stay for
/// the whole run; initVar resets only the state of one stage.
/// </summary>
public class varMan {

	//settings, saved as "stgs"
	public static int gameLang = 0;
	public static int graphicQuality = 2;
	public static int soundVolume = 9;

	//progress: index n is stage n, saved as "scf"
	public static string clearStageData = new string('0', 37);
	public static bool allOpenMode = false;
	public static bool loadOnce = false;

	//menu
	public static int stageNumber = 0;
	public static int groundNumber = 0;
	public static int curretViewPage = 0;
	public static bool autoOpenMenu = false;
	public static bool gotHint = false;

	//stage: 0 playing, 1 clear, 2 failed
	public static int gameState = 0;
	public static int curretChooseTools = 0;
	public static int toolsRestBomb = 0;
	public static int toolsRestShake = 0;
	public static bool showItemGetAlert = false;
	public static bool isToggle = false;
	public static bool pivotShiftLock = false;
	public static int moveX = 0;
	public static int moveZ = 0;

	public static void initVar () {
		gameState = 0;
		toolsRestBomb = 0;
		toolsRestShake = 0;
		curretChooseTools = 0;
		isToggle = false;
		pivotShiftLock = false;
		showItemGetAlert = false;
		moveX = 0;
		moveZ = 0;
	}
}
