using dalsaria;
using Xunit;

namespace Ziwei.Tests
{
    public class RuleTests
    {
        [Fact]
        public void releaseStarPairsTheFirstTwoMonthsAtShen()
        {
            foreach (int month in new[] { 1, 2 })
            {
                Cziwei ziwei = new Cziwei();
                ziwei.calLunaDate("王小明", 1986, month, 5, 0, 0, 30, false);

                Assert.Contains("解神", ziwei.Horoscope.palace[9].secondaryStar);
            }
        }

        [Theory]
        [InlineData(1989, "武曲祿．貪狼權．天梁科．文曲忌")]
        [InlineData(1991, "巨門祿．太陽權．文曲科．文昌忌")]
        public void jiAndXinYearsTransformTheirWritingStarsIntoJi(int yyyy, string fourTransforms)
        {
            Cziwei ziwei = new Cziwei();
            ziwei.calLunaDate("王小明", yyyy, 5, 30, 0, 0, 30);

            Assert.Equal(fourTransforms, ziwei.Horoscope.dataObject["Cont5"]);
        }

        [Fact]
        public void annualPalaceHoldsTheVirtualAgeForEitherGender()
        {
            // Two birth years, so that one of them gives a virtual age off the 0 and 6 modulo 12
            // at which a forward count and a backward one meet.
            foreach (int gender in new[] { 0, 1 })
            {
                foreach (int yyyy in new[] { 1986, 1987 })
                {
                    Cziwei ziwei = new Cziwei();
                    ziwei.calLunaDate("王小美", yyyy, 5, 30, 0, gender, 30);
                    CHoroscope h = ziwei.Horoscope;

                    int age = h.virtualAge % 12 == 0 ? 12 : h.virtualAge % 12;
                    Assert.Equal(age, h.palace[h.annual_palace_id].internalYear);
                }
            }
        }
    }
}
