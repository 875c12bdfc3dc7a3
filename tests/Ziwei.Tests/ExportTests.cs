/*
 * End-to-end tests of Program.Main: a full run must write a .docx, and a wrong argument count must
 * write nothing.
 */
using System;
using System.IO;
using System.IO.Compression;
using dalsaria;
using Xunit;

namespace Ziwei.Tests
{
    public class ExportTests
    {
        [Fact]
        public void startWritesTheFilledDocument()
        {
            string docx = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            try
            {
                // Eight arguments take the solar-date path and exit with 0 after dataExport writes
                // the file.
                Assert.Equal(0, Program.Main(new[] { docx, "王小明", "1986", "5", "30", "0", "0", "30" }));

                string xml;
                // A .docx is a zip archive, and its body text is in word/document.xml.
                using (ZipArchive zip = ZipFile.OpenRead(docx))
                using (StreamReader reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                {
                    xml = reader.ReadToEnd();
                }
                Assert.Contains("陽男：王小明", xml);
                Assert.Contains("丙寅年．癸巳月．甲戌日．乙亥時", xml);
                Assert.Contains("命 宮", xml);
                // Checks that no "[$" sequence is left in the written body text.
                Assert.DoesNotContain("[$", xml);
            }
            finally
            {
                // The temp file is deleted even when an assertion fails.
                File.Delete(docx);
            }
        }

        [Fact]
        public void startWithWrongArgumentsExitsWithoutWriting()
        {
            string docx = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");

            // Seven arguments fail the count check, so Main returns 1 before any chart or file is
            // made.
            Assert.Equal(1, Program.Main(new[] { docx, "王小明", "1986", "5", "30", "0", "0" }));
            Assert.False(File.Exists(docx));
        }
    }
}
