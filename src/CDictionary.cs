/*
 * Holds the fixed lookup data for a Chinese astrology chart: names for stems, branches, palaces,
 * star groups, phases and elements, plus integer tables that map positions into those name arrays.
 * There are no methods; other code reads these public static members directly by index, so the
 * order of entries in each array carries meaning. The arrays are not readonly, so any caller can
 * overwrite an element, and that change is then seen by every reader in the program.
 */
namespace dalsaria
{
    public class CDictionary
    {
        public const string YANG = "陽";
        public const string YIN = "陰";
        /// <summary>
        /// The first stem in the usual cycle, 甲, sits at index 1 and 癸 at index 0, so a 1-based
        /// count reduced mod 10 lands on the right stem: 1 gives 甲 and 10 wraps to 癸.
        /// </summary>
        public static string[] HEAVENLY_STEM = new string[10]
        {
            "癸",
            "甲",
            "乙",
            "丙",
            "丁",
            "戊",
            "己",
            "庚",
            "辛",
            "壬"
        };

        /// <summary>
        /// Like the stems, this array puts the cycle's last entry first: 子 sits at index 1 and 亥 at
        /// 0, so a 1-based count mod 12 wraps 12 to 亥.
        /// </summary>
        public static string[] EARTHLY_BRANCH = new string[12]
        {
            "亥",
            "子",
            "丑",
            "寅",
            "卯",
            "辰",
            "巳",
            "午",
            "未",
            "申",
            "酉",
            "戌"
        };

        /// <summary>
        /// Parallel to EARTHLY_BRANCH: the same index gives a branch and its animal, with 亥 at 0
        /// paired to 豬 and 子 at 1 paired to 鼠.
        /// </summary>
        public static string[] ZODIAC_ANIMAL = new string[12]
        {
            "豬",
            "鼠",
            "牛",
            "虎",
            "兔",
            "龍",
            "蛇",
            "馬",
            "羊",
            "猴",
            "雞",
            "狗"
        };

        public static string[] MainPALACE = new string[12]
        {
            "命",
            "兄弟",
            "夫妻",
            "子女",
            "財帛",
            "疾厄",
            "遷移",
            "僕役",
            "官祿",
            "田宅",
            "褔德",
            "父母"
        };

        public static string[] INNATE_MASTER = new string[7] { 
                "貪狼",
                "巨門",
                "祿存",
                "文曲",
                "廉貞",
                "武曲",
                "破軍"
            };

        public static string[] ACQUIRED_MASTER = new string[6] { 
                "火星",
                "天相",
                "天梁",
                "天同",
                "文昌",
                "天機"
            };

        /// <summary>
        /// Seven grades ordered from strongest to weakest; an index into this array is a brightness
        /// level.
        /// </summary>
        public static string[] STAR_BRIGHTNESS = new string[7]{
                "廟","旺","得","利","平","不","陷"
            };

        public static string[] STAR_STRTENGTH = new string[5]{
                "旺","生","洩","制","損"
            };

        /// <summary>
        /// Its one entry joins two element strings and the grade 旺 with hyphens; 旺 appears both in
        /// STAR_BRIGHTNESS and in STAR_STRTENGTH.
        /// </summary>
        public static string[] STAR_BRLEVEL_TALBE = new string[1] { "木-木-旺" };

        /// <summary>
        /// The table has 12 rows, one per EARTHLY_BRANCH entry, and 14 columns, one per
        /// PRIMARY_STAR entry. Values run from 0 to 5. Rows repeat: row 1 equals row 0, row 4
        /// equals row 3, row 7 equals row 6, row 10 equals row 9, and rows 2, 5, 8 and 11 are
        /// identical. Column 10 is 5 in every row, an index STAR_BRIGHTNESS has but STAR_STRTENGTH,
        /// with five entries, does not.
        /// </summary>
        public static int[,] STAR_BRIGHTNESSLEVEL_TABLE = new int[,]{
            {4,0,1,1,2,4,4,4,4,1,5,2,1,3},
            {4,0,1,1,2,4,4,4,4,1,5,2,1,3},
            {0,3,2,2,4,0,0,0,0,2,5,4,2,1},
            {3,1,4,4,0,3,3,3,3,4,5,0,4,2},
            {3,1,4,4,0,3,3,3,3,4,5,0,4,2},
            {0,3,2,2,4,0,0,0,0,2,5,4,2,1},

            {2,4,3,3,1,2,2,2,2,3,5,1,3,0},
            {2,4,3,3,1,2,2,2,2,3,5,1,3,0},
            {0,3,2,2,4,0,0,0,0,2,5,4,2,1},
            {1,2,0,0,3,1,1,1,1,0,5,3,0,4},
            {1,2,0,0,3,1,1,1,1,0,5,3,0,4},
            {0,3,2,2,4,0,0,0,0,2,5,4,2,1}
        };

        /// <summary>
        /// Every entry here and in EARTHLY_BRANCH_BR is the same element string, so a lookup into
        /// either gives the same result whatever the index.
        /// </summary>
        public static string[] PRIMARY_STAR_BR = new string[12]{
            "木","木","木","木","木","木","木","木","木","木","木","木"
        };

        public static string[] EARTHLY_BRANCH_BR = new string[12]{
            "木","木","木","木","木","木","木","木","木","木","木","木"
        };

        public static string[] PRIMARY_STAR = new string[14] { 
                "紫微",
                "天機",
                "太陽",
                "武曲",
                "天同",
                "廉貞",
                "天府",
                "太陰",
                "貪狼",
                "巨門",
                "天相",
                "天梁",
                "七殺",
                "破軍"
            };

        public static string[] NICE_STAR = new string[6] { 
                "文昌",
                "文曲",
                "左輔",
                "右弼",
                "天魁",
                "天鉞"
            };

        public static string[] BAD_STAR = new string[4] { 
                "擎羊",
                "陀羅",
                "火星",
                "鈴星"
            };

        public static string[] HOLLOW_STAR = new string[5] { 
                "地空",
                "地劫",
                "截空",
                "旬空",
                "天空"
            };

        public static string COFFER_STAR = "祿存";

        public static string[] SECONDARY_STAR = new string[29]{
                "天哭",
                "天虛",
                "紅鸞",
                "天喜",
                "龍池",
                "鳳閣",
                "孤辰",
                "寡宿",
                "天才",
                "天壽",

                "蜚廉",
                "破碎",
                "天姚",
                "天刑",
                "天馬",
                "天巫",
                "解神",
                "陰煞",
                "天月",
                "天官",

                "天褔",
                "三台",
                "八座",
                "恩光",
                "天貴",
                "台輔",
                "封誥",
                "天使",
                "天傷"
            };

        public static string[] TWELVE_PHASE = new string[12] { 
                "長生",
                "沐浴",
                "冠帶",
                "臨官",
                "帝旺",
                "衰",
                "病",
                "死",
                "墓",
                "絕",
                "胎",
                "養"
            };

        public static string[] TWELVE_WIZARD = new string[12] { 
                "博士",
                "力士",
                "青龍",
                "小耗",
                "將軍",
                "奏書",
                "飛廉",
                "喜神",
                "病符",
                "大耗",
                "伏兵",
                "官府"
            };

        public static string[] GENERAL_SERIES = new string[12] { 
                "將星",
                "攀安",
                "歲驛",
                "息神",
                "華蓋",
                "劫煞",
                "災煞",
                "天煞",
                "指背",
                "咸池",
                "地煞",
                "亡神"
            };

        public static string[] YEAR_LORD_SERIES = new string[12] { 
                "歲建",
                "晦氣",
                "喪門",
                "貫索",
                "官符",
                "小耗",
                "大耗",
                "龍德",
                "白虎",
                "天德",
                "弔客",
                "病符"
            };

        public static string[] TRANSFORM_STAR = new string[4] { 
                "祿",
                "權",
                "科",
                "忌"
            };

        /// <summary>
        /// The values equal their own positions, 0 to 3, matching the four entries of
        /// TRANSFORM_STAR.
        /// </summary>
        public static int[] TRANSFORM_TYPE = new int[4]{ 0, 1, 2, 3 };

        /// <summary>
        /// There are 10 rows, matching the count of HEAVENLY_STEM, and 4 columns, matching
        /// TRANSFORM_STAR. Values reach 17, past the last index of the 14-entry PRIMARY_STAR array.
        /// </summary>
        public static int[,] TRANSFORM_INDEX = new int[,]{
            {13,9,7,8},
            {5,13,3,2},
            {1,11,0,7},
            {4,1,14,5},
            {7,4,1,9},
            {8,7,17,1},
            {3,8,11,15},
            {2,3,6,4},
            {9,2,15,14},
            {11,0,16,3}
        };

        public static string[] FIVE_ELEMENT = new string[5] { 
                "水",
                "火",
                "木",
                "金",
                "土"
            };

        public static string[] FIVE_ELEMENT_NO_STRING = new string[5] { 
                "水二局",
                "火六局",
                "土五局",
                "木三局",
                "金四局"
            };

        public static int[] FIVE_ELEMENT_ID = new int[5] { 
                2,
                6,
                3,
                4,
                5
            };

        /// <summary>
        /// Each of the three rows is an ordering of 0 to 4, so each value can index a five-entry
        /// array such as FIVE_ELEMENT. The rows are rotations of one another: row 2 is row 1
        /// shifted left by one, and row 0 is row 1 shifted right by one.
        /// </summary>
        public static int[,] FIVE_ELEMENT_NO_ID = new int[3, 5]{
            {3,0,1,4,2},
            {0,1,4,2,3},
            {1,4,2,3,0}
        };

        /// <summary>
        /// Days per month from January at index 0 to December at 11. This array and noleapDay
        /// differ only at index 1, February, which has 29 days here and 28 there.
        /// </summary>
        public static int[] leapDay = new int[12]{
            31,29,31,30,31,30,31,31,30,31,30,31
        };

        public static int[] noleapDay = new int[12]{
            31,28,31,30,31,30,31,31,30,31,30,31
        };

        /// <summary>
        /// The five odd indices 1, 3, 5, 7 and 9 select 甲, 丙, 戊, 庚 and 壬 from HEAVENLY_STEM.
        /// </summary>
        public static int[] HourHEAVENLY = new int[5]{
            1,3,5,7,9
        };

    }
}
