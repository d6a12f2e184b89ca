using System;
using System.IO;
using Xunit;

namespace bratelin.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void GlobalParamsConversionsMapKnownCodesAndRejectOthers()
        {
            Assert.Equal("A-C", GlobalParams.Pos2ABC(13));
            Assert.Equal("(-)", GlobalParams.Pos2ABC(0));
            Assert.Equal(13, GlobalParams.ABC2Pos("a-C"));
            Assert.Equal(0, GlobalParams.ABC2Pos("(-)"));
            Assert.Equal(0, GlobalParams.Tpp2Num(7));
            Assert.Equal(2, GlobalParams.ID2Perfil(3));
            Assert.Equal(-1, GlobalParams.PrefToID(4));
            Assert.Equal("F", GlobalParams.Sexo2ID(2));
        }

        /// <summary>
        /// A reader's result file: line 1 the status, lines 2-11 the student-id grid (one column a
        /// digit, row 0 = 1 .. row 9 = 0), lines 12-31 the answer grid, lines 32-33 the form code dots.
        /// </summary>
        private static string SampleResult(string idColumn1)
        {
            string[] lines = new string[33];
            lines[0] = "0";
            for (int r = 0; r < 10; r++)
                lines[1 + r] = "000000000000";
            // student id 305: digit 3 in row 2 of column 0, digit 0 in row 9 of column 1, digit 5 in row 4 of column 2
            lines[1 + 2] = "100000000000";
            lines[1 + 9] = idColumn1;
            lines[1 + 4] = "001000000000";
            for (int r = 0; r < 20; r++)
                lines[11 + r] = "0000000000000000000000000";
            lines[11] = "0100000000000000000000000"; // question 1: B
            lines[12] = "2000000000000000000000000"; // question 2: A, dark mark
            lines[24] = "1000000000000000000000000"; // tens row 3 of a teacher score
            lines[28] = "0100000000000000000000000"; // units row 7 of a teacher score
            // form code 42: digit 4 = dots 1101, digit 2 = dots 1010, the eight leading zeros 0000
            lines[31] = "0000000000000000" + "11" + "10";
            lines[32] = "0000000000000000" + "01" + "10";
            return string.Join("\r\n", lines) + "\r\n";
        }

        private static FileStream Write(string content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        [Fact]
        public void OmrDecodersReadIdAnswersScoreAndFormCode()
        {
            FileStream f = Write(SampleResult("010000000000"));
            Assert.Equal(305, Functions.GetID(ref f, 1));
            Assert.Equal(42, Functions.GetBraile(ref f));
            Assert.Equal("01000", Functions.GetSCLine(ref f, 1, 5, 0));
            Assert.Equal("10000", Functions.GetSCLine(ref f, 2, 5, 0));
            Assert.Equal("-1", Functions.GetSCLine(ref f, 6, 5, 0));
            Assert.Equal(37, Functions.GetDesaValue(ref f, 1, 1, 1));
            f.Close();

            // a column with two digits marked makes the id unreadable
            f = Write(SampleResult("110000000000"));
            Assert.Equal(-1, Functions.GetID(ref f, 1));
            f.Close();
        }

        [Fact]
        public void ReadConfigDecryptsTheShippedConfigFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cfg" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string saved = GlobalParams.AppPath;
            try
            {
                GlobalParams.AppPath = dir;
                Assert.True(Functions.ExtractToFile("config.xml", Path.Combine(dir, "config.xml")));
                GlobalParams.user = GlobalParams.pass = "";
                Functions.read_config_xml();
                Assert.Equal("127.0.0.1", GlobalParams.ip);
                Assert.Equal("bratelin", GlobalParams.dbname);
                Assert.Equal("bratelin", GlobalParams.user);
                Assert.Equal("bratelin", GlobalParams.pass);
                Assert.DoesNotContain("bratelin</username>", File.ReadAllText(Path.Combine(dir, "config.xml")));
            }
            finally
            {
                GlobalParams.AppPath = saved;
                TestDb.Use();
            }
        }
    }
}
