/*
 * Checks the shared library's helpers by their results: zip packing and unpacking with and without
 * a password, the XXTEA round trip, string, URL and validation rules, XPath reads and writes,
 * distinct rows, connection strings and the dongle check. The file tests build their files under a
 * TestDirectory, whose File call writes a file at a relative path and returns its full path. Other
 * tests need no files and check return values only.
 */
using System.Data;
using System.IO;
using System.Text;
using CommonLib;
using Xunit;

namespace Suite.Tests
{
    public class CommonLibTests
    {
        [Fact]
        public void ZipOfSeveralFilesUnpacksToTheSameBytes()
        {
            using (var dir = new TestDirectory())
            {
                string source = Path.Combine(dir.Path, "course");
                dir.File("course/index.html", "<p>课程</p>");
                dir.File("course/data.txt", "12345");
                string zip = Path.Combine(dir.Path, "course.zip");

                // The four-argument overload packs with the password "pw". The files come out
                // straight under output, so the archive holds the folder's contents at its top and
                // not the folder itself.
                Assert.Equal(0, CompressFile.sbCompressFile(zip, source, "pw", true));
                string output = Path.Combine(dir.Path, "out");
                Directory.CreateDirectory(output);
                Assert.Equal(0, new CompressFile().sbDecompression(zip, "pw", output, false));
                // The bytes are compared, not the text, so the UTF-8 Chinese content must come
                // back unchanged.
                Assert.Equal(File.ReadAllBytes(Path.Combine(source, "index.html")), File.ReadAllBytes(Path.Combine(output, "index.html")));
                Assert.Equal("12345", File.ReadAllText(Path.Combine(output, "data.txt")));

                // The same archive gives different codes by case: 6 for a wrong password and 5
                // when no password is given for a protected archive.
                Assert.Equal(6, new CompressFile().sbDecompression(zip, "wrong", output, false));
                Assert.Equal(5, new CompressFile().sbDecompression(zip, null, output, false));
                // An archive that can't be read is an unknown error, not a success.
                Assert.Equal(4, new CompressFile().sbDecompression(dir.File("broken.zip", "not an archive"), null, output, false));
                // The three-argument overload packs without a password, and a source path that
                // doesn't exist gives 2.
                Assert.Equal(2, CompressFile.sbCompressFile(zip, Path.Combine(dir.Path, "missing.txt"), false));
                // Zip rejects a path by its extension before reading anything, and the file need
                // not exist; the message carries the extension.
                var error = Assert.Throws<System.Exception>(() => new Zip().sbDecompression(Path.Combine(dir.Path, "course.rar"), null, output, false));
                Assert.Equal("不能解压文件格式.rar", error.Message);
            }
        }

        [Fact]
        public void ZipMovesTheUnpackedCourseFolderToTheSavePath()
        {
            using (var dir = new TestDirectory())
            {
                dir.File("pack/lesson/index.html", "<p/>");
                dir.File("pack/lesson/a.js", "//");
                string zip = Path.Combine(dir.Path, "pack.zip");
                // The lesson folder is packed without a password; its files sit at the archive's
                // top.
                Assert.Equal(0, CompressFile.sbCompressFile(zip, Path.Combine(dir.Path, "pack/lesson"), true));

                // The target already holds a course, which the new one replaces.
                string target = Path.Combine(dir.Path, "target");
                dir.File("target/old/old.html", "<p/>");
                // With the last argument true the existing old folder must be gone afterwards, and
                // the lesson's files land directly in target.
                Assert.Equal(0, new Zip().sbDecompression(zip, null, target, true));
                Assert.False(Directory.Exists(Path.Combine(target, "old")));
                Assert.True(File.Exists(Path.Combine(target, "index.html")));
                Assert.True(File.Exists(Path.Combine(target, "a.js")));
            }
        }

        [Fact]
        public void XxteaDecryptGivesTheDataBack()
        {
            // One key both encrypts and decrypts. The data mixes Chinese and ASCII, so the round
            // trip covers multi-byte UTF-8.
            byte[] key = Encoding.ASCII.GetBytes(XXTEA.sKey);
            byte[] data = Encoding.UTF8.GetBytes("课件包 imsmanifest");
            byte[] secret = XXTEA.Encrypt(data, key);
            Assert.NotEqual(data, secret);
            Assert.Equal(data, XXTEA.Decrypt(secret, key));
        }

        [Fact]
        public void StringRules()
        {
            Assert.True(Str.findStr("SCOs/lesson/index.html", "SCOs"));
            Assert.False(Str.findStr("index.html", "SCOs"));
            Assert.Equal("abc", Str.getFixeString("abcdef", 3));
            Assert.Equal("ab", Str.getFixeString("ab", 3));
            // The existing p is replaced in place (1 becomes 2), and s and the #top fragment keep
            // their places.
            Assert.Equal("list.aspx?p=2&s=a#top", Str.AddQueryToURL("p", "2", "list.aspx?p=1&s=a#top"));
            // Removing p drops both "p=1" and the "&" that joined it to s.
            Assert.Equal("a.aspx?s=2", Str.RemoveQueryFromURL("p", "a.aspx?p=1&s=2"));
            // "7" is padded on the left with '0' to length 3.
            Assert.Equal("007", MyString.ConvertToLength("7", 3, '0', true));
            // The extension is the text after the last dot, upper-cased, so "a.tar.gz" gives "GZ";
            // a name with no dot gives "".
            Assert.Equal("GZ", MyString.GetFileExtenstion("a.tar.gz"));
            Assert.Equal("", MyString.GetFileExtenstion("README"));
        }

        [Fact]
        public void ValidationRules()
        {
            Assert.True(Validate.IsInt("42"));
            Assert.False(Validate.IsInt("4.2"));
            Assert.True(Validate.IsNumeric("4.2"));
            Assert.False(Validate.IsNumeric("4,2x"));
            Assert.True(Validate.IsMobileTel("13912345678"));
            Assert.False(Validate.IsMobileTel("12912345678"));
            // A blank string counts as empty: IsEmpty answers false and the message is found in
            // the static returnErrStr.
            Assert.False(Validate.IsEmpty("  ", "名称不能为空"));
            Assert.Contains("名称不能为空", Validate.returnErrStr);
        }

        [Fact]
        public void XmlIsReadAndWrittenByXPath()
        {
            using (var dir = new TestDirectory())
            {
                string file = dir.File("site.xml", "<site><title>旧</title><page id=\"1\"/></site>");
                // SetValueByXpath writes both element text and attributes and answers true when
                // the node exists; a missing node gives false on write and null on read.
                Assert.True(Xml.SetValueByXpath(file, "/site/title", "新站点"));
                Assert.True(Xml.SetValueByXpath(file, "/site/page/@id", "2"));
                Assert.Equal("新站点", Xml.GetValueByXpath(file, "/site/title"));
                Assert.Equal("2", common.GetXmlNodeContentForXpath(file, "/site/page/@id"));
                Assert.False(Xml.SetValueByXpath(file, "/site/missing", "x"));
                Assert.Null(common.GetXmlNodeContentForXpath(file, "/site/missing"));
            }
        }

        [Fact]
        public void DistinctColumnKeepsTheFirstRowOfEachTrimmedValue()
        {
            var table = new DataTable();
            table.Columns.Add("name");
            table.Columns.Add("n");
            table.Rows.Add("a", "1");
            table.Rows.Add("b", "2");
            // "a " trims to "a", so rows one and three share a value and only the first is kept: 2
            // rows. The source table still has 3.
            table.Rows.Add("a ", "3");
            DataTable distinct = new DataBase().GetDistinctColumn(table, "name");
            Assert.Equal(2, distinct.Rows.Count);
            Assert.Equal(3, table.Rows.Count);
        }

        [Fact]
        public void ConnectionStringsAreBuiltFromTheirParts()
        {
            // The parts go in a fixed order, and the pool sizes 0 and 100 are always appended.
            Assert.Equal("data source=db;initial catalog=course;user id=sa;password=pw;min pool size=0;max pool size=100;",
                ConnectionString.SqlServer("db", "course", "sa", "pw"));
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=a.xls;Extended Properties=Excel 8.0;", ConnectionString.Excel("a.xls"));
            // The test's configuration supplies no value, so null is expected.
            Assert.Null(ConnectionString.SqlServerFromConfig());
        }

        [Fact]
        public void NoDongleIsFound()
        {
            // Every GrandDog call returns RC_DOG_NOT_FOUND, so DetectDog must answer false.
            Assert.False(new CheckDog().DetectDog());
        }
    }
}
