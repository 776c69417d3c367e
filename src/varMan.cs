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
	public static int stageNumber;
	public static int groundNumber;
	public static int curretViewPage;
	public static bool autoOpenMenu = false;
	public static bool gotHint = false;

	//stage: 0 playing, 1 clear, 2 failed
	public static int gameState;
	public static int curretChooseTools;
	public static int toolsRestBomb;
	public static int toolsRestShake;
	public static bool showItemGetAlert;
	public static bool isToggle;
	public static bool pivotShiftLock;
	public static int moveX;
	public static int moveZ;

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
