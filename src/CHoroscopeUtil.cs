/*
 * Maps chart inputs to palace positions and labels, using small integer codes: stems 0–9, branches
 * 0–11, and month, day and hour numbers. Most methods turn those codes into palace indices in 0–11
 * with switch tables or modular arithmetic, and a few look results up in CDictionary tables. The
 * five-element methods form a chain: getFiveElementId picks a table cell, getFiveElementNO turns
 * that cell into a number, and the string overload turns the number into a label index.
 * getSecondaryStarLocation builds one array of positions and reuses getAssistantStarLocation and
 * getLiteratureStarLocation for four of its entries. The class has no fields, so its methods can
 * be called in any order.
 */
using System;

namespace dalsaria
{
    public class CHoroscopeUtil
    {
        private void varInit()
        {
        }

        /// <summary>
        /// Turns the 0–4 type index from getFiveElementId into the value stored at that slot of
        /// CDictionary.FIVE_ELEMENT_ID, so the result is whatever that table holds.
        /// </summary>
        public int getFiveElementNO(int heavenlyTrunk, int earthlyBranch)
        {
            int val = this.getFiveElementId(heavenlyTrunk, earthlyBranch);
            return CDictionary.FIVE_ELEMENT_ID[val];
        }

        public string getFiveElementNOString(int heavenlyTrunk, int earthlyBranch)
        {
            int five_elem_no = this.getFiveElementNO(heavenlyTrunk, earthlyBranch);
            // Sends the number from the chain above into the single-argument overload, which turns
            // it into a label.
            return this.getFiveElementNOString(five_elem_no);
        }

        /// <summary>
        /// Maps the numbers 2, 6, 5, 3 and 4 to slots 0 through 4 of FIVE_ELEMENT_NO_STRING. Any
        /// other number keeps val at 0 and returns the same label as 2.
        /// </summary>
        public string getFiveElementNOString(int five_elem_no)
        {
            int val = 0;
            switch (five_elem_no)
            {
                case 2:
                    val = 0;
                    break;
                case 6:
                    val = 1;
                    break;
                case 5:
                    val = 2;
                    break;
                case 3:
                    val = 3;
                    break;
                case 4:
                    val = 4;
                    break;
            }
            return CDictionary.FIVE_ELEMENT_NO_STRING[val];
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 天干 heavenlyTrunk
        //                 地支 earthlyBranch
        //            傳回值:
        //                 五行局類型值
        //                    0: 水二局
        //                    1: 木三局
        //                    2: 金四局
        //                    3: 土五局
        //                    4: 火六局
        //            函式:
        //                 取得五行局類型值
        //--------------------------------------------------------------------------------------------
        public int getFiveElementId(int heavenlyTrunk, int earthlyBranch)
        {
            // The branch picks one of three rows and the stem picks one of five columns of
            // FIVE_ELEMENT_NO_ID. A code outside 0–11 or 0–9 falls through its switch and keeps
            // row or column 0. For example, stem 3 and branch 9 give row 1 and column 1.
            int val = 0, val1 = 0;

            switch (earthlyBranch)
            {
                case 1:
                case 2:
                case 7:
                case 8:
                    val = 0;
                    break;
                case 3:
                case 4:
                case 9:
                case 10:
                    val = 1;
                    break;
                case 0:
                case 5:
                case 6:
                case 11:
                    val = 2;
                    break;
            }
            // Stems are read in consecutive pairs (1–2, 3–4, 5–6, 7–8), and 9 is paired with 0.
            switch (heavenlyTrunk)
            {
                case 1:
                case 2:
                    val1 = 0;
                    break;
                case 3:
                case 4:
                    val1 = 1;
                    break;
                case 5:
                case 6:
                    val1 = 2;
                    break;
                case 7:
                case 8:
                    val1 = 3;
                    break;
                case 0:
                case 9:
                    val1 = 4;
                    break;
            }
            return CDictionary.FIVE_ELEMENT_NO_ID[val, val1];
        }



        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 年天干 yearHeaveyStem
        //            傳回值:
        //                 命格天干起宮位置
        //            函式:
        //                 取得寅宮或月柱的天干
        //--------------------------------------------------------------------------------------------
        public int getFirstMonthHeavenlyStemId(int yearHeaveyStem)
        {
            // Stems n and n+5 share a result, and the result steps through the odd numbers: stems
            // 1 and 6 give 3, stems 4 and 9 give 9, and stems 0 and 5 wrap to 1. A stem outside
            // 0–9 returns 0.
            int val = 0;

            switch (yearHeaveyStem)
            {
                case 1:
                case 6:
                    val = 3;
                    break;
                case 2:
                case 7:
                    val = 5;
                    break;
                case 3:
                case 8:
                    val = 7;
                    break;
                case 4:
                case 9:
                    val = 9;
                    break;
                case 0:
                case 5:
                    val = 1;
                    break;
            }
            return val;
        }


        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 年地支 branch
        //            傳回值:
        //                 第 N 個地支八卦宮
        //            函式:
        //                 取得年支之起始 index
        //--------------------------------------------------------------------------------------------
        public int getInternalYearIdx(int brance)
        {
            // Branches are grouped by their value mod 4: remainder 1 gives 11, remainder 3 gives
            // 5, remainder 2 gives 8 and remainder 0 gives 2. A branch outside 0–11 returns 0.
            int val = 0;

            switch (brance)
            {
                case 1:
                case 5:
                case 9:
                    val = 11;
                    break;
                case 3:
                case 7:
                case 11:
                    val = 5;
                    break;
                case 2:
                case 6:
                case 10:
                    val = 8;
                    break;
                case 0:
                case 4:
                case 8:
                    val = 2;
                    break;
            }
            return val;
        }

        public int getEmperorLocation(int five_elem_no, int[] chineseBirth)
        {
            // offset is how far chineseBirth[2] must rise to reach the next multiple of
            // five_elem_no, and it is 0 when the value already divides evenly. A five_elem_no of 0
            // throws DivideByZeroException.
            int offset = (five_elem_no - (chineseBirth[2] % five_elem_no)) % five_elem_no;
            // Raised day divided by the element number gives a whole count. Example: (17 + 3) / 5
            // = 4.
            int val = (chineseBirth[2] + offset) / five_elem_no;
            // An even offset moves forward from 2 by val plus offset. For example, five_elem_no 4
            // and day 10 give offset 2, val 3, and a result of 7. An odd offset moves back by
            // offset from 14. For example, five_elem_no 6 and day 13 give offset 5, val 3, and (14
            // + 3 − 5) % 12 = 0. Starting from 14 keeps the sum positive.
            if (offset % 2 == 0)
            {
                return (2 + val + offset) % 12;
            }
            else
            {
                return (14 + val - offset) % 12;
            }
        }
        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 天干 stem
        //            傳回值:
        //                 祿存天魁起始 index
        //            函式:
        //                 取得天干對應的宮別 index
        //--------------------------------------------------------------------------------------------
        public int getCofferLocation(int stem)
        {
            // Stems 3 and 5 share index 6, and stems 4 and 6 share index 7. A stem outside 0–9
            // gives 0, the same as stem 9.
            int val = 0;

            switch (stem)
            {
                case 1:
                    val = 3;
                    break;
                case 2:
                    val = 4;
                    break;
                case 3:
                    val = 6;
                    break;
                case 4:
                    val = 7;
                    break;
                case 5:
                    val = 6;
                    break;
                case 6:
                    val = 7;
                    break;
                case 7:
                    val = 9;
                    break;
                case 8:
                    val = 10;
                    break;
                case 9:
                    val = 0;
                    break;
                case 0:
                    val = 1;
                    break;
            }
            return val;
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 月 monthStem
        //            傳回值:
        //                 左輔右弼起始 index
        //            函式:
        //                 取得陽順陰逆之起始 index
        //--------------------------------------------------------------------------------------------
        public int[] getAssistantStarLocation(int monthStem)
        {
            // Counts forward from 2 and backward from 2, since 14 − m is the same as 2 − m mod 12.
            // For example, monthStem 3 gives 5 and 11. Past 14 the second entry goes negative,
            // because % in C# keeps the sign.
            int[] val = new int[2];

            val[0] = (2 + monthStem) % 12;
            val[1] = (14 - monthStem) % 12;
            return val;
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 時 hour
        //            傳回值:
        //                 文昌文曲起始 index
        //--------------------------------------------------------------------------------------------
        public int[] getLiteratureStarLocation(int hour)
        {
            // Counts backward from 0 and forward from 4. For example, hour 5 gives 7 and 9. An
            // hour above 12 makes the first entry negative.
            int[] val = new int[2];
            val[0] = (12 - hour) % 12;
            val[1] = (4 + hour) % 12;
            return val;
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 天干 stem
        //            傳回值:
        //                 天乙天貴起始 index
        //            函式:
        //                 取得天乙天貴之起始 index
        //--------------------------------------------------------------------------------------------
        public int[] getVIPStarLocation(int stem)
        {
            // Stems not listed leave both entries at 0.
            int[] val = new int[2];
            // Stem 8 is the only stem whose first entry is larger than its second.
            switch (stem)
            {
                case 1:
                case 5:
                case 7:
                    val[0] = 2;
                    val[1] = 8;
                    break;
                case 3:
                case 4:
                    val[0] = 0;
                    val[1] = 10;
                    break;
                case 2:
                case 6:
                    val[0] = 1;
                    val[1] = 9;
                    break;
                case 0:
                case 9:
                    val[0] = 4;
                    val[1] = 6;
                    break;
                case 8:
                    val[0] = 7;
                    val[1] = 3;
                    break;
            }
            return val;
        }


        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 年支 branch
        //                 小時 hour
        //            傳回值:
        //                 火星鈴星起始 index
        //            函式:
        //                 取得火星鈴星之起始 index
        //--------------------------------------------------------------------------------------------
        public int[] getFlameStarLocation(int branch, int hour)
        {
            int[] val = new int[2];
            int val1 = 0;

            // Branches are grouped by their value mod 4, and val1 serves both as the first entry's
            // start and, when it is 2 (branches 3, 7 and 11), as the switch for the second entry's
            // formula. An unlisted branch leaves val1 at 0 and takes the else path.
            switch (branch)
            {
                case 3:
                case 7:
                case 11:
                    val1 = 2;
                    break;
                case 2:
                case 6:
                case 10:
                    val1 = 4;
                    break;
                case 1:
                case 5:
                case 9:
                    val1 = 3;
                    break;
                case 0:
                case 4:
                case 8:
                    val1 = 10;
                    break;
            }
            // Counts from val1 with hour − 1 added. For example, branch 3 and hour 4 give 5, and
            // branch 0 and hour 4 give 13 % 12 = 1.
            val[0] = (val1 + hour - 1) % 12;
            // Only branches 3, 7 and 11 start the second entry from 3. For example, branch 3 and
            // hour 4 give 7, while every other branch starts from 10, so branch 0 and hour 4 give
            // 2.
            if (val1 == 2)
            {
                val[1] = (3 + hour) % 12;
            }
            else
            {
                val[1] = (10 + hour) % 12;
            } //鈴星
            return val;
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 年干 stem
        //                 小時 hour
        //            傳回值:
        //                 地空地劫挑門起始 index
        //            函式:
        //                 取得地空地劫挑門起始 index
        //--------------------------------------------------------------------------------------------
        public int[] getHollowStarLocation(int stem, int hour)
        {
            // Entries that nothing below assigns keep −1.
            int[] val = { -1, -1, -1, -1 };

            // The first entry counts backward from 1 and the second counts forward from 11. For
            // example, hour 3 gives 10 and 2.
            val[0] = (13 - hour) % 12;
            val[1] = (11 + hour) % 12;
            // Stems 1 to 4 give 9, 7, 5 and 3, stems 5 and 6 give 11 and 10, stems 7 to 9 give 8,
            // 6 and 4, and stem 0 gives 0. Any other stem leaves −1.
            switch (stem)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    val[2] = 11 - 2 * stem;
                    break;
                case 5:
                case 6:
                    val[2] = 16 - stem;
                    break;
                case 7:
                case 8:
                case 9:
                    val[2] = 22 - 2 * stem;
                    break;
                case 0:
                    val[2] = 0;
                    break;
            }
            return val;
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 天干 stem
        //                 年支 branch
        //                 月支 monthBranch
        //                 小時 hour
        //                 日 day
        //            傳回值:
        //                 其他雜曜起始 index
        //            函式:
        //                 取得其他雜曜起始 index
        //--------------------------------------------------------------------------------------------
        public int[] getSecondaryStarLocation(int main_idx, int body_idx, int stem, int branch, int monthBranch, int day, int hour)
        {
            // Slots 0 to 28 are written below, so SECONDARY_STAR needs at least 29 entries, or the
            // writes throw IndexOutOfRangeException.
            int[] val = new int[CDictionary.SECONDARY_STAR.Length];  //值為宮別起始 index
            double d1 = 0;            //為了配合 php

            // Folds month 12 to 0, so every later switch and formula sees 0–11 for non-negative
            // input.
            monthBranch = monthBranch % 12;
            // These count from the year branch. For example, branch 5 gives val[0] 3, val[1] 11,
            // val[2] 0, val[3] 6, val[4] 9 and val[5] 7. Each subtraction starts high enough to
            // stay non-negative for branches 0–11.
            val[0] = (20 - branch) % 12;
            val[1] = (6 + branch) % 12;
            val[2] = (17 - branch) % 12;
            val[3] = (6 + val[2]) % 12;
            val[4] = (4 + branch) % 12;
            val[5] = (12 - branch) % 12;

            // Float division and then floor put the branches in groups of three, so val[6] is 3
            // for branches 0–2, 6 for 3–5, 9 for 6–8 and 0 for 9–11.
            d1 = branch / 3f;
            val[6] = (Convert.ToInt32(Math.Floor(d1)) + 1) * 3 % 12;
            // val[7] lands eight palaces after val[6], which gives 8 when val[6] is 0.
            if (val[6] == 0)
            {
                val[7] = 8;
            }
            else
            {
                val[7] = (8 + val[6]) % 12;
            }
            // Adding 12 keeps the sum non-negative when the index is 0 and the branch is 0. For
            // example, main_idx 0 and branch 0 give (12 − 1) % 12 = 11.
            val[8] = (12 + main_idx + branch - 1) % 12;
            val[9] = (12 + body_idx + branch - 1) % 12;

            //天月
            switch (branch)
            {
                case 1:
                    val[10] = 9;
                    break;
                case 2:
                    val[10] = 10;
                    break;
                case 3:
                    val[10] = 11;
                    break;
                case 4:
                    val[10] = 6;
                    break;
                case 5:
                    val[10] = 7;
                    break;
                case 6:
                    val[10] = 8;
                    break;
                case 7:
                    val[10] = 3;
                    break;
                case 8:
                    val[10] = 4;
                    break;
                case 9:
                    val[10] = 5;
                    break;
                case 10:
                    val[10] = 0;
                    break;
                case 11:
                    val[10] = 1;
                    break;
                case 0:
                    val[10] = 2;
                    break;
            }

            // Branches 1, 4, 7 and 10 give 6, branches 2, 5, 8 and 11 give 2, and multiples of 3
            // give 10.
            switch (branch % 3)
            {
                case 1:
                    val[11] = 6;
                    break;
                case 2:
                    val[11] = 2;
                    break;
                case 0:
                    val[11] = 10;
                    break;
            }
            // Both entries count forward from the month, starting at 11 and at 7.
            val[12] = (11 + monthBranch) % 12;
            val[13] = (7 + monthBranch) % 12;

            // (monthBranch + 2) % 4 maps to 0, 9, 6 and 3 through (4 − d1) * 3 % 12. For example,
            // month 2 gives 0 and month 3 gives 9.
            d1 = (monthBranch + 2) % 4;
            val[14] = (4 - Convert.ToInt32(Math.Floor(d1))) * 3 % 12;
            // Values 0 and 3 are kept, and 15 − v swaps 6 and 9, so val[15] takes the other of the
            // two when val[14] is 6 or 9.
            val[15] = val[14] < 6 ? val[14] : 15 - val[14];

            // Month 0 maps to 11, making d1 range over 0 to 11. The division by 2 is floored, so
            // the months go in pairs: d1 4 and 5 both give 2.
            d1 = (monthBranch + 11) % 12f;
            // val[16] moves two palaces for each pair of months. For example, month 5 gives d1 4,
            // 7 + 4 = 11, and month 0 gives d1 11, (7 + 10) % 12 = 5.
            val[16] = (7 + Convert.ToInt32(Math.Floor(d1 / 2d)) * 2) % 12;
            // This equals (33 − 2m) % 12, which stays positive for months 0–11. For example, month
            // 3 gives 3 and month 0 gives 9.
            val[17] = (27 - (monthBranch - 3) * 2) % 12;

            // All twelve month values are listed, so val[18] is always set here.
            switch (monthBranch)
            {
                case 2:
                case 6:
                case 11:
                    val[18] = 3;
                    break;
                case 8:
                    val[18] = 4;
                    break;
                case 5:
                    val[18] = 5;
                    break;
                case 4:
                    val[18] = 6;
                    break;
                case 0:
                    val[18] = 7;
                    break;
                case 7:
                case 10:
                    val[18] = 8;
                    break;
                case 1:
                case 3:
                    val[18] = 11;
                    break;
                case 9:
                    val[18] = 0;
                    break;
            }
            // Each stem sets a pair. A stem outside 0–9 leaves both slots at 0.
            switch (stem)
            {
                case 1:
                    val[19] = 8;
                    val[20] = 10;
                    break;
                case 2:
                    val[19] = 5;
                    val[20] = 9;
                    break;
                case 3:
                    val[19] = 6;
                    val[20] = 1;
                    break;
                case 4:
                    val[19] = 3;
                    val[20] = 0;
                    break;
                case 5:
                    val[19] = 4;
                    val[20] = 4;
                    break;
                case 6:
                    val[19] = 10;
                    val[20] = 3;
                    break;
                case 7:
                    val[19] = 0;
                    val[20] = 7;
                    break;
                case 8:
                    val[19] = 10;
                    val[20] = 6;
                    break;
                case 9:
                    val[19] = 11;
                    val[20] = 7;
                    break;
                case 0:
                    val[19] = 7;
                    val[20] = 6;
                    break;
            }

            // Starts from the two month-based positions and then moves the first forward and the
            // second backward by day % 12. For example, month 3 and day 20 give (12 + 5 − 1 + 8) %
            // 12 = 0 and (12 + 11 + 1 − 8) % 12 = 4. The leading 12 keeps the second sum positive.
            int[] ttt = getAssistantStarLocation(monthBranch);
            val[21] = (12 + ttt[0] - 1 + day % 12) % 12;    //左輔
            val[22] = (12 + ttt[1] + 1 - day % 12) % 12;    //右弼

            // Both hour-based starts move forward by day % 12 − 2. For example, hour 5 and day 3
            // give 8 and 10.
            ttt = getLiteratureStarLocation(hour);
            val[23] = (12 + ttt[0] - 2 + day % 12) % 12;
            val[24] = (12 + ttt[1] - 2 + day % 12) % 12;
            // val[25] is hour + 6 mod 12, and val[26] lies eight palaces further on.
            val[25] = (7 + hour - 1) % 12;
            val[26] = (val[25] + 8) % 12;
            // Both entries are fixed offsets from main_idx.
            val[27] = (main_idx + 7) % 12;
            val[28] = (main_idx + 5) % 12;
            return val;
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 地支 branch
        //            函式:
        //                 取得其他雜曜起始 index
        //--------------------------------------------------------------------------------------------
        public int[] getOtherStarLocation(int branch)
        {
            // The two additions together move six palaces from getInternalYearIdx. For example,
            // branch 1 gives 11, then 1, then 5.
            int val1 = getInternalYearIdx(branch);
            val1 = (val1 + 2) % 12;

            int[] val = new int[1];
            val[0] = (val1 + 4) % 12;

            return val;
        }

        //--------------------------------------------------------------------------------------------
        //            引數:
        //                 天干 stem
        //            傳回值:
        //                 四化star array
        //            函式:
        //                 取得四化星
        //--------------------------------------------------------------------------------------------
        public string[] getFourTransStar(int stem)
        {
            // stem selects a row of TRANSFORM_INDEX and must be a valid row, and each of its four
            // columns holds one combined star index.
            string[] val = new string[4];

            for (int i = 0; i < 4; i++)
            {
                // Indices below PRIMARY_STAR.Length name primary stars, and larger ones continue
                // into NICE_STAR after that length is subtracted. With N primary stars, index N +
                // 2 reads NICE_STAR[2].
                if (CDictionary.TRANSFORM_INDEX[stem, i] < CDictionary.PRIMARY_STAR.Length)
                {
                    val[i] = CDictionary.PRIMARY_STAR[CDictionary.TRANSFORM_INDEX[stem, i]];
                }
                else
                { //吉星以外的星曜列表
                    val[i] = CDictionary.NICE_STAR[CDictionary.TRANSFORM_INDEX[stem, i] - CDictionary.PRIMARY_STAR.Length];
                }
            }
            return val;
        }
    }
}
