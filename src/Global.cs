using UnityEngine;
using System;

public class Global : MonoBehaviour
{
	public const string APP_ID = "com.dragon.SpeedNight";

	public const int FRAME_RATE = 30;
	public const string DEFAULT_PLAYER_NAME = "Player1";
	public const float SRC_WIDTH = 768f;
	public const float SRC_HEIGHT = 1280f;
	/// <summary>
	/// These must stay exactly half of SRC_WIDTH and SRC_HEIGHT: 768 / 2 = 384 and 1280 / 2 = 640.
	/// </summary>
	public const float HALF_SRC_WIDTH = 384f;
	public const float HALF_SRC_HEIGHT = 640f;

	// swf
	public const string RES_ROOT = "swf/Res.swf:";
    public const string GAMEUI_ROOT = "swf/GameUI.swf:";
	public const string GAMEDLG_ROOT = "swf/GameDlg.swf:";

	public enum AU_MAIN
	{
		menuSound,
		click
	}

	public enum AU_GAME
	{
		collision,
		click,
		turn,
		coins,
		bg1,
		bg2,
		hurt,
		run,
		start,
		passcar
	}

	//road half size
	public const float ROAD_HALF_SIZE = 6.5f;

	// max player car number
	public const int MAX_CAR_NUM = 4;

	// max car life
	public const int MAX_CAR_LIFE = 4;
	public const int MAX_ALARM_TIMES = 3;

	// Magnet action time
	public const float MAGNET_DURATION = 16f;
	/// <summary>
	/// The warning starts 3 seconds before the magnet ends: 16 - 13 = 3.
	/// </summary>
	public const float MAGNET_DISAPPEAR_WARNNING = 13f;

	public const float BRAKE_INTERVAL = 5f;

	// God action time
	public const float GOD_DURATION = 10f;
	/// <summary>
	/// The same 3-second warning applies here: 10 - 7 = 3.
	/// </summary>
	public const float GOD_DISAPPEAR_WARNNING = 7f;

	public const int COIN = 5;
	public const int REVIVAL_COST_COIN = 10;
	public const int TOP_SCORE_CNT = 5;
	public const int SCORE_ADD_DELTA = 2;
	public const int SCORE_EACH_COIN = 20;
	public const int RUN_SPEED_PER_SEC = 90;
	public const int MAX_RANK_SIZE = 20;
	// item direction to front warnning distance
	public const float WARNNING_LINE = 2f;

	// max random distance of coin
	public const float COIN_MOVE_DISTANCE = 30f;

	// Level Variable
	public static readonly string[] SCENE_NAME = {"scenes/scene1", "scenes/scene2", "scenes/scene3", "scenes/scene4"};
	/// <summary>
	/// Static initializers run in the order written, so SCENE_NAME must stay declared above this
	/// line. Otherwise this reads a null array and type initialization fails.
	/// </summary>
	public static readonly int MAX_SCENE_NUM = SCENE_NAME.Length;

	public const int MAX_SCENE_LOOP = 8;
	/// <summary>
	/// This must not exceed MAX_SCENE_LOOP.
	/// </summary>
	public const int MIN_SCENE_LOOP = 2;

	public const int P_EFFECT = 100;
	public const int P_CAR = 200;
	public const int P_ITEM = 300;
	public const int P_SCENE = 400;

	/// <summary>
	/// Entries follow the ITEM_* order: 30 coins and one each of magnet, god, life and obstacle.
	/// </summary>
	public static readonly int[] P_SIZE_ITEM = {30, 1, 1, 1, 1};
	public const int P_SIZE_SCENE = 2;
	public const int P_SIZE_CAR = 2;

	/// <summary>
	/// These indices address P_SIZE_ITEM, GENERATE_ITEM_RATE and ITEM_NAME, so all three must keep
	/// this order and have exactly five entries.
	/// </summary>
	public const int ITEM_COIN = 0;
	public const int ITEM_MAGNET = 1;
	public const int ITEM_GOD = 2;
	public const int ITEM_LIFE = 3;
	public const int ITEM_OBSTACLE = 4;

	// max x random
	public static readonly float[] RANDOM_OBJ_POSX = { -5, 0, 5 };
	// generate item distance
	public const int GENERATE_ITEM_DIS = 500;
	// generate item timeStep
	public static readonly float[] GENERATE_ITEM_TIMESETP = { 2, 5 };
	// item generate rate
	public static readonly float[] GENERATE_ITEM_RATE = { 0.5f, 0.65f, 0.75f, 0.8f, 1 };
	// item key name
	public static readonly string[] ITEM_NAME = { "Item/Coin", "Item/Magnet", "Item/Hiding", "Item/Life", "Item/Obstacle" };
	// item position of attention
	public static readonly Vector3[] ATTENTION_SPRITE_POSITION = { new Vector3(-160, 0, 0), new Vector3(0, 0, 0), new Vector3(160, 0, 0) };
	// schedule notify begin time
	public static readonly long SCHEDULE_NOTIFY_BEGIN_TIME = 8 * 3600;
	// schedule notify duration time
	public static readonly long SCHEDULE_NOTIFY_DURATION_TIME = 24 * 3600 * 1000;
	// schedule notify duration title
	public static readonly string SCHEDULE_NOTIFY_DURATION_TITLE = string.Empty;
	// schedule notifty duration description
	public static readonly string SCHEDULE_NOTIFY_DURATION_DESC = "Come on! Experience the journey of speed!";
	// max car turn angle
	public const float MAX_CAR_TURN_ANGLE = 3.5f;
	public const int CAR_PLAYER = 100;


	/// <summary>
	/// These values follow the order of NPC_CAR_NAME. POLICE_CAR_TYPE 5 is one past them, which is
	/// why NPC_CAR_MASS and NPC_CAR_DRAG carry a sixth entry.
	/// </summary>
	public const int CAR_BLUE = 0;
	public const int CAR_GREEN = 1;
	public const int CAR_OIL = 2;
	public const int CAR_PIKA = 3;
	public const int CAR_YELLOW = 4;

	public const int POLICE_CAR_TYPE = 5;
	public const string POLICE_CAR = "Car/PoliceCar";

	// police action timeStep
	public const float POLICE_ACTIVE_INTERVAL = 10;
	// police keep chase time
	public const float MIN_KEEP_CHASE_TIME = 2;
	/// <summary>
	/// This must not be below MIN_KEEP_CHASE_TIME.
	/// </summary>
	public const float MAX_KEEP_CHASE_TIME = 4;

	// max npc car num
	public const int MAX_NPCCAR_ON_SCENE = 15;
	// min npc car num
	public const int MIN_NPCCAR_ON_SCENE = 7;

	// generate npc car distance
	public const int GENERATE_NPCCAR_DIS = 100;
	// generate npc timeStep
	public const float GENERATE_NPCCAR_INTERVAL = 1;

	// max speed
	public const float MAX_SPEED = 180;
	// max acc
	public const float MAX_ACC = 20;
	// max handle
	public const float MAX_HANDLE = 5;
	// my car life
	public static readonly int[] CAR_LIFE = { 1, 2, 3, 4 };
	// my car price
	public static readonly int[] CAR_PRICE = { 2500, 7500, 50000, 200000 };
	// my care mass
	public static readonly float[] MY_CAR_MASS = { 3f, 4f, 5f, 8f};
	// my care drag
	public static readonly float[] MY_CAR_DRAG = { 3f, 4f, 4f, 4f};

	// screen width
	public const float SCREEN_ORIGIN_W = 854;
	// screen height
	public const float SCREEN_ORIGIN_H = 480;

	//my car speed at first
	public static readonly Vector3 START_CAR_SPEED = new Vector3(0, 0, 35);
	// our car acceleration
	public static readonly Vector3[] CAR_ACCS = { new Vector3(0, 0, 6), new Vector3(0, 0, 8), new Vector3(0, 0, 9), new Vector3(0, 0, 10) };
	// our speedUp delay time
	public static readonly int SPEED_UP_DELAY_TIME = 45;
	// our speedUp num
	public static readonly int SPEED_UP_NUM = 5;
	// our speedUp
	public static readonly float SPEED_UP_ADD = 5;
	// max car speed
	public static readonly float[] MAX_CAR_SPEED = { 95, 105, 115, 125 };
	// max car handle
	public static float[] CAR_HANDLE = { 1, 1.5f, 2, 2.5f};
	// my car speed rate
	public static readonly float[] SPEED_RATE = { MAX_SPEED / MAX_CAR_SPEED[0], MAX_SPEED / MAX_CAR_SPEED[1], MAX_SPEED / MAX_CAR_SPEED[2], MAX_SPEED / MAX_CAR_SPEED[3] };

	public enum CarRange
	{
		S,
		A,
		B,
		C,
		D
	}

	[Serializable]
	public struct CarPrice
	{
		public PriceType priceType;
		public float price;
	}

	public static CarRange[] CAR_RANGE = new CarRange[] { };

	public enum PriceType {
		Gold,
		Diamond,
		Money,
		Other,
	}

	// npc car mass
	public static readonly float[] NPC_CAR_MASS = { 2f, 3f, 10f, 3f, 3f, 3f };
	// npc car drag
	public static readonly float[] NPC_CAR_DRAG = { 2f, 3f, 4f, 3f, 3f, 4f };
	// npc car speed
	public static readonly float[] NPC_CAR_SPEED = { START_CAR_SPEED.z * 0.6f, START_CAR_SPEED.z * 1.2f };
	// npc car space
	public static readonly float[] NPC_CAR_SPACE = { 30, 200 };
	// npc car alarm distance
	public static readonly float NPC_CAR_ALARM_DIS = 6;
	// prefab name
	public static readonly string[] NPC_CAR_NAME = { "Car/Car_Blue", "Car/Car_Green", "Car/Car_Oil", "Car/Car_Pika", "Car/Car_Yellow" };
	// total car type
	public static readonly int NPC_CAR_TYPE = NPC_CAR_NAME.Length;

	// game pause
	public static bool m_gamePause = false;
	// score multiple
	public static int m_scoreMultiFactor = 1;
	// game score
	public static float m_score = 0;
	// game distance
	public static float m_distance = 0;
	// magnet state
	public static bool isShowMagnet = false;
	// god state
	public static bool isShowGod = false;
	// nitro
	public const float TOTAL_NITRO = 100;
	public const float NITRO_REDUCE = 10;
	public const float NITRO_INCREASE = 3;
	public const float MIN_NITRO_LIMIT = 10;

	// add npc car
	public const float ADD_NPC_CAR_MAX_NUM_DIS = 0.002f;
	// max npc car num
	public static int maxNpcCarNum = MIN_NPCCAR_ON_SCENE;

	public static Vector3 ITEM_UNINIT_POS = new Vector3(-99, -99, -99);
	public static Global instance = null;

	public const int FREE_COIN_NUM = 500;

	/// <summary>
	/// This is a single instance kept across scenes. When a scene brings a second copy, that copy
	/// removes itself and the first stays in instance.
	/// </summary>
	void Awake()
	{
		// Update is forced on because the back key is handled only there.
		enabled = true;

		if (instance == null)
		{
			instance = this;
			// Without this, loading another scene would drop the back-key handler and leave
			// instance pointing at a destroyed object.
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			// The duplicate is removed at once rather than at frame end, so its Update never runs
			// and a back press is never handled twice.
			DestroyImmediate(gameObject);

			Debug.Log("global already init");
		}
	}

	void Update()
	{
		// Escape and Menu both map to the same back action. GetKeyDown fires once per press, not
		// every frame the key is held.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
		{
			BaseUI.OnBackCommand();
		}
	}

	public Car[] myCars;
	public GameObject[] npcCarPrefabs;

	[Serializable]
	public class Car
	{
		public string name;
		public GameObject prefabs;
	}

	private static Action<int> freeCoinSuccess = null;
	private static Action<int> freeReviveSuccess = null;
	
	/// <summary>
	/// Only the ad is shown here. Any coins are granted by successEvent.
	/// </summary>
	public static void getFreeCoin(Action successEvent)
	{
		UnityFacade.instance.showInterstitial(successEvent);
	}
	
	/// <summary>
	/// This shows the same interstitial as getFreeCoin. Only the callback differs.
	/// </summary>
	public static void getFreeRevive(Action successEvent)
	{
		UnityFacade.instance.showInterstitial(successEvent);
	}
}
