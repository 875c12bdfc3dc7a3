/*
 * Holds the data for one palace of a chart: a name, stem and branch indexes, age and period
 * numbers, and several lists of star names, with transformStar and transformStarIdx kept as
 * parallel lists. Each value can be reached two ways, through a property or through a get, set or
 * add method, and both touch the same backing field. The constructor gives every list field a new
 * empty list, so adds on a fresh instance never meet null. The single-value getters for bad,
 * secondary, hollow, wizard and transform stars return only the first entry of their list.
 */
using System.Collections.Generic;

namespace dalsaria
{
    public class CPalace
    {
        // 名
        private string _name;
        public string name
        {
            set { _name = value; }
            get { return _name; }
        }

        // 天   干
        private int _heavenklyStem;
        /// <summary>
        /// Holds -1 from varInit until a caller sets it; this setter and setHeavenklyStem write the
        /// same field, as do earthlyBranch and setEarthlyBranch.
        /// </summary>
        public int heavenklyStem
        {
            set { _heavenklyStem = value; }
            get { return _heavenklyStem; }
        }
        // 地   支
        private int _earthlyBranch;
        public int earthlyBranch
        {
            set { _earthlyBranch = value; }
            get { return _earthlyBranch; }
        }

        // 自人
        private bool __isAcquired;
        /// <summary>
        /// Public property named _isAcquired over the private __isAcquired; varInit and
        /// isAcquired() go through this property rather than the field, so any logic placed in it
        /// would apply to them too.
        /// </summary>
        public bool _isAcquired
        {
            set { __isAcquired = value; }
            get { return __isAcquired; }
        }

        // 十年分屬性
        private int _periodIdx;
        public int periodIdx
        {
            set { _periodIdx = value; }
            get { return _periodIdx; }
        }

        // 虛歲
        private int _internalYear;
        public int internalYear
        {
            set { _internalYear = value; }
            get { return _internalYear; }
        }

        // 流年
        private int _flowYear;
        public int flowYear
        {
            set { _flowYear = value; }
            get { return _flowYear; }
        }

        // 主星
        private List<string> _primaryStar;
        /// <summary>
        /// The getter hands out the stored list itself, so a caller that adds to it changes this
        /// palace; the setter replaces the list, and assigning null would make addPrimaryStar throw
        /// NullReferenceException. The other list properties behave the same way.
        /// </summary>
        public List<string> primaryStar
        {
            set { _primaryStar = value; }
            get { return _primaryStar; }
        }

        // 吉星
        private List<string> _niceStar;
        public List<string> niceStar
        {
            set { _niceStar = value; }
            get { return _niceStar; }
        }

        // 煞星
        private List<string> _badStar;
        public List<string> badStar
        {
            set { _badStar = value; }
            get { return _badStar; }
        }

        // 副星
        private List<string> _secondaryStar;
        public List<string> secondaryStar
        {
            set { _secondaryStar = value; }
            get { return _secondaryStar; }
        }

        // 乾天文支星
        private List<string> _hollowStar;
        public List<string> hollowStar
        {
            set { _hollowStar = value; }
            get { return _hollowStar; }
        }

        // 十二長生
        private List<string> _wizard;
        public List<string> wizard
        {
            set { _wizard = value; }
            get { return _wizard; }
        }

        // 四化
        private List<string> _transformStar;
        public List<string> transformStar
        {
            set { _transformStar = value; }
            get { return _transformStar; }
        }

        // 四化來源
        private List<int> _transformStarIdx;
        /// <summary>
        /// Entry i here goes with entry i of transformStar; addTransformStar appends to both in one
        /// call so the two lists stay the same length.
        /// </summary>
        public List<int> transformStarIdx
        {
            set { _transformStarIdx = value; }
            get { return _transformStarIdx; }
        }


        // 宮祿自化
        private List<string> _tgStar;
        public List<string> tgStar
        {
            set { _tgStar = value; }
            get { return _tgStar; }
        }
        // 宮祿自化來源
        private List<int> _tgStarIdx;
        /// <summary>
        /// tgStar and tgStarIdx are only assigned through their properties in this class, so
        /// keeping their lengths and positions matched is up to the caller.
        /// </summary>
        public List<int> tgStarIdx
        {
            set { _tgStarIdx = value; }
            get { return _tgStarIdx; }
        }

        private List<string> _goodbad;
        public List<string> goodbad
        {
            set { _goodbad = value; }
            get { return _goodbad; }
        }

        // 大運
        private int _tenthluck;
        /// <summary>
        /// varInit does not touch this field, so it keeps the int default of 0 until set, as do
        /// flowYear and flowluck.
        /// </summary>
        public int tenthluck
        {
            set { _tenthluck = value; }
            get { return _tenthluck; }
        }
        // 流年
        private int _flowluck;
        public int flowluck
        {
            set { _flowluck = value; }
            get { return _flowluck; }
        }

        /// <summary>
        /// Every list exists once varInit returns, so the add methods can be called right after
        /// construction.
        /// </summary>
        public CPalace()
        {
            varInit();
        }


        /// <summary>
        /// Clears the name, sets stem and branch to -1, zeroes the period and age, and gives each
        /// of the eleven list fields its own new list, so no two palaces share a list.
        /// </summary>
        private void varInit()
        {
            _name = "";
            _heavenklyStem = -1;
            _earthlyBranch = -1;
            _isAcquired = false;
            _periodIdx = 0;
            _internalYear = 0;
            _primaryStar = new List<string>();
            _niceStar = new List<string>();
            _badStar = new List<string>();
            _secondaryStar = new List<string>();
            _hollowStar = new List<string>();
            _wizard = new List<string>();
            _transformStar = new List<string>();
            _transformStarIdx = new List<int>();
            _tgStar = new List<string>();
            _tgStarIdx = new List<int>();
            _goodbad = new List<string>();
        }
        public string getName()
        {
            return _name;
        }
        public void setName(string name)
        {
            _name = name;
        }
        public int getHeavenklyStem()
        {
            return _heavenklyStem;
        }
        public void setHeavenklyStem(int heavenklyStem)
        {
            _heavenklyStem = heavenklyStem;
        }
        public int getEarthlyBranch()
        {
            return _earthlyBranch;
        }
        public void setEarthlyBranch(int earthlyBranch)
        {
            _earthlyBranch = earthlyBranch;
        }
        public bool isAcquired()
        {
            return _isAcquired;
        }
        public void setAcquired(bool isAcquired)
        {
            _isAcquired = isAcquired;
        }
        public int getPeriodIdx()
        {
            return _periodIdx;
        }
        public void setPeriodIdx(int periodIdx)
        {
            _periodIdx = periodIdx;
        }
        public int getInternalYear()
        {
            return _internalYear;
        }
        public void setInternalYear(int internalYear)
        {
            _internalYear = internalYear;
        }
        public void addPrimaryStar(string star)
        {
            _primaryStar.Add(star);
        }
        /// <summary>
        /// Unlike the other star getters, this returns the whole list rather than its first entry.
        /// </summary>
        public List<string> getPrimaryStar()
        {
            return _primaryStar;
        }
        public void addNiceStar(string star)
        {
            _niceStar.Add(star);
        }

        public List<string> getNiceStar()
        {
            return _niceStar;
        }

        public void addBadStar(string star)
        {
            _badStar.Add(star);
        }
        /// <summary>
        /// Returns only the first bad star added; with an empty list the indexer throws
        /// ArgumentOutOfRangeException, so at least one star must be added first. getSecondaryStar,
        /// getHollowStar, getWizardStar, getTransformStar and getTransformStarIdx follow the same
        /// rule for their lists.
        /// </summary>
        public string getBadStar()
        {
            return _badStar[0];
        }
        public void addSecondaryStar(string star)
        {
            _secondaryStar.Add(star);
        }
        public string getSecondaryStar()
        {
            return _secondaryStar[0];
        }
        public void addHollowStar(string star)
        {
            _hollowStar.Add(star);
        }
        public string getHollowStar()
        {
            return _hollowStar[0];
        }
        public void addWizard(string star)
        {
            _wizard.Add(star);
        }
        public string getWizardStar()
        {
            return _wizard[0];
        }
        /// <summary>
        /// Appends the name and its source index together, keeping position i of transformStar
        /// aligned with position i of transformStarIdx; two calls with ("A", 3) and then ("B", 7)
        /// leave the lists [A, B] and [3, 7].
        /// </summary>
        public void addTransformStar(string transformStar, int idx)
        {
            _transformStar.Add(transformStar);
            _transformStarIdx.Add(idx);
        }
        public string getTransformStar()
        {
            return _transformStar[0];
        }


        /// <summary>
        /// Returns the source index of the first transform only, matching getTransformStar; later
        /// indexes are reachable through the transformStarIdx property.
        /// </summary>
        public int getTransformStarIdx()
        {
            return _transformStarIdx[0];
        }
    }
}
