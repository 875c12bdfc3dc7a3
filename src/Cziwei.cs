/*
 * Turns a birth date and hour into a computed CHoroscope, then writes that horoscope's dataObject
 * into a Word document built from a template. A caller first runs one of the two calLunaDate
 * overloads. Each converts the date with ChineseCalendar, stores both calendars' values plus hour,
 * gender and ageLuck on the shared Horoscope, and calls caculate. The caller then sets dstFileName
 * and calls dataExport, which copies the template to that path, rewrites placeholders in the main
 * document part and reads the finished file back as bytes.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using System.Collections.Generic;
using System.Text;


namespace dalsaria
{
    class Cziwei
    {
        private string filepath;
        private string destinationPath;

        private HelloCsharp.Utilities.CNDate nDate;//農曆
        public CHoroscope Horoscope;

        private int sn;
        private string _dstFileName;
        public string dstFileName
        {
            set { _dstFileName = value; }
            get { return _dstFileName; }
        }
        public Cziwei()
        {
            varInit();
        }
        ~Cziwei()
        {
        }
        private void varInit()
        {
            // Relative path, resolved against the process's current working directory rather than
            // the executable's folder.
            filepath = @"template/ziwei/source.docx";
            // Default only; dataExport replaces it with dstFileName before any file is written.
            destinationPath = @"E:\ziwei\dest.docx";

            //查詢農曆日期、時辰
            nDate = new HelloCsharp.Utilities.CNDate();
            Horoscope = new CHoroscope();


        }

        /// <summary>
        /// method:
        ///             calLunaDate()
        /// paramter:
        ///             string sName,
        ///             int yyyy,
        ///             int mm,
        ///             int dd,
        ///             int _bornHour,
        ///             int gender,
        ///             int ageTenth
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="yyyy"></param>
        /// <param name="mm"></param>
        /// <param name="dd"></param>
        /// <param name="_bornHour"></param>
        /// <param name="gender"></param>
        /// <param name="ageTenth"></param>
        public void calLunaDate(string sName,int yyyy, int mm, int dd, int _bornHour, int gender, int ageTenth)
        {
            Horoscope.setName(sName);
            Horoscope.westernBirth[0] = yyyy;
            Horoscope.westernBirth[1] = mm;
            Horoscope.westernBirth[2] = dd;

            // Treats the input as a Gregorian date; an impossible date such as month 13 makes the
            // DateTime constructor throw, after the name and westernBirth have already been
            // changed on Horoscope.
            DateTime dt = new DateTime(yyyy, mm, dd);
            HelloCsharp.Utilities.ChineseCalendar CC = new HelloCsharp.Utilities.ChineseCalendar(dt);
            Horoscope.IsLeapYear = CC.IsLeapYear;
            Horoscope.lunarBirth_org[0] = CC.ChineseYear;
            Horoscope.lunarBirth_org[1] = CC.ChineseMonth;
            Horoscope.lunarBirth_org[2] = CC.ChineseDay;
            // lunarBirth starts as a copy of lunarBirth_org, with both arrays getting the same
            // year, month and day here.
            Horoscope.lunarBirth[0] = CC.ChineseYear;
            Horoscope.lunarBirth[1] = CC.ChineseMonth;
            Horoscope.lunarBirth[2] = CC.ChineseDay;
            Horoscope.bornMonth = Horoscope.lunarBirth[1];

            Horoscope.bornHour = _bornHour;
            // Gender code 0 maps to setGender(true); every other value, negatives included, maps
            // to setGender(false).
            if (gender == 0)
            {
                Horoscope.setGender(true);
            }
            else
            {
                Horoscope.setGender(false);
            }
            Horoscope.ageLuck = ageTenth;
            // Called last, after every input has been stored on Horoscope.
            Horoscope.caculate();
        }

        public void calLunaDate(string sName,int yyyy, int mm, int dd, int _bornHour, int gender, int ageTenth,bool isLeap)
        {
            // Here the input is a lunar date, with isLeap choosing the leap month, and CC supplies
            // the Gregorian equivalent that goes into westernBirth.
            HelloCsharp.Utilities.ChineseCalendar CC = new HelloCsharp.Utilities.ChineseCalendar(yyyy, mm, dd, isLeap);

            Horoscope.setName(sName);
            Horoscope.westernBirth[0] = Convert.ToInt32(CC.DateYear);
            Horoscope.westernBirth[1] = Convert.ToInt32(CC.DateMonth);
            Horoscope.westernBirth[2] = Convert.ToInt32(CC.DateDate);
            Horoscope.IsLeapYear = CC.IsLeapYear;
            Horoscope.lunarBirth_org[0] = CC.ChineseYear;
            Horoscope.lunarBirth_org[1] = CC.ChineseMonth;
            Horoscope.lunarBirth_org[2] = CC.ChineseDay;
            Horoscope.lunarBirth[0] = CC.ChineseYear;
            Horoscope.lunarBirth[1] = CC.ChineseMonth;
            Horoscope.lunarBirth[2] = CC.ChineseDay;
            Horoscope.bornMonth = Horoscope.lunarBirth[1];

            Horoscope.bornHour = _bornHour;
            if (gender == 0)
            {
                Horoscope.setGender(true);
            }
            else
            {
                Horoscope.setGender(false);
            }
            Horoscope.ageLuck = ageTenth;
            Horoscope.caculate();

            // Builds a readable summary of the converted date, one labelled line each ending in
            // CRLF, and prints it to the console; it changes neither Horoscope nor the exported
            // document.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("陽曆：" + CC.DateString + "\r\n");
            sb.Append("農曆：" + CC.ChineseDateString + "\r\n");
            sb.Append("星期：" + CC.WeekDayStr + "\r\n");
            sb.Append("時辰：" + CC.ChineseHour + "\r\n");
            sb.Append("屬相：" + CC.AnimalString + "\r\n");
            sb.Append("節氣：" + CC.ChineseTwentyFourDay + "\r\n");
            sb.Append("前一個節氣：" + CC.ChineseTwentyFourPrevDay + "\r\n");
            sb.Append("下一個節氣：" + CC.ChineseTwentyFourNextDay + "\r\n");
            sb.Append("節日：" + CC.DateHoliday + "\r\n");
            sb.Append("干支：" + CC.GanZhiDateString + "\r\n");
            sb.Append("星宿：" + CC.ChineseConstellation + "\r\n");
            sb.Append("星座：" + CC.Constellation + "\r\n");

            Console.WriteLine("{0}", sb.ToString());

        }
        public void dataExport()
        {
            // dstFileName must be set before this call; if it is null, File.Copy in MakeDocx
            // throws ArgumentNullException.
            destinationPath = dstFileName;
           MakeDocx(destinationPath, filepath, Horoscope.dataObject);
        }

        public static byte[] MakeDocx(string tempFile, string templateFile, Dictionary<string, string> dct)
        {
            // Overwrites any existing file at tempFile, so each export starts from a fresh copy of
            // the template and the template itself is never edited.
            File.Copy(templateFile, tempFile, true);
            // Opened for editing; disposing the document at the end of the using block saves the
            // change, which must happen before the file is read back below.
            using (WordprocessingDocument wpd = WordprocessingDocument.Open(tempFile, true))
            {
                parse(wpd.MainDocumentPart, dct);
            }

            return File.ReadAllBytes(tempFile);
        }

        /// <summary>
        /// Replaces every "[$key$]" in the raw part XML with the value for that key. A placeholder
        /// that Word has split across runs is not matched. Values are escaped for XML, so a
        /// value containing &lt; or &amp; stays text.
        /// </summary>
        public static void parse(OpenXmlPart oxp, Dictionary<string, string> dct)
        {
            string docstr = null;
            using (StreamReader sr = new StreamReader(oxp.GetStream()))
            {
                docstr = sr.ReadToEnd();
            }

            // Keys are applied one after another to the same string, so a value that contains
            // "[$k$]" for a key handled later is replaced as well. A null value becomes null after
            // Escape, and Replace then deletes the placeholder. For example, key name with value
            // A&B turns [$name$] into A&amp;B.
            foreach (string key in dct.Keys)
            {
                docstr = docstr.Replace("[$" + key + "$]", System.Security.SecurityElement.Escape(dct[key]));
            }

            // FileMode.Create truncates the part stream, so a shorter result leaves none of the
            // old XML behind.
            using (StreamWriter sw = new StreamWriter(oxp.GetStream(FileMode.Create)))
            {
                sw.Write(docstr);
            }
        }
    }
}
