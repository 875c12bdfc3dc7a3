// Stand-in for HelloCsharp.Utilities.ChineseCalendar, which no package registry serves. It holds
// only the members that dalsaria.Cziwei calls, and hands the lunar conversion to
// System.Globalization.ChineseLunisolarCalendar (years 1901 to 2100).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace HelloCsharp.Utilities
{
    public class ChineseCalendar
    {
        private static readonly ChineseLunisolarCalendar lunisolar = new ChineseLunisolarCalendar();
        private const string stems = "甲乙丙丁戊己庚辛壬癸";
        private const string branches = "子丑寅卯辰巳午未申酉戌亥";
        private const string animals = "鼠牛虎兔龍蛇馬羊猴雞狗豬";
        private const string numerals = "十一二三四五六七八九";
        private const string weekDays = "日一二三四五六";
        private const string mansions = "角亢氐房心尾箕斗牛女虛危室壁奎婁胃昴畢觜參井鬼柳星張翼軫";
        private static readonly string[] monthNames = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二" };
        // The solar terms by the sun's longitude, 15 degrees apart from 春分 at 0.
        private static readonly string[] terms =
        {
            "春分", "清明", "穀雨", "立夏", "小滿", "芒種", "夏至", "小暑", "大暑", "立秋", "處暑", "白露",
            "秋分", "寒露", "霜降", "立冬", "小雪", "大雪", "冬至", "小寒", "大寒", "立春", "雨水", "驚蟄"
        };
        // signs[i] begins on day signStart[i] of month i + 1.
        private static readonly string[] signs =
        {
            "水瓶座", "雙魚座", "牡羊座", "金牛座", "雙子座", "巨蟹座",
            "獅子座", "處女座", "天秤座", "天蠍座", "射手座", "摩羯座"
        };
        private static readonly int[] signStart = { 20, 19, 21, 20, 21, 22, 23, 23, 23, 24, 23, 22 };
        // Fixed-date solar holidays, keyed by month * 100 + day.
        private static readonly Dictionary<int, string> holidays = new Dictionary<int, string>
        {
            { 101, "元旦" }, { 228, "和平紀念日" }, { 308, "婦女節" }, { 312, "植樹節" }, { 404, "兒童節" },
            { 501, "勞動節" }, { 928, "教師節" }, { 1010, "國慶日" }, { 1225, "聖誕節" }
        };
        // Known days: 1986-05-30 was a 甲戌 day (10 in the sixty-day cycle), 1998-03-15 a 房 day.
        private static readonly DateTime ganZhiDay = new DateTime(1986, 5, 30);
        private static readonly DateTime mansionDay = new DateTime(1998, 3, 15);

        private DateTime date;
        private int year;
        // The lunar year's index in the sixty cycle, 0 being 甲子.
        private int yearIdx;
        private int month;
        private int day;
        private bool isLeapMonth;

        public ChineseCalendar(DateTime dt)
        {
            date = dt;
            year = lunisolar.GetYear(dt);
            yearIdx = lunisolar.GetSexagenaryYear(dt) - 1;
            day = lunisolar.GetDayOfMonth(dt);
            // GetMonth counts a leap month as a month of its own; the leap month keeps the number
            // of the month it repeats.
            int m = lunisolar.GetMonth(dt);
            int leap = lunisolar.GetLeapMonth(year);
            isLeapMonth = m == leap;
            month = (leap > 0 && m >= leap) ? m - 1 : m;
        }

        public ChineseCalendar(int year, int month, int day, bool isLeap)
            : this(toSolar(year, month, day, isLeap))
        {
        }

        private static DateTime toSolar(int year, int month, int day, bool isLeap)
        {
            // A leap month at GetLeapMonth's index L repeats month L - 1, and shifts the months
            // after it by one; isLeap only counts in the year that repeats this month.
            int leap = lunisolar.GetLeapMonth(year);
            int m = month;
            if (leap > 0 && (month >= leap || (isLeap && month == leap - 1)))
            {
                m = month + 1;
            }
            return lunisolar.ToDateTime(year, m, day, 0, 0, 0, 0);
        }

        public int ChineseYear
        {
            get { return year; }
        }

        public int ChineseMonth
        {
            get { return month; }
        }

        public int ChineseDay
        {
            get { return day; }
        }

        public int DateYear
        {
            get { return date.Year; }
        }

        public int DateMonth
        {
            get { return date.Month; }
        }

        public int DateDate
        {
            get { return date.Day; }
        }

        public bool IsLeapYear
        {
            get { return DateTime.IsLeapYear(date.Year); }
        }

        public string DateString
        {
            get { return solarString(date); }
        }

        public string ChineseDateString
        {
            get
            {
                string dayName;
                if (day <= 10)
                {
                    dayName = "初" + numerals[day % 10];
                }
                else if (day < 20)
                {
                    dayName = "十" + numerals[day % 10];
                }
                else if (day == 20)
                {
                    dayName = "二十";
                }
                else if (day < 30)
                {
                    dayName = "廿" + numerals[day % 10];
                }
                else
                {
                    dayName = "三十";
                }
                return sixty(yearIdx) + "年" + (isLeapMonth ? "閏" : "") + monthNames[month - 1] + "月" + dayName;
            }
        }

        public string WeekDayStr
        {
            get { return "星期" + weekDays[(int)date.DayOfWeek]; }
        }

        public string ChineseHour
        {
            get { return branches[(date.Hour + 1) / 2 % 12] + "時"; }
        }

        public string AnimalString
        {
            get { return animals[yearIdx % 12].ToString(); }
        }

        public string ChineseTwentyFourDay
        {
            get
            {
                int term = termOn(date);
                return term < 0 ? "" : terms[term];
            }
        }

        public string ChineseTwentyFourPrevDay
        {
            get { return nearestTerm(-1); }
        }

        public string ChineseTwentyFourNextDay
        {
            get { return nearestTerm(1); }
        }

        public string DateHoliday
        {
            get
            {
                string name;
                return holidays.TryGetValue(date.Month * 100 + date.Day, out name) ? name : "";
            }
        }

        public string GanZhiDateString
        {
            get
            {
                // The month is counted from 寅 at 立春 (315 degrees); a term's day already belongs
                // to the month that the term begins. 子 and 丑 months early in the year belong to
                // the term year before, whose stem gives the month stems.
                int m = (int)((sunLongitude(date.AddDays(1)) + 45) % 360 / 30);
                int termYear = (date.Month <= 2 && m >= 10) ? date.Year - 1 : date.Year;
                int yearStem = (termYear + 6) % 10;
                string monthName = stems[(yearStem * 2 + 2 + m) % 10].ToString() + branches[(2 + m) % 12];
                int dayIdx = mod(10 + (date.Date - ganZhiDay).Days, 60);
                return sixty(yearIdx) + "年" + monthName + "月" + sixty(dayIdx) + "日";
            }
        }

        public string ChineseConstellation
        {
            get { return mansions[mod(3 + (date.Date - mansionDay).Days, 28)] + "宿"; }
        }

        public string Constellation
        {
            get
            {
                int i = date.Month - 1;
                return signs[date.Day >= signStart[i] ? i : (i + 11) % 12];
            }
        }

        private static int mod(int a, int n)
        {
            return (a % n + n) % n;
        }

        // Index 0 to 59 in the sixty cycle, 0 being 甲子.
        private static string sixty(int idx)
        {
            return stems[idx % 10].ToString() + branches[idx % 12];
        }

        private static string solarString(DateTime dt)
        {
            return string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
        }

        // The nearest solar term before (step -1) or after (step 1) the date, with its date.
        private string nearestTerm(int step)
        {
            DateTime d = date.Date.AddDays(step);
            int term = termOn(d);
            while (term < 0)
            {
                d = d.AddDays(step);
                term = termOn(d);
            }
            return terms[term] + " " + solarString(d);
        }

        // The term whose multiple of 15 degrees the sun crosses during the day, else -1.
        private static int termOn(DateTime dt)
        {
            int before = (int)(sunLongitude(dt) / 15);
            int after = (int)(sunLongitude(dt.AddDays(1)) / 15);
            return before == after ? -1 : after;
        }

        // The sun's apparent ecliptic longitude in degrees at the start of the day in China time
        // (UTC+8), by the low-precision solar formula.
        private static double sunLongitude(DateTime dt)
        {
            double t = ((dt.Date - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays - 8 / 24.0) / 36525.0;
            double l0 = 280.46646 + 36000.76983 * t + 0.0003032 * t * t;
            double m = (357.52911 + 35999.05029 * t - 0.0001537 * t * t) * Math.PI / 180;
            double c = (1.914602 - 0.004817 * t - 0.000014 * t * t) * Math.Sin(m)
                + (0.019993 - 0.000101 * t) * Math.Sin(2 * m) + 0.000289 * Math.Sin(3 * m);
            double omega = (125.04 - 1934.136 * t) * Math.PI / 180;
            double lambda = l0 + c - 0.00569 - 0.00478 * Math.Sin(omega);
            return (lambda % 360 + 360) % 360;
        }
    }
}
