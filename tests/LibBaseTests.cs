/*
 * Tests the shared library helpers one at a time against real files in a temporary folder: SCORM
 * version detection, namespace handling for XPath, identifier generation, directory copy and
 * delete, the local files an HTML page refers to, and waiting on an external command.
 */
using System.IO;
using System.Linq;
using System.Xml;
using CommonLib;
using Xunit;

namespace Suite.Tests
{
    public class LibBaseTests
    {
        private const string Manifest12 = "<manifest identifier=\"M1\" xmlns=\"http://www.imsproject.org/xsd/imscp_rootv1p1p2\" xmlns:adlcp=\"http://www.adlnet.org/xsd/adlcp_rootv1p2\"><organizations/></manifest>";
        private const string Manifest2004 = "<manifest identifier=\"M2\" xmlns=\"http://www.imsglobal.org/xsd/imscp_v1p1\"><metadata><schemaversion>2004 4th Edition</schemaversion></metadata>"
            + "<organizations><organization identifier=\"ORG-1\"><title>课程</title></organization></organizations></manifest>";

        [Fact]
        public void ScormVersionComesFromTheManifest()
        {
            using (var dir = new TestDirectory())
            {
                libBase lib = new libBase();
                // A 1.2 manifest gives 0 and a 2004 manifest gives 1. Any other namespace must
                // give a code outside -1, 0 and 1, and the exact value is left open.
                Assert.Equal(0, lib.getSCORMVersion(dir.File("a/imsmanifest.xml", Manifest12)));
                Assert.Equal(1, lib.getSCORMVersion(dir.File("b/imsmanifest.xml", Manifest2004)));
                int unknown = lib.getSCORMVersion(dir.File("c/imsmanifest.xml", "<manifest xmlns=\"urn:other\"/>"));
                Assert.DoesNotContain(unknown, new[] { -1, 0, 1 });
            }
        }

        [Fact]
        public void NamespaceManagerSelectsWithNsBeforeTheVersionIsKnown()
        {
            // The publisher parses a 2004 manifest while iCurSCORMVer still says 1.2 (0).
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Manifest2004);
            // The returned manager binds the prefix ns to the manifest's namespace, so ns: paths
            // match the 2004 elements.
            XmlNamespaceManager nsmgr = new BLL.CoursePackage().parseImsmanifestXMLNamespace(doc);
            Assert.Equal("课程", doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsmgr).InnerText);
        }

        [Fact]
        public void IdentifiersAreUniqueValidXmlIdsPerKind()
        {
            libBase lib = new libBase();
            // Fifty identifiers for each of the kinds 0 to 3, 200 in all.
            var ids = Enumerable.Range(0, 4).SelectMany(kind => Enumerable.Range(0, 50).Select(i => lib.generateSCORMIdentifierID(kind))).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
            // VerifyNCName returns its argument when the name is valid and throws otherwise, so
            // each id must be usable as an XML name.
            Assert.All(ids, id => Assert.Equal(id, XmlConvert.VerifyNCName(id)));
            Assert.DoesNotContain(ids, id => id.Contains(",") || id.Contains("\""));
            // Across the four kinds, the part before the first hyphen takes exactly four distinct
            // values.
            Assert.Equal(4, ids.Select(id => id.Split('-')[0]).Distinct().Count());
        }

        [Fact]
        public void DirectoryTreeIsCopiedIntoTheTargetAndDeleted()
        {
            using (var dir = new TestDirectory())
            {
                dir.File("src/imsmanifest.xml", "new");
                dir.File("src/SCOs/L1/index.html", "<p/>");
                dir.File("dst/imsmanifest.xml", "old");
                libBase lib = new libBase();

                // Copying into an existing folder overwrites the file already there and creates
                // the nested SCOs/L1 folders.
                Assert.True(lib.copyDirectory(dir.Path + "\\src\\", dir.Path + "\\dst\\", false));
                Assert.Equal("new", File.ReadAllText(Path.Combine(dir.Path, "dst/imsmanifest.xml")));
                Assert.True(File.Exists(Path.Combine(dir.Path, "dst/SCOs/L1/index.html")));
                // A missing source gives false rather than an exception.
                Assert.False(lib.copyDirectory(dir.Path + "\\missing", dir.Path + "\\dst"));

                lib.deleteDirectory(dir.Path + "\\dst\\");
                Assert.False(Directory.Exists(Path.Combine(dir.Path, "dst")));
                // A second delete of the now missing folder must not throw.
                lib.deleteDirectory(dir.Path + "\\dst\\");
            }
        }

        [Fact]
        public void PageReferencesAreTheLocalFilesRelativeToThePage()
        {
            using (var dir = new TestDirectory())
            {
                dir.File("SCOs/L1/img/a.png", "");
                dir.File("SCOs/L1/js/a.js", "");
                dir.File("SCOs/L1/css/s.css", "");
                dir.File("SCOs/L1/media/p.swf", "");
                dir.File("SCOs/L1/index.html", "<link href=\"css/s.css\" rel=stylesheet><script src='js/a.js'></script>"
                    + "<body background=img/a.png><img src=\"img/a.png\"><img src=\"data:image/png;base64,AA\"><img src=\"img/none.png\">"
                    + "<param name=\"movie\" value=\"media/p.swf?file=a.mp3\"><a href=\"http://example.org/x.html\">x</a><a href=\"javascript:void(0)\">y</a><a href=\"#top\">z</a></body>");

                string[] files = new libBase().getHTMLReferFiles(dir.Path + "\\SCOs/L1\\index.html");
                // Only local files that exist are listed, each once, in order of first reference.
                // img/a.png appears once although both background and img use it, the query after
                // p.swf is dropped, and the data:, missing, http, javascript: and # references are
                // left out.
                Assert.Equal(new[] { "css/s.css", "js/a.js", "img/a.png", "media/p.swf" }, files);
            }
        }

        [Fact]
        public void ExcuteCmdWaitsForTheProgramToEnd()
        {
            using (var dir = new TestDirectory())
            {
                string file = Path.Combine(dir.Path, "done");
                // The sleep makes the touch happen a second later, so the file exists on return
                // only if excuteCMD waits for the command to exit.
                new libBase().excuteCMD("/bin/sh", "-c \"sleep 1; touch '" + file + "'\"");
                Assert.True(File.Exists(file));
            }
        }
    }
}
