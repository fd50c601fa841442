/*
 * Holds the game's shared state as public static fields grouped by purpose, which scripts read and
 * write directly, with no methods or locking. Because the fields are static, their values last the
 * whole run and carry across scene loads unless some script assigns them.
 */
using UnityEngine;

/// <summary>
/// The game's global values, shared by the scripts and kept across scenes.
/// </summary>
public class G_V_C {
	// settings
	public static int languageNum = 0;
	public static int pingTai = 0;
	/// <summary>
	/// Shuaguai's PlayBgm changes and plays the clip only while this is true.
	/// </summary>
	public static bool isSound = true;
	public static float caozuoLingmingdu = 1;
	public static int AdsMobShow;

	// ship and equipment
	public static GameObject gameObjCharacter;
	public static int characterId = 0;
	public static int equiment1Lv = 1;
	public static int equiment2Lv = 0;
	public static int equiment3Lv = 1;
	public static float CharacterHp = 1;
	public static int reviveNum = 3;
	public static int boomV = 2;
	public static bool isBoom;
	public static bool isShoot;

	// special weapon energy
	public static float skillTime;
	public static float mpTotal;
	public static int mpTotalUp;
	public static int skillTimeFactor;
	public static float skillSpeed = 1;
	public static float skillRate = 2;

	// store items
	public static bool isCitie;
	public static bool isRateUp;
	public static bool isMoveUp;
	public static bool isRecoveryEngine;
	public static bool isDoubleDrop;
	public static bool isComboReward;

	// round
	public static int waveCount = 1;
	/// <summary>
	/// WAVE sets this to 1 plus the number of full passes through the four-wave table: wave index 5
	/// gives 1 + 5 / 4 = 2.
	/// </summary>
	public static int enemyLevel = 1;
	public static int Level = 0;
	public static int bgId;
	public static int DropI = 1;
	public static int DropG = 1;
	public static int scoreLv = 1;
	public static int surScore;
	public static int topScore;
	public static int combo;
	public static int gasV;
	public static int gemOneceV;
	public static int gameTime;
	public static int numFh;
	public static int numZf;

	// statistics
	public static int data_games;
	public static int data_singlegem;
	public static int data_totalgem;
	public static int data_wavetop;
	public static int data_wavetotal;
	public static int data_kills;
	public static int data_killstotal;
	public static int data_deathtotal;
	public static int data_timemax;
	public static int data_timetotal;
}
