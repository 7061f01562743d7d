/*
 * Keeps the cat game's whole state in static fields, loads it from PlayerPrefs in Awake, and
 * writes each change to PlayerPrefs as soon as a static method makes it. Constant tables indexed
 * by item number 0-99 give each item's kind (Gohan or Item), footprint, and how many library cats
 * belong to it. Each room page has five slots: CalkItemPut places the item described by ItemPutNo,
 * ItemPutX and ItemPutY on page RoomPage after evicting overlapping slots, and CalkRoomCatStatus
 * advances each slot's cat state by the wall-clock time since its stored put and come timestamps.
 * Coin and ticket changes set a target and a step, and repeated CalkCoinCount or CalkTicketCount
 * calls move the shown value toward that target. Awake also sets up the AdMob banner and
 * interstitial, and the Check*Type methods choose which dialog or reward to offer.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Params : MonoBehaviour
{
	public const string ScreenShotFileName = "ScreenShot.png";
	public const string SocialFileName = "Social.png";
	public const string MelvitiaAdFileName = "MelvitiaAd.png";
	/// <summary>
	/// Takes two integers, each zero-padded to three digits: 7 and 42 give Cat_007_042.png.
	/// </summary>
	public const string CatFileName = "Cat_{0:D3}_{1:D3}.png";
	public const string GoogleAnalyticsId = "YOUR_GOOGLE_ANALYTICS_ID";

	public const string DeviceName = "Android";
	public const string StoreAppUrl = "market://details?id=net.melvitia.CatColle";
	public const string StoreMelvitiaUrl = "market://search?q=pub:melvitia";

	public const string AdMobBannerId = "YOUR_ADMOB_BANNER_ID";
	public const string AdMobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";

	public const string PurchaseIdIosAndroid1 = "net.melvitia.catcolle.product1";
	public const string PurchaseIdIosAndroid2 = "net.melvitia.catcolle.product2";
	public const string PurchaseIdIosAndroid3 = "net.melvitia.catcolle.product3";
	public const string PurchaseIdIosAndroid4 = "net.melvitia.catcolle.product4";
	public const string PurchaseAndroidLicenseKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	public const string AppLovinSdkKey = "YOUR_APPLOVIN_SDK_KEY";

	public const int CoinInit = 0;
	public const int PresentReviewMultiply = 5;
	public const int PresentAdMultiply = 2;

	/// <summary>
	/// Equals the highest page index of the 30-page room arrays below.
	/// </summary>
	public const int ROOM_MAX = 29;
	public const double PAUSE_WAIT_MIN = 180;
	/// <summary>
	/// Compared against TotalSeconds in CalkRoomCatStatus, so the unit is seconds: 900 s is fifteen
	/// minutes after a slot's put time before a cat can arrive.
	/// </summary>
	public const double CAT_WAIT_MIN = 900;
	/// <summary>
	/// Also in seconds: a cat in Come turns to Bey once more than 300 s, five minutes, have passed
	/// since its come time.
	/// </summary>
	public const double CAT_BEY_MIN = 300;

	public static bool SettingBgm = true;
	public static bool SettingSe = true;

	/// <summary>
	/// Raised by one for each cat handled in CalcLevelUp; levels 1 and 5, 15 ... 85 unlock shop
	/// entries there.
	/// </summary>
	public static int LevelNo = 0;
	/// <summary>
	/// CoinCount is the real balance and the only one persisted; CoinShowCount is the value on
	/// screen, stepped toward CoinCount by CoinDiv10 in CalkCoinCount. The ticket trio below works
	/// the same way.
	/// </summary>
	public static int CoinCount = 0;
	public static int CoinShowCount = 0;
	public static int CoinDiv10 = 0;
	/// <summary>
	/// Starts at 1, matching the default GetPrefsAll reads, so a fresh save begins with one ticket.
	/// </summary>
	public static int TicketCount = 1;
	public static int TicketShowCount = 1;
	public static int TicketDiv10 = 0;
	/// <summary>
	/// One entry per item number, the same 100 indices as ItemGohan; CalcLevelUp moves entries to
	/// New and CalkItemBuy moves them to Buy.
	/// </summary>
	public static ShopItemStatusType[] ShopItemStatus = new ShopItemStatusType[100];
	/// <summary>
	/// CalcLevelUp opens index (LevelNo + 5) / 10, giving indices 1 to 9, and sets index 0 to View
	/// at level 5.
	/// </summary>
	public static ShopRoomStatusType[] ShopRoomStatus = new ShopRoomStatusType[10];

	/// <summary>
	/// Kind of each item number 0-99: 12 entries are Gohan and 88 are Item, which is why the Gohan
	/// inventory arrays have 12 slots and the Item ones 88. CalkItemBuy, CalkItemPut and the room
	/// code branch on this table.
	/// </summary>
	public static ItemGohanType[] ItemGohan = new ItemGohanType[]
	{
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
		ItemGohanType.Gohan,
		ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,   ItemGohanType.Item,
	};
	/// <summary>
	/// From index 1 each gap grows by 5: 10, 15 (+5), 25 (+10), 40 (+15), 60 (+20).
	/// </summary>
	public static int[] ItemPrice = new int[]
	{
		0,
		10,   15,   25,   40,   60,   85,  115,  150,  190,  235,  285,  340,  400,  465,  535,  610,  690,  775,  865,  960,
		1060, 1165, 1275, 1390, 1510, 1635, 1765, 1900, 2040, 2185, 2335, 2490, 2650, 2815, 2985, 3160, 3340, 3525, 3715, 3910,
		4110, 4315, 4525, 4740, 4960, 5185, 5415, 5650, 5890, 6135, 6385, 6640, 6900, 7165, 7435, 7710, 7990, 8275, 8565, 8860,
		9160, 9465, 9775, 10090,10410,10735,11065,11400,11740,12085,12435,12790,13150,13515,13885,14260,14640,15025,15415,15810,
		16210,16615,17025,17440,17860,18285,18715,19150,19590,20035,20485,20940,21400,21865,22335,22810,23290,23775,24265,
	};
	/// <summary>
	/// From index 2 the steps alternate +6 and +4: 12, 18, 22, 28.
	/// </summary>
	public static int[] ItemCoin = new int[]
	{
		10,
		10, 12, 18, 22, 28, 32, 38, 42, 48, 52, 58, 62, 68, 72, 78, 82, 88, 92, 98, 102, 108, 112, 118, 122, 128, 132, 138, 142, 148, 152, 158, 162, 168, 172, 178, 182, 188, 192, 198, 202, 208, 212, 218, 222, 228, 232, 238, 242, 248, 252, 258, 262, 268, 272, 278, 282, 288, 292, 298, 302, 308, 312, 318, 322, 328, 332, 338, 342, 348, 352, 358, 362, 368, 372, 378, 382, 388, 392, 398, 402, 408, 412, 418, 422, 428, 432, 438, 442, 448, 452, 458, 462, 468, 472, 478, 482, 488, 492, 498
	};
	/// <summary>
	/// Width and depth of each item number's footprint in room grid units, used by
	/// CheckRoomItem2ItemSize for overlap and by ShowRoomItem to scale the footprint markers. All
	/// values are even, so the /2 halving there is exact.
	/// </summary>
	public static int[,] ItemSize = new int[,]
	{
		{4,  4},
		{4,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  6},  {4,  4},  {4,  4},  {4,  4},  {4,  6},
		{4,  4},  {6,  4},  {8,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  6},  {6,  4},  {4,  4},
		{4,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  4},  {6,  4},  {4,  4}, {10,  4},  {4,  4},  {4,  4},
		{4,  4},  {8,  8},  {4,  4},  {4,  4}, {10,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  4},
		{4,  4},  {4,  6},  {6,  6},  {6,  4},  {4,  4}, {10, 10},  {8,  4},  {4,  4},  {4,  4},  {4,  4},
		{4,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  4},  {4,  4},  {8,  6},  {4,  4},  {4,  4},  {6,  6},
		{4,  4},  {4,  4},  {4,  4},  {4,  4},  {8,  4},  {6,  10}, {4,  4},  {4,  4},  {4,  4},  {8,  8},
		{4,  4},  {4,  4},  {6,  6},  {8,  8},  {4,  6},  {8,  10}, {6,  10}, {4,  8},  {4,  4},  {6,  8},
		{4,  4},  {4,  4},  {8,  4},  {6,  8},  {6,  6},  {4,  4},  {4,  4},  {20, 12}, {4,  4}, {10,  10},
		{4,  4},  {4,  4},  {8,  12}, {4,  6},  {4,  4},  {4,  4}, {12, 12}, {4,  4},  {4,  4}, {10,  10},
	};
	
	/// <summary>
	/// From index 1 to 99 each entry is the previous one plus ItemCoin at the same index: 20 +
	/// ItemCoin[2] (12) = 32, and 260 + ItemCoin[10] (52) = 312.
	/// </summary>
	public static int[] LevelCoin = new int[]
	{
		10,
		20,    32,    50,    72,   100,   132,   170,   212,   260,
		312,   370,   432,   500,   572,   650,   732,   820,   912,
		1010,  1112,  1220,  1332,  1450,  1572,  1700,  1832,  1970,
		2112,  2260,  2412,  2570,  2732,  2900,  3072,  3250,  3432,
		3620,  3812,  4010,  4212,  4420,  4632,  4850,  5072,  5300,
		5532,  5770,  6012,  6260,  6512,  6770,  7032,  7300,  7572,
		7850,  8132,  8420,  8712,  9010,  9312,  9620,  9932, 10250,
		10572, 10900, 11232, 11570, 11912, 12260, 12612, 12970, 13332,
		13700, 14072, 14450, 14832, 15220, 15612, 16010, 16412, 16820,
		17232, 17650, 18072, 18500, 18932, 19370, 19812, 20260, 20712,
		21170, 21632, 22100, 22572, 23050, 23532, 24020, 24512, 25010,
		25512
	};

	public static int[] CoinBuyMultiply = new int[]
	{
		1, 5, 10, 30,
	};
	public static int[] CoinBuyPrice = new int[]
	{
		1, 3, 5, 10,
	};
	public static int[] TicketBuyMultiply = new int[]
	{
		1, 5, 10, 30,
	};
	public static int[] TicketBuyPrice = new int[]
	{
		1, 3, 5, 10,
	};
	
	/// <summary>
	/// Owned Item slots in purchase order, filled at index ItemCount by CalkItemBuy; ItemNo maps a
	/// slot to its item number, and ItemPut marks whether a room slot currently holds it.
	/// </summary>
	public static bool[] ItemNew = new bool[88];		// [0:88], 88:Make
	public static bool[] ItemPut = new bool[88];		// [0:88], 88:Make
	public static int[] ItemNo = new int[88];			// [0:88]
	/// <summary>
	/// Owned Gohan slots, filled at index GohanCount; a Gohan can sit in several room slots at
	/// once, so GohanPutCount counts placements, raised in CalkItemPut and lowered when an overlap
	/// evicts one.
	/// </summary>
	public static bool[] GohanNew = new bool[12];		// [0:12], 12:Make
	public static int[] GohanPutCount = new int[12];	// [0:12], 12:Make
	public static int[] GohanNo = new int[12];			// [0:12]
	
	/// <summary>
	/// Highest bought room page. CalkRoomBuy raises it before writing, so page 0 exists from the
	/// start and bought rooms take pages 1 onward; loops over rooms run i &lt;= RoomPageMax.
	/// </summary>
	public static int RoomPageMax = 0;
	public static int[] RoomTypeNo = new int[30];				// [0:30], 30:Now
	/// <summary>
	/// Five placement slots per page; slot j of page i is live only while RoomItemPut[i,j] is true,
	/// and the arrays below describe it at the same index.
	/// </summary>
	public static bool[,] RoomItemPut = new bool[30,5];			// [0:30][0:5], 30:Room
	public static int[,] RoomItemNo = new int[30,5];			// [0:30][0:5], 30:Room
	public static int [,] RoomItemXpos = new int[30,5];			// [0:30][0:5], 30:Room
	public static int [,] RoomItemYpos = new int[30,5];			// [0:30][0:5], 30:Room
	public static bool[,] RoomItemCoin = new bool[30,5];		// [0:30][0:5], 30:Room
	/// <summary>
	/// Timestamps in the format yyyy/MM/dd HH:mm:ss, read back with DateTime.Parse and empty until
	/// a slot is first used. Put time starts the wait for a cat; come time starts its stay.
	/// </summary>
	public static string[,] RoomItemPutTime = new string[30,5];	// [0:30][0:5], 30:Room
	public static string[,] RoomItemComeTime = new string[30,5];// [0:30][0:5], 30:Room
	public static RoomCatStatusType[,] RoomCatStatus = new RoomCatStatusType[30,5];// [0:30][0:5], 30:Room

	/// <summary>
	/// 141 entries in CatId order, equal to the sum of ItemCatMapping.
	/// </summary>
	public static LiblaryCatStatusType[] LiblaryCatStatus = new LiblaryCatStatusType[141];	// [0:141], 141:Cat
	
	// cat no
	public static string[] CatId = new string[]
	{
		"001",     "002",     "003",     "004",     "005",     "006",     "007",     "008",     "009",     "010",		// 10
		"011",     "012",     "013_00",  "013_01",  "014",     "015",     "016",     "017",     "018",     "019",		// 20
		"020",     "021",     "022",     "023",     "024",     "025_00",  "025_01",  "026",     "027",     "028_00",		// 30
		"028_01",  "029",     "030",     "031",     "032_00",  "032_01",  "032_02",  "033",     "034",     "035_00",		// 40
		"035_01",  "036",     "037",     "038",     "039",     "040",     "041",     "042",     "043_00",  "043_01",		// 50
		"044_00",  "044_01",  "045",     "046_00",  "046_01",  "046_02",  "046_03",  "047_00",  "047_01",  "048",		// 60
		"049",     "050",     "051",     "052",     "053",     "054",     "055",     "056",     "057_00",  "057_01",		// 70
		"058",     "059",     "060_00",  "060_01",  "061",     "062",     "063",     "064",     "065_00",  "065_01",		// 80
		"065_02",  "066_00",  "066_01",  "067_00",  "067_01",  "068",     "069",     "070_00",  "070_01",  "070_02",		// 90
		"071",     "072",     "073",     "074_00",  "074_01",  "074_02",  "075",     "076_00",  "076_01",  "077",		// 100
		"078",     "079",     "080_00",  "080_01",  "081",     "082",     "083_00",  "083_01",  "084_00",  "084_01",		// 110
		"085_00",  "085_01",  "085_02",  "086",     "087",     "088_00",  "088_01",  "088_02",  "088_03",  "089",		// 120
		"090_00",  "090_01",  "090_02",  "091",     "092",     "093_00",  "093_01",  "093_02",  "094_00",  "094_01",		// 130
		"095",     "096",     "097_00",  "097_01",  "097_02",  "098",     "099",     "100_00",  "100_01",  "100_02", "100_03"	// 141
	};
	/// <summary>
	/// Number of library cats for each item number; the cats of item n start at the sum of entries
	/// 0..n-1. Example: entries 0-11 sum to 12 and entry 12 is 2, so item 12 owns cats 12 and 13,
	/// CatId 013_00 and 013_01.
	/// </summary>
	public static int[] ItemCatMapping = new int[]
	{
		1,
		1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
		1, 2, 1, 1, 1, 1, 1, 1, 1, 1,
		1, 1, 1, 2, 1, 1, 2, 1, 1, 1,
		3, 1, 1, 2, 1, 1, 1, 1, 1, 1,
		1, 2, 2, 1, 4, 2, 1, 1, 1, 1,
		1, 1, 1, 1, 1, 2, 1, 1, 2, 1,
		1, 1, 1, 3, 2, 2, 1, 1, 3, 1,
		1, 1, 3, 1, 2, 1, 1, 1, 2, 1,
		1, 2, 2, 3, 1, 1, 4, 1, 3, 1,
		1, 3, 2, 1, 1, 3, 1, 1, 4,
	};
	
	/// <summary>
	/// Counts CheckAutoDialogType calls toward the per-language threshold; persisted, so the count
	/// survives restarts.
	/// </summary>
	public static int AutoDialogCount = 0;
	/// <summary>
	/// These static UI flags outlive the component and scene loads, which is why Awake resets them.
	/// </summary>
	public static bool isUiItem = false;
	public static bool isUiShop = false;
	public static bool isTitle = true;
	public static bool isUiNewCat = false;
	public static bool isTicket = false;
	public static bool isRoomDialog = false;
	public static PresentType PresentConfirmType;
	public static bool isMaskNow = false;
	/// <summary>
	/// When true, the next CheckAutoDialogType call clears it and returns Non without advancing
	/// AutoDialogCount.
	/// </summary>
	public static bool isOkawari = false;

	public static int RoomPage;
	public static int LibraryCatNo;
	public static bool LibraryCatAnimation;
	public static int LibraryCatAnimationNo;
	public static int ItemItemNo;
	public static int ItemGohanNo;
	public static int ShopItemNo;
	public static int ShopRoomNo;
	public static int ShopCoinNo;
	public static int ShopTicketNo;
	/// <summary>
	/// ItemPutNo, ItemPutX and ItemPutY describe the item being placed on page RoomPage; they must
	/// be set before CheckRoomItem2ItemSize, CheckRoomGohanDouble, ShowRoomItem or CalkItemPut run.
	/// </summary>
	public static int ItemPutNo;
	public static int ItemPutX;
	public static int ItemPutY;
	public static bool ItemPutDialog;
	/// <summary>
	/// Per-slot marker objects filled by ShowRoomItem: the caution marker is active on slots the
	/// pending placement overlaps, the stay marker on the rest.
	/// </summary>
	public static GameObject[] ItemPutRoomCaution = new GameObject[5];
	public static GameObject[] ItemPutRoomStay = new GameObject[5];

	public static bool NewIconLibrary;
	public static bool NewIconItem;
	public static bool NewIconShop;
	public static bool NewIconShopItem;
	public static bool NewIconShopRoom;

	public static int ColliderItemNo;
	public static int ColliderCatNo;
	public static GameObject ColliderGameObject;
	public static Vector3 CoinPosition;
	public static string CoinText;

	/// <summary>
	/// Static, so the ad objects outlive this component; Awake destroys any left from an earlier
	/// instance before creating new ones.
	/// </summary>
	public static GoogleAnalyticsV3 GoogleAnalytics;
	public static BannerView AdMobBannerView;
	public static InterstitialAd AdMobInterstitialAd;
	public static AdRequest AdMobAdRequest;

	public static RoomStatusType RoomStatus;
	public static CoinStatusType CoinStatus;
	public static TicketStatusType TicketStatus;
	public static TutorialType Tutorial;

	public static int ItemCount;
	public static int GohanCount;
	
	/// <summary>
	/// Direction of the running coin animation in CalkCoinCount; Stay means the shown value already
	/// equals CoinCount.
	/// </summary>
	public enum CoinStatusType
	{
		Stay,
		Add,
		Sub,
	}

	public enum TicketStatusType
	{
		Stay,
		Add,
		Sub,
	}

	/// <summary>
	/// Stored in PlayerPrefs by member name via ToString and read back with Enum.Parse, so renaming
	/// or removing a member leaves saved strings that fail to parse. The same holds for the room,
	/// cat, library and tutorial enums below.
	/// </summary>
	public enum ShopItemStatusType
	{
		Disable,
		New,
		View,
		Buy,
	}

	public enum ShopRoomStatusType
	{
		Disable,
		New,
		View,
	}

	public enum ItemGohanType
	{
		Item,
		Gohan,
	}

	public enum RoomStatusType
	{
		Stay,
		Move,
	}

	/// <summary>
	/// Slot lifecycle: Wait becomes New or Come once CAT_WAIT_MIN passes with a Gohan active, New
	/// becomes Come in CalcLevelUp, and Come becomes Bey after CAT_BEY_MIN. CalkItemPut and
	/// CalcOkawari reset Wait or Bey slots to Wait, and CalcTicket resets every occupied slot.
	/// </summary>
	public enum RoomCatStatusType
	{
		Wait,
		New,
		Come,
		Bey,
	}

	public enum LiblaryCatStatusType
	{
		Non,
		New,
		View,
	}

	/// <summary>
	/// Only Finish is tested here: until the tutorial reaches it, Awake wipes all saved data and
	/// both dialog checks return Non.
	/// </summary>
	public enum TutorialType
	{
		Start,
		GohanPutMessage,
		ItemButtonWait,
		CatWaitMessage,
		TicketButtonWait,
		CatCome,
		FinishMessage,
		Finish,
	}

	public enum AutoDialogType
	{
		Non,
		Review,
		MelvitiaAd,
		Ad,
	}

	public enum PresentType
	{
		Non,
		Review,
		Twitter,
		Ad,
	}

	/// <summary>
	/// Resets the static UI flags, loads saved data, and then sets up the ads, so the state is
	/// ready before any static method reads it.
	/// </summary>
	void Awake()
	{
		isUiItem = false;
		isUiShop = false;
		isTitle = true;
		isUiNewCat = false;
		isTicket = false;
		isRoomDialog = false;
		isMaskNow = false;
		isOkawari = false;

		RoomStatus = RoomStatusType.Stay;
		GetPrefsAll();
		// A save whose tutorial never reached Finish is discarded: DeleteAll clears every key and
		// the second GetPrefsAll reloads pure defaults, so the tutorial restarts from Start.
		if (Tutorial != TutorialType.Finish)
		{
			PlayerPrefs.DeleteAll();
			GetPrefsAll();
		}
		// Item 0 is granted on a fresh save. ItemGohan[0] is Gohan, so it lands in Gohan slot 0,
		// and its shop status becomes Buy, which stops this branch from running again.
		if (ShopItemStatus[0] == ShopItemStatusType.Disable)
		{
			CalkItemBuy(0);
		}
		// A scene object named GAv3 that carries GoogleAnalyticsV3 must exist; Find returns null
		// otherwise and the GetComponent call fails.
		GoogleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();

		if (AdMobBannerView != null)
		{
			AdMobBannerView.Destroy();
		}
		// The banner sits top-left and is loaded, then hidden straight away.
		AdMobBannerView = new BannerView(AdMobBannerId, AdSize.Banner, AdPosition.TopLeft);
		AdMobAdRequest = new AdRequest.Builder().Build();
		AdMobBannerView.LoadAd(AdMobAdRequest);
		AdMobBannerView.Hide();

		if (AdMobInterstitialAd != null)
		{
			AdMobInterstitialAd.Destroy();
		}
		AdMobInterstitialAd = new InterstitialAd(AdMobInterstitialId);
		AdMobAdRequest = new AdRequest.Builder().Build();
		AdMobInterstitialAd.LoadAd(AdMobAdRequest);
		// Each closed interstitial triggers AdMobInterstitiaCallback, which replaces it with a
		// freshly loaded one.
		AdMobInterstitialAd.OnAdClosed += AdMobInterstitiaCallback;
	}

	/// <summary>
	/// An InterstitialAd object serves one showing, so after it closes it is destroyed and a new
	/// one is built, loaded and subscribed; the handler re-registers itself on each new object.
	/// </summary>
	private void AdMobInterstitiaCallback(object sender, System.EventArgs e)
	{
		AdMobInterstitialAd.Destroy();
		AdMobInterstitialAd = new InterstitialAd(AdMobInterstitialId);
		AdMobAdRequest = new AdRequest.Builder().Build();
		AdMobInterstitialAd.LoadAd(AdMobAdRequest);
		AdMobInterstitialAd.OnAdClosed += AdMobInterstitiaCallback;
	}

	/// <summary>
	/// Reads every persisted field, with booleans stored as ints 0/1 and enums as member names.
	/// Missing keys fall back to defaults, giving a new player 1 ticket, music and sound on, the
	/// tutorial at Start, and every shop entry Disable.
	/// </summary>
	private void GetPrefsAll()
	{
		SettingBgm = (PlayerPrefs.GetInt("SettingBgm", 1) == 0 ? false : true);
		SettingSe = (PlayerPrefs.GetInt("SettingSe", 1) == 0 ? false : true);
		NewIconLibrary = (PlayerPrefs.GetInt("NewIconLibrary", 0) == 0 ? false : true);
		NewIconItem = (PlayerPrefs.GetInt("NewIconItem", 0) == 0 ? false : true);
		NewIconShop = (PlayerPrefs.GetInt("NewIconShop", 0) == 0 ? false : true);
		NewIconShopItem = (PlayerPrefs.GetInt("NewIconShopItem", 0) == 0 ? false : true);
		NewIconShopRoom = (PlayerPrefs.GetInt("NewIconShopRoom", 0) == 0 ? false : true);

		LevelNo = PlayerPrefs.GetInt("LevelNo", 0);
		CoinCount = PlayerPrefs.GetInt("CoinCount", 0);
		// Show counts start equal to the real counts, so nothing animates on load.
		CoinShowCount = CoinCount;
		TicketCount = PlayerPrefs.GetInt("TicketCount", 1);
		TicketShowCount = TicketCount;
		ItemCount = PlayerPrefs.GetInt("ItemCount", 0);
		GohanCount = PlayerPrefs.GetInt("GohanCount", 0);
		RoomPage = PlayerPrefs.GetInt("RoomPage", 0);
		RoomPageMax = PlayerPrefs.GetInt("RoomPageMax", 0);
		AutoDialogCount = PlayerPrefs.GetInt("AutoDialogCount", 0);

		for (int i = 0; i < 88; i++)
		{
			ItemNew[i] = (PlayerPrefs.GetInt(string.Format("ItemNew{0:D3}", i), 0) == 0 ? false : true);
			ItemPut[i] = (PlayerPrefs.GetInt(string.Format("ItemPut{0:D3}", i), 0) == 0 ? false : true);
			ItemNo[i] = PlayerPrefs.GetInt(string.Format("ItemNo{0:D3}", i), 0);
		}
		for (int i = 0; i < 12; i++)
		{
			GohanNew[i] = (PlayerPrefs.GetInt(string.Format("GohanNew{0:D3}", i), 0) == 0 ? false : true);
			GohanPutCount[i] = PlayerPrefs.GetInt(string.Format("GohanPutCount{0:D3}", i), 0);
			GohanNo[i] = PlayerPrefs.GetInt(string.Format("GohanNo{0:D3}", i), 0);
		}
		for (int i = 0; i < 30; i++)
		{
			RoomTypeNo[i] = PlayerPrefs.GetInt(string.Format("RoomTypeNo{0:D3}", i), 0);
			for (int j = 0; j < 5; j++)
			{
				// Keys join both indices zero-padded: page 3, slot 4 gives RoomItemPut003004.
				RoomItemPut[i,j] = (PlayerPrefs.GetInt(string.Format("RoomItemPut{0:D3}{1:D3}", i, j), 0) == 0 ? false : true);
				RoomItemCoin[i, j] = (PlayerPrefs.GetInt(string.Format("RoomItemCoin{0:D3}{1:D3}", i, j), 0) == 0 ? false : true);
				RoomItemNo[i,j] = PlayerPrefs.GetInt(string.Format("RoomItemNo{0:D3}{1:D3}", i, j), 0);
				RoomItemXpos[i,j] = PlayerPrefs.GetInt(string.Format("RoomItemXpos{0:D3}{1:D3}", i, j), 0);
				RoomItemYpos[i,j] = PlayerPrefs.GetInt(string.Format("RoomItemYpos{0:D3}{1:D3}", i, j), 0);
				RoomItemPutTime[i, j] = PlayerPrefs.GetString(string.Format("RoomItemPutTime{0:D3}{1:D3}", i, j), string.Empty);
				RoomItemComeTime[i, j] = PlayerPrefs.GetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", i, j), string.Empty);
				// Enum.Parse throws if the stored string is not a member name.
				RoomCatStatus[i, j] = (RoomCatStatusType)System.Enum.Parse(typeof(RoomCatStatusType), PlayerPrefs.GetString(string.Format("RoomCatStatus{0:D3}{1:D3}", i, j), "Wait"));
			}
		}
		for (int i = 0; i < 100; i++)
		{
			ShopItemStatus[i] = (ShopItemStatusType)System.Enum.Parse(typeof(ShopItemStatusType), PlayerPrefs.GetString(string.Format("ShopItemStatus{0:D3}", i), "Disable"));
		}
		for (int i = 0; i < 10; i++)
		{
			ShopRoomStatus[i] = (ShopRoomStatusType)System.Enum.Parse(typeof(ShopRoomStatusType), PlayerPrefs.GetString(string.Format("ShopRoomStatus{0:D3}", i), "Disable"));
		}
		for (int i = 0; i < 141; i++)
		{
			LiblaryCatStatus[i] = (LiblaryCatStatusType)System.Enum.Parse(typeof(LiblaryCatStatusType), PlayerPrefs.GetString(string.Format("LiblaryCatStatus{0:D3}", i), "Non"));
		}
		Tutorial = (TutorialType)System.Enum.Parse(typeof(TutorialType), PlayerPrefs.GetString("Tutorial", "Start"));
	}

	/// <summary>
	/// Persisted by member name so GetPrefsAll can parse it back.
	/// </summary>
	public static void SetTutorial(TutorialType type)
	{
		Tutorial = type;
		PlayerPrefs.SetString("Tutorial", Tutorial.ToString());
	}

	/// <summary>
	/// Sets the target and a step of one tenth of the gap between target and shown value, at least
	/// 1. Example: shown 100, add 55 gives CoinCount 155 and step 5, so CalkCoinCount shows 105 ...
	/// 150 and reaches 155 on the eleventh call. Adding 7 gives a step of 0, raised to 1, so it
	/// takes seven calls. Only CoinCount is saved.
	/// </summary>
	public static void AddCoinCount(int add)
	{
		CoinStatus = CoinStatusType.Add;
		CoinCount += add;
		CoinDiv10 = (CoinCount - CoinShowCount) / 10;
		if (CoinDiv10 == 0)
		{
			CoinDiv10 = 1;
		}
		PlayerPrefs.SetInt("CoinCount", CoinCount);
	}

	/// <summary>
	/// Mirror of AddCoinCount for decreases, with the gap measured from the shown value downward;
	/// the balance is not compared with zero here.
	/// </summary>
	public static void SubCoinCount(int sub)
	{
		CoinStatus = CoinStatusType.Sub;
		CoinCount -= sub;
		CoinDiv10 = (CoinShowCount - CoinCount) / 10;
		if (CoinDiv10 == 0)
		{
			CoinDiv10 = 1;
		}
		PlayerPrefs.SetInt("CoinCount", CoinCount);
	}

	/// <summary>
	/// Moves the shown value one step in the current direction and returns it. When it reaches or
	/// passes CoinCount it snaps to CoinCount and the status returns to Stay, so an overshoot from
	/// the step size is never shown; in Stay it only returns the value.
	/// </summary>
	public static int CalkCoinCount()
	{
		if (CoinStatus == CoinStatusType.Add)
		{
			CoinShowCount += CoinDiv10;
			if (CoinShowCount >= CoinCount)
			{
				CoinStatus = CoinStatusType.Stay;
				CoinShowCount = CoinCount;
			}
		}
		else if (CoinStatus == CoinStatusType.Sub)
		{
			CoinShowCount -= CoinDiv10;
			if (CoinShowCount <= CoinCount)
			{
				CoinStatus = CoinStatusType.Stay;
				CoinShowCount = CoinCount;
			}
		}
		return CoinShowCount;
	}

	/// <summary>
	/// Same target-and-step scheme as AddCoinCount, applied to tickets.
	/// </summary>
	public static void AddTicketCount(int add)
	{
		TicketStatus = TicketStatusType.Add;
		TicketCount += add;
		TicketDiv10 = (TicketCount - TicketShowCount) / 10;
		if (TicketDiv10 == 0)
		{
			TicketDiv10 = 1;
		}
		PlayerPrefs.SetInt("TicketCount", TicketCount);
	}

	public static void SubTicketCount(int sub)
	{
		TicketStatus = TicketStatusType.Sub;
		TicketCount -= sub;
		TicketDiv10 = (TicketShowCount - TicketCount) / 10;
		if (TicketDiv10 == 0)
		{
			TicketDiv10 = 1;
		}
		PlayerPrefs.SetInt("TicketCount", TicketCount);
	}

	/// <summary>
	/// Ticket counterpart of CalkCoinCount.
	/// </summary>
	public static int CalkTicketCount()
	{
		if (TicketStatus == TicketStatusType.Add)
		{
			TicketShowCount += TicketDiv10;
			if (TicketShowCount >= TicketCount)
			{
				TicketStatus = TicketStatusType.Stay;
				TicketShowCount = TicketCount;
			}
		}
		else if (TicketStatus == TicketStatusType.Sub)
		{
			TicketShowCount -= TicketDiv10;
			if (TicketShowCount <= TicketCount)
			{
				TicketStatus = TicketStatusType.Stay;
				TicketShowCount = TicketCount;
			}
		}
		return TicketShowCount;
	}

	public static void SetRoomView(int room)
	{
		ShopRoomStatus[room] = ShopRoomStatusType.View;
		PlayerPrefs.SetString(string.Format("ShopRoomStatus{0:D3}", room), ShopRoomStatus[room].ToString());
	}

	/// <summary>
	/// Appends a bought room. RoomPageMax is raised first, so the first purchase fills page 1 and
	/// page 0 keeps its default type 0. RoomTypeNo has 30 entries, so RoomPageMax can go no higher
	/// than 29.
	/// </summary>
	public static void CalkRoomBuy(int room)
	{
		RoomPageMax++;
		RoomTypeNo[RoomPageMax] = room;
		PlayerPrefs.SetInt("RoomPageMax", RoomPageMax);
		PlayerPrefs.SetInt(string.Format("RoomTypeNo{0:D3}", RoomPageMax), RoomTypeNo[RoomPageMax]);
	}

	public static void SetItemView(int item)
	{
		ShopItemStatus[item] = ShopItemStatusType.View;
		PlayerPrefs.SetString(string.Format("ShopItemStatus{0:D3}", item), ShopItemStatus[item].ToString());
	}

	/// <summary>
	/// Takes an item number and appends it, new and not placed, to the Item or Gohan inventory
	/// chosen by ItemGohan, at index ItemCount or GohanCount. ItemCount must stay below 88 and
	/// GohanCount below 12. The shop entry becomes Buy and the item badge is raised.
	/// </summary>
	public static void CalkItemBuy(int item)
	{
		if (ItemGohan[item] == ItemGohanType.Item)
		{
			ItemNew[ItemCount] = true;
			ItemPut[ItemCount] = false;
			ItemNo[ItemCount] = item;
			PlayerPrefs.SetInt(string.Format("ItemNew{0:D3}", ItemCount), (ItemNew[ItemCount] ? 1 : 0));
			PlayerPrefs.SetInt(string.Format("ItemPut{0:D3}", ItemCount), (ItemPut[ItemCount] ? 1 : 0));
			PlayerPrefs.SetInt(string.Format("ItemNo{0:D3}", ItemCount), ItemNo[ItemCount]);
			ItemCount++;
			PlayerPrefs.SetInt("ItemCount", ItemCount);
		}
		else
		{
			GohanNew[GohanCount] = true;
			GohanPutCount[GohanCount] = 0;
			GohanNo[GohanCount] = item;
			PlayerPrefs.SetInt(string.Format("GohanNew{0:D3}", GohanCount), (GohanNew[GohanCount] ? 1 : 0));
			PlayerPrefs.SetInt(string.Format("GohanPutCount{0:D3}", GohanCount), GohanPutCount[GohanCount]);
			PlayerPrefs.SetInt(string.Format("GohanNo{0:D3}", GohanCount), GohanNo[GohanCount]);
			GohanCount++;
			PlayerPrefs.SetInt("GohanCount", GohanCount);
		}
		ShopItemStatus[item] = ShopItemStatusType.Buy;
		NewIconItem = true;
		PlayerPrefs.SetString(string.Format("ShopItemStatus{0:D3}", item), ShopItemStatus[item].ToString());
		PlayerPrefs.SetInt("NewIconItem", (NewIconItem ? 1 : 0));
	}

	/// <summary>
	/// Takes an inventory slot index, not an item number; ItemNo[item] gives the number looked up
	/// in the rooms. Clears the slot's placed flag, then frees the first room slot on pages
	/// 0..RoomPageMax that holds that number and returns. Only RoomItemPut changes for that room
	/// slot.
	/// </summary>
	public static void CalkItemPull(int item)
	{
		ItemPut[item] = false;
		PlayerPrefs.SetInt(string.Format("ItemPut{0:D3}", item), (ItemPut[item] ? 1 : 0));
		for (int i = 0; i <= RoomPageMax; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if ((RoomItemPut[i,j] == true) && (RoomItemNo[i,j] == ItemNo[item]))
				{
					RoomItemPut[i,j] = false;
					PlayerPrefs.SetInt(string.Format("RoomItemPut{0:D3}{1:D3}", i, j), (RoomItemPut[i, j] ? 1 : 0));
					return;
				}
			}
		}
	}

	/// <summary>
	/// Places the pending item on page RoomPage in three passes: evict every occupied slot that
	/// overlaps it and return the evicted item to its inventory, mark the new item as placed, then
	/// write it into the first free slot. No slot is written if all five are still occupied after
	/// eviction.
	/// </summary>
	public static void CalkItemPut()
	{
		for (int i = 0; i < 5; i++)
		{
			if ((RoomItemPut[RoomPage,i] == true) && (CheckRoomItem2ItemSize(i) == true))
			{
				RoomItemPut[RoomPage,i] = false;
				PlayerPrefs.SetInt(string.Format("RoomItemPut{0:D3}{1:D3}", RoomPage, i), (RoomItemPut[RoomPage, i] ? 1 : 0));
				// An evicted Item clears the placed flag of the first inventory slot with that
				// number; an evicted Gohan lowers the placement count of its slot.
				if (ItemGohan[RoomItemNo[RoomPage,i]] == ItemGohanType.Item)
				{
					for (int j = 0; j < 88; j++)
					{
						if (ItemNo[j] == RoomItemNo[RoomPage,i])
						{
							ItemPut[j] = false;
							PlayerPrefs.SetInt(string.Format("ItemPut{0:D3}", j), (ItemPut[j] ? 1 : 0));
							break;
						}
					}
				}
				else
				{
					for (int j = 0; j < 12; j++)
					{
						if (GohanNo[j] == RoomItemNo[RoomPage,i])
						{
							GohanPutCount[j]--;
							PlayerPrefs.SetInt(string.Format("GohanPutCount{0:D3}", j), GohanPutCount[j]);
							break;
						}
					}
				}
			}
		}
		// An Item holds one placement, so a flag is set; a Gohan counts placements instead.
		if (ItemGohan[ItemPutNo] == ItemGohanType.Item)
		{
			for (int i = 0; i < 88; i++)
			{
				if (ItemNo[i] == ItemPutNo)
				{
					ItemNew[i] = false;
					ItemPut[i] = true;
					PlayerPrefs.SetInt(string.Format("ItemNew{0:D3}", i), (ItemNew[i] ? 1 : 0));
					PlayerPrefs.SetInt(string.Format("ItemPut{0:D3}", i), (ItemPut[i] ? 1 : 0));
					break;
				}
			}
		}
		else
		{
			for (int i = 0; i < 12; i++)
			{
				if (GohanNo[i] == ItemPutNo)
				{
					GohanNew[i] = false;
					GohanPutCount[i]++;
					PlayerPrefs.SetInt(string.Format("GohanNew{0:D3}", i), (GohanNew[i] ? 1 : 0));
					PlayerPrefs.SetInt(string.Format("GohanPutCount{0:D3}", i), GohanPutCount[i]);
					break;
				}
			}
			// Putting down a Gohan restarts the wait on every occupied slot of the page that is in
			// Wait or Bey, setting put and come time to now. Slots in New or Come keep their cats.
			for (int i = 0; i < 5; i++)
			{
				if (RoomItemPut[RoomPage, i] == true)
				{
					if ((RoomCatStatus[RoomPage, i] == RoomCatStatusType.Wait) || (RoomCatStatus[RoomPage, i] == RoomCatStatusType.Bey))
					{
						RoomItemPutTime[RoomPage, i] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
						RoomItemComeTime[RoomPage, i] = RoomItemPutTime[RoomPage, i];
						RoomCatStatus[RoomPage, i] = RoomCatStatusType.Wait;
						PlayerPrefs.SetString(string.Format("RoomItemPutTime{0:D3}{1:D3}", RoomPage, i), RoomItemPutTime[RoomPage,i]);
						PlayerPrefs.SetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", RoomPage, i), RoomItemComeTime[RoomPage, i]);
						PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", RoomPage, i), RoomCatStatus[RoomPage, i].ToString());
					}
				}
			}
		}
		// Slots freed by the eviction pass above can be taken here.
		for (int i = 0; i < 5; i++)
		{
			if (RoomItemPut[RoomPage, i] == false)
			{
				RoomItemPut[RoomPage, i] = true;
				RoomItemNo[RoomPage, i] = ItemPutNo;
				RoomItemXpos[RoomPage, i] = ItemPutX;
				RoomItemYpos[RoomPage, i] = ItemPutY;
				// A new slot starts without a coin, in Wait, with put and come time both now.
				RoomItemCoin[RoomPage, i] = false;
				RoomItemPutTime[RoomPage, i] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
				RoomItemComeTime[RoomPage, i] = RoomItemPutTime[RoomPage, i];
				RoomCatStatus[RoomPage, i] = RoomCatStatusType.Wait;
				PlayerPrefs.SetInt(string.Format("RoomItemPut{0:D3}{1:D3}", RoomPage, i), (RoomItemPut[RoomPage, i] ? 1 : 0));
				PlayerPrefs.SetInt(string.Format("RoomItemNo{0:D3}{1:D3}", RoomPage, i), RoomItemNo[RoomPage,i]);
				PlayerPrefs.SetInt(string.Format("RoomItemXpos{0:D3}{1:D3}", RoomPage, i), RoomItemXpos[RoomPage,i]);
				PlayerPrefs.SetInt(string.Format("RoomItemYpos{0:D3}{1:D3}", RoomPage, i), RoomItemYpos[RoomPage,i]);
				PlayerPrefs.SetInt(string.Format("RoomItemCoin{0:D3}{1:D3}", RoomPage, i), (RoomItemCoin[RoomPage, i] ? 1 : 0));
				PlayerPrefs.SetString(string.Format("RoomItemPutTime{0:D3}{1:D3}", RoomPage, i), RoomItemPutTime[RoomPage, i]);
				PlayerPrefs.SetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", RoomPage, i), RoomItemComeTime[RoomPage, i]);
				PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", RoomPage, i), RoomCatStatus[RoomPage, i].ToString());

				// If any Gohan on the page is in Wait, the new slot takes that Gohan's put time,
				// so both count toward CAT_WAIT_MIN from the same moment. Example: a Gohan put at
				// 10:00 and an Item at 10:05 both carry 10:00 and pass 900 s at 10:15.
				for (int j = 0; j < 5; j++)
				{
					if ((RoomItemPut[RoomPage, j] == true) && (ItemGohan[RoomItemNo[RoomPage, j]] == ItemGohanType.Gohan) && (RoomCatStatus[RoomPage, j] == RoomCatStatusType.Wait))
					{
						RoomItemPutTime[RoomPage, i] = RoomItemPutTime[RoomPage, j];
						RoomItemComeTime[RoomPage, i] = RoomItemPutTime[RoomPage, i];
						PlayerPrefs.SetString(string.Format("RoomItemPutTime{0:D3}{1:D3}", RoomPage, i), RoomItemPutTime[RoomPage, i]);
						PlayerPrefs.SetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", RoomPage, i), RoomItemComeTime[RoomPage, i]);
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Restarts the cat wait on the current page without placing anything: occupied slots in Wait
	/// or Bey get put and come time now and return to Wait, as in the Gohan branch of CalkItemPut.
	/// </summary>
	public static void CalcOkawari()
	{
		for (int i = 0; i < 5; i++)
		{
			if (RoomItemPut[RoomPage, i] == true)
			{
				if ((RoomCatStatus[RoomPage, i] == RoomCatStatusType.Wait) || (RoomCatStatus[RoomPage, i] == RoomCatStatusType.Bey))
				{
					RoomItemPutTime[RoomPage, i] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
					RoomItemComeTime[RoomPage, i] = RoomItemPutTime[RoomPage, i];
					RoomCatStatus[RoomPage, i] = RoomCatStatusType.Wait;
					PlayerPrefs.SetString(string.Format("RoomItemPutTime{0:D3}{1:D3}", RoomPage, i), RoomItemPutTime[RoomPage, i]);
					PlayerPrefs.SetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", RoomPage, i), RoomItemComeTime[RoomPage, i]);
					PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", RoomPage, i), RoomCatStatus[RoomPage, i].ToString());
				}
			}
		}
	}

	/// <summary>
	/// Tests whether the pending item's footprint overlaps slot No on page RoomPage; each rectangle
	/// is centered on its position and extends half its size each way. All four strict &gt; 0 tests
	/// must pass, so footprints that only touch edges do not overlap. Example on X with width 4:
	/// new at 10 spans 8..12; existing at 14 spans 12..16 and 12 - 12 = 0 fails; existing at 13
	/// spans 11..15, giving 1 and 7, both positive.
	/// </summary>
	public static bool CheckRoomItem2ItemSize(int No)
	{
		if (((ItemPutX + ItemSize[ItemPutNo, 0] / 2) - (RoomItemXpos[RoomPage, No] - ItemSize[RoomItemNo[RoomPage, No], 0] / 2)) > 0)
		{
			if (((RoomItemXpos[RoomPage, No] + ItemSize[RoomItemNo[RoomPage, No], 0] / 2) - (ItemPutX - ItemSize[ItemPutNo, 0] / 2)) > 0)
			{
				if (((ItemPutY + ItemSize[ItemPutNo, 1] / 2) - (RoomItemYpos[RoomPage, No] - ItemSize[RoomItemNo[RoomPage, No], 1] / 2)) > 0)
				{
					if (((RoomItemYpos[RoomPage, No] + ItemSize[RoomItemNo[RoomPage, No], 1] / 2) - (ItemPutY - ItemSize[ItemPutNo, 1] / 2)) > 0)
					{
						return (true);
					}
				}
			}
		}
		return (false);
	}

	/// <summary>
	/// True when the pending item is a Gohan and any occupied slot on the page already holds a
	/// Gohan, including one that this placement would overlap.
	/// </summary>
	public static bool CheckRoomGohanDouble()
	{
		if (ItemGohan[ItemPutNo] == ItemGohanType.Gohan)
		{
			for (int i = 0; i < 5; i++)
			{
				if ((RoomItemPut[RoomPage, i] == true) && (ItemGohan[RoomItemNo[RoomPage, i]] == ItemGohanType.Gohan))
				{
					return (true);
				}
			}
		}
		return (false);
	}

	public static void SetLiblaryCatStatus(int no, LiblaryCatStatusType type)
	{
		LiblaryCatStatus[no] = type;
		PlayerPrefs.SetString(string.Format("LiblaryCatStatus{0:D3}", no), LiblaryCatStatus[no].ToString());
	}

	/// <summary>
	/// Marks the room as moving and persists the page. No range is applied here, so RoomPage must
	/// stay within 0..29 for the slot arrays.
	/// </summary>
	public static void AddRoomPage()
	{
		RoomStatus = RoomStatusType.Move;
		RoomPage++;
		PlayerPrefs.SetInt("RoomPage", RoomPage);
	}

	public static void SubRoomPage()
	{
		RoomStatus = RoomStatusType.Move;
		RoomPage--;
		PlayerPrefs.SetInt("RoomPage", RoomPage);
	}

	public static void SetRoomStay()
	{
		RoomStatus = RoomStatusType.Stay;
	}

	/// <summary>
	/// Builds the placement preview under the given parent. The pending item gets a half-scale
	/// holder at (X/2, 0, Y/2) with a footprint marker scaled to its size. Each occupied slot gets
	/// a holder with both stay and caution markers, and the caution marker is enabled where
	/// CheckRoomItem2ItemSize reports overlap. Prefab paths use item number plus one, so item 0
	/// loads room_item_lv001.
	/// </summary>
	public static void ShowRoomItem(GameObject GameObject)
	{
		GameObject tmpGameObject = new GameObject();
		tmpGameObject.transform.SetParent(GameObject.transform, false);
		tmpGameObject.name = "Item";
		tmpGameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		GameObject prefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/RoomItem/room_item_lv{0:D3}", (ItemPutNo + 1))));
		prefab.transform.SetParent(tmpGameObject.transform, false);
		tmpGameObject.transform.localPosition = new Vector3((float)(ItemPutX) / 2, 0, (float)(ItemPutY) / 2);
		// The coin child is hidden in the preview. If the prefab lacks this path, FindChild
		// returns null and the .gameObject access fails.
		tmpGameObject.transform.FindChild(string.Format("room_item_lv{0:D3}(Clone)/coin", (ItemPutNo + 1))).gameObject.SetActive(false);

		prefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Room/room_s_put")));
		prefab.transform.SetParent(tmpGameObject.transform, false);
		tmpGameObject.transform.FindChild("room_s_put(Clone)").gameObject.transform.localScale = new Vector3((float)ItemSize[ItemPutNo, 0], 1.0f, (float)ItemSize[ItemPutNo, 1]);

		for (int i = 0; i < 5; i++)
		{
			if (RoomItemPut[RoomPage,i] == true)
			{
				tmpGameObject = new GameObject();
				tmpGameObject.transform.SetParent(GameObject.transform, false);
				tmpGameObject.name = string.Format("Item{0}", i);
				tmpGameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				prefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/RoomItem/room_item_lv{0:D3}", (RoomItemNo[RoomPage, i] + 1))));
				prefab.transform.SetParent(tmpGameObject.transform, false);
				tmpGameObject.transform.localPosition = new Vector3((float)(RoomItemXpos[RoomPage, i]) / 2, 0, (float)(RoomItemYpos[RoomPage, i]) / 2);
				tmpGameObject.transform.FindChild(string.Format("room_item_lv{0:D3}(Clone)/coin", (RoomItemNo[RoomPage, i] + 1))).gameObject.SetActive(false);
				// For a Gohan in Bey, the nested Bone transform is moved to its parent's origin,
				// as ShowRoomItemCat also does.
				if ((ItemGohan[RoomItemNo[RoomPage, i]] == ItemGohanType.Gohan) && (RoomCatStatus[RoomPage, i] == RoomCatStatusType.Bey))
				{
					tmpGameObject.transform.FindChild(string.Format("room_item_lv{0:D3}(Clone)/ie/ie/Bone/Bone", (RoomItemNo[RoomPage, i] + 1))).gameObject.transform.localPosition = Vector3.zero;
				}
				prefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Room/room_s_stay")));
				prefab.transform.SetParent(tmpGameObject.transform, false);
				ItemPutRoomStay[i] = tmpGameObject.transform.FindChild("room_s_stay(Clone)").gameObject;
				ItemPutRoomStay[i].transform.localScale = new Vector3((float)ItemSize[RoomItemNo[RoomPage, i], 0], 1.0f, (float)ItemSize[RoomItemNo[RoomPage, i], 1]);
				prefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Room/room_s_caution")));
				prefab.transform.SetParent(tmpGameObject.transform, false);
				ItemPutRoomCaution[i] = tmpGameObject.transform.FindChild("room_s_caution(Clone)").gameObject;
				ItemPutRoomCaution[i].transform.localScale = new Vector3((float)ItemSize[RoomItemNo[RoomPage, i], 0], 1.0f, (float)ItemSize[RoomItemNo[RoomPage, i], 1]);
				if (CheckRoomItem2ItemSize(i) == true)
				{
					ItemPutRoomStay[i].SetActive(false);
					ItemPutRoomCaution[i].SetActive(true);
				}
				else
				{
					ItemPutRoomStay[i].SetActive(true);
					ItemPutRoomCaution[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Updates the current page, then draws it. Gohan slots are advanced first with Gohan true, and
	/// bGohan records whether any remains short of Bey. Item slots are then advanced with that
	/// flag, so they can attract cats only while a Gohan is active. The order matters: a Gohan that
	/// turned Bey in the first pass already counts as inactive for the Items.
	/// </summary>
	public static void ShowRoomItemCat(GameObject GameObject)
	{
		GameObject tmpGameObject;
		GameObject prefab;
		bool bGohan = false;

		for (int i = 0; i < 5; i++)
		{
			if ((RoomItemPut[RoomPage, i] == true) && (ItemGohan[RoomItemNo[RoomPage, i]] == ItemGohanType.Gohan))
			{
				CalkRoomCatStatus(i, true);
				if (RoomCatStatus[RoomPage,i] != RoomCatStatusType.Bey)
				{
					bGohan = true;
				}
			}
		}
		Debug.Log("Gohan: " + bGohan);

		for (int i = 0; i < 5; i++)
		{
			if ((RoomItemPut[RoomPage, i] == true) && (ItemGohan[RoomItemNo[RoomPage, i]] == ItemGohanType.Item))
			{
				CalkRoomCatStatus(i, bGohan);
			}
		}
		// Wait and Bey slots show the bare item prefab; New and Come slots show the room_cat_item
		// prefab for that number. The coin child stays visible only while RoomItemCoin is set.
		for (int i = 0; i < 5; i++)
		{
			if (RoomItemPut[RoomPage, i] == true)
			{
				tmpGameObject = new GameObject();
				tmpGameObject.transform.SetParent(GameObject.transform, false);
				tmpGameObject.name = string.Format("Item{0}", i);
				tmpGameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				if ((RoomCatStatus[RoomPage, i] == RoomCatStatusType.Wait) || (RoomCatStatus[RoomPage, i] == RoomCatStatusType.Bey))
				{
					prefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/RoomItem/room_item_lv{0:D3}", (RoomItemNo[RoomPage, i] + 1))));
					prefab.transform.SetParent(tmpGameObject.transform, false);
					tmpGameObject.transform.localPosition = new Vector3((float)(RoomItemXpos[RoomPage, i]) / 2, 0, (float)(RoomItemYpos[RoomPage, i]) / 2);
					if (RoomItemCoin[RoomPage, i] == false)
					{
						tmpGameObject.transform.FindChild(string.Format("room_item_lv{0:D3}(Clone)/coin", (RoomItemNo[RoomPage, i] + 1))).gameObject.SetActive(false);
					}
					if ((ItemGohan[RoomItemNo[RoomPage, i]] == ItemGohanType.Gohan) && (RoomCatStatus[RoomPage, i] == RoomCatStatusType.Bey))
					{
						tmpGameObject.transform.FindChild(string.Format("room_item_lv{0:D3}(Clone)/ie/ie/Bone/Bone", (RoomItemNo[RoomPage, i] + 1))).gameObject.transform.localPosition = Vector3.zero;
					}
				}
				else
				{
					prefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/RoomCatItem/room_cat_item_lv{0:D3}", (RoomItemNo[RoomPage, i] + 1))));
					prefab.transform.SetParent(tmpGameObject.transform, false);
					tmpGameObject.transform.localPosition = new Vector3((float)(RoomItemXpos[RoomPage, i]) / 2, 0, (float)(RoomItemYpos[RoomPage, i]) / 2);
					if (RoomItemCoin[RoomPage, i] == false)
					{
						tmpGameObject.transform.FindChild(string.Format("room_cat_item_lv{0:D3}(Clone)/coin", (RoomItemNo[RoomPage, i] + 1))).gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Advances slot i of page RoomPage by elapsed real time. Wait moves on only when Gohan is true
	/// and more than CAT_WAIT_MIN seconds have passed since the put time. Come moves to Bey after
	/// CAT_BEY_MIN seconds since the come time. New and Bey are left unchanged.
	/// </summary>
	public static void CalkRoomCatStatus(int i, bool Gohan)
	{
		if (RoomCatStatus[RoomPage, i] == RoomCatStatusType.Wait)
		{
			if (Gohan == true)
			{
				if ((System.DateTime.Now - System.DateTime.Parse(RoomItemPutTime[RoomPage, i])).TotalSeconds > CAT_WAIT_MIN)
				{
					// The slot earns a coin whether or not the arriving cat is new.
					RoomItemCoin[RoomPage, i] = true;
					PlayerPrefs.SetInt(string.Format("RoomItemCoin{0:D3}{1:D3}", RoomPage, i), (RoomItemCoin[RoomPage, i] ? 1 : 0));

					// Summing entries 0..n and then subtracting entry n leaves the first library
					// index of item n's cats; see ItemCatMapping for the item 12 example.
					bool bNew = false;
					int mappingCount = 0;
					for (int j = 0; j <= RoomItemNo[RoomPage, i]; j++)
					{
						mappingCount += ItemCatMapping[j];
					}
					mappingCount -= ItemCatMapping[RoomItemNo[RoomPage, i]];
					// Any of this item's cats still at Non becomes New and raises the library
					// badge. If one did, the slot goes to New, which CalcLevelUp later handles;
					// otherwise it goes to Come with come time now.
					for (int j = 0; j < ItemCatMapping[RoomItemNo[RoomPage, i]]; j++)
					{
						if (LiblaryCatStatus[mappingCount + j] == LiblaryCatStatusType.Non)
						{
							LiblaryCatStatus[mappingCount + j] = LiblaryCatStatusType.New;
							PlayerPrefs.SetString(string.Format("LiblaryCatStatus{0:D3}", mappingCount + j), LiblaryCatStatus[mappingCount + j].ToString());
							NewIconLibrary = true;
							PlayerPrefs.SetInt("NewIconLibrary", (NewIconLibrary ? 1 : 0));
							bNew = true;
						}
					}
					if (bNew == true)
					{
						RoomCatStatus[RoomPage, i] = RoomCatStatusType.New;
						PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", RoomPage, i), RoomCatStatus[RoomPage, i].ToString());
						Debug.Log(string.Format("New Room:{0} ItemNo:{1}", RoomPage, i));
					}
					else
					{
						RoomCatStatus[RoomPage, i] = RoomCatStatusType.Come;
						PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", RoomPage, i), RoomCatStatus[RoomPage, i].ToString());
						RoomItemComeTime[RoomPage, i] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
						PlayerPrefs.SetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", RoomPage, i), RoomItemComeTime[RoomPage, i]);
						Debug.Log(string.Format("Come Room:{0} ItemNo:{1}", RoomPage, i));
					}
				}
			}
		}
		else if (RoomCatStatus[RoomPage, i] == RoomCatStatusType.Come)
		{
			// Come needs no Gohan; it only times out.
			if ((System.DateTime.Now - System.DateTime.Parse(RoomItemComeTime[RoomPage, i])).TotalSeconds > CAT_BEY_MIN)
			{
				RoomCatStatus[RoomPage, i] = RoomCatStatusType.Bey;
				PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", RoomPage, i), RoomCatStatus[RoomPage, i].ToString());
				Debug.Log(string.Format("Bey Room:{0} ItemNo:{1}", RoomPage, i));
			}
		}
	}

	/// <summary>
	/// Returns the scene object of the first slot in New, found by the path Room/RoomBase/Item{i},
	/// which uses the Item{i} names that ShowRoomItemCat gives. Returns null when no slot is New or
	/// GameObject.Find finds nothing.
	/// </summary>
	public static GameObject CheckRoomNewCat()
	{
		GameObject GameObject;
		for (int i = 0; i < 5; i++)
		{
			if ((RoomItemPut[RoomPage, i] == true) && (RoomCatStatus[RoomPage, i] == RoomCatStatusType.New))
			{
				GameObject = GameObject.Find(string.Format("Room/RoomBase/Item{0}", i));
				return (GameObject);
			}
		}
		return (null);
	}

	/// <summary>
	/// Handles only the first New slot on the page: it becomes Come with come time now, and LevelNo
	/// rises by one. Level 1 opens shop items 1-9; levels 5, 15 ... 85 open ten items starting at
	/// LevelNo + 5, plus shop room (LevelNo + 5) / 10. Example: level 25 opens items 30-39 and room
	/// 3; level 85 opens items 90-99 and room 9.
	/// </summary>
	public static void CalcLevelUp()
	{
		for (int i = 0; i < 5; i++)
		{
			if ((RoomItemPut[RoomPage, i] == true) && (RoomCatStatus[RoomPage, i] == RoomCatStatusType.New))
			{
				RoomCatStatus[RoomPage, i] = RoomCatStatusType.Come;
				PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", RoomPage, i), RoomCatStatus[RoomPage, i].ToString());
				RoomItemComeTime[RoomPage, i] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
				PlayerPrefs.SetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", RoomPage, i), RoomItemComeTime[RoomPage, i]);

				LevelNo++;
				PlayerPrefs.SetInt("LevelNo", LevelNo);
				if (LevelNo == 1)		// Open Item 1-10
				{
					for (int j = 1; j < 10; j++)
					{
						ShopItemStatus[j] = ShopItemStatusType.New;
						PlayerPrefs.SetString(string.Format("ShopItemStatus{0:D3}", j), ShopItemStatus[j].ToString());
					}
					NewIconShop = true;
					NewIconShopItem = true;
					PlayerPrefs.SetInt("NewIconShop", (NewIconShop ? 1 : 0));
					PlayerPrefs.SetInt("NewIconShopItem", (NewIconShopItem ? 1 : 0));
				}
				else if ((LevelNo == 5) || (LevelNo == 15) || (LevelNo == 25) || (LevelNo == 35) || (LevelNo == 45) ||
						 (LevelNo == 55) || (LevelNo == 65) || (LevelNo == 75) || (LevelNo == 85))
				{	// Open Item 10-100, Room
					for (int j = 0; j < 10; j++)
					{
						ShopItemStatus[LevelNo + 5 + j] = ShopItemStatusType.New;
						PlayerPrefs.SetString(string.Format("ShopItemStatus{0:D3}", LevelNo + 5 + j), ShopItemStatus[LevelNo + 5 + j].ToString());
					}
					if (LevelNo == 5)
					{
						// At level 5 room 0 also becomes View, while room 1 becomes New.
						ShopRoomStatus[0] = ShopRoomStatusType.View;
						PlayerPrefs.SetString(string.Format("ShopRoomStatus{0:D3}", 0), ShopRoomStatus[0].ToString());
					}
					ShopRoomStatus[((LevelNo + 5) / 10)] = ShopRoomStatusType.New;
					PlayerPrefs.SetString(string.Format("ShopRoomStatus{0:D3}", ((LevelNo + 5) / 10)), ShopRoomStatus[((LevelNo + 5) / 10)].ToString());
					NewIconShop = true;
					NewIconShopItem = true;
					NewIconShopRoom = true;
					PlayerPrefs.SetInt("NewIconShop", (NewIconShop ? 1 : 0));
					PlayerPrefs.SetInt("NewIconShopItem", (NewIconShopItem ? 1 : 0));
					PlayerPrefs.SetInt("NewIconShopRoom", (NewIconShopRoom ? 1 : 0));
				}
				break;
			}
		}
	}

	/// <summary>
	/// Each badge method sets its static flag and writes it as 0 or 1 under the key GetPrefsAll
	/// reads.
	/// </summary>
	public static void DisableNewIconLibrary()
	{
		NewIconLibrary = false;
		PlayerPrefs.SetInt("NewIconLibrary", (NewIconLibrary ? 1 : 0));
	}

	public static void DisableNewIconItem()
	{
		NewIconItem = false;
		PlayerPrefs.SetInt("NewIconItem", (NewIconItem ? 1 : 0));
	}

	public static void DisableNewIconShop()
	{
		NewIconShop = false;
		PlayerPrefs.SetInt("NewIconShop", (NewIconShop ? 1 : 0));
	}

	public static void DisableNewIconShopItem()
	{
		NewIconShopItem = false;
		PlayerPrefs.SetInt("NewIconShopItem", (NewIconShopItem ? 1 : 0));
	}

	public static void DisableNewIconShopRoom()
	{
		NewIconShopRoom = false;
		PlayerPrefs.SetInt("NewIconShopRoom", (NewIconShopRoom ? 1 : 0));
	}

	/// <summary>
	/// Also marks cat CatNo as New in the library and persists both changes.
	/// </summary>
	public static void EnableNewIconLibrary(int CatNo)
	{
		NewIconLibrary = true;
		LiblaryCatStatus[CatNo] = LiblaryCatStatusType.New;
		PlayerPrefs.SetInt("NewIconLibrary", (NewIconLibrary ? 1 : 0));
		PlayerPrefs.SetString(string.Format("LiblaryCatStatus{0:D3}", CatNo), LiblaryCatStatus[CatNo].ToString());
	}

	public static void SetSettingBgm(bool Setting)
	{
		SettingBgm = Setting;
		PlayerPrefs.SetInt("SettingBgm", (SettingBgm ? 1 : 0));
	}

	public static void SetSettingSe(bool Setting)
	{
		SettingSe = Setting;
		PlayerPrefs.SetInt("SettingSe", (SettingSe ? 1 : 0));
	}

	/// <summary>
	/// Resets every occupied slot on pages 0..RoomPageMax to Wait, with no coin and put time
	/// 2000/01/01 00:00:00. That time lies far enough in the past that the next CalkRoomCatStatus
	/// finds more than CAT_WAIT_MIN elapsed, so slots with an active Gohan on their page get a cat
	/// on the next update.
	/// </summary>
	public static void CalcTicket()
	{
		for (int i = 0; i <= RoomPageMax; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if (RoomItemPut[i, j] == true)
				{
					RoomItemCoin[i, j] = false;
					RoomItemPutTime[i, j] = "2000/01/01 00:00:00";
					RoomItemComeTime[i, j] = RoomItemPutTime[i, j];
					RoomCatStatus[i, j] = RoomCatStatusType.Wait;
					PlayerPrefs.SetInt(string.Format("RoomItemCoin{0:D3}{1:D3}", i, j), (RoomItemCoin[i, j] ? 1 : 0));
					PlayerPrefs.SetString(string.Format("RoomItemPutTime{0:D3}{1:D3}", i, j), RoomItemPutTime[i, j]);
					PlayerPrefs.SetString(string.Format("RoomItemComeTime{0:D3}{1:D3}", i, j), RoomItemComeTime[i, j]);
					PlayerPrefs.SetString(string.Format("RoomCatStatus{0:D3}{1:D3}", i, j), RoomCatStatus[i, j].ToString());
				}
			}
		}
	}

	public static void FalseRoomItemCoin(int no)
	{
		RoomItemCoin[RoomPage, no] = false;
		PlayerPrefs.SetInt(string.Format("RoomItemCoin{0:D3}{1:D3}", RoomPage, no), (RoomItemCoin[RoomPage, no] ? 1 : 0));
	}

	/// <summary>
	/// Chooses the dialog after an event. It returns Non while the tutorial is unfinished, and once
	/// after isOkawari. Otherwise it counts the call and returns Non until the count reaches the
	/// per-language threshold from Localize. Then it resets the count and picks Review, the ad-URL
	/// dialog, or Ad, first match wins. With a threshold of 3, calls return Non, Non, then a
	/// dialog.
	/// </summary>
	public static AutoDialogType CheckAutoDialogType()
	{
		if (Tutorial != TutorialType.Finish)
		{
			Debug.Log("AutoDialogType:" + AutoDialogType.Non + " " + AutoDialogCount);
			return (AutoDialogType.Non);
		}
		if (isOkawari == true)
		{
			isOkawari = false;
			Debug.Log("AutoDialogType:" + AutoDialogType.Non + " " + AutoDialogCount);
			return (AutoDialogType.Non);
		}
		AutoDialogCount++;
		PlayerPrefs.SetInt("AutoDialogCount", AutoDialogCount);
		if (AutoDialogCount < Localize.MelvitiaDatDialogOpen[Localize.Language])
		{
			Debug.Log("AutoDialogType:" + AutoDialogType.Non + " " + AutoDialogCount);
			return (AutoDialogType.Non);
		}
		AutoDialogCount = 0;
		PlayerPrefs.SetInt("AutoDialogCount", AutoDialogCount);
		int ReviewRequestFinish = PlayerPrefs.GetInt("ReviewRequestFinish", 0);
		string ReviewRequestDate = PlayerPrefs.GetString("ReviewRequestDate", "20000101");
		// Review is offered here only when the per-language review bonus is 0, the level has
		// reached the review level, ReviewRequestFinish is not 1, and no request was made today.
		// Storing today's date limits it to once a day; the 20000101 default never equals today.
		if ((Localize.MelvitiaDatReviewBonus[Localize.Language] == 0) && (LevelNo >= Localize.MelvitiaDatReviewRequest[Localize.Language]))
		{
			if (ReviewRequestFinish != 1)
			{
				if (ReviewRequestDate != System.DateTime.Now.ToString("yyyyMMdd"))
				{
					PlayerPrefs.SetString("ReviewRequestDate", System.DateTime.Now.ToString("yyyyMMdd"));
					Debug.Log("AutoDialogType:" + AutoDialogType.Review);
					return (AutoDialogType.Review);
				}
			}
		}
		// The ad-URL dialog is offered once the same level is reached, while the stored finish
		// string differs from the current ad URL in Localize, again at most once a day.
		string MelvitiaAdRequestFinish = PlayerPrefs.GetString("MelvitiaAdRequestFinish", string.Empty);
		string MelvitiaAdRequestDate = PlayerPrefs.GetString("MelvitiaAdRequestDate", "20000101");
		if (LevelNo >= Localize.MelvitiaDatReviewRequest[Localize.Language])
		{
			if (MelvitiaAdRequestFinish != Localize.MelvitiaAdUrl)
			{
				if (MelvitiaAdRequestDate != System.DateTime.Now.ToString("yyyyMMdd"))
				{
					PlayerPrefs.SetString("MelvitiaAdRequestDate", System.DateTime.Now.ToString("yyyyMMdd"));
					Debug.Log("AutoDialogType:" + AutoDialogType.MelvitiaAd);
					return (AutoDialogType.MelvitiaAd);
				}
			}
		}
		Debug.Log("AutoDialogType:" + AutoDialogType.Ad);
		return (AutoDialogType.Ad);
	}

	/// <summary>
	/// Picks the reward to offer, first match wins. Review needs a non-zero per-language review
	/// bonus level that has been reached, no finish flag, and no request today. Twitter needs a
	/// non-zero bonus level that has been reached and stored date and hour that both differ from
	/// now. Ad needs this hour's count under the limit and a ready ad network. Otherwise the result
	/// is Non. Unlike CheckAutoDialogType, this Review branch stores no date.
	/// </summary>
	public static PresentType CheckPresentType()
	{
		if (Tutorial != TutorialType.Finish)
		{
			Debug.Log("PresentType:" + PresentType.Non);
			return (PresentType.Non);
		}
		int ReviewRequestFinish = PlayerPrefs.GetInt("ReviewRequestFinish", 0);
		string ReviewRequestDate = PlayerPrefs.GetString("ReviewRequestDate", "20000101");
		if ((Localize.MelvitiaDatReviewBonus[Localize.Language] != 0) && (LevelNo >= Localize.MelvitiaDatReviewBonus[Localize.Language]))
		{
			if (ReviewRequestFinish != 1)
			{
				if (ReviewRequestDate != System.DateTime.Now.ToString("yyyyMMdd"))
				{
					Debug.Log("PresentType:" + PresentType.Review);
					return (PresentType.Review);
				}
			}
		}
		string TwitterDate = PlayerPrefs.GetString("TwitterDate", "20000101");
		string TwitterHour = PlayerPrefs.GetString("TwitterHour", "2000010100");
		if ((Localize.MelvitiaDatTwitterBonus[Localize.Language] != 0) && (LevelNo >= Localize.MelvitiaDatTwitterBonus[Localize.Language]))
		{
			if (TwitterDate != System.DateTime.Now.ToString("yyyyMMdd"))
			{
				if (TwitterHour != System.DateTime.Now.ToString("yyyyMMddHH"))
				{
					Debug.Log("PresentType:" + PresentType.Twitter);
					return (PresentType.Twitter);
				}
			}
		}
		// AdHourCount is kept per clock hour: a stored hour other than the current yyyyMMddHH
		// resets it to 0. AdHour itself is not written here.
		string AdHour = PlayerPrefs.GetString("AdHour", "2000010100");
		int AdHourCount = PlayerPrefs.GetInt("AdHourCount", 0);
		if (AdHour != System.DateTime.Now.ToString("yyyyMMddHH"))
		{
			AdHourCount = 0;
			PlayerPrefs.SetInt("AdHourCount", AdHourCount);
		}
		// AppLovin is initialized and a rewarded interstitial requested on each pass through here,
		// before the limit check.
		AppLovin.InitializeSdk();
		AppLovin.LoadRewardedInterstitial();
		if (AdHourCount < Localize.MelvitiaDatAdBonus[Localize.Language])
		{
			// Either Unity Ads, when initialized and ready, or a ready AppLovin incentivized
			// interstitial is enough.
			if (((Advertisement.isInitialized) && (Advertisement.IsReady())) || (AppLovin.IsIncentInterstitialReady()))
			{
				Debug.Log("PresentType:" + PresentType.Ad);
				return (PresentType.Ad);
			}
		}
		Debug.Log("PresentType:" + PresentType.Non);
		return (PresentType.Non);
	}

	/// <summary>
	/// A lighter Twitter check: it tests the level and the once-a-day date only, with no tutorial
	/// or hour test.
	/// </summary>
	public static PresentType CheckPhotoType()
	{
		string TwitterDate = PlayerPrefs.GetString("TwitterDate", "20000101");
		if ((Localize.MelvitiaDatTwitterBonus[Localize.Language] != 0) && (LevelNo >= Localize.MelvitiaDatTwitterBonus[Localize.Language]))
		{
			if (TwitterDate != System.DateTime.Now.ToString("yyyyMMdd"))
			{
				return (PresentType.Twitter);
			}
		}
		return (PresentType.Non);
	}
}
