/*
 * Tests that chart data comes out right. Each chart is built by calling Cziwei.calLunaDate and
 * reading the fields of its Horoscope. The solar overload is used for 1986-05-30, and the overload
 * with an isLeap flag reads the date as lunar. Assertions compare the date, stem-branch and palace
 * text stored in dataObject under keys such as Cont3 and pStar8_1.
 */
using System;
using System.IO;
using dalsaria;
using Xunit;

namespace Ziwei.Tests
{
    public class ChartTests
    {
        private static CHoroscope solarChart(string name, int gender)
        {
            Cziwei ziwei = new Cziwei();
            // Every solar chart uses the same birth date, hour 0 and age 30, so the charts built
            // here differ only in name and gender.
            ziwei.calLunaDate(name, 1986, 5, 30, 0, gender, 30);
            return ziwei.Horoscope;
        }

        private static CHoroscope lunarChart(int yyyy, int mm, int dd, bool isLeap)
        {
            Cziwei ziwei = new Cziwei();
            ziwei.calLunaDate("王小明", yyyy, mm, dd, 0, 0, 30, isLeap);
            return ziwei.Horoscope;
        }

        [Fact]
        public void solarDateGivesTheChart()
        {
            CHoroscope h = solarChart("王小明", 0);

            Assert.Equal("農曆 1986年4月22日亥時　75", h.dataObject["Cont3"]);
            Assert.Equal("丙寅年．癸巳月．甲戌日．乙亥時", h.dataObject["Cont4"]);
            Assert.Equal("天同祿．天機權．文昌科．廉貞忌", h.dataObject["Cont5"]);
            Assert.Equal("金四局．生肖虎", h.dataObject["Cont6"]);
            Assert.Equal("命 宮", h.dataObject["name5"]);
            Assert.Equal("紫貪", h.dataObject["pStar8_1"]);
            Assert.Equal("微狼", h.dataObject["pStar8_2"]);
            Assert.Equal("流命", h.dataObject["oneYear6"]);
        }

        [Fact]
        public void lunarDatePicksTheLeapMonthAndPrintsTheCalendar()
        {
            // Calculating a lunar chart prints calendar lines to the console. Swapping Console.Out
            // for a StringWriter captures that text so it can be checked.
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            CHoroscope leap;
            try
            {
                leap = lunarChart(2023, 2, 10, true);
            }
            finally
            {
                // The restore sits in finally, so a throwing calculation cannot leave later tests
                // writing into the captured buffer.
                Console.SetOut(console);
            }
            // This chart is built after the console is restored, so only the leap chart's printout
            // is captured.
            CHoroscope ordinary = lunarChart(2023, 2, 10, false);

            // The leap flag moves lunar 2023-2-10 one lunar month later: to 2023-03-31 instead of
            // 2023-03-01.
            Assert.Equal(new[] { 2023, 3, 31 }, leap.westernBirth);
            Assert.Equal(new[] { 2023, 3, 1 }, ordinary.westernBirth);
            // bornMonth is still 2 for the leap month, so the leap shows only in the solar date
            // and the printed 閏.
            Assert.Equal(2, leap.bornMonth);
            Assert.Contains("農曆：癸卯年閏二月初十", printed.ToString());
            Assert.Contains("干支：癸卯年乙卯月戊子日", printed.ToString());
        }

        [Fact]
        public void impossibleSolarDateThrows()
        {
            Cziwei ziwei = new Cziwei();

            // There is no 30 February in 2023, so the solar overload is expected to throw rather
            // than return a chart.
            Assert.Throws<ArgumentOutOfRangeException>(() => ziwei.calLunaDate("王小明", 2023, 2, 30, 0, 0, 30));
        }

        [Fact]
        public void yangYearWomanRunsDecadesCounterclockwise()
        {
            CHoroscope man = solarChart("王小明", 0);
            CHoroscope woman = solarChart("王小美", 1);

            // The same birth gives the two genders different decade ranges at index 4.
            Assert.Equal("114-123", man.dataObject["periodIdx4"]);
            Assert.Equal("14-23", woman.dataObject["periodIdx4"]);
            Assert.Equal("陽女：王小美", woman.dataObject["Cont1"]);
        }
    }
}
