/*
 * Checks the editor's course tab end to end: a two-item manifest is written to a temporary folder
 * and made the current package, the editor is run, the first item is moved down with the on-screen
 * buttons, and the manifest on disk must then list B before A.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BLL;
using DevComponents.AdvTree;
using Xunit;
using static Suite.Tests.Ui;

namespace Suite.Tests
{
    /// <summary>
    /// Puts the class in a named xUnit collection, so its tests never run in parallel with other
    /// tests of that collection.
    /// </summary>
    [Collection("Application.StartupPath")]
    public class EditorTests
    {
        [Fact]
        public void CourseTabLoadsThePackageAndTheMoveDownCommandSavesTheNewOrder()
        {
            using (var dir = new TestDirectory())
            {
                string manifest = dir.File("imsmanifest.xml", "<manifest identifier=\"M\" xmlns=\"" + Constant.Xmlns12[0] + "\" xmlns:adlcp=\"" + Constant.Xmlns12[3] + "\">"
                    + "<organizations default=\"O\"><organization identifier=\"O\"><title>课程</title><item identifier=\"A\" isvisible=\"true\"><title>第一章</title></item>"
                    + "<item identifier=\"B\" isvisible=\"true\"><title>第二章</title></item></organization></organizations><resources/></manifest>");
                // The package path as 打开imsmanifest.xml课程 leaves it; the course tab then loads it.
                Constant.sCurCourseImsmanifestPath = manifest;
                // Filled on the editor's thread and read only after RunEditor has waited for that
                // thread to end.
                string[] navTitles = null;
                RunEditor(window =>
                {
                    Click(window, "课件编辑");
                    AdvTree tree = Controls(window).OfType<AdvTree>().Single();
                    // The later assertion expects this first child of the first root node to be
                    // item A, which then ends up below B.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Click(window, "节点下移");
                    navTitles = Controls(window).OfType<Label>().Select(l => l.Text).Where(t => t.EndsWith("导航")).ToArray();
                });
                Assert.Equal(new[] { "课程课件导航" }, navTitles);
                var doc = new XmlDocument();
                doc.Load(manifest);
                // Reading the file again after the editor has closed shows that the new order was
                // saved, not only shown.
                Assert.Equal(new[] { "B", "A" }, doc.GetElementsByTagName("item").Cast<XmlElement>().Select(i => i.GetAttribute("identifier")));
            }
        }
    }
}
