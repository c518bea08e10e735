/*
 * Holds the game's static text, price, icon and level tables in parallel arrays, with a Chinese
 * and an English copy of each text table. The getters compare GameGlobal.g_statistics.m_Language
 * with Language.E_LanguageCN: that value returns the Chinese array or string, and any other value
 * returns the English one. Arrays that describe the same items share an index, so a caller reads
 * one position across several arrays. Getters return the shared static arrays themselves, so
 * writing into a returned array changes it for every later reader.
 */
using System;

[Serializable]
public class DataGlobal
{
    /// <summary>
    /// Five shop entries, one per index; g_StoneContent, g_StonePrice and g_StoneIcon follow the
    /// same order, so index 2 gives 冰晶石头, price "700" and the icegems icon.
    /// </summary>
    [NonSerialized]
    public static string[] g_StoneTitle = new string[5]{ "能量石头", "英雄石头", "冰晶石头", "硫磺石头", "升级矿场" };
    /// <summary>
    /// English titles in the same order; index 4 is the mine level-up entry rather than a stone.
    /// </summary>
    [NonSerialized]
    public static string[] g_StoneTitle_EN = new string[5]{ "Power Stone", "Hero Stone", "Cryolites", "Sulfur Stone", "Level up the goldmind" };
    /// <summary>
    /// One-line descriptions in the same five-entry order as the titles.
    /// </summary>
    [NonSerialized]
    public static string[] g_StoneContent = new string[5]{ "增加能量值，让圣光炮飞一会", "扩大下一次炮弹的作用范围，捞上一大把", "极度限制恶魔的移动速度，让你的准备更充足", "展开全屏范围内的多次轰炸，能让你事半功倍", "提升矿场的等级"};
    [NonSerialized]
    public static string[] g_StoneContent_EN = new string[5]{ "Power up to the holy beam", "Expand the scope of fire", "Limit the speed of Devils", "Full screen Explosion,Several times", "Raise the gildmind's level" };
    /// <summary>
    /// Prices are kept as text, so a caller must parse them before comparing them with a gold
    /// amount; index 4 costs "1000".
    /// </summary>
    [NonSerialized]
    public static string[] g_StonePrice = new string[5]{ "200", "100", "700", "300", "1000" };
    /// <summary>
    /// Icon paths start with a slash, the same form Exp.LoadRes appends to
    /// GameGlobal.g_GraveyardPath, so they read as suffixes to a base folder.
    /// </summary>
    [NonSerialized]
    public static string[] g_StoneIcon = new string[5]{ "/properties/icon_powerstone_0001", "/properties/icon_herostones_0001", "/properties/icon_icegems_0001", "/properties/icon_sulfurgem_0001", "/properties/icon_sacredstones_0001" };
    /// <summary>
    /// In every style array (titles, contents, prices, buy and use names), indices 0 and 1 are
    /// empty strings, so only 2 to 4 name a style; for example, index 3 is 神圣风格 / Holy Style at
    /// "2000".
    /// </summary>
    [NonSerialized]
    public static string[] g_ChangeTitle = new string[5]{ string.Empty, string.Empty, "中式风格", "神圣风格", "暗黑风格" };
    [NonSerialized]
    public static string[] g_ChangeTitle_EN = new string[5]{ string.Empty, string.Empty, "Chinese Style", "Holy Style", "Dark Style" };
    [NonSerialized]
    public static string[] g_ChangeContent = new string[5]{ string.Empty, string.Empty, "清新淡雅，超凡脱俗，中式的风格让你眼前一亮", "正义之士的居所，拥有这带给人类幸福的一块天地吧", "暗黑，恶魔出没的地带，神秘的地带"};
    [NonSerialized]
    public static string[] g_ChangeContent_EN = new string[5]{ string.Empty, string.Empty, "Chinese style let you stand out", "Living here like living in paradise", "A mysterious region,devil hunting here" };
    /// <summary>
    /// int.Parse throws FormatException on the two empty entries, so only indices 2 to 4 parse as
    /// prices.
    /// </summary>
    [NonSerialized]
    public static string[] g_ChangPrice = new string[5]{ string.Empty, string.Empty, "1000", "2000", "3000" };
    /// <summary>
    /// Nine recharge entries that share an index with the content, price and icon arrays; index 2
    /// is a stone, and the rest are gold amounts whose title text is the same in both languages.
    /// </summary>
    [NonSerialized]
    public static string[] g_RechargeTitle = new string[9]{ "300G", "650G", "神圣石头", "1800G", "3000G", "7000G", "16000G", "22000G", "50000G" };
    [NonSerialized]
    public static string[] g_RechargeTitle_EN = new string[9]{ "300G", "650G", "Holy stone", "1800G", "3000G", "7000G", "16000G", "22000G", "50000G" };
    [NonSerialized]
    public static string[] g_RechargeContent = new string[9]{ "少量启动资金，祝你好运", "稍多一些的资金，动作起来会得心应手", "被看见的恶魔，一个都别想跑，全是你的", "很划算的购买比例", "用这笔钱买些实用的工具，也许会带来意想不到的回报", "多些资金，能支持你完成更多的愿望", "钱多总不是件坏事，看你会花不会花", "钱啊！多多益善，理财是一门艺术", "钱太多就不再是钱了，它会成为一种数字游戏" };
    [NonSerialized]
    public static string[] g_RechargeContent_EN = new string[9]{ "Basis of gold,good luck! ", "More money ,action will be handled", "Devils'that you see all killed", "Worth to buy,losts of fun.", "Buy some items,may give an unexpectes return", "The gold will let you meet your desire", "Money is not a bad thing, depending on how to spend", "Money! The more the better!", "It becomes a numbers when you have too much money." };
    /// <summary>
    /// Display prices with a dollar sign, aligned with the titles by index; for example, index 3
    /// "1800G" costs "$4.99".
    /// </summary>
    [NonSerialized]
    public static string[] g_RechargePrice = new string[9]{ "$0.99", "$1.99", "$2.99", "$4.99", "$7.99", "$17.99", "$39.99", "$49.99", "$99.99" };
    /// <summary>
    /// Gold entries use gold_shop_0001 to 0008 in order, and index 2 reuses the sacredstones icon
    /// that g_StoneIcon lists at index 4.
    /// </summary>
    [NonSerialized]
    public static string[] g_RechargeIcon = new string[9]{ "/gold_shop_0001", "/gold_shop_0002", "/icon_sacredstones_0001", "/gold_shop_0003", "/gold_shop_0004", "/gold_shop_0005", "/gold_shop_0006", "/gold_shop_0007", "/gold_shop_0008" };
    /// <summary>
    /// Eight gold amounts that match the nine recharge titles with the holy stone entry left out,
    /// so positions line up only up to index 1; title index 3 ("1800G") matches element 2 here.
    /// </summary>
    [NonSerialized]
    public static int[] g_RechargeGold = new int[8]{ 300, 650, 1800, 3000, 7000, 16000, 22000, 50000 };
    /// <summary>
    /// Five buy names and five use names, indexed like the style arrays and empty at 0 and 1.
    /// </summary>
    [NonSerialized]
    public static string[] g_ChangeStyleBuy = new string[5]{ string.Empty, string.Empty, "stylebuy1", "stylebuy2", "stylebuy3" };
    [NonSerialized]
    public static string[] g_ChangeStyleUse = new string[5]{ string.Empty, string.Empty, "styleuse1", "styleuse2", "styleuse3" };
    /// <summary>
    /// Experience each level needs, starting at level 1. Exp sums the entries below the player's
    /// level and subtracts that sum from total experience, so 15 entries cover levels 1 to 15.
    /// Level 7 is the first whose need (1000) has four digits.
    /// </summary>
    [NonSerialized]
    public static int[] g_EveryExperience = new int[15]{ 400, 500, 600, 700, 800, 900, 1000, 1200, 1400, 1700, 2000, 2300, 2600, 2900, 3200 };
    [NonSerialized]
    public static float g_MaxEnergyValue = 300;
    /// <summary>
    /// English task names, 90 entries indexed in parallel with g_TasksName, both description arrays
    /// and g_TasksValue.
    /// </summary>
    [NonSerialized]
    public static string[] g_TasksName_EN = new string[90]{ "3 returns", "3 win in a row", "5 returns", "5 win in a row", "10 returns", "100 gold", "10 win in a row", "15 returns", "15 win in a row", "20 returns", "200 gold", "300 gold", "20 win in a row", "400 gold", "500 gold", 
            "1000 gold", "one-shot", "25 returns", "25 win in a row", "hundred shots", "gunner", "30 returns", "35 returns", "40 returns", "45 returns", "50 returns", 
            "10000 gold", "30 win in a row", "35 win in a row", "40 win in a row", "3 combo", "5 combo", "10 combo", "15 combo", "kill 100 zombies", "20 combo", 
            "30 combo", "kill 1000 zombies ", "40 combo", "50 combo", "100 combo", "kill 2000 zombies", "kill 3000 zombies", "kill 1000 ghosts", "kill 1000 mummies", "kill 4000 zombies", 
            "kill 5000 zombies", "kill 1000 bigfoots", "kill 1000 zombies", "kill 1000 pumpkins", "kill 1000 jump zombies", "kill 1000 wolfmen", "kill 500 Yetis", "kill 10000 zombies", "kill 1000 vampires", "kill 1000 deaths", 
            "kill 1000 frankenstenins", "kill 1000 red devil", "100 holy fire", "1000 holy fire", "初次游戏", "1号炮台", "5号炮台", "7号炮台", "天罗地网", "缚魔之地", 
            "矿场启动", "圣光闪现", "初尝成果", "纪律严明", "队伍壮大", "手段多样", "优胜劣汰", "开启商店", "购买英雄石", "使用英雄石", 
            "购买冰晶石", "使用冰晶石", "购买硫磺石", "使用硫磺石", "购买神圣石", "使用神圣石", "后备充足", "无尽鞭策", "规模扩大", "规模巨大", 
            "规模无限", "人力雄厚", "风格多样", "资源充足" };
    /// <summary>
    /// Chinese task names; g_TaskStartIndex splits these 90 positions into blocks of 30 starting at
    /// 0, 30 and 60.
    /// </summary>
    [NonSerialized]
    public static string[] g_TasksName = new string[90]{ "3连中", "3连胜", "5连中", "5连胜", "10连中", "百金", "10连胜", "15连中", "15连胜", "20连中", 
            "二百金", "三百金", "20连胜", "四百金", "五百金", "千金", "一击即中", "25连中", "25连胜", "百发百中", 
            "例无虚发", "30连中", "35连中", "40连中", "45连中", "50连中", "万金", "30连胜", "35连胜", "40连胜", 
            "3人斩", "5人斩", "10人斩", "15人斩", "百杀", "20人斩", "30人斩", "千杀", "40人斩", "50人斩", 
            "百人斩", "两千杀", "三千杀", "千幽灵", "千木乃伊", "四千杀", "五千杀", "千独脚怪", "千丧尸", "千南瓜", 
            "千跳跳僵尸", "千狼人", "千雪男", "万杀", "千吸血男爵", "千死神", "千科学怪人", "千红恶鬼", "百终极", "千终极", 
            "初次游戏", "1号炮台", "5号炮台", "7号炮台", "天罗地网", "缚魔之地", "矿场启动", "圣光闪现", "初尝成果", "纪律严明", 
            "队伍壮大", "手段多样", "优胜劣汰", "开启商店", "购买英雄石", "使用英雄石", "购买冰晶石", "使用冰晶石", "购买硫磺石", "使用硫磺石", 
            "购买神圣石", "使用神圣石", "后备充足", "无尽鞭策", "规模扩大", "规模巨大", "规模无限", "人力雄厚", "风格多样", "资源充足" };
     
        /// <summary>
        /// Chinese task descriptions in the same order; for example, index 5 (百金) reads 共获得100金币.
        /// </summary>
        [NonSerialized]
    public static string[] g_TaskDescription = new string[90]{ "连续3次产生金币回报", "连续3次正收益", "连续5次产生金币回报", "连续5次正收益", "连续10次产生金币回报", "共获得100金币", "连续10次正收益", "连续15次产生金币回报", "连续15次正收益", "连续20次产生金币回报", 
            "共获得200金币", "共获得300金币", "连续20次正收益", "共获得400金币", "共获得500金币", "共获得1000金币", "一次攻击获得50金币以上正收益", "连续20次产生金币回报", "连续25次正收益", "一次攻击获得100金币以上正收益", 
            "一次攻击获得200金币以上正收益", "连续30次产生金币回报", "连续35次产生金币回报", "连续40次产生金币回报", "连续45次产生金币回报", "连续50次产生金币回报", "共获得10000金币", "连续30次正收益", "连续35次正收益", "连续40次正收益", 
            "连续3次发射无空枪", "连续5次发射无空枪", "连续10次发射无空枪", "连续15次发射无空枪", "累计净化100只僵尸", "连续20次发射无空枪", "连续30次发射无空枪", "累计净化1000只僵尸", "连续40次发射无空枪", "连续50次发射无空枪", 
            "连续100次发射无空枪", "累计净化2000只僵尸", "累计净化3000只僵尸", "累计成功净化1000只幽灵", "累计成功净化1000只木乃伊", "累计净化任意4000只僵尸", "累计净化任意5000只僵尸", "累计成功净化1000只独脚怪", "累计成功净化1000只丧尸", "累计成功净化1000只南瓜", 
            "累计成功净化1000只跳跳僵尸", "累计成功净化1000只狼人", "累计成功净化1000只雪男", "累计成功净化10000只任意僵尸", "累计成功净化1000只吸血男爵", "累计成功净化1000只死神", "累计成功净化1000只科学怪人", "累计成功净化1000只红恶鬼", "发射100次圣光炮", "发射1000次圣光炮", 
            "第一次进入游戏", "用1号炮台发射一次", "用5号炮台发射一次", "用7号炮台发射一次", "捕捉任意一只僵尸", "去恶魔之罐查看你捉到的僵尸", "将恶魔之罐中任意一只僵尸拖入矿场", "使用一次圣光炮", "从矿场中收获任意物品", "成功使用皮鞭鞭策任意一只矿工", 
            "将矿场中的矿工数增加到5只", "鞭策矿工，四种鞭策手段各使用一次", "成功删除一名矿工", "去商店浏览一下商品", "成功从商店购买一个英雄石", "成功在游戏中使用一个英雄石", "成功从商店购买一个冰晶石", "成功在游戏中使用一个冰晶石", "成功从商店购买一个硫磺石", "成功在游戏中使用一个硫磺石", 
            "成功从商店购买一个神圣石", "成功在游戏中使用一个神圣石", "矿场人数与恶魔之罐人数均达上限", "成功将任意一只矿工鞭策至死", "成功将矿场升为二级", "成功将矿场升为三级", "成功将矿场升为四级", "拥有20只投入工作的矿工", "任意购买一种风格并使用它", "道具栏中所有道具达到上限" };
    /// <summary>
    /// English descriptions, in the same 90-entry order as the names.
    /// </summary>
    [NonSerialized]
    public static string[] g_TaskDescription_EN = new string[90]{ "get gold in 3 actions continously", "earning more than expensing in 3 actions continously", "get gold in 5 actions continously", "earning more than expensing in 5 actions continously", "get gold in 10 actions continously", "get 100 gold total", "earning more than expensing in 10 actions continously", "get gold in 15 actions continously", "earning more than expensing in 15 actions continously", "get gold in 20 actions continously", 
            "get 200 gold total", "get 300 gold total", "earning more than expensing in 20 actions continously", "get 400 gold total", "get 500 gold total", "get 1000 gold total", "an attack get returns more than 50 gold", "get gold in 20 actions continously", "earning more than expensing in 25 actions continously", "an  attack get returns more than 100 gold", 
            "an attack get returns more than 200 gold", "get gold in 30 actions continously", "get gold in 35 actions continously", "get gold in 40 actions continously", "get gold in 45 actions continously", "get gold in 50 actions continously", "get 10000 gold total", "earning more than expensing in 30 actions continously", "earning more than expensing in 35 actions continously", "earning more than expensing in 40 actions continously", 
            "fire 3 times and kill something", "fire 5 times and kill something", "fire 10 times and kill something", "fire 15 times and kill something", "kill 100 zombie total", "fire 20 times and kill something", "fire 30 times and kill something", "kill 1000 zombie total", "fire 40 times and kill something", "fire 50 times and kill something", 
            "fire 100 times and kill something", "kill 2000 zombies total", "kill 3000 zombies total", "kill 1000 ghosts total", "kill  1000 mummies total", "kill 4000 zombies total", "kill 5000 zombies total", "kill 1000 bigfoots total", "kill 1000 zombies total", "kill 1000 pumpkins total", 
            "kill 1000 jump zombies total", "kill 1000 wolfmen total", "kill 500 Yetis total", "kill 10000 zombies total", "kill 1000 vampires total", "kill 1000 deaths total", "kill 1000 frankenstenins total", "kill 1000 red devil total", "use holy fire 100 times", "use holy fire 1000 times", 
            "first time inter the game", "fire once on no.1 fort", "fire once on no.5 fort", "fire once on no.7 fort", "catch a zombie", "go to devils' pot check your zombie", "put a zombie from devils' pot to quarry", "use holy fire once", "gain any items on quarry", "get any items from quarry", 
            "get 5 labor", "use four kinds of punishment to punish labors", "deleted a Labor Successfully", "go to shop once", "purchase a hero stone", "used a hero stone in the game", "purchase a Cryolites", "used a Cryolites in the game", "purchase a Sulfur stone", "used a Sulfur stone in the game", 
            "purchase a holy stone", "used a holy stone in the game", "the members of quarry and devils' pot get to limit", "whip a Labor to death", "quarry level 2", "quarry level 3", "quarry level 4", "get 20 labors", "purchase a style and use it", "all of the items get to limit" };
    /// <summary>
    /// One int per task in task order, ranging from 100 to 600; the last entry (index 89) is the
    /// only 600.
    /// </summary>
    [NonSerialized]
    public static int[] g_TasksValue = new int[90]{ 100, 100, 100, 100, 200, 100, 300, 200, 300, 200, 
            200, 200, 200, 200, 200, 200, 200, 300, 300, 300, 
            300, 400, 400, 400, 400, 400, 400, 400, 400, 400, 
            100, 100, 200, 200, 200, 300, 300, 300, 400, 400, 
            400, 300, 300, 200, 200, 400, 400, 200, 300, 300, 
            300, 300, 400, 400, 400, 400, 400, 400, 200, 400, 
            100, 100, 100, 100, 100, 100, 100, 200, 200, 200, 
            200, 100, 200, 100, 200, 100, 200, 200, 300, 300, 
            200, 200, 200, 100, 200, 300, 300, 400, 300, 600 };
        
    /// <summary>
    /// Twenty-two ascending task positions, all within 0 to 89; five fall in the first block of 30,
    /// six in the second and eleven in the third.
    /// </summary>
    [NonSerialized]
    public static int[] g_SharedIndex = new int[22] { 4, 15, 20, 26, 29, 34, 37, 40, 53, 58, 59, 66, 69, 71, 82, 83, 84, 85, 86, 87, 88, 89 };
    /// <summary>
    /// First task position of each of three blocks; with 90 tasks each block spans 30, so block 1
    /// covers 30 to 59.
    /// </summary>
    [NonSerialized]
    public static int[] g_TaskStartIndex = new int[3]{ 0, 30, 60 };
    /// <summary>
    /// Three names, one per task block in block order; g_TaskDoneCount follows the same order.
    /// </summary>
    [NonSerialized]
    public static string[] g_TaskIndex = new string[3]{ "taskindex1", "taskindex2", "taskindex3" };
    [NonSerialized]
    public static string[] g_TaskDoneCount = new string[3]{ "taskcount1", "taskcount2", "taskcount3" };
    /// <summary>
    /// Fifteen titles grouped in threes by theme (novice, operating, financial, hunting, sharing);
    /// the English copy is aligned by index.
    /// </summary>
    [NonSerialized]
    public static string[] g_AchievementTitle = new string[15]{ "资深新人", "新人王", "新人教官", "操作达人", "操作大师", "操作之王", "理财能手", "理财大师", "理财之王", "猎魔达人", "猎魔大师", "猎魔之王", "分享达人", "分享大师", "无量大师" };
    [NonSerialized]
    public static string[] g_AchievementTitle_EN = new string[15]{ "Novice", "The best of Novice", "The master of Novice", "Good at operating", "Master of operating", "King of operating", "Good at Financial", "Master of financial", "King of financial", "Good at hunting", "Master of hunting", "King of hunting", "Good at sharing", "Master of sharing", "King of sharing" };
    /// <summary>
    /// The messages below come in Chinese/English pairs, each returned by the getter of the same
    /// name without the g_ prefix.
    /// </summary>
    [NonSerialized]
    public static string g_NotGold = "现有资金不足哦,快充值吧";
    [NonSerialized]
    public static string g_NotGold_EN = "Gold is not enough,charge now?";
    [NonSerialized]
    public static string g_BuyGoldLoading = "购买中，请稍候……";
    [NonSerialized]
    public static string g_BuyGoldLoading_EN = "Purchase,please wait .....";
    [NonSerialized]
    public static string g_BuyGoldSuccess = "购买成功";
    [NonSerialized]
    public static string g_BuyGoldSuccess_EN = "Successful purchase";
    [NonSerialized]
    public static string g_BuyGoldFailed = "购买失败";
    [NonSerialized]
    public static string g_BuyGoldFailed_EN = "Failed purchase";
    [NonSerialized]
    public static string g_MineLevelFailed = "你的等级不足，无法升级！";
    [NonSerialized]
    public static string g_MineLevelFailed_EN = "Characters' level is not enough";
    [NonSerialized]
    public static string g_MineLevelNotGold = "金币不足，无法升级！";
    [NonSerialized]
    public static string g_MineLevelNotGold_EN = "Gold is not enough";
    /// <summary>
    /// g_MineLevelDes1 and g_MineLevelDes2 are the opening and closing parts of one confirmation
    /// prompt; neither holds a gold figure.
    /// </summary>
    [NonSerialized]
    public static string g_MineLevelDes1 = "升级矿场需要消耗";
    [NonSerialized]
    public static string g_MineLevelDes1_EN = "Use";
    [NonSerialized]
    public static string g_MineLevelDes2 = "金币，是否确认升级？";
    [NonSerialized]
    public static string g_MineLevelDes2_EN = "gold to level up the quarry,level up now?";
    [NonSerialized]
    public static string g_BuySure = "确定购买？";
    [NonSerialized]
    public static string g_BuySure_EN = "Sure to purchase?";
    [NonSerialized]
    public static string g_MineLevelSuccess = "升级成功";
    [NonSerialized]
    public static string g_MineLevelSuccess_EN = "Level Successful";
    /// <summary>
    /// Both flags start false, and nothing in this class reads or writes them.
    /// </summary>
    [NonSerialized]
    public static bool g_ShowOther;
    [NonSerialized]
    public static bool g_BuyGold;

   /// <summary>
   /// Returns the Chinese descriptions when m_Language equals E_LanguageCN and the English ones for
   /// any other value; the cast makes the enum comparable with m_Language.
   /// </summary>
   public static string[] GetStoneContent()
    {
        if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN )
        {
            return g_StoneContent;
        }
        else
        {
            return g_StoneContent_EN;
        }
        return null;
    }

   /// <summary>
   /// Stone titles in the current language; index 4 is the mine level-up entry in both copies.
   /// </summary>
   public static string[] GetStoneTitle()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_StoneTitle;
       }
       else
       {
           return g_StoneTitle_EN;
       }
       return null;
   }

   /// <summary>
   /// Style descriptions in the current language; positions 0 and 1 are empty strings either way.
   /// </summary>
   public static string[] GetChangeContent()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_ChangeContent;
       }
       else
       {
           return g_ChangeContent_EN;
       }
       return null;
   }

   /// <summary>
   /// Style titles in the current language, empty at 0 and 1 in both copies.
   /// </summary>
   public static string[] GetChangeTitle()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_ChangeTitle;
       }
       else
       {
           return g_ChangeTitle_EN;
       }
       return null;
   }

   /// <summary>
   /// Recharge descriptions in the current language, nine entries aligned with GetRechargeTitle.
   /// </summary>
   public static string[] GetRechargeContent()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_RechargeContent;
       }
       else
       {
           return g_RechargeContent_EN;
       }
       return null;
   }

   /// <summary>
   /// Recharge titles; only index 2 changes with the language, since the gold titles are identical
   /// in both copies.
   /// </summary>
   public static string[] GetRechargeTitle()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_RechargeTitle;
       }
       else
       {
           return g_RechargeTitle_EN;
       }
       return null;
   }

   /// <summary>
   /// Task names in the current language, 90 entries either way, indexed like g_TasksValue.
   /// </summary>
   public static string[] GetTasksName()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_TasksName;
       }
       else
       {
           return g_TasksName_EN;
       }
       return null;
   }

   /// <summary>
   /// Task descriptions in the current language, aligned with GetTasksName.
   /// </summary>
   public static string[] GetTaskDescription()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_TaskDescription;
       }
       else
       {
           return g_TaskDescription_EN;
       }
       return null;
   }

   /// <summary>
   /// Achievement titles in the current language, 15 entries either way.
   /// </summary>
   public static string[] GetAchievementTitle()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_AchievementTitle;
       }
       else
       {
           return g_AchievementTitle_EN;
       }
       return null;
   }

   /// <summary>
   /// Not-enough-gold message; m_Language is read on every call, so a language change shows on the
   /// next call.
   /// </summary>
   public static string GetNotGold()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_NotGold;
       }
       else
       {
           return g_NotGold_EN;
       }
       return null;
   }

   /// <summary>
   /// Purchase-in-progress message in the current language.
   /// </summary>
   public static string GetBuyGoldLoading()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_BuyGoldLoading;
       }
       else
       {
           return g_BuyGoldLoading_EN;
       }
       return null;
   }

   /// <summary>
   /// Purchase-succeeded message in the current language.
   /// </summary>
   public static string GetBuyGoldSuccess()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_BuyGoldSuccess;
       }
       else
       {
           return g_BuyGoldSuccess_EN;
       }
       return null;
   }

   /// <summary>
   /// Purchase-failed message in the current language.
   /// </summary>
   public static string GetBuyGoldFailed()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_BuyGoldFailed;
       }
       else
       {
           return g_BuyGoldFailed_EN;
       }
       return null;
   }

   /// <summary>
   /// Message for a player level too low to upgrade the mine.
   /// </summary>
   public static string GetMineLevelFailed()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_MineLevelFailed;
       }
       else
       {
           return g_MineLevelFailed_EN;
       }
       return null;
   }

   /// <summary>
   /// Message for too little gold to upgrade the mine.
   /// </summary>
   public static string GetMineLevelNotGold()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_MineLevelNotGold;
       }
       else
       {
           return g_MineLevelNotGold_EN;
       }
       return null;
   }

   /// <summary>
   /// Opening part of the upgrade confirmation prompt in the current language.
   /// </summary>
   public static string GetMineLevelDes1()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_MineLevelDes1;
       }
       else
       {
           return g_MineLevelDes1_EN;
       }
       return null;
   }

   /// <summary>
   /// Closing part of the upgrade confirmation prompt in the current language.
   /// </summary>
   public static string GetMineLevelDes2()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_MineLevelDes2;
       }
       else
       {
           return g_MineLevelDes2_EN;
       }
       return null;
   }

   /// <summary>
   /// Purchase confirmation question in the current language.
   /// </summary>
   public static string GetBuySure()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_BuySure;
       }
       else
       {
           return g_BuySure_EN;
       }
       return null;
   }

   /// <summary>
   /// Upgrade-succeeded message in the current language.
   /// </summary>
   public static string GetMineLevelSuccess()
   {
       if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
       {
           return g_MineLevelSuccess;
       }
       else
       {
           return g_MineLevelSuccess_EN;
       }
       return null;
   }
}
