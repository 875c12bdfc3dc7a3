using System;

namespace dalsaria
{
    class Program
    {
        /// <summary>
        /// &lt;output.docx&gt; &lt;name&gt; &lt;year&gt; &lt;month&gt; &lt;day&gt; &lt;hour&gt; &lt;gender&gt; &lt;age&gt; [isLeap]
        /// Eight arguments give a solar date; a ninth makes it lunar and tells whether its month is
        /// the leap one.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 8 && args.Length != 9)
            {
                Console.Error.WriteLine("usage: <output.docx> <name> <year> <month> <day> <hour> <gender> <age> [isLeap]");
                return 1;
            }
            try
            {
                Cziwei ziwei = new Cziwei();
                int yyyy = Convert.ToInt32(args[2]);
                int mm = Convert.ToInt32(args[3]);
                int dd = Convert.ToInt32(args[4]);
                int hour = Convert.ToInt32(args[5]);
                int gender = Convert.ToInt32(args[6]);
                int age = Convert.ToInt32(args[7]);
                if (args.Length == 8)
                {
                    ziwei.calLunaDate(args[1], yyyy, mm, dd, hour, gender, age);
                }
                else
                {
                    ziwei.calLunaDate(args[1], yyyy, mm, dd, hour, gender, age, Convert.ToBoolean(args[8]));
                }
                ziwei.dstFileName = args[0];
                ziwei.dataExport();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }
    }
}
