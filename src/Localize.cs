/*
 * Holds per-language UI text and a set of remotely configured values in static fields that any
 * script can read. Start picks a row index from the device language, loads two fonts and applies a
 * previously saved settings text from PlayerPrefs. It then starts a coroutine that downloads a
 * fresh copy. A download that succeeds, differs from the saved copy and passes IsMelvitiaDatFormat
 * is saved and applied through SetMelvitiaDat, and it triggers a second coroutine that stores a
 * banner image as a PNG file. Until Start runs, Language is 0 and the Melvitia fields keep their
 * zero or null defaults.
 */
#pragma warning disable 0168
#pragma warning disable 0219

using UnityEngine;
using System.Collections;

/// <summary>
/// Every member except Start and the two coroutines is static, so the values are shared by the
/// whole process and can be read without a reference to this component. A second instance would
/// rerun Start, overwrite Language and the fonts, and start another download.
/// </summary>
public class Localize : MonoBehaviour
{
	/// <summary>
	/// Fallback settings text used when nothing is cached. It follows the same line layout that
	/// IsMelvitiaDatFormat checks, and Start compares against it to tell whether a real download
	/// has been saved.
	/// </summary>
	public const string DefaultCatColleDat = "IjectsAjects  \r\n 00000 55555 r\r\n 00000 33333 t\r\n 66666 66666 a\r\n 44444 44444 d\r\n 55555 55555 r\r\nショボーンのアクションゲーム\n「ショボーン無双」おすすめなのです\nやってみてね(ΦωΦ)\r\nRecommended games\nSyoboonMusou 2ch Character 3D Action Game\nLet's play(ΦωΦ)\r\n推荐游戏\nSyoboonMusou 2ch Character 3D Action Game\n让我们玩(ΦωΦ)\r\n推薦遊戲\nSyoboonMusou 2ch Character 3D Action Game\n讓我們玩(ΦωΦ)\r\nJuegos recomendados\nSyoboonMusou 2ch Character 3D Action Game\nVamos a jugar(ΦωΦ)\r\n000000000\r\nSyoboonMusou\r\n2\r\n";

	// 言語
	public enum LanguageType
	{
		/// <summary>
		/// Each value is the row index into every per-language table, so Jp selects the first row
		/// and Sp the fifth. The tables are sized 5 to match these five values.
		/// </summary>
		Jp = 0,
		En = 1,
		Cn = 2,
		Tw = 3,
		Sp = 4,
	};
	/// <summary>
	/// Stored as int rather than LanguageType so it can index the tables directly, as in
	/// ItemName[Language, 3]. It stays 0 until Start assigns it, so lookups made earlier return the
	/// Jp row.
	/// </summary>
	public static int Language;		// 0:日本 1:英語 2:中国 3:台湾 4:スペイン

	/// <summary>
	/// Null until SetMelvitiaDat accepts a text. After that it is a market URL whose tail is the
	/// text's entry at index 12, copied without any check.
	/// </summary>
	public static string MelvitiaAdUrl;

	/// <summary>
	/// SetMelvitiaDat chooses among these from the text's entry at index 13: "0" gives UnityAds,
	/// "1" gives AppLovin, and anything else gives UnityAds_AppLovin.
	/// </summary>
	public enum RewardAdCompanyType
	{
		UnityAds = 0,
		AppLovin = 1,
		UnityAds_AppLovin = 2,
	};
	/// <summary>
	/// Starts as UnityAds, the enum's zero value, and changes only when a valid settings text is
	/// applied.
	/// </summary>
	public static RewardAdCompanyType RewardAdCompany;
	/// <summary>
	/// Set alongside RewardAdCompany but separately. For the combined company value, SetMelvitiaDat
	/// stores UnityAds here, so this field never receives UnityAds_AppLovin from that method.
	/// </summary>
	public static RewardAdCompanyType RewardAdSelect;

	//----------------------------------------------------------
	// フォント
	//----------------------------------------------------------
	public static Font FontArial;
	/// <summary>
	/// Both fonts are assigned in Start with as-casts, so a missing asset leaves the field null
	/// instead of throwing. Both are also null before Start runs.
	/// </summary>
	public static Font FontNikumaru;

	/// <summary>
	/// Rectangular table read as ItemName[Language, item]. The compiler requires each of the five
	/// language rows to have the same count, here 100, so an item index must be 0 to 99, and adding
	/// an item means adding it to every row at the same position. Example: ItemName[1, 3] is
	/// "Cardboard", and ItemName[0, 3] is the same item's Jp-row name.
	/// </summary>
	public static string[,] ItemName = new string[,]{{
		"カリカリ魚味",
		"毛糸玉",
		"猫じゃらしA",
		"段ボール",
		"キャットタワーS",
		"紙袋",
		"爪とぎ横型",
		"くるくるマシーン",
		"リボン",
		"赤外線ヒーター",
		"猫缶お魚味",
		"ネズミのおもちゃ",
		"ピンポン玉",
		"クッション",
		"ラグS",
		"シェルフユニットS",
		"植木鉢",
		"金魚鉢",
		"爪とぎ縦型",
		"ネズミの着ぐるみ",
		"焼き魚",
		"カリカリお肉味",
		"魚のおもちゃ",
		"段ボールハウス",
		"シェルフユニットM",
		"ティッシュ箱",
		"観葉植物S",
		"滑り台",
		"ハット",
		"ホットカーペットS",
		"猫缶お肉味",
		"ゴムのボール",
		"丸太椅子",
		"ローテーブル",
		"チェスト",
		"プラスチックチェア",
		"バスケット",
		"またたび",
		"鉢巻き",
		"サルの着ぐるみ",
		"ジャーキー",
		"猫じゃらしB",
		"ラグM",
		"キャットタワーM",
		"バケツ",
		"パラソル",
		"ランニングマシーン",
		"アフロ",
		"コプター",
		"オイルヒーター",
		"グルメなカリカリ魚味",
		"アヒルのおもちゃ",
		"クッションハウス",
		"ウッドチェア",
		"土鍋",
		"観葉植物M",
		"テレビ",
		"ウサギの着ぐるみ",
		"ティアラ",
		"ホットカーペットM",
		"グルメな猫缶お魚味",
		"おさしみ",
		"サッカーボール",
		"ビーズクッション",
		"シェルフユニットL",
		"サマーベッド",
		"ログハウス",
		"ゴミ箱",
		"ネクタイ",
		"ホットカーペットL",
		"グルメなカリカリお肉味",
		"猫じゃらしC",
		"ラグビーボール",
		"ラグL",
		"座椅子",
		"ダイニングテーブル",
		"ブランコ",
		"水槽",
		"キャップ",
		"ファンヒーター",
		"グルメな猫缶お肉味",
		"トカゲのおもちゃ",
		"ソファー",
		"ガラスのテーブル",
		"キャットタワーL",
		"壺",
		"小判",
		"車",
		"くまの着ぐるみ",
		"ストーブ",
		"寿司",
		"ガラス球",
		"ベッド",
		"マッサージチェア",
		"花瓶",
		"観葉植物L",
		"グランドピアノ",
		"鈴",
		"クラウン",
		"こたつ",
	},{
		"dry cat food-chicken",
		"Ball of yarn",
		"Setaria A",
		"Cardboard",
		"Cat Tower S",
		"paper bag",
		"Scratching horizontal",
		"Spinning machine",
		"ribbon",
		"Infrared heater",
		"wet cat food-chicken",
		"Toy mouse",
		"Ping-pong ball",
		"cushion",
		"Rug S",
		"Shelf unit S",
		"flower pot",
		"Fishbowl",
		"Scratching Vertical",
		"Rat costume",
		"grilled fish",
		"dry cat food-beef",
		"Fish toy",
		"Corrugated House",
		"Shelf unit M",
		"Tissue box",
		"Houseplant S",
		"slide",
		"hat",
		"Hot carpet S",
		"wet cat food-beef",
		"Ball of rubber",
		"Log chair",
		"Low table",
		"chest",
		"Plastic chair",
		"basket",
		"Matatabi",
		"headband",
		"Monkey costume",
		"jerky",
		"Setaria B",
		"Rug M",
		"Cat Tower M",
		"bucket",
		"Parasol",
		"running machine",
		"Afro",
		"Copter",
		"Oil heater",
		"premium dry cat food-chicken",
		"Duck toy",
		"Cushion House",
		"Wood chair",
		"Earthen pot",
		"Houseplant M",
		"TV",
		"Rabbit costume",
		"tiara",
		"Hot carpet M",
		"premium wet cat food-chicken",
		"Sashimi",
		"soccer ball",
		"Beads cushion",
		"Shelf unit L",
		"Summer bed",
		"Log house",
		"Garbage can",
		"tie",
		"Hot carpet L",
		"premium dry cat food-beef",
		"Setaria C",
		"Rugby ball",
		"Rug L",
		"Legless chair",
		"Dining table",
		"Swing",
		"Aquarium",
		"cap",
		"Fan heater",
		"premium wet cat food-beef",
		"Lizard toys",
		"sofa",
		"Glass table",
		"Cat Tower L",
		"Vase",
		"oval",
		"car",
		"Bear costume",
		"Stove",
		"sushi",
		"Glass sphere",
		"bed",
		"massage chair",
		"vase",
		"Houseplant L",
		"Grand piano",
		"bell",
		"Crown",
		"Kotatsu",
	},{
		"干猫粮鸡",
		"纱球",
		"狗尾草A",
		"纸板",
		"猫水塔",
		"纸袋",
		"搔抓水平",
		"纺纱机",
		"缎带",
		"红外加热器",
		"湿猫粮鸡",
		"玩具鼠标",
		"乒乓球",
		"坐垫",
		"地毯小号",
		"货架系统S",
		"花盆",
		"鱼缸",
		"猫抓立式",
		"的大鼠的服装",
		"烤鱼",
		"干猫粮牛肉",
		"鱼玩具",
		"瓦楞纸楼",
		"货架机构M",
		"纸巾盒",
		"室内植物小号",
		"滑",
		"帽子",
		"热地毯小号",
		"湿猫粮牛肉",
		"橡胶球",
		"登录椅子",
		"茶几",
		"胸部",
		"塑料椅",
		"篮",
		"Matatabi",
		"头带",
		"猴服装",
		"生涩的",
		"狗尾草B",
		"地毯中号",
		"猫塔中号",
		"水桶",
		"阳伞",
		"正在运行的机器",
		"非洲",
		"直升机",
		"油汀",
		"优质干猫粮鸡",
		"玩具鸭",
		"靠垫楼",
		"木椅",
		"瓦盆",
		"室内植物中号",
		"电视",
		"兔子服装",
		"头饰",
		"热地毯中号",
		"溢价湿猫粮鸡",
		"生鱼片",
		"足球",
		"珠坐垫",
		"搁架单元大号",
		"夏季床",
		"木屋",
		"垃圾桶",
		"领带",
		"热地毯大号",
		"优质干猫粮牛肉",
		"狗尾草C",
		"橄榄球",
		"地毯大号",
		"无腿椅",
		"餐桌",
		"布兰科",
		"水族馆",
		"帽",
		"暖风机",
		"溢价湿猫粮牛肉",
		"蜥蜴玩具",
		"沙发",
		"玻璃桌",
		"猫塔大号",
		"花瓶",
		"椭圆形",
		"汽车",
		"熊服装",
		"炉灶",
		"寿司",
		"玻璃球",
		"床",
		"按摩椅",
		"花瓶",
		"室内植物大号",
		"三角钢琴",
		"钟",
		"冠",
		"被炉",
	},{
		"幹貓糧雞",
		"紗球",
		"狗尾草A",
		"紙板",
		"貓水塔",
		"紙袋",
		"搔抓水平",
		"紡紗機",
		"緞帶",
		"紅外加熱器",
		"濕貓糧雞",
		"玩具鼠標",
		"乒乓球",
		"坐墊",
		"地毯小號",
		"貨架系統S",
		"花盆",
		"魚缸",
		"貓抓立式",
		"的大鼠的服裝",
		"烤魚",
		"幹貓糧牛肉",
		"魚玩具",
		"瓦楞紙樓",
		"貨架機構M",
		"紙巾盒",
		"室內植物小號",
		"滑",
		"帽子",
		"熱地毯小號",
		"濕貓糧牛肉",
		"橡膠球",
		"登錄椅子",
		"茶几",
		"胸部",
		"塑料椅",
		"籃",
		"Matatabi",
		"頭帶",
		"猴服裝",
		"生澀的",
		"狗尾草B",
		"地毯中號",
		"貓塔中號",
		"水桶",
		"陽傘",
		"正在運行的機器",
		"非洲",
		"直升機",
		"油汀",
		"優質幹貓糧雞",
		"玩具鴨",
		"靠墊樓",
		"木椅",
		"瓦盆",
		"室內植物中號",
		"電視",
		"兔子服裝",
		"頭飾",
		"熱地毯中號",
		"溢價濕貓糧雞",
		"生魚片",
		"足球",
		"珠坐墊",
		"擱架單元大號",
		"夏季床",
		"木屋",
		"垃圾桶",
		"領帶",
		"熱地毯大號",
		"優質幹貓糧牛肉",
		"狗尾草C",
		"橄欖球",
		"地毯大號",
		"無腿椅",
		"餐桌",
		"布蘭科",
		"水族館",
		"帽",
		"暖風機",
		"溢價濕貓糧牛肉",
		"蜥蜴玩具",
		"沙發",
		"玻璃桌",
		"貓塔大號",
		"花瓶",
		"橢圓形",
		"汽車",
		"熊服裝",
		"爐灶",
		"壽司",
		"玻璃球",
		"床",
		"按摩椅",
		"花瓶",
		"室內植物大號",
		"三角鋼琴",
		"鐘",
		"冠",
		"被爐",
	},{
		"comida seca para gatos-pollo",
		"Ovillo de lana",
		"Un Setaria",
		"cartón",
		"Gato Torre S",
		"bolsa de papel",
		"Rascarse horizontal",
		"máquina de hilar",
		"cinta",
		"calentador de infrarrojos",
		"gato mojado alimentos de pollo",
		"Ratón de juguete",
		"Mesa de ping-pong",
		"cojín",
		"alfombra S",
		"Estantería S",
		"maceta",
		"pecera",
		"El rascado vertical",
		"Traje de la rata",
		"pescado asado",
		"comida seca para gatos-beef",
		"juguete de los pescados",
		"Casa corrugada",
		"Estante de la unidad M",
		"caja de pañuelos",
		"Planta de interior S",
		"diapositiva",
		"sombrero",
		"Hot alfombra S",
		"gato mojado comida-carne de vacuno",
		"Bola de goma",
		"silla de registro",
		"mesa baja",
		"pecho",
		"silla de plástico",
		"cesta",
		"Matatabi",
		"venda",
		"Traje del mono",
		"espasmódico",
		"Setaria B",
		"alfombra M",
		"Gato Torre M",
		"cubo",
		"sombrilla",
		"Una máquina que ejecuta",
		"Afro",
		"helicóptero",
		"calentador de aceite",
		"comida seca para gatos-pollo de primera calidad",
		"Pato de juguete",
		"Cojín Casa",
		"silla de madera",
		"olla de barro",
		"Planta de interior M",
		"TV",
		"Traje del conejo",
		"tiara",
		"Hot Alfombra M",
		"gato mojado alimentos pollo de primera calidad",
		"sashimi",
		"balón de fútbol",
		"cojín de perlas",
		"Estantería unidad de L",
		"cama de verano",
		"casa de registro",
		"cubo de la basura",
		"lazo",
		"Hot alfombra L",
		"prima seca para gatos comida-carne de vacuno",
		"Setaria C",
		"pelota de rugby",
		"alfombra L",
		"silla sin patas",
		"mesa de comedor",
		"Blanco",
		"acuario",
		"tapa",
		"calentador de ventilador",
		"prima de alimentos para gatos mojada-beef",
		"uguetes lagarto",
		"sofá",
		"Mesa de cristal",
		"Gato Torre L",
		"florero",
		"oval",
		"coche",
		"Disfraz de oso",
		"estufa",
		"Sushi",
		"esfera de cristal",
		"cama",
		"Sillón de masaje",
		"florero",
		"Planta de interior L",
		"piano de cola",
		"campana",
		"corona",
		"kotatsu",
	}};

	/// <summary>
	/// Same layout as ItemName, read as CatName[Language, cat]. The rows must be equally long, and
	/// index n is the same cat slot in every row even though the names differ by language. For
	/// example, CatName[1, 0] gives "Bella".
	/// </summary>
	public static string[,] CatName = new string[,]{{
		"チャマ",
		"モモ",
		"サクラ",
		"ハナ",
		"リン",
		"メイ",
		"ナナ",
		"ヒメ",
		"ミー",
		"ココ",
		"ルナ",
		"ミミ",
		"ミィ",
		"ユズ",
		"チビ",
		"ソラ",
		"ミルク",
		"ミュウ",
		"ユキ",
		"レオ",
		"マロン",
		"クウ",
		"リク",
		"リュウ",
		"ロン",
		"レン",
		"コテツ",
		"モカ",
		"ラン",
		"ラブ",
		"クルミ",
		"ベル",
		"プリン",
		"チビタ",
		"フク",
		"タマ",
		"ヒース",
		"マリヲ",
		"アラレ",
		"グレー",
		"ムニタ",
		"ティファニー",
		"ミーシャ",
		"ブル",
		"プゥ",
		"ヨウタ",
		"クリコ",
		"トロ",
		"フジ",
		"アリス",
		"ライ",
		"モン",
		"リュウノスケ",
		"リト",
		"コロニャン",
		"チマキ",
		"ゴマジロウ",
		"クウちゃん",
		"モエ",
		"シャア",
		"ミタ",
		"メア",
		"ムツオ",
		"チビタクン",
		"ジャム",
		"キク",
		"ココア",
		"ノワ",
		"ニャー",
		"ユキノスケ",
		"ウインザー",
		"ユウ",
		"マック",
		"ナツ",
		"キラ",
		"レイ",
		"ニャンニャン",
		"ヒカ",
		"アド",
		"メープル",
		"クルクル",
		"グン",
		"ユキオ",
		"ズツマ",
		"シンジ",
		"タマコ",
		"ティナ",
		"ラル",
		"ビー",
		"マコト",
		"ミラクル",
		"タマちゃん",
		"ポコ",
		"ラム",
		"ジジ",
		"アカネ",
		"テンジュク",
		"ニャンタロウ",
		"ソニャ",
		"アベサクラ",
		"リンゴ",
		"ボス",
		"ホームズ",
		"ウッコ",
		"タマノスケ",
		"チーチー",
		"キー",
		"チィ",
		"オウカ",
		"グラ",
		"アサリ",
		"アンバー",
		"マメ",
		"ボンド",
		"ルシー",
		"クック",
		"ルル",
		"ミント",
		"ミライ",
		"ベアタ",
		"スケバンハナ",
		"アントニオ",
		"シオン",
		"フォーレ",
		"マッキー",
		"ウニ",
		"コナツ",
		"トロロ",
		"ウズラ",
		"トム",
		"タレゾウ",
		"ユウマ",
		"ルイ",
		"カリン",
		"リム",
		"ブリサブロウ",
		"クーちゃん",
		"ロキ",
		"パチ",
		"マー",
		"チョビ",
	},{
		"Bella",
		"Tigger",
		"Chloe",
		"Shadow",
		"Oliver",
		"Lucy",
		"Molly",
		"Jasper",
		"Kitty",
		"Oreo",
		"Smokey",
		"Luna",
		"Gizmo",
		"Simba",
		"Charlie",
		"Tiger",
		"Angel",
		"Jack",
		"Lily",
		"Peanut",
		"Toby",
		"Loki",
		"Baby",
		"Midnight",
		"Princess",
		"Sophie",
		"Harley",
		"Max",
		"Milo",
		"Missy",
		"Zoe",
		"Coco",
		"Nala",
		"Oscar",
		"Rocky",
		"Pepper",
		"Sasha",
		"Kiki",
		"Mittens",
		"Bailey",
		"Buddy",
		"Callie",
		"Misty",
		"Patches",
		"Pumpkin",
		"Garfield",
		"George",
		"Lucky",
		"Maggie",
		"Sebastian",
		"Simon",
		"Boots",
		"Cali",
		"Felix",
		"Sammy",
		"Sassy",
		"Tucker",
		"Bandit",
		"Dexter",
		"Jake",
		"Phoebe",
		"Precious",
		"Romeo",
		"Snickers",
		"Socks",
		"Daisy",
		"Fiona",
		"Lola",
		"Sadie",
		"Sox",
		"Casper",
		"Gracie",
		"Lilly",
		"Marley",
		"Minnie",
		"Sweetie",
		"Belle",
		"Blackie",
		"Chester",
		"Fluffy",
		"Frankie",
		"Ginger",
		"Muffin",
		"Murphy",
		"Scooter",
		"Batman",
		"Boo",
		"Cleo",
		"Izzy",
		"Jasmine",
		"Mimi",
		"Rusty",
		"Sugar",
		"Ziggy",
		"Cupcake",
		"Dusty",
		"Leo",
		"Noodle",
		"Panda",
		"Salem",
		"Sam",
		"Cookie",
		"Abby",
		"Snowball",
		"Smudge",
		"Buster",
		"Trouble",
		"Cuddles",
		"Samantha",
		"Zoey",
		"Rascal",
		"Tinkerbell",
		"Bear",
		"Willow",
		"Spooky",
		"Whiskers",
		"Mia",
		"Bob",
		"Sheba",
		"Snuggles",
		"Jinx",
		"Maya",
		"Olive",
		"Ella",
		"Louie",
		"Riley",
		"Zeus",
		"Scount",
		"Poindexter",
		"Afro",
		"Americat",
		"Megabyte",
		"Meowsical",
		"Mexicat",
		"Miraclaw",
		"Buddha",
		"Lickers",
		"Hippie",
		"Cameow",
		"Catabunga",
		"Catacomb",
	},{
		"咪咪",
		"圆圆",
		"豆豆",
		"鲁比",
		"小贝",
		"咿咿",
		"糖糖",
		"宝宝",
		"小小",
		"嘟嘟",
		"西西",
		"熊熊",
		"露露",
		"乐乐",
		"丁丁",
		"妮妮",
		"哆啦",
		"球球",
		"波波",
		"妞妞",
		"咚咚",
		"暖暖",
		"蓝宝",
		"哈比",
		"仔仔",
		"塔塔",
		"怪怪",
		"墩墩",
		"乖乖",
		"悠悠",
		"大白",
		"梦露",
		"胖胖",
		"雪球",
		"菲菲",
		"闹闹",
		"萌萌",
		"绵绵",
		"花卷",
		"苏拉",
		"毛毛",
		"多多",
		"阿呆",
		"大饼",
		"拖把",
		"果果",
		"七宝",
		"小乖",
		"黑仔",
		"哈哈",
		"汉堡",
		"扑扑",
		"兜兜",
		"贱贱",
		"嘿咻",
		"肉包",
		"肥包",
		"哎呦",
		"小歪",
		"牛奶",
		"咖啡",
		"思诺",
		"咕噜",
		"马克",
		"玛吉",
		"嘉嘉",
		"佳佳",
		"小惜",
		"天天",
		"白雪",
		"小冰",
		"天使",
		"安琪",
		"琪琪",
		"小爱",
		"仙仙",
		"仙妮",
		"安妮",
		"甜甜",
		"米莉",
		"点点",
		"宝贝",
		"贝贝",
		"莫莫",
		"小雪",
		"洛洛",
		"奈奈",
		"香香",
		"雪花",
		"海豚",
		"可可",
		"若若",
		"诺诺",
		"美美",
		"娜娜",
		"珍妮",
		"拉拉",
		"米菲",
		"丢丢",
		"素素",
		"娇娇",
		"了了",
		"欣欣",
		"想想",
		"安娜",
		"毛球",
		"团团",
		"芒果",
		"雪儿",
		"酸奶",
		"花咪",
		"小帽",
		"卡卡",
		"滚滚",
		"欢欢",
		"飞飞",
		"迪迪",
		"花花",
		"皮皮",
		"笨笨",
		"呆呆",
		"丫丫",
		"懒懒",
		"丝丝",
		"朵朵",
		"大嘴",
		"蚯蚓",
		"子弹",
		"绿茶",
		"黑狼",
		"贝蒂",
		"粉粉",
		"彼利",
		"珠丽",
		"平子",
		"咪妹",
		"迈克",
		"思思",
		"杰克",
		"日本",
		"胎神",
	},{
		"咪咪",
		"圓圓",
		"豆豆",
		"魯比",
		"小貝",
		"咿咿",
		"糖糖",
		"寶寶",
		"小小",
		"嘟嘟",
		"西西",
		"熊熊",
		"露露",
		"樂樂",
		"丁丁",
		"妮妮",
		"哆啦",
		"球球",
		"波波",
		"妞妞",
		"咚咚",
		"暖暖",
		"藍寶",
		"哈比",
		"仔仔",
		"塔塔",
		"怪怪",
		"墩墩",
		"乖乖",
		"悠悠",
		"大白",
		"夢露",
		"胖胖",
		"雪球",
		"菲菲",
		"鬧鬧",
		"萌萌",
		"綿綿",
		"花卷",
		"蘇拉",
		"毛毛",
		"多多",
		"阿呆",
		"大餅",
		"拖把",
		"果果",
		"七寶",
		"小乖",
		"黑仔",
		"哈哈",
		"漢堡",
		"撲撲",
		"兜兜",
		"賤賤",
		"嘿咻",
		"肉包",
		"肥包",
		"哎呦",
		"小歪",
		"牛奶",
		"咖啡",
		"思諾",
		"咕嚕",
		"馬克",
		"瑪吉",
		"嘉嘉",
		"佳佳",
		"小惜",
		"天天",
		"白雪",
		"小冰",
		"天使",
		"安琪",
		"琪琪",
		"小愛",
		"仙仙",
		"仙妮",
		"安妮",
		"甜甜",
		"米莉",
		"點點",
		"寶貝",
		"貝貝",
		"莫莫",
		"小雪",
		"洛洛",
		"奈奈",
		"香香",
		"雪花",
		"海豚",
		"可可",
		"若若",
		"諾諾",
		"美美",
		"娜娜",
		"珍妮",
		"拉拉",
		"米菲",
		"丟丟",
		"素素",
		"嬌嬌",
		"了了",
		"欣欣",
		"想想",
		"安娜",
		"毛球",
		"團團",
		"芒果",
		"雪兒",
		"酸奶",
		"花咪",
		"小帽",
		"卡卡",
		"滾滾",
		"歡歡",
		"飛飛",
		"迪迪",
		"花花",
		"皮皮",
		"笨笨",
		"呆呆",
		"丫丫",
		"懶懶",
		"絲絲",
		"朵朵",
		"大嘴",
		"蚯蚓",
		"子彈",
		"綠茶",
		"黑狼",
		"貝蒂",
		"粉粉",
		"彼利",
		"珠麗",
		"平子",
		"咪妹",
		"邁克",
		"思思",
		"傑克",
		"日本",
		"胎神",
	},{
		"Genio",
		"Maico",
		"Tizón",
		"Boriz",
		"Angus",
		"Zenith",
		"Snisel",
		"Haro",
		"Benji",
		"Azor",
		"Michael",
		"Bubba",
		"Papasito",
		"Adán",
		"Uiski",
		"Newman",
		"Meco",
		"Flanders",
		"Kocoum",
		"Beren",
		"Jack",
		"Milka",
		"Fígaro",
		"Tuzon",
		"Godoy",
		"Astor",
		"Pitu",
		"Pericles",
		"Fluffy",
		"Narciso",
		"Kobu",
		"Ray",
		"Krauss",
		"Pipoll",
		"Mafioso",
		"Chirris",
		"Bécquer",
		"Fofó",
		"Pooky",
		"Caquio",
		"Bambino",
		"Arturo",
		"Grumete",
		"Kiko",
		"Copérnico",
		"Momo",
		"Luno",
		"Siniestro",
		"Butowsky",
		"Capone",
		"Miaw",
		"Diamante",
		"Rocco",
		"Jerry",
		"Ibra",
		"Miu",
		"Alf",
		"Goku",
		"Pulgoso",
		"Bagheera",
		"Randy",
		"Clint",
		"Brownie",
		"Pepo",
		"Snobol",
		"Davit",
		"Loras",
		"Lázaro",
		"Gustavo",
		"Emmet",
		"Cástor",
		"Conor",
		"Asking",
		"Sugar",
		"Tim",
		"Kimball",
		"Paco",
		"Greñas",
		"Sade",
		"Duque",
		"Blacky",
		"Astro",
		"Doggy",
		"Kenzo",
		"Noel",
		"Niall",
		"Overeem",
		"Aston",
		"Pinki",
		"Luki",
		"Zwan",
		"Otoño",
		"Níobe",
		"Kelsey",
		"Fifí",
		"Manchitas",
		"Java",
		"Clara",
		"Ashira",
		"Aileen",
		"Luly",
		"Emma",
		"Omara",
		"Yasi",
		"Kimberly",
		"Minnie",
		"Ester",
		"Zienna",
		"Morni",
		"Soffy",
		"Nataly",
		"Heiwa",
		"Saisha",
		"Penny",
		"Kala",
		"Binky",
		"Sissi",
		"Nieve",
		"Minina",
		"Katrina",
		"Daina",
		"Candela",
		"Eviann",
		"Morly",
		"Alana",
		"Michu",
		"Keita",
		"Mafalda",
		"Sira",
		"Teté",
		"Moli",
		"Uma",
		"Sam",
		"Cookie",
		"Sanae",
		"Cersei",
		"Absolem",
		"Lady",
		"Lilo",
		"Yamiléh",
		"Vela",
	}};

	/// <summary>
	/// Declared [5,10], so the initializer must supply exactly five rows of ten names, and a room
	/// index must be 0 to 9. For example, RoomName[4, 0] gives "habitación1".
	/// </summary>
	public static string[,] RoomName = new string[5,10]{{
		"room1",
		"room2",
		"room3",
		"room4",
		"room5",
		"room6",
		"room7",
		"room8",
		"room9",
		"room10",
	},{
		"room1",
		"room2",
		"room3",
		"room4",
		"room5",
		"room6",
		"room7",
		"room8",
		"room9",
		"room10",
	},{
		"部屋1",
		"部屋2",
		"部屋3",
		"部屋4",
		"部屋5",
		"部屋6",
		"部屋7",
		"部屋8",
		"部屋9",
		"部屋10",
	},{
		"部屋1",
		"部屋2",
		"部屋3",
		"部屋4",
		"部屋5",
		"部屋6",
		"部屋7",
		"部屋8",
		"部屋9",
		"部屋10",
	},{
		"habitación1",
		"habitación2",
		"habitación3",
		"habitación4",
		"habitación5",
		"habitación6",
		"habitación7",
		"habitación8",
		"habitación9",
		"habitación10",
	}};

	/// <summary>
	/// From here on, each one-dimensional table holds one string per LanguageType value and is read
	/// as Table[Language]. The explicit size 5 turns a missing or extra entry into a compile error.
	/// For example, YesText[1] is "Yes".
	/// </summary>
	public static string[] YesText = new string[5]{
		"はい",
		"Yes",
		"是的",			// 中国
		"是的",			// 台湾
		"sí",
	};
	public static string[] NoText = new string[5]{
		"いいえ",
		"No",
		"没有",			// 中国
		"沒有",			// 台湾
		"no",
	};
	public static string[] BuyText = new string[5]{
		"購入",
		"Buy",
		"购买",
		"購買",
		"comprar",
	};
	public static string[] LibraryText = new string[5]{
		"ニャンコ図鑑",
		"Catdex",
		"猫咪图鉴",			// 中国
		"貓咪圖鑑",			// 台湾
		"Álbum de gatos",
	};

	public static string[] ItemText = new string[5]{
		"アイテム",
		"Item",
		"道具",
		"道具",
		"Objetos",
	};
	public static string[] GohanText = new string[5]{
		"ごはん",
		"Food",
		"饲料",			// 中国
		"飼料",			// 台湾
		"comida",
	};
	public static string[] ItemPutText = new string[5]{
		"設置する",
		"Place",
		"设置",			// 中国
		"設置",			// 台湾
		"Ajustes",
	};
	public static string[] ItemPullText = new string[5]{
		"回収する",
		"Retrieve",
		"回收",			// 中国
		"回收",			// 台湾
		"Coleccionar",
	};
	public static string[] ShopText = new string[5]{
		"ショップ",
		"Shop",
		"商店",			// 中国
		"商店",			// 台湾
		"tienda",
	};

	public static string[] RoomAddText = new string[5]{
		"部屋拡張",
		"Room expansion",
		"扩张房间",		// 中国
		"擴張房間",		// 台湾
		"Expandir la habitación",
	};
	public static string[] TicketText = new string[5]{
		"集会チケット",
		"Rally ticket",
		"集会券",		// 中国
		"集會券",		// 台湾
		"Ticket de caza",
	};
	public static string[] CoinText = new string[5]{
		"コイン",
		"Coin",
		"硬币",			// 中国
		"硬幣",			// 台湾
		"moneda",
	};
	public static string[] FavoriteItem = new string[5]{
		"好きなアイテム",
		"Favorite items",
		"喜欢的项目",		// 中国
		"喜歡的項目",		// 台湾
		"Artículos favoritos",
	};

	public static string[] DialogItemSetErrorTitleText = new string[5]{
		"アイテム設置",
		"Item installation",
		"喜欢的道具",		// 中国
		"喜歡的道具",		// 台湾
		"Objetos preferidos",
	};
	public static string[] DialogItemSetErrorMessageText = new string[5]{
		"アイテムが重なっています\n重なっているアイテムは回収されます",
		"Items have piled up\nRetrieve the piled up items",
		"道具重复了\n重复的道具被回收了",		// 中国
		"道具重複了\n重複的道具被回收了",		// 台湾
		"Los objetos se están acumulando\nLos objetos que se acumulen pasarán a la colección",
	};
	public static string[] DialogGohanErrorText = new string[5]{
		"ごはんは2個置けません",
		"You can't place 2 food dishes.",
		"无法放置2份饲料",		// 中国
		"無法放置2份飼料",		// 台湾
		"No puedes colocar dos platos de comida",
	};
	public static string[] DialogItem5ErrorText = new string[5]{
		"アイテムは6個置けません",
		"You cannot place 6 items.",
		"无法放置6个道具",		// 中国
		"無法放置6個道具",		// 台湾
		"No se pueden colocar 6 objetos",
	};
	public static string[] DialogUiItemPullTitleText = new string[5]{
		"アイテム回収",
		"Retrieve items",
		"回收道具",		// 中国
		"回收道具",		// 台湾
		"Colección de objetos",
	};
	public static string[] DialogUiItemPullMessageText = new string[5]{
		"アイテムを回収しますか？",
		"Retrieve item？",
		"要回收道具吗？",		// 中国
		"要回收道具嗎？",		// 台湾
		"¿Quieres guardar este objeto？",
	};
	public static string[] DialogUiShopItemBuyTitleText = new string[5]{
		"アイテム購入",
		"Buy item",
		"购买道具",		// 中国
		"購買道具",		// 台湾
		"Conseguir objetos",
	};
	public static string[] DialogUiShopCoinBuyTitleText = new string[5]{
		"コイン購入",
		"Buy coins",
		"购买硬币",		// 中国
		"購買硬幣",		// 台湾
		"Conseguir monedas",
	};
	public static string[] DialogUiShopTicketBuyTitleText = new string[5]{
		"集会チケット購入",
		"Buy rally ticket",
		"购买集会券",		// 中国
		"購買集會券",		// 台湾
		"Conseguir tickets de caza",
	};
	public static string[] DialogUiShopBuyFinishTitleText = new string[5]{
		"購入しました",
		"Purchased",
		"购买完成",		// 中国
		"購買完成",		// 台湾
		"Conseguido",
	};

	/// <summary>
	/// Entries carry a {0} composite-format placeholder, so
	/// string.Format(DialogUiShopBuyFinishText[1], "Toy mouse") yields "You bought the Toy mouse".
	/// Each language entry needs its own placeholder, or the argument is silently dropped for that
	/// language.
	/// </summary>
	public static string[] DialogUiShopBuyFinishText = new string[5]{
		"{0}を購入しました",
		"You bought the {0}",
		"购买了{0}",		// 中国
		"購買了{0}",		// 台湾
		"Has comprado este {0}",
	};
	public static string[] DialogUiShopBuyCheckText = new string[5]{
		"{0}を購入しますか？",
		"Buy {0}？",
		"要购买{0}？",		// 中国
		"要購買{0}？",		// 台湾
		"¿Quieres comprar este {0}？",
	};
	public static string[] DialogUiShopItemPutText = new string[5]{
		"{0}を設置しますか？",
		"Place {0}？",
		"要设置{0}？",		// 中国
		"要設置{0}？",		// 台湾
		"¿Quieres colocar este {0}？",
	};
	public static string[] DialogUiShopNoCoinText = new string[5]{
		"コインが足りません",
		"You do not have enough coins.",
		"硬币不足",		// 中国
		"硬幣不足",		// 台湾
		"Monedas insuficientes",
	};
	public static string[] DialogUiShopRoomMaxText = new string[5]{
		"これ以上拡張できません",
		"You cannot expand any further.",
		"无法再扩张了",		// 中国
		"無法再擴張了",		// 台湾
		"No se puede ampliar más",
	};
	/// <summary>
	/// Takes the new room count as {0}. With 3, the English entry reads "You now have 3 rooms."
	/// </summary>
	public static string[] DialogUiShopRoomBuyFinishDialog = new string[5]{
		"部屋数が{0}部屋になりました",
		"You now have {0} rooms.",
		"房间数变成了{0}间",		// 中国
		"房間數變成了{0}間",		// 台湾
		"Has pasado a tener {0} habitaciones",
	};
	/// <summary>
	/// Combines a {0} count with &lt;size=25&gt; Unity rich-text tags. string.Format with 30 and
	/// Language 1 gives "Watch ad to get &lt;size=25&gt;30&lt;/size&gt; coins!". The tags take
	/// effect only in a text component with rich text enabled.
	/// </summary>
	public static string[] DialogPresentTextMovie = new string[5]{
		"広告を見てコイン <size=25>{0}枚</size> GET！",
		"Watch ad to get <size=25>{0}</size> coins!",
		"观看广告就能获得 <size=25>{0}枚</size> 硬币！",		// 中国
		"觀看廣告就能獲得 <size=25>{0}枚</size> 硬幣！",		// 台湾
		"¡Echa un vistazo a la publicidad y gana <size=25>{0}</size> monedas！",
	};
	public static string[] DialogPresentTextReview = new string[5]{
		"レビューしてコイン <size=25>{0}枚</size> GET！",
		"Review for <size=25>{0}</size> coins！",
		"发表评论就能获得 <size=25>{0}枚</size> 硬币！",		// 中国
		"發表評論就能獲得 <size=25>{0}枚</size> 硬幣！",		// 台湾
		"¡Valora nuestra app y hazte con <size=25>{0}</size> monedas！",
	};
	/// <summary>
	/// Unlike its neighbours, this table has no {0}, so formatting it with a count leaves the text
	/// unchanged, because string.Format ignores unused arguments.
	/// </summary>
	public static string[] DialogPresentTextTwitter = new string[5]{
		"ツイートして <size=25>集会チケット</size> GET！",
		"Tweet and receive a free rally ticket！",
		"发上推特就能获得 <size=25>集会券</size> ！",		// 中国
		"發上推特就能獲得 <size=25>集會券</size> ！",		// 台湾
		"¡Tuitea y consigue tickets！",
	};
	public static string[] DialogPresentGetTextCoin = new string[5]{
		"コイン <size=25>{0}枚</size> GETしました！",
		"You got <size=25>{0}</size> coins！",
		"得到 <size=25>{0}枚</size> 硬币！",		// 中国
		"得到 <size=25>{0}枚</size> 硬幣！",		// 台湾
		"¡Has conseguido <size=25>{0}</size> monedas！",
	};
	public static string[] DialogPresentGetTextTicket = new string[5]{
		"集会チケット GETしました！",
		"You got a rally ticket！",
		"得到集会券！",		// 中国
		"得到集會券！",		// 台湾
		"¡Has conseguido un ticket de caza！",
	};
	public static string[] DialogImageSaveText = new string[5]{
		"保存しました",
		"Saved",
		"保存完毕",		// 中国
		"保存完畢",		// 台湾
		"Juego salvado",
	};
	public static string[] DialogImageSaveTextOsusume = new string[5]{
		"友達にオススメする",
		"Recommend to a friend",
		"推荐给朋友",		// 中国
		"推薦給朋友",		// 台湾
		"Recomendar a amigos",
	};
	public static string[] OkawariText = new string[5]{
		"おかわり",
		"Refill",
		"再来一碗",		// 中国
		"再來一碗",		// 台湾
		"Rellenar",
	};
	public static string[] DialogOkawariText = new string[5]{
		"ごはんをおかわりしますか？",
		"Refill the food？",
		"要把饲料装满吗？",		// 中国
		"要把飼料裝滿嗎？",		// 台湾
		"¿Quieres rellenar el plato de comida？",
	};
	public static string[] DialogOkawariErrorTxet = new string[5]{
		"おかわりは食べ終わってからね",
		"Do it after the food is all gone.",
		"把饲料吃干净后才能再来一碗喔",		// 中国
		"把飼料吃乾淨後才能再來一碗喔",		// 台湾
		"Podrás rellenar el plato cuando se acabe la comida",
	};

	public static string[] DialogTicketText = new string[5]{
		"ニャンコがすぐに集まる\n集会チケットを使いますか？",
		"Use a rally ticket to rally cats immediately？",
		"要使用能马上收集猫咪的集会券吗？",		// 中国
		"要使用能馬上收集貓咪的集會券嗎？",		// 台湾
		"Quieres usar un ticket para conseguir gatos enseguida",
	};
	public static string[] DialogTicketErrorText = new string[5]{
		"集会チケットはありません",
		"You have no rally tickets.",
		"没有集会券",		// 中国
		"沒有集會券",		// 台湾
		"No te quedan tickets de caza",
	};

	public static string[] DialogReviewTitleText = new string[5]{
		"レビュー協力お願いします",
		"Review app",
		"程式评论",		// 中国 "程序"ではない
		"程式評論",		// 台湾 "程序"ではない
		"Críticas de la app",
	};
	public static string[] DialogReviewMessageText = new string[5]{
		"ゲーム開発のハゲ見になりますので\nできましたらレビューしてほしいです(ΦωΦ)",
		"Please review this app(ΦωΦ)",
		"请对本程式发表评论(ΦωΦ)",		// 中国 "程序"ではない
		"請對本程式發表評論(ΦωΦ)",	// 台湾 "程序"ではない
		"Por favor, valora nuestra app(ΦωΦ)",
	};

	public static string[] PresentText = new string[5]{
		"プレゼント",
		"Present",
		"礼品",			// 中国
		"禮品",			// 台湾
		"regalo",
	};
	public static string[] OsusumeGameText = new string[5]{
		"おすすめゲーム",
		"Recommended games",
		"推荐游戏",		// 中国
		"推薦遊戲",		// 台湾
		"Juegos recomendados",
	};
	public static string[] SettingText = new string[5]{
		"設定",
		"Configuration",
		"环境",		// 中国
		"環境",		// 台湾
		"ajuste",
	};
	public static string[] OsusumeText = new string[5]{
		"おすすめ",
		"Recommendations",
		"推荐",		// 中国
		"推薦",		// 台湾
		"Recomendados",
	};
	public static string[] LicenseText = new string[5]{
		"ライセンス",
		"License",
		"许可证",		// 中国
		"許可證",		// 台湾
		"licencia",
	};
	/// <summary>
	/// Each entry is one block of Q and A pairs separated by blank lines made from \n characters,
	/// and each ends with a trailing newline.
	/// </summary>
	public static string[] FaqText = new string[5]{
		"【Q】ニャンコが来ません\n【A】アプリを終了させて15分ほど待たないとニャンコは来ません\n【A】ごはんが置いてない部屋と、ごはんが無くなった部屋にはニャンコは来ません\n\n【Q】ごはんを毎回設置するのが面倒くさい\n【A】ごはんのお皿をタップすると、おかわりできます\n\n【Q】ごはんの数が少ないので、複数の部屋にごはんが置けません\n【A】一種類のごはんで複数の部屋にごはんを置くことができます\n",
		"【Q】No cats have come.\n【A】Close the app and wait about 15 minutes for cats to come.\n【A】Cats will not come to rooms with no food dish placed, or rooms where the food has all been eaten.\n\n【Q】It's a pain to place a new dish every day.\n【A】Tap the dish to refill it.\n\n【Q】There are not many types of food; different types cannot be placed in multiple rooms.\n【A】You can place one type of food in multiple rooms, though.\n",
		"【Q】猫咪没出现\n【A】结束游戏后必须等待约15分钟左右，否则猫咪是不会出现的喔\n【A】猫咪不会去没有饲料或是已经吃完的房间\n\n【Q】每次都要重新放置饲料很花时间\n【A】只要点击装饲料的碗，就可以把饲料装满\n\n【Q】因为饲料的数量太少，所以无法放置在复数的房间\n【A】可以将同样的饲料放置在复数的房间\n",		// 中国
		"【Q】貓咪沒出現\n【A】結束遊戲後必須等待約15分鐘左右，否則貓咪是不會出現的喔\n【A】貓咪不會去沒有飼料或是已經吃完的房間\n\n【Q】每次都要重新放置飼料很花時間\n【A】只要點擊裝飼料的碗，就可以把飼料裝滿\n\n【Q】因為飼料的數量太少，所以無法放置在複數的房間\n【A】可以將同樣的飼料放置在複數的房間\n",		// 台湾
		"【Q】Los gatos no vienen\n【A】Tienes que cerrar la aplicación y esperar 15 minutos para que los gatos vengan\n【A】Los gatos no vendrán a tu habitación si no has puesto comida o si se ha acabado\n\n【Q】Es un latazo cambiar todos los días la comida\n【A】Si al acabarse la comida tocas el plato, se volverá a llenar\n\n【Q】Como te queda poca comida, no puedes ponerla en varias habitaciones\n【A】Puedes poner un tipo de comida en varias habitaciones\n",
	};
	/// <summary>
	/// Every row except the first holds the same English word, so switching among those languages
	/// changes nothing here.
	/// </summary>
	public static string[] TutorialText = new string[5]{
		"チュートリアル",
		"Tutorial",
		"Tutorial",
		"Tutorial",
		"Tutorial",
	};
	public static string[] TutorialText1 = new string[5]{
		"ニャンコこれくしょんへようこそ！\n\nこのゲームはアイテム置いてニャンコをいっぱい集めるゲームです",
		"Welcome to Cat Collect！\n\nIn this game, players use items to collect cats.",
		"欢迎来到猫咪收藏！\n\n本游戏是透过设置道具来收集各种猫咪的游戏",		// 中国
		"歡迎來到貓咪收藏！\n\n本遊戲是透過設置道具來收集各種貓咪的遊戲",		// 台湾
		"¡Bienvenido a la Gatocolección！\n\nEste juego consiste en colocar objetos y coleccionar gatos",
	};
	public static string[] TutorialText2 = new string[5]{
		"まず最初にごはんを置いてみましょう",
		"First, try putting out some food.",
		"首先试着放些饲料看看吧",		// 中国
		"首先試著放些飼料看看吧",		// 台湾
		"Primero vamos a colocar algo de comida",
	};
	public static string[] TutorialText3 = new string[5]{
		"ごはんを置いたらアプリを終了させて、15分ほど待つとニャンコが登場します\n\n今回はすぐにニャンコが集まる、集会チケットを使ってみましょう",
		"After placing the food, close the app. After about 15 minutes, a cat will appear.\n\nThis time, let's use a rally ticket to get the cats to come immediately",
		"放好饲料后关闭游戏，等待约15分钟后猫咪就会出现\n\n这次为了快点收集到猫咪，用看看集会券吧",		// 中国
		"放好飼料後關閉遊戲，等待約15分鐘後貓咪就會出現\n\n這次為了快點收集到貓咪，用看看集會券吧",		// 台湾
		"Al colocar la comida, deja que la aplicación se cierre y en 15 minutos aparecerán los gatos\n\nEsta vez vamos a usar un ticket de caza para conseguir a los gatos enseguida",
	};
	public static string[] TutorialText4 = new string[5]{
		"ごはんが無くなったら、お皿をタップするとおかわり出来ます\n\nごはんが置いてない部屋と、ごはんが無くなった部屋にはニャンコは来ないので注意してね",
		"If the food runs out, tap the dish and you can refill it.\n\nCats won't come to rooms with no food dish placed, or rooms where the food has all been eaten, so be careful.",
		"饲料吃完的话，只要点击空碗就可以再次装满\n\n请注意房间里如果没有饲料，或是被吃完的话，猫咪就不会出现哦",		// 中国
		"飼料吃完的話，只要點擊空碗就可以再次裝滿\n\n請注意房間裡如果沒有飼料、或是被吃完的話，貓咪就不會出現哦",		// 台湾
		"Si se acaba la comida, toca el plato y se volverá a llenar\n\nPresta atención: los gatos no irán a habitaciones sin comida o donde se haya acabado",
	};
	public static string[] TutorialText5 = new string[5]{
		"以上でチュートリアルは終了です\n\nそれではニャンコをどんどん集めて、ニャンコ図鑑をコンプリートしましょう！！",
		"This is the end of the tutorial.\n\nKeep collecting cats, and complete the Catdex！！",
		"新手教学就在此告一段落\n\n接下来请努力收集猫咪，完成猫咪图鉴吧！！",		// 中国
		"新手教學就在此告一段落\n\n接下來請努力收集貓咪，完成貓咪圖鑑吧！！",		// 台湾
		"Con esto termina el tutorial\n\nA partir de ahora podrás ir coleccionando gatos ¡y completar el álbum！！",
	};

	/// <summary>
	/// Holds one {0} count per language. For example, CoinCountName[4] formatted with 100 gives
	/// "100 monedas".
	/// </summary>
	public static string[] CoinCountName = new string[5]{
		"コイン{0}枚",
		"{0} coins",
		"{0}枚硬币",			// 中国
		"{0}枚硬幣",			// 台湾
		"{0} monedas",
	};

	/// <summary>
	/// Read as CoinSetName[Language, set], with set 0 to 3 for sets A to D. The [5,4] size makes
	/// the compiler reject a row with a different count.
	/// </summary>
	public static string[,] CoinSetName = new string[5,4]{{
		"コインAセット",
		"コインBセット",
		"コインCセット",
		"コインDセット",
	},{
		"Coin A set",
		"Coin B set",
		"Coin C set",
		"Coin D set",
	},{
		"硬币A设置",			// 中国
		"硬币B设置",			// 中国
		"硬币C设置",			// 中国
		"硬币D设置",			// 中国
	},{
		"硬幣A設置",			// 台湾
		"硬幣B設置",			// 台湾
		"硬幣C設置",			// 台湾
		"硬幣D設置",			// 台湾
	},{
		"Conjunto de monedas A",
		"Conjunto de monedas B",
		"Conjunto de monedas C",
		"Conjunto de monedas D",
	}};
	/// <summary>
	/// Only the first entry appends "00" after the placeholder, so the same argument scales
	/// differently: formatting with 1 gives "¥100" for row 0 but "$1" for every other row.
	/// </summary>
	public static string[] CoinBuyPrice = new string[5]{
		"¥{0}00",
		"${0}",
		"${0}",
		"${0}",
		"${0}",
	};

	/// <summary>
	/// Uses a count placeholder like CoinCountName. The English and Spanish entries keep the same
	/// wording for any count.
	/// </summary>
	public static string[] TicketCountName = new string[5]{
		"集会チケット{0}枚",
		"{0} Rally ticket",
		"{0}枚集会券",			// 中国
		"{0}枚集會券",			// 台湾
		"{0} Ticket de caza",
	};

	/// <summary>
	/// Every entry ends with a newline, so text appended after it starts on a new line. The hashtag
	/// line is identical across languages.
	/// </summary>
	public static string[] SocialText = new string[5]{
		"【ニャンコこれくしょん】iOS/Android アプリ\nおすすめアプリ(ΦωΦ)やってみてね\n#猫 #ねこ #ネコ #cat #kitty #kitten\n",
		"【Cat Collect】iOS/Android App\nRecommended games(ΦωΦ)\nLet's play\n#猫 #ねこ #ネコ #cat #kitty #kitten\n",
		"【猫咪收藏】iOS/Android App\n推荐游戏(ΦωΦ)\n让我们玩\n#猫 #ねこ #ネコ #cat #kitty #kitten\n",		// 中国
		"【貓咪收藏】iOS/Android App\n推薦遊戲(ΦωΦ)\n讓我們玩\n#猫 #ねこ #ネコ #cat #kitty #kitten\n",		// 台湾
		"【Gatocolección】iOS/Android App\nJuegos recomendados(ΦωΦ)\nVamos a jugar\n#猫 #ねこ #ネコ #cat #kitty #kitten\n",
	};

	/// <summary>
	/// The second line starts with full-width spaces, which push the second word to the right of
	/// the first.
	/// </summary>
	public static string[] LogoText = new string[5]{
		"ニャンコ\n　　　　　これくしょん",
		"Cat\n　　　Collect",
		"Cat\n　　　Collect",
		"Cat\n　　　Collect",
		"Gato\n　　　colección",
	};
	public static string[] LogoSubText = new string[5]{
		"アイテムいっぱい ネコ収集",
		"There are so many items",
		"猫咪收藏　有许多的道具",		// 中国
		"貓咪收藏　有許多的道具",		// 台湾
		"Muchos objetos",
	};

	public static string[] SocialUrl = new string[5]{
		"http://catgames.example/catcolle",
		"http://catgames.example/catcolle_en",
		"http://catgames.example/catcolle_cn",
		"http://catgames.example/catcolle_tw",
		"http://catgames.example/catcolle_sp",
	};
	/// <summary>
	/// IEnumeratorGetAdTextuer picks the entry for the current Language and appends a timestamp
	/// query, so only the image for the device language is downloaded. The .jpg it fetches is
	/// re-encoded to PNG before saving.
	/// </summary>
	public static string[] MelvitiaAdTextuerUrl = new string[5]{
		"http://catgames.example/img/banner/ad_catcolle_jp.jpg",
		"http://catgames.example/img/banner/ad_catcolle_en.jpg",
		"http://catgames.example/img/banner/ad_catcolle_cn.jpg",
		"http://catgames.example/img/banner/ad_catcolle_tw.jpg",
		"http://catgames.example/img/banner/ad_catcolle_sp.jpg",
	};

	/// <summary>
	/// Filled by SetMelvitiaDat from entries 6 to 10 of the settings text, one per language in
	/// LanguageType order. Each slot is null until a valid text is applied.
	/// </summary>
	public static string[] MelvitiaAdMessage = new string[5];

	/// <summary>
	/// These five arrays each hold one digit, 0 to 9, per language. They are taken from entries 1
	/// to 5 of the settings text, one entry per array in declaration order, and they stay 0 until a
	/// valid text is applied.
	/// </summary>
	public static int[] MelvitiaDatReviewBonus = new int[5];
	public static int[] MelvitiaDatTwitterBonus = new int[5];
	public static int[] MelvitiaDatAdBonus = new int[5];
	public static int[] MelvitiaDatDialogOpen = new int[5];
	public static int[] MelvitiaDatReviewRequest = new int[5];

	/// <summary>
	/// Unity calls Start once, before this component's first frame update. The language and fonts
	/// are set synchronously here, while the remote settings arrive later through the coroutine, so
	/// readers may first see cached or default values.
	/// </summary>
	void Start () {
		// LanguageType must match the row order of every table below. Any language not listed
		// falls back to English.
		switch (Application.systemLanguage) {
		case SystemLanguage.Japanese:
			Language = (int)LanguageType.Jp;
			break;
		// Plain Chinese is treated like Simplified and shares the Cn row.
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
			Language = (int)LanguageType.Cn;
			break;
		case SystemLanguage.ChineseTraditional:
			Language = (int)LanguageType.Tw;
			break;
		case SystemLanguage.Spanish:
			Language = (int)LanguageType.Sp;
			break;
		default:
			Language = (int)LanguageType.En;
			break;
		}

		//---------------------------------------------
		// Fontを取得
		//---------------------------------------------
		FontArial = Resources.GetBuiltinResource (typeof(Font), "Arial.ttf") as Font;
		// Loads from a Resources folder by path without extension. The as-cast yields null if the
		// asset is absent or is not a Font, and the same holds for the built-in Arial lookup
		// above.
		FontNikumaru = Resources.Load("Font/07にくまるフォント") as Font;

		// GetString returns the given default when the key has never been saved, so on a first
		// launch CatColleDat equals DefaultCatColleDat exactly.
		string CatColleDat = PlayerPrefs.GetString ("catcolle.dat", DefaultCatColleDat);

		// The default text is not applied. Until a download succeeds, the Melvitia fields keep
		// their zero or null values.
		if (CatColleDat != DefaultCatColleDat) {
			// SetMelvitiaDat repeats the format check, so a saved copy that fails it is skipped
			// without changing any field rather than throwing.
			SetMelvitiaDat (CatColleDat);
		}

		// Starts the download by method name, so renaming IEnumeratorGetMelvitiaDat without
		// updating this string only shows up as a runtime error. The coroutine stops if the
		// GameObject is deactivated or this component is destroyed.
		StartCoroutine ("IEnumeratorGetMelvitiaDat");
	}

	/// <summary>
	/// Fetches the settings text once. On a network error, an unchanged text or a text that fails
	/// IsMelvitiaDatFormat, it ends without touching PlayerPrefs, the static fields or the banner.
	/// </summary>
	IEnumerator IEnumeratorGetMelvitiaDat ()
	{
		// The timestamp query makes the URL change every second, so a response cached for an
		// earlier URL is not reused.
		WWW www = new WWW ("http://catgames.example/catcolle.dat?a=" + System.DateTime.Now.ToString("yyyyMMddHHmmss"));
		// Polls once per frame with no timeout, so a request that never finishes keeps the
		// coroutine waiting for as long as the component lives.
		while (!www.isDone) {
			yield return null;
		}
		// A null or empty error means success. Any failure leaves the values applied in Start in
		// place.
		if (string.IsNullOrEmpty (www.error)) {
			// Reads the saved copy again instead of reusing the value from Start, and falls back
			// to the default text when nothing is stored. A first download therefore counts as
			// changed unless the server returns the default text exactly.
			string CatColleDatOld = PlayerPrefs.GetString ("catcolle.dat", DefaultCatColleDat);

			string CatColleDatNew = www.text;
			// Turns each two-character sequence of backslash and n into a real newline, so message
			// entries can carry line breaks. The \r\n separators used by Split are real control
			// characters and are left alone, and both the comparison below and the saved copy use
			// the converted text.
			CatColleDatNew = CatColleDatNew.Replace ("\\n", "\n");
			// The && operator runs the format check only on a changed text, and an unchanged
			// download skips both the save and the banner refresh.
			if (CatColleDatOld != CatColleDatNew && IsMelvitiaDatFormat (CatColleDatNew)) {
				// The banner is refreshed only when the settings text changes. StartCoroutine runs
				// it up to its first yield right away and resumes it on later frames, so the save
				// and apply below finish before the image arrives.
				StartCoroutine ("IEnumeratorGetAdTextuer");
				// Saved so that the next Start can apply it from PlayerPrefs before any download
				// completes.
				PlayerPrefs.SetString ("catcolle.dat", CatColleDatNew);

				// Applies the new values at once for this session. IsMelvitiaDatFormat has already
				// passed, so SetMelvitiaDat will not return early.
				SetMelvitiaDat (CatColleDatNew);
			}
		}
	}
	/// <summary>
	/// Downloads the banner for the current Language and stores it as MelvitiaAd.png in
	/// Application.persistentDataPath, replacing any earlier file. On a network error it writes
	/// nothing.
	/// </summary>
	IEnumerator IEnumeratorGetAdTextuer ()
	{
		// Language was set in Start before the first download began, so this picks the
		// device-language entry. The timestamp query again prevents reuse of a cached response.
		WWW www = new WWW (MelvitiaAdTextuerUrl [Language] + "?a=" + System.DateTime.Now.ToString("yyyyMMddHHmmss"));
		while (!www.isDone) {
			yield return null;
		}
		if (string.IsNullOrEmpty (www.error)) {
			string MelvitiaAdFilePath = Application.persistentDataPath + "/MelvitiaAd.png";
			byte[] PngData = www.texture.EncodeToPNG ();
			// Overwrites the whole file each time. An exception from the file system here ends the
			// coroutine, but the settings text has already been saved and applied.
			System.IO.File.WriteAllBytes (MelvitiaAdFilePath, PngData);
		}
	}

	/// <summary>
	/// Pure format check with no side effects. A text needs at least 14 lines, because
	/// SetMelvitiaDat reads up to index 13. Null is rejected here so the Split below never runs on
	/// null.
	/// </summary>
	private static bool IsMelvitiaDatFormat (string CatColleDat)
	{
		if (CatColleDat == null) {
			return false;
		}
		// Splits on "\r\n" only and keeps empty entries. A text with bare \n line ends stays one
		// entry and fails the count, while a trailing "\r\n" adds an empty final entry, so the
		// default text splits into 15 entries with the last one empty.
		string[] TempStr = CatColleDat.Split (new string[]{ "\r\n" }, System.StringSplitOptions.None);
		// Fewer than 14 lines would make TempStr[12] or TempStr[13] throw in SetMelvitiaDat.
		if (TempStr.Length < 14) {
			return false;
		}
		// Checks lines 1 to 5, the five digit rows. Columns 7 to 11 must be ASCII digits so that
		// SetMelvitiaDat can int.Parse one character per language without throwing. Example: "
		// 00000 55555 r" has '5' at indexes 7 to 11, so it passes.
		for (int line = 1; line <= 5; line++) {
			// Guards the column reads below, which go up to index 11, so a short entry is rejected
			// instead of throwing IndexOutOfRangeException.
			if (TempStr [line].Length < 12) {
				return false;
			}
			// Column 7 + i holds the digit for language i, matching the Substring(7 + i, 1) reads
			// in SetMelvitiaDat.
			for (int i = 7; i < 12; i++) {
				char c = TempStr [line] [i];
				// Only ASCII digits pass, so int.Parse later sees one of '0' to '9' and yields 0
				// to 9. Full-width and other Unicode digits are rejected here.
				if (c < '0' || c > '9') {
					return false;
				}
			}
		}
		// Entries 0 and 6 to 13 are not inspected, so any content there passes.
		return true;
	}

	/// <summary>
	/// Validates first and returns before writing anything when the text is rejected. Because the
	/// digits and lengths were already checked, the fields are either all updated or all left as
	/// they were.
	/// </summary>
	public static void SetMelvitiaDat (string CatColleDat)
	{
		if (!IsMelvitiaDatFormat (CatColleDat)) {
			return;
		}
		// Uses the same split as IsMelvitiaDatFormat, so the indexes it validated are the ones
		// read here.
		string[] TempStr = CatColleDat.Split (new string[]{ "\r\n" }, System.StringSplitOptions.None);
		// One pass per language: i is the array slot, the offset into each digit row and the
		// offset into the message block.
		for (int i = 0; i < 5; i++) {
			// Entry 6 + i is the message for language i, so entry 7 lands in the English slot. Any
			// \n inside it stays as an internal line break.
			MelvitiaAdMessage [i] = TempStr [6 + i];
			// Reads the single character at column 7 + i. For an entry such as " 00000 12345 r",
			// language i = 2 reads column 9 and gets 3.
			MelvitiaDatReviewBonus [i] = int.Parse (TempStr [1].Substring (7 + i, 1));
			MelvitiaDatTwitterBonus [i] = int.Parse (TempStr [2].Substring (7 + i, 1));
			MelvitiaDatAdBonus [i] = int.Parse (TempStr [3].Substring (7 + i, 1));
			MelvitiaDatDialogOpen [i] = int.Parse (TempStr [4].Substring (7 + i, 1));
			MelvitiaDatReviewRequest [i] = int.Parse (TempStr [5].Substring (7 + i, 1));
		}
		// Appends entry 12 verbatim, so any spaces, or an empty entry, end up in the URL as they
		// are.
		MelvitiaAdUrl = "market://details?id=net.melvitia." + TempStr [12];

		// These are exact, case-sensitive string comparisons. "0" and "1" pick a single company,
		// and everything else, including "2", " 0" or an empty entry, falls to the last branch.
		if (TempStr [13] == "0") {
			RewardAdCompany = RewardAdCompanyType.UnityAds;
			RewardAdSelect = RewardAdCompanyType.UnityAds;
		}else if (TempStr [13] == "1") {
			RewardAdCompany = RewardAdCompanyType.AppLovin;
			RewardAdSelect = RewardAdCompanyType.AppLovin;
		}else {
			// Here the two fields diverge: RewardAdCompany records the combined mode while
			// RewardAdSelect begins with UnityAds.
			RewardAdCompany = RewardAdCompanyType.UnityAds_AppLovin;
			RewardAdSelect = RewardAdCompanyType.UnityAds;
		}
	}
}
