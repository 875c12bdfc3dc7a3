/*
 * Builds a twelve-palace chart from a stored birth date, sex and birth hour, and turns it into a
 * dictionary of display strings. Callers fill the birth arrays, bornMonth, bornHour, gender,
 * IsLeapYear and ageLuck, then call caculate. caculate derives the year stem and branch, the main
 * and body palaces and the period and year counters, places stars through CHoroscopeUtil lookups
 * and CDictionary tables, and ends by calling showPalace to write dataObject. The assign steps
 * share the palace list and must run in caculate's order, because later steps read lists and
 * counters that earlier ones fill. Palace index k always carries earthly branch k, so index
 * arithmetic modulo 12 is also branch arithmetic.
 */
using System;
using System.Collections.Generic;

namespace dalsaria
{
    /// <summary>
    /// 命盤資料／資料結構／測算方法...
    /// </summary>
    public class CHoroscope
    {
        /// <summary>
        /// 更新相關資訊
        /// </summary>
        public delegate void DelegateUpdate(string data);

        /// <summary>
        /// 更新生年四化事件
        /// </summary>
        public event DelegateUpdate updateLotInfoEvent;

        /// <summary>
        /// 星曜相關表格
        /// </summary>
        public CHoroscopeUtil HoroscopeUtil;

        /// <summary>
        /// 命盤唯一識別碼
        /// </summary>
        public int id;

        /// <summary>
        /// 姓名
        /// </summary>
        public string name;

        /// <summary>
        /// 性別
        /// </summary>
        public bool gender;

        /// <summary>
        /// 生日 西曆 [year, month, day]
        /// </summary>
        public int[] westernBirth = new int[3];

        /// <summary>
        /// 原始生日 農曆[year,day,hour]
        /// </summary>
        public int[] lunarBirth_org = new int[3];

        /// <summary>
        /// 生日 農曆[year,day,hour]
        /// </summary>
        public int[] lunarBirth = new int[3];

        /// <summary>
        /// 是否為閏月
        /// </summary>
        public bool isLeapMonth = false;

        /// <summary>
        /// 是否為閏年
        /// </summary>
        public bool IsLeapYear;

        /// <summary>
        /// 第幾個月生
        /// </summary>
        public int bornMonth = 0;

        /// <summary>
        /// 生辰時辰 '子','丑', ...
        /// </summary>
        public int bornHour = 0;

        /// <summary>
        /// 生天干
        /// </summary>
        public int bornHeavenlyStem { get; set; }

        /// <summary>
        /// 生地支
        /// </summary>
        public int bornEarthlyBranch = -1;

        /// <summary>
        /// 虛歲
        /// </summary>
        public int virtualAge = 0;

        /// <summary>
        /// vector of 12 palace's data
        /// </summary>
        public List<CPalace> palace = new List<CPalace>();

        /// <summary>
        /// 命宮 依生辰
        /// </summary>
        public int main_palace_idx = -1;

        /// <summary>
        /// 身宮 依生辰
        /// </summary>
        public int body_palace_idx = -1;

        /// <summary>
        /// 內在星空 命宮主星單數位置
        /// </summary>
        public string internalStar = null;

        /// <summary>
        /// 外在星空：生時選卦盤單數位置
        /// </summary>
        public string externalStar = null;

        /// <summary>
        /// 五行配置
        /// </summary>
        public int five_elem_no = 0;

        /// <summary>
        /// 大限
        /// </summary>
        public int period_no = -1;

        /// <summary>
        /// 大限宮位第幾個
        /// </summary>
        public int period_palace_id = -1;

        /// <summary>
        /// 第一個流年宮位
        /// </summary>
        public int firstYearId = -1;

        /// <summary>
        /// 今天
        /// </summary>
        public DateTime today;

        /// <summary>
        /// 今天流年天千
        /// </summary>
        public int heavenly_stem;

        /// <summary>
        /// 今天流年地支
        /// </summary>
        public int earthly_branch;

        /// <summary>
        /// 流年宮位
        /// </summary>
        public int annual_palace_id;

        /// <summary>
        /// 陽男／陰女 etc...
        /// </summary>
        public string sborGen;

        /// <summary>
        /// hashmap of word,value for html
        /// </summary>
        public Dictionary<String, String> dataObject;

        /// <summary>
        /// 年齡小運
        /// </summary>
        public int ageLuck { get; set; }

        /// <summary>
        /// 是否算出命盤資料
        /// </summary>
        public bool isready = false;

        /// <summary>
        /// The constructor only resets fields. No chart exists and dataObject stays null until
        /// caculate runs, so calling showPalace or transPalaceToHTML before then throws a
        /// NullReferenceException on the dictionary.
        /// </summary>
        public CHoroscope()
        {
            varInit();
        }

        /// <summary>
        /// Returns every field to its unset value: -1 marks indices not yet derived and 0 marks
        /// counters. today is captured here once, so virtualAge and the current-year stem and
        /// branch in caculate use the construction date, not the moment caculate runs. IsLeapYear,
        /// sborGen, ageLuck and dataObject are left untouched.
        /// </summary>
        private void varInit()
        {
            HoroscopeUtil = new CHoroscopeUtil();
            id = -1;
            name = "未命名";
            gender = true;
            westernBirth = new int[3];
            lunarBirth_org = new int[3];
            lunarBirth = new int[3];
            isLeapMonth = false;
            bornMonth = 0;
            bornHour = 0;
            bornHeavenlyStem = -1;
            bornEarthlyBranch = -1;
            virtualAge = 0;
            palace = new List<CPalace>();
            main_palace_idx = -1;
            body_palace_idx = -1;
            internalStar = null;
            externalStar = null;
            five_elem_no = 0;
            period_no = -1;
            period_palace_id = -1;
            firstYearId = -1;
            today = DateTime.Now;
            isready = false;
        }

        /// <summary>
        /// Builds a fresh dictionary with every key the display methods write, with starting
        /// values. An entry keeps its starting value wherever later code skips it, such as a null
        /// palace name or a palace with no stars. The dictionary is replaced on each call, so
        /// running caculate again does not hit duplicate keys in Add.
        /// </summary>
        private void dataAdd()
        {
            dataObject = new Dictionary<string, string>();
            string key = "";
            for (int i = 1; i <= 12; i++)
            {
                string num = i.ToString();
                key = "earthlyBranch" + num;
                // Key earthlyBranchN gets branch (N + 2) % 12, which matches the numbering in
                // transPalaceToHTML where palace index 3 becomes "1". N = 1 gives 3, N = 10 gives
                // 0 and N = 12 gives 2.
                int pos = (i + 2) % 12;
                dataObject.Add(key, CDictionary.EARTHLY_BRANCH[pos]);
            }
            for (int i = 1; i <= 12; i++)
            {
                string num = i.ToString();
                key = "name" + num;
                dataObject.Add(key, "");
                key = "pStar" + num + "_1";
                dataObject.Add(key, "");
                key = "pStar" + num + "_2";
                dataObject.Add(key, "");
                key = "secStar" + num + "_1";
                dataObject.Add(key, "");
                key = "secStar" + num + "_2";
                dataObject.Add(key, "");
                key = "goodbad" + num;
                dataObject.Add(key, "");
                key = "transformStar" + num;
                dataObject.Add(key, "");
                key = "periodIdx" + num;
                dataObject.Add(key, "");
                key = "internalYear" + num;
                dataObject.Add(key, "");
                key = "heavenklyStem" + num;
                dataObject.Add(key, "  ");
                key = "bigYear" + num;
                dataObject.Add(key, "大　");
                key = "oneYear" + num;
                dataObject.Add(key, "流　");
                key = "tgSt" + num;
                dataObject.Add(key, "　");
            }
            // infoContentFunc overwrites every Cont entry, so the text set here is replaced
            // whenever caculate reaches showPalace.
            key = "Cont1";
            dataObject.Add(key, "");
            key = "Cont2";
            dataObject.Add(key, "");
            key = "Cont3";
            dataObject.Add(key, "陰曆 1986年04月22日亥時");
            key = "Cont4";
            dataObject.Add(key, "丙寅年．癸巳月．甲戌日．乙亥時");
            key = "Cont5";
            dataObject.Add(key, "天同祿／天機權／文昌科／廉貞忌");
            key = "Cont6";
            dataObject.Add(key, "金四局／生肖虎／2018年33歲");
            key = "Cont7";
            dataObject.Add(key, "測算30歲流命");
            key = "Cont8";
            dataObject.Add(key, "");
            key = "Cont9";
            dataObject.Add(key, "");
            key = "Cont10";
            dataObject.Add(key, "");
        }

        /// <summary>
        /// The uid is the prefix followed by the current id, so a chart that still has id -1 yields
        /// "HOROSCOPE_-1".
        /// </summary>
        public string getUid()
        {
            return "HOROSCOPE_" + id;
        }

        public int getId()
        {
            return id;
        }

        public void setId(int _id)
        {
            id = _id;
        }

        public string getName()
        {
            return name;
        }

        public void setName(string _name)
        {
            name = _name;
        }

        public bool getGender()
        {
            return gender;
        }

        public void setGender(bool _gender)
        {
            gender = _gender;
        }

        /// <summary>
        /// This getter and the two lunar ones below return the field arrays themselves. Callers
        /// write birth data through them, and later calculations see those writes.
        /// </summary>
        public int[] getWesternBirth()
        {
            return westernBirth;
        }

        public int[] getLunarBirth_Org()
        {
            return lunarBirth_org;
        }

        public int[] getLunarBirth()
        {
            return lunarBirth;
        }

        public void setLeapMonth(bool _isLeap)
        {
            isLeapMonth = _isLeap;
        }

        public bool getisLeapMonth()
        {
            return isLeapMonth;
        }

        public int getBornHour()
        {
            return bornHour;
        }

        public int getBornHeavenlyStem()
        {
            return bornHeavenlyStem;
        }

        public int getBornEarthlyBranch()
        {
            return bornEarthlyBranch;
        }

        public int getVirtualAge()
        {
            return virtualAge;
        }

        /// <summary>
        /// Returns the live list. caculate clears and refills this same list object, so a reference
        /// held by a caller sees the new palaces.
        /// </summary>
        public List<CPalace> getPalace()
        {
            return palace;
        }

        public string getInternalStar()
        {
            return internalStar;
        }

        public string getExternalStar()
        {
            return externalStar;
        }

        public int getFiveElementNo()
        {
            return five_elem_no;
        }

        public int getFirstYearId()
        {
            return firstYearId;
        }

        public bool isReady()
        {
            return isready;
        }

        /// <summary>
        /// cal virtual age
        /// </summary>
        public void calVirtualge()
        {
            // Uses the same formula as caculate and counts the birth year as age 1: today in 2024
            // and lunar year 1986 give 39.
            virtualAge = today.Year - lunarBirth[0] + 1;
        }

        /// <summary>
        /// Runs the whole chart pipeline and sets isready. lunarBirth, westernBirth, bornMonth,
        /// bornHour, gender and ageLuck must already hold their values, because each step reads
        /// them directly and none checks them.
        /// </summary>
        public void caculate()
        {
            dataAdd();
            // init
            bornHeavenlyStem = (17 + lunarBirth[0] - 1900) % 10;
            // The birth-year stem and branch come from fixed offsets against 1900. For lunar year
            // 1986 the stem is (17 + 86) % 10 = 3 and the branch is (13 + 86 % 12) % 12 = 15 % 12
            // = 3. The branch formula stays in 0..11 for any year. The stem stays nonnegative only
            // while 17 + year - 1900 is nonnegative, because C# % keeps the sign of the dividend.
            bornEarthlyBranch = (13 + ((lunarBirth[0] - 1900) % 12)) % 12;
            // sbor
            var tt = bornHeavenlyStem % 2;
            // Odd stems give 陽 and even stems give 陰, so stem 3 with gender true gives 陽男.
            // assignPeriod tests the same parity.
            if (tt == 1)
            {
                sborGen = "陽";
            }
            else {
                sborGen = "陰";
            }
            if (gender)
            {
                sborGen += "男";
            }
            else {
                sborGen += "女";
            }
            // cal year of heaven and earth
            heavenly_stem = (today.Year - 1893) % 10;
            // The current-year stem and branch follow the year of today: 2024 gives (2024 - 1893)
            // % 10 = 1 and (2024 - 1893 + 6) % 12 = 5. infoContentFunc declares locals with these
            // same names, so it never reads these fields.
            earthly_branch = (today.Year - 1893 + 6) % 12;

            virtualAge = today.Year - lunarBirth[0] + 1;
            // cal main and body palace
            main_palace_idx = (12 + bornMonth + 2 - bornHour + 1) % 12;//生地支命主--命盤
            // Both indices count from bornMonth + 2. The hour moves the main palace backward and
            // the body palace forward. bornMonth 4 and bornHour 11 give main (12 + 4 + 2 - 11 + 1)
            // % 12 = 8 and body (4 + 2 + 11 - 1) % 12 = 4. The leading 12 keeps the main index
            // nonnegative for any bornHour up to 11.
            body_palace_idx = (bornMonth + 2 + bornHour - 1) % 12;//生地支身主--命盤
            // innate starmaster allocable to main palace
            if (main_palace_idx > 0 && main_palace_idx < 8)
            {
                // Main indices 1..7 map to table entries 0..6. The others fold back through (13 -
                // idx) % 12, so indices 8, 9, 10, 11 and 0 use entries 5, 4, 3, 2 and 1.
                internalStar = CDictionary.INNATE_MASTER[main_palace_idx - 1];
            }
            else
            {
                internalStar = CDictionary.INNATE_MASTER[(13 - main_palace_idx) % 12];
            }
            // The branch is folded into the six entries of the table.
            externalStar = CDictionary.ACQUIRED_MASTER[(5 + bornEarthlyBranch) % 6];
            //rotation counterclockwise
            int first_2month_heavenklyStem = HoroscopeUtil.getFirstMonthHeavenlyStemId(bornHeavenlyStem);//第一個月 天干

            // The list is cleared and padded with twelve nulls so the next loop can assign by
            // index out of order, because the List<T> indexer only replaces elements that already
            // exist.
            palace.Clear();
            for (int i = 0; i < 12; i++)
            {
                palace.Add(null);
            }

            for (int i = 0; i < 12; i++)
            {//本命十二宮
                // idx1 reduces to (main_palace_idx - k) mod 12 for palace index k = (i + 3) % 12.
                // The main palace therefore gets MainPALACE[0], the palace before it gets entry 1
                // and the one after it gets entry 11; with main 8, palace 7 takes entry 1 and
                // palace 9 takes entry 11. The 14 keeps the sum positive, because i -
                // main_palace_idx can be as low as -11.
                int idx1 = 11 - ((14 + (i - main_palace_idx)) % 12);
                CPalace p = new CPalace();
                // Stems start at palace 3 (i = 0) with first_2month_heavenklyStem and rise by one
                // per index, wrapping at 10, so palace 2 (i = 11) gets (first + 11) % 10.
                p.setHeavenklyStem((first_2month_heavenklyStem + i) % 10);
                p.setEarthlyBranch((i + 3) % 12);
                p.setName(CDictionary.MainPALACE[idx1]);
                palace[(i + 3) % 12] = p;//寅卯辰巳...
            }

            palace[body_palace_idx].setAcquired(true);

            //五行配置
            five_elem_no = HoroscopeUtil.getFiveElementNO(palace[main_palace_idx].getHeavenklyStem(), palace[main_palace_idx].getEarthlyBranch());
            //大運
            period_no = Convert.ToInt32(Math.Floor((double)virtualAge / 10.0));
            // period_no is the tens digit of virtualAge, plus one once the units digit reaches
            // five_elem_no. Age 39 with five_elem_no 4 gives 3 + 1 = 4, and age 33 stays at 3.
            // This matches assignPeriod, where period n covers ages (n - 1) * 10 + five_elem_no
            // through nine years later: period 4 covers 34..43 and period 3 covers 24..33.
            if ((virtualAge % 10) >= five_elem_no)
            {
                period_no = period_no + 1;
            }

            // firstYearId is the palace where assignAnnual starts counting internalYear at 1.
            firstYearId = HoroscopeUtil.getInternalYearIdx(bornEarthlyBranch);
            if (gender)
            {
                // assignAnnual counts forward from firstYearId for males and backward for
                // females, so either way this is the palace whose internalYear is virtualAge
                // modulo 12.
                annual_palace_id = (virtualAge % 12 + firstYearId + 11) % 12;
            }
            else
            {
                // Example: firstYearId 5 and virtualAge 39 give (13 + 5 - 3) % 12 = 3. Counting
                // backward from palace 5, palace 3 is the third step, so its internalYear is 3 =
                // 39 % 12.
                annual_palace_id = (13 + firstYearId - virtualAge % 12) % 12;
            }

            // These three steps only fill per-palace counters from the indices already derived,
            // and none of them reads star lists.
            assignPeriod();
            assignAnnual();
            assignFlowYear();
            // Order matters here. assignStars must run before assignGoodBad and
            // assignheavenklyStemfourTrans, because both read the star lists. assignPeriod must
            // run before assignTenthYear, which reads periodIdx. assignFlowYear must run before
            // assignPeryear, which reads flowYear.
            assignStars();
            assignGoodBad();
            assignheavenklyStemfourTrans();
            assignTenthYear();
            assignPeryear();

            isready = true;

            showPalace();
        }

        /// <summary>
        /// The rating for a star is STAR_BRIGHTNESSLEVEL_TABLE indexed by the palace branch and the
        /// star's PRIMARY_STAR position, and that value then indexes STAR_STRTENGTH. goodbad.Add
        /// appends, so calling this again on the same palaces adds a second set of ratings.
        /// </summary>
        public void assignGoodBad()
        {
            // Stars are visited in PRIMARY_STAR order, so a palace's goodbad list follows table
            // order, not the order the stars were added. A palace with no primary star receives
            // one blank for every entry in PRIMARY_STAR. 天相 always gets a blank instead of a
            // table rating.
            for (int j = 0; j < CDictionary.PRIMARY_STAR.Length; j++)
            {
                string p = CDictionary.PRIMARY_STAR[j];
                for (int i = 0; i < palace.Count; i++)
                {
                    if (palace[i].primaryStar.Count != 0)
                    {
                        if (palace[i].primaryStar.Contains(p))
                        {
                            if (j != (int)PSTAR_INDEX.MISS)
                            {
                                int r = palace[i].earthlyBranch;
                                int sil = CDictionary.STAR_BRIGHTNESSLEVEL_TABLE[r, j];
                                palace[i].goodbad.Add(CDictionary.STAR_STRTENGTH[sil]);
                            }
                            else
                            {
                                palace[i].goodbad.Add("　");
                            }
                        }
                    }
                    else
                    {//no primary star
                        palace[i].goodbad.Add("　");
                    }
                }
            }
        }

        /// <summary>
        /// The first pass takes the four-transform list of each palace's own stem. For every
        /// primary star and then every nice star it appends the matching fourTrans position, or a
        /// blank with FOUR_TRANS_INDEX.NA. A star equal to several fourTrans entries gets one entry
        /// per match.
        /// </summary>
        public void assignheavenklyStemfourTrans()
        {
            for (int j = 0; j < palace.Count; j++)
            {
                string[] fourTrans = HoroscopeUtil.getFourTransStar(palace[j].heavenklyStem);

                for (int k = 0; k < palace[j].primaryStar.Count; k++)
                {
                    string p = palace[j].primaryStar[k];
                    bool match = false;
                    for (int i = 0; i < fourTrans.Length; i++)
                    {
                        if (p == fourTrans[i])
                        {
                            palace[j].transformStar.Add(p);
                            palace[j].transformStarIdx.Add(i);
                            match = true;
                        }
                    }
                    if (match == false)
                    {
                        palace[j].transformStar.Add(" ");
                        palace[j].transformStarIdx.Add((int)FOUR_TRANS_INDEX.NA);
                    }
                }

                for (int k = 0; k < palace[j].niceStar.Count; k++)
                {
                    string p = palace[j].niceStar[k];
                    bool match = false;
                    for (int i = 0; i < fourTrans.Length; i++)
                    {
                        if (p == fourTrans[i])
                        {
                            palace[j].transformStar.Add(p);
                            palace[j].transformStarIdx.Add(i);
                            match = true;
                        }
                    }
                    if (match == false)
                    {
                        palace[j].transformStar.Add(" ");
                        palace[j].transformStarIdx.Add((int)FOUR_TRANS_INDEX.NA);
                    }
                }
            }
            // The second pass looks across the chart. For palace i it takes the stem of the
            // opposite palace pos = (i + 6) % 12 and records each star of palace i that this list
            // transforms on palace pos. With i = 2, stars in palace 2 are checked against palace
            // 8's stem and stored in palace 8's tgStar and tgStarIdx. No blanks are added, so
            // tgStarIdx holds only matches.
            for (int i = 0; i < palace.Count; i++)
            {
                int pos = (i + 6) % 12;
                string[] fourTrans = HoroscopeUtil.getFourTransStar(palace[pos].heavenklyStem);
                for (int j = 0; j < palace[i].primaryStar.Count; j++)
                {
                    string p = palace[i].primaryStar[j];
                    for (int k = 0; k < fourTrans.Length; k++)
                    {
                        if (p == fourTrans[k])
                        {
                            palace[pos].tgStar.Add(p);
                            palace[pos].tgStarIdx.Add(k);
                        }
                    }
                }

                for (int j = 0; j < palace[i].niceStar.Count; j++)
                {
                    string p = palace[i].niceStar[j];
                    for (int k = 0; k < fourTrans.Length; k++)
                    {
                        if (p == fourTrans[k])
                        {
                            palace[pos].tgStar.Add(p);
                            palace[pos].tgStarIdx.Add(k);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets each palace's periodIdx, the first age of its ten-year period, starting at
        /// five_elem_no in the main palace. An odd stem with gender true, or an even stem with
        /// gender false, runs forward through the indices; the other two cases run backward. With
        /// main 8 and five_elem_no 4, forward gives palace 9 age 14 and palace 11 age 34, and
        /// backward gives palace 7 age 14 and palace 5 age 34.
        /// </summary>
        public void assignPeriod()
        {
            int t = bornHeavenlyStem % 2; //0:陰年 1:陽年
            if ((t == 1 && gender) || (t == 0 && !gender))
            {
                //設定命主宮位
                period_palace_id = (main_palace_idx + period_no + 11) % 12;//0~12
                // period_palace_id lies period_no - 1 steps from the main palace in the run
                // direction. Main 8 and period_no 4 give palace 11 here and (8 - 4 + 1 + 12) % 12
                // = 5 in the backward branch, and both palaces start at 34, the range that holds
                // age 39.
                for (int i = 0; i < palace.Count; i++)
                {
                    int period = i * 10 + five_elem_no;
                    palace[(main_palace_idx + i) % 12].setPeriodIdx(period);
                }
            }
            else
            {
                //設定命主宮位
                period_palace_id = (main_palace_idx - period_no + 1 + 12) % 12;//0~12
                for (int i = 0; i < palace.Count; i++)
                {
                    int period = i * 10 + five_elem_no;
                    palace[(12 + main_palace_idx - i) % 12].setPeriodIdx(period);
                }
            }
        }

        /// <summary>
        /// internalYear runs 1..12 from firstYearId, forward for gender true and backward for
        /// false. With firstYearId 5, palace 5 gets year 1, then palace 6 (forward) or palace 4
        /// (backward) gets year 2. transPalaceToHTML fills its internalYear row from flowYear, not
        /// from this value.
        /// </summary>
        public void assignAnnual()
        {
            if (gender)
            {
                for (int i = 0; i < palace.Count; i++)
                {
                    palace[(firstYearId + i) % 12].setInternalYear(i + 1);
                }
            }
            else
            {
                //set flowing age 
                for (int i = 0; i < palace.Count; i++)
                {
                    palace[(12 + firstYearId - i) % 12].setInternalYear(i + 1);
                }
            }
        }

        /// <summary>
        /// flowYear always runs forward from the birth-year branch, whatever the gender. Branch 3
        /// gives palace 3 year 1, palace 4 year 2 and palace 2 year 12.
        /// </summary>
        public void assignFlowYear()
        {
            for (int i = 0; i < palace.Count; i++)
            {
                palace[(bornEarthlyBranch + i) % 12].flowYear = (i + 1);
            }
        }

        public void assignStars()
        {
            //紫微星之位置
            int ws = HoroscopeUtil.getEmperorLocation(five_elem_no, lunarBirth);
            // index mirrors ws, so ws + index is always 6 or 18. ws 2 gives 4, ws 8 gives 10, ws 6
            // gives 0 and ws 0 gives 6, so index stays in 0..11 for ws in 0..11.
            int index = ws > 6 ? (18 - ws) : (6 - ws);
            //主星放置 紫微
            palace[(ws + 12) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.EMPEROR]);
            //主星放置 紫微逆推
            palace[(ws + 12 - 1) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.WISDOM]);
            // This group counts backward from ws at offsets 1, 3, 4, 5 and 8. The added 12 keeps
            // every index nonnegative for ws from 0 to 11, and several stars can land in one
            // palace.
            palace[(ws + 12 - 3) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.SUN]);
            palace[(ws + 12 - 4) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.WORSHIP]);
            palace[(ws + 12 - 5) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.GOOD_LUCK]);
            palace[(ws + 12 - 8) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.AUTHORITY]);

            //主星放置 紫微順行
            //天府
            palace[(index) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.COFFER]);
            // The second group counts forward from index at offsets 0 to 6 and 10, so it mirrors
            // the first group around the same axis.
            palace[(index + 1) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.DROP]);
            palace[(index + 2) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.BOY_SUIT]);
            palace[(index + 3) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.CRASH]);
            palace[(index + 4) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.MISS]);
            palace[(index + 5) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.PHOENIX]);
            palace[(index + 6) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.HUB]);
            palace[(index + 10) % 12].addPrimaryStar(CDictionary.PRIMARY_STAR[(int)PSTAR_INDEX.SHOOTING_STAR]);

            int cofferLO = HoroscopeUtil.getCofferLocation(bornHeavenlyStem);
            // Each util call returns a pair of palace indices. The first element places the first
            // star of the pair and the second element places its partner. The assistant pair is
            // located by bornMonth + 2 and the literature pair by bornHour.
            int[] tt = HoroscopeUtil.getAssistantStarLocation(bornMonth + 2);
            palace[tt[0]].addNiceStar(CDictionary.NICE_STAR[(int)NSTAR_INDEX.LEFT_ASSIST]);
            palace[tt[1]].addNiceStar(CDictionary.NICE_STAR[(int)NSTAR_INDEX.RIGHT_ASSIT]);
            tt = HoroscopeUtil.getLiteratureStarLocation(bornHour);
            palace[tt[0]].addNiceStar(CDictionary.NICE_STAR[(int)NSTAR_INDEX.TEMPLE]);
            palace[tt[1]].addNiceStar(CDictionary.NICE_STAR[(int)NSTAR_INDEX.KITCHEN]);

            //次星放置
            // The returned array must hold one valid palace index for every entry of
            // SECONDARY_STAR. Each entry is placed in its palace in table order.
            int[] sStarL = HoroscopeUtil.getSecondaryStarLocation(main_palace_idx, body_palace_idx, bornHeavenlyStem, bornEarthlyBranch, bornMonth + 2, lunarBirth[2], bornHour);

            for (int i = 0; i < CDictionary.SECONDARY_STAR.Length; i++)
            {
                palace[sStarL[i]].addSecondaryStar(CDictionary.SECONDARY_STAR[i]);
            }
        }

        /// <summary>
        /// The first loop picks the palace whose range periodIdx..periodIdx + 9 holds ageLuck. The
        /// ranges are ten years wide and do not overlap, so at most one palace matches; an age
        /// below five_elem_no or beyond the last range leaves idx at 0. The second loop gives that
        /// palace 0 and counts up while stepping backward through the indices. With ageLuck 30 in
        /// the forward example, palace 10 (24..33) gets 0, palace 9 gets 1 and palace 11 gets 11.
        /// </summary>
        private void assignTenthYear()
        {
            int tempAge = 0;
            int max = 0;
            int idx = 0;
            for (int i = 0; i < 12; i++)
            {
                tempAge = palace[i].periodIdx;
                max = tempAge + 9;
                if (ageLuck >= tempAge && ageLuck <= max)
                {
                    idx = i; //最接近虛歲的大運位置
                }
            }
            for (int i = 0; i < 12; i++)
            {
                palace[idx].tenthluck = (i);
                idx = (idx + 11) % 12;
            }
        }

        /// <summary>
        /// A palace matches when ageLuck equals its flowYear plus 12j for j from 0 to 8. The break
        /// leaves only the inner loop, but flowYear values 1..12 are distinct, so at most one
        /// palace matches. ageLuck 30 with birth branch 3 matches flowYear 6 (6 + 24) in palace 8,
        /// which gets 0, and palace 7 gets 1. ageLuck 0 or above 108 matches nothing, and pos stays
        /// 0.
        /// </summary>
        private void assignPeryear()
        {
            int tt = 0;
            int pos = 0;
            for (int i = 0; i < 12; i++)
            {
                //for safty there are 9 circle
                for (int j = 0; j < 9; j++)
                {
                    tt = palace[i].flowYear + j * 12;
                    if (ageLuck == tt)
                    {
                        pos = i;
                        break;
                    }
                }
            }
            for (int i = 0; i < 12; i++)
            {
                palace[pos].flowluck = i;
                pos = (pos + 11) % 12;
            }
        }

        /// <summary>
        /// Reads every counter and list that caculate fills, so it gives a full result only after
        /// the assign steps have run. The per-palace entries are written first, then the summary.
        /// </summary>
        public void showPalace()
        {
            for (int i = 0; i < 12; i++)
            {
                transPalaceToHTML(palace[i], i);
            }
            infoContentFunc();
        }

        private void infoContentFunc()
        {
            // Cont1 combines the yin/yang and sex label from caculate with the name.
            dataObject["Cont1"] = string.Format("{0}：{1}", sborGen, name);
            //西元出生時間
            string cont = string.Format("陽曆 {0}年{1}月{2}日", westernBirth[0], (westernBirth[1]), westernBirth[2]);
            cont = cont + string.Format("{0}時", CDictionary.EARTHLY_BRANCH[bornHour]);
            // The 民國 year is the western year minus 1911, so 1986 gives 75.
            int nonbcyear = westernBirth[0] - 1911;//民國年
            cont = string.Format("{0}　{1}", cont, nonbcyear);//民國年
            dataObject["Cont2"] = cont;
            //出生時間
            cont = string.Format("農曆 {0}年{1}月{2}日", lunarBirth[0], lunarBirth[1], lunarBirth[2]);
            // In this row lunarBirth[1] is printed as the month and lunarBirth[2] as the day.
            cont = cont + string.Format("{0}時", CDictionary.EARTHLY_BRANCH[bornHour]);
            nonbcyear = lunarBirth[0] - 1911;//民國年
            cont = string.Format("{0}　{1}", cont, nonbcyear);//民國年
            dataObject["Cont3"] = cont;
            //命局
            cont = string.Format("{0}{1}年．", CDictionary.HEAVENLY_STEM[bornHeavenlyStem], CDictionary.EARTHLY_BRANCH[bornEarthlyBranch]);
            //農曆月份
            int j = (lunarBirth[1] + 2) % 12;
            // The month pillar reuses palace stems and branches: lunar month m reads palace (m +
            // 2) % 12, so month 1 reads palace 3 and month 4 reads palace 6.
            string tt = CDictionary.HEAVENLY_STEM[palace[j].heavenklyStem] + CDictionary.EARTHLY_BRANCH[palace[j].earthlyBranch];
            cont = cont + string.Format("{0}月．", tt);

            //農曆日
            int nat = westernBirth[0] - 1911;//民國年
            int totalDays = 0;
            // totalDays is the day of the year. It adds the lengths of the months before
            // westernBirth[1] from leapDay or noleapDay, chosen by IsLeapYear, and then adds the
            // day.
            if (IsLeapYear)
            {//閏年
                for (int k = 0; k < westernBirth[1] - 1; k++)
                {
                    totalDays += CDictionary.leapDay[k];
                }
                totalDays += westernBirth[2];
            }
            else
            {
                for (int k = 0; k < westernBirth[1] - 1; k++)
                {
                    totalDays += CDictionary.noleapDay[k];
                }
                totalDays += westernBirth[2];
            }
            // The day pillar comes from a day count: (nat - 10) * 5 plus (nat - 10) / 4 plus
            // totalDays, reduced mod 60, then split into a stem (mod 10) and a branch (mod 12).
            // For 1986, nat is 75, which gives 325 + 16 = 341 before totalDays is added. The sum
            // is nonnegative for western years from 1921 on.
            int heavenly_stem = ((nat - 10) * 5 + (nat - 10) / 4 + totalDays) % 60 % 10;
            int earthly_branch = ((nat - 10) * 5 + (nat - 10) / 4 + totalDays) % 60 % 12;
            cont = cont + string.Format("{0}{1}日．", CDictionary.HEAVENLY_STEM[heavenly_stem], CDictionary.EARTHLY_BRANCH[earthly_branch]);
            //時辰
            heavenly_stem = (heavenly_stem - 1 + 5) % 5;
            // The day stem minus one, modulo 5, picks a starting stem from HourHEAVENLY. The code
            // then adds bornHour - 1, which wraps to 11 for hour 0, and reduces modulo 10. Day
            // stem 0 selects entry 4, and bornHour 11 adds 10, which leaves the starting stem
            // unchanged.
            int z = CDictionary.HourHEAVENLY[heavenly_stem];
            z = (z + ((bornHour - 1 + 12) % 12)) % 10;
            cont = cont + string.Format("{0}{1}時", CDictionary.HEAVENLY_STEM[z], CDictionary.EARTHLY_BRANCH[bornHour]);
            dataObject["Cont4"] = cont;
            //天千四化
            cont = "";
            // Each TRANSFORM_INDEX value for the birth stem is one combined index. Values below
            // PRIMARY_STAR.Length name a primary star, and larger values name NICE_STAR entry
            // value - PRIMARY_STAR.Length. Each star is followed by its TRANSFORM_STAR label and a
            // "．" separator.
            for (int i = 0; i < 4; i++)
            {
                int hsi = CDictionary.TRANSFORM_INDEX[bornHeavenlyStem, i];
                string star = "";
                if (hsi < CDictionary.PRIMARY_STAR.Length)
                {
                    star = CDictionary.PRIMARY_STAR[hsi];
                }
                else
                {
                    hsi = hsi - CDictionary.PRIMARY_STAR.Length;
                    star = CDictionary.NICE_STAR[hsi];
                }
                cont = cont + star + CDictionary.TRANSFORM_STAR[i] + "．";
            }
            // Drops the separator after the fourth star.
            cont = cont.Substring(0, cont.Length - 1);
            dataObject["Cont5"] = cont;
            //五行局
            cont = HoroscopeUtil.getFiveElementNOString(five_elem_no);
            cont = cont + "．生肖" + CDictionary.ZODIAC_ANIMAL[bornEarthlyBranch];
            dataObject["Cont6"] = cont;//命局 insert
            //年齡
            int tempyr = virtualAge - ageLuck;
            // The year shown for ageLuck subtracts virtualAge - ageLuck from the clock's current
            // year, which is read again here instead of taken from today. virtualAge 39, ageLuck
            // 30 and year 2024 give 2015.
            int newyr = DateTime.Now.Year - tempyr;
            dataObject["Cont7"] = string.Format("測算{0}歲流命 / {1} 年", ageLuck, newyr);

            dataObject["Cont8"] = "";
            dataObject["Cont9"] = "    示例工作室 提供";
            dataObject["Cont10"] = "";
        }

        /// <summary>
        /// 側試用，可以開啟備用
        /// </summary>
        private void transSummaryToHTML()
        {
            // Prints 陰 for an even birth stem and 陽 for an odd one, then 男 or 女, to the console
            // rather than into dataObject.
            int mh = getBornHeavenlyStem() % 2;
            if (mh % 2 == 0)
            {
                Console.WriteLine("陰");
            }
            else
            {
                Console.WriteLine("陽");
            }

            if (getGender())
            {
                Console.WriteLine("男");
            }
            else
            {
                Console.WriteLine("女");
            }
        }

        /// <summary>
        /// sn must be the palace's index in the list, because both the display number and the arrow
        /// cases are computed from it.
        /// </summary>
        public void transPalaceToHTML(CPalace palace, int sn)
        {
            string num;

            /*      數字宮位傳換到圖形宮位
             *         5 6 7 8
             *         4        9
             *         3       10
             *         2       11
             *         1 0 11 10
            */
            int va = (sn - 3 + 12) % 12;
            // The display number shifts the index so that palace 3 becomes 1: palace 4 becomes 2,
            // palace 0 becomes 10 and palace 2 becomes 12. This matches the earthlyBranchN keys
            // set up in dataAdd.
            num = (va + 1).ToString();
            //宮位名稱
            string key, value;
            string pname = palace.getName();
            // The name entry is the first two characters plus 宮, with a space padding a
            // one-character name. A null name leaves the value set by dataAdd.
            if (pname != null)
            {
                key = "name" + num;
                value = "";
                value = value + pname.Substring(0, 1);
                if (pname.Length > 1)
                {
                    value = value + pname.Substring(1, 1);
                }
                else
                {
                    value = value + " ";
                }
                value = value + "宮";
                dataObject[key] = value;
            }
            //天干與地支
            key = "heavenklyStem" + num;
            dataObject[key] = CDictionary.HEAVENLY_STEM[palace.getHeavenklyStem()];
            key = "earthlyBranch" + num;
            dataObject[key] = CDictionary.EARTHLY_BRANCH[palace.getEarthlyBranch()];
            //主星
            List<string> tt = palace.getPrimaryStar();
            key = "pStar" + num + "_1";
            value = "";
            // The two star rows split each name vertically. Row _1 collects first characters and
            // row _2 collects second characters in list order, so each name needs at least two
            // characters or Substring throws. The key is written inside the loop, so a palace
            // without stars keeps the empty value from dataAdd.
            for (int j = 0; j < tt.Count; j++)
            {
                if (tt[j] != null || tt[j] != "")
                {
                    value = value + tt[j].Substring(0, 1);//first
                }
                dataObject[key] = value;
            }

            key = "pStar" + num + "_2";
            value = "";
            for (int j = 0; j < tt.Count; j++)
            {
                if (tt[j] != null || tt[j] != "")
                {
                    value = value + tt[j].Substring(1, 1);//second
                }
                dataObject[key] = value;
            }
            //輔星
            List<string> ut = palace.getNiceStar();
            key = "secStar" + num + "_1";
            value = "";
            for (int j = 0; j < ut.Count; j++)
            {
                if (ut[j] != null || ut[j] != "")
                {
                    value = value + ut[j].Substring(0, 1);//first
                }
                dataObject[key] = value;
            }
            key = "secStar" + num + "_2";
            value = "";
            for (int j = 0; j < ut.Count; j++)
            {
                if (ut[j] != null || ut[j] != "")
                {
                    value = value + ut[j].Substring(1, 1);//second
                }
                dataObject[key] = value;
            }

            //good or bad
            int peroid = palace.getPeriodIdx();
            int pmax = peroid + 9;
            key = "periodIdx" + num;
            value = "";
            // Ages below 10 get a leading zero, so 4 gives "04-13" and 34 gives "34-43". A
            // periodIdx of 130 or more leaves the entry empty, and below 130 peroid % 130 is the
            // value itself.
            if (peroid < 130)
            {
                if (peroid < 10)
                {
                    value = value + "0" + (peroid % 10);
                }
                else
                {
                    value = value + peroid % 130;
                }
                value = value + "-";
                value = value + pmax;
            }
            dataObject[key] = value;
            //測算流年
            peroid = palace.flowYear;

            key = "internalYear" + num;
            value = "";
            // Lists nine ages twelve years apart, each followed by a space: flowYear 6 gives "6 18
            // 30 ... 102 ".
            for (int j = 0; j < 9; j++)
            {
                value = value + (peroid + j * 12) + " ";
            }
            dataObject[key] = value;
            //吉凶
            List<string> goodbad = palace.goodbad;
            key = "goodbad" + num;
            value = "";
            for (int j = 0; j < goodbad.Count; j++)
            {
                if (goodbad[j] != null)
                {
                    value = value + goodbad[j];
                }
                dataObject[key] = value;
            }
            //四化
            key = "transformStar" + num;
            value = "";
            for (int j = 0; j < palace.transformStarIdx.Count; j++)
            {

                // An index below FOUR_TRANS_INDEX.NA names a TRANSFORM_STAR label. An NA entry
                // becomes a full-width space, so every entry fills one slot.
                if (palace.transformStarIdx[j] < (int)FOUR_TRANS_INDEX.NA)
                {
                    value += CDictionary.TRANSFORM_STAR[palace.transformStarIdx[j]];
                }
                else
                {
                    value += "　";
                }
            }
            dataObject[key] = value;

            //生年入卦四化
            key = "tgSt" + num;
            value = "";
            int tgc = palace.tgStarIdx.Count;
            // tgSt always holds four slots, filled from the first four tgStarIdx entries and
            // padded with full-width spaces; any further entries are dropped. Palaces 3 and 6 get
            // an arrow in front when they have an entry, and palaces 0 and 9 get their slots
            // reversed with an arrow after them. A palace without entries gets four spaces and no
            // arrow.
            if (tgc != 0 && sn == 3)
            {//3表示寅宮
                value += "↗";
            }
            if (tgc != 0 && sn == 6)
            {//6表示午宮
                value += "↘";
            }
            for (int j = 0; j < 4; j++)
            {
                if (j < tgc)
                {
                    int k = palace.tgStarIdx[j];
                    if (k < (int)FOUR_TRANS_INDEX.NA)
                    {
                        value += CDictionary.TRANSFORM_STAR[k];
                    }
                    else
                    {
                        value += "　";
                    }
                }
                else
                {
                    value += "　";
                }
            }
            if (tgc != 0 && sn == 0)
            {//命
                char[] tc = value.ToCharArray();
                Array.Reverse(tc);
                value = new string(tc);
                value += "↖";
            }
            if (tgc != 0 && sn == 9)
            {
                char[] tc = value.ToCharArray();
                Array.Reverse(tc);
                value = new string(tc);
                value += "↙";
            }
            dataObject[key] = value;
            //大運命運
            int bigpos = palace.tenthluck;
            key = "bigYear" + num;
            // tenthluck and flowluck index MainPALACE, so each must be in 0..11. Each entry shows
            // 大 or 流 followed by the first character of that name. Both counters rise while
            // stepping backward through the indices, as the natal names do in caculate, so the
            // palace holding the current period or year shows entry 0.
            dataObject[key] = string.Format("大{0}", CDictionary.MainPALACE[bigpos].Substring(0, 1));

            //流年命運
            int oneyear = palace.flowluck;
            key = "oneYear" + num;
            dataObject[key] = string.Format("流{0}", CDictionary.MainPALACE[oneyear].Substring(0, 1));
        }
    }
}
