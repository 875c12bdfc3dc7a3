namespace dalsaria
{
    /// <summary>
    /// 主星 index into CDictionary.PRIMARY_STAR
    /// </summary>
    public enum PSTAR_INDEX
    {
        EMPEROR = 0,        // 紫微
        WISDOM = 1,         // 天機
        SUN = 2,            // 太陽
        WORSHIP = 3,        // 武曲
        GOOD_LUCK = 4,      // 天同
        AUTHORITY = 5,      // 廉貞
        COFFER = 6,         // 天府
        DROP = 7,           // 太陰
        BOY_SUIT = 8,       // 貪狼
        CRASH = 9,          // 巨門
        MISS = 10,          // 天相
        PHOENIX = 11,       // 天梁
        HUB = 12,           // 七殺
        SHOOTING_STAR = 13  // 破軍
    }

    /// <summary>
    /// 吉星 index into CDictionary.NICE_STAR
    /// </summary>
    public enum NSTAR_INDEX
    {
        TEMPLE = 0,         // 文昌
        KITCHEN = 1,        // 文曲
        LEFT_ASSIST = 2,    // 左輔
        RIGHT_ASSIT = 3     // 右弼
    }

    /// <summary>
    /// 四化 index: below 4 is a CDictionary.TRANSFORM_STAR entry, NA is no transformation
    /// </summary>
    public enum FOUR_TRANS_INDEX
    {
        NA = 4
    }
}
