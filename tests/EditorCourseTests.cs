/*
 * Drives the Editor's main window to make, open and change SCORM courses, then reads back the
 * manifests and pages it leaves on disk. Each test builds its files in its own TestDirectory, runs
 * the Editor through RunEditor, and passes each file dialog, question and form to Answer. Values
 * seen inside the run are kept in locals and asserted once RunEditor returns. Manifests come from
 * Manifest2004, built on the 2004 namespaces in Constant, or are copied from the 1.2 template
 * beside the program. Dispose clears the static course path, so the next test in the shared
 * collection starts with no course open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BLL;
using DevComponents.AdvTree;
using Xunit;
using static Suite.Tests.Ui;

namespace Suite.Tests
{
    /// <summary>The Editor's courseware and page jobs, run from its main window.</summary>
    [Collection("Application.StartupPath")]
    public class EditorCourseTests : IDisposable
    {
        /// <summary>
        /// One chapter item that points at resource R1. Tests that give the chapter a page add a
        /// resource with identifier R1. The knowledge-point test strips the identifierref so that
        /// the chapter has no page.
        /// </summary>
        private const string Chapter = "<item identifier=\"I1\" identifierref=\"R1\" isvisible=\"true\"><title>第一章</title></item>";

        /// <summary>
        /// Wraps items and resources in a 2004 manifest. The default namespace is
        /// Constant.Xmlns2004[0] and the adlcp prefix is Constant.Xmlns2004[3], the same entry the
        /// scormType assert reads with. The organization is always titled 课程, and an empty
        /// resources string gives an empty resources element.
        /// </summary>
        private static string Manifest2004(string items, string resources)
        {
            return "<manifest identifier=\"M\" xmlns=\"" + Constant.Xmlns2004[0] + "\" xmlns:adlcp=\"" + Constant.Xmlns2004[3] + "\"><metadata/><organizations default=\"O\">"
                + "<organization identifier=\"O\"><title>课程</title>" + items + "</organization></organizations><resources>" + resources + "</resources></manifest>";
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a folder of its own, and
        /// Dispose removes it.
        /// </summary>
        private readonly TestDirectory dir = new TestDirectory();

        public void Dispose()
        {
            // The opened manifest's path is static, so it is reset here; left set, it would carry
            // this test's course into the next test.
            Constant.sCurCourseImsmanifestPath = "";
            dir.Dispose();
        }

        // 打开imsmanifest.xml课程 through its file dialog, after switching to the courseware tab.
        private static AdvTree Open(Form window, string manifest)
        {
            // The open button is on the courseware tab, so that tab is selected first. The
            // manifest path is the answer to the file dialog that btnOpenHtml shows.
            Click(window, "课件编辑");
            Answer(() => ClickItem(window, "btnOpenHtml"), manifest);
            return Get<AdvTree>(window, "tvCourseNav");
        }

        [Fact]
        public void NewCoursePackageIsMadeFromThe2004Template()
        {
            // Filled inside the run and asserted after it.
            string[] tree = null;
            RunEditor(window =>
            {
                Click(window, "课件编辑");
                // The new-package form gets a name and a save path. The package is made in a
                // subfolder named after the course, which is where the manifest is loaded from
                // below.
                Answer(() => ClickItem(window, "btnNewHtml"), (Action<Form>)(dialog =>
                {
                    Get<TextBox>(dialog, "txtCoursePackageName").Text = "物理";
                    Get<TextBox>(dialog, "txtSavePath").Text = dir.Path;
                    Click(dialog, "确定");
                }));
                // After creation the nav tree holds only the root, titled with the course name.
                tree = All(Get<AdvTree>(window, "tvCourseNav").Nodes).Select(n => n.Text).ToArray();
            });
            XmlDocument doc = Load(Path.Combine(dir.Path, "物理", "imsmanifest.xml"));
            Assert.Equal(Constant.Xmlns2004[0], doc.DocumentElement.NamespaceURI);
            Assert.Equal("物理", Select(doc, "title").Single().InnerText);
            Assert.Equal(new[] { "物理" }, tree);
        }

        [Fact]
        public void CourseNodesAreAddedRenamedMovedAndDeletedInTheManifest()
        {
            string manifest = Path.Combine(dir.Path, "imsmanifest.xml");
            // The 1.2 template is copied from the data that ProgramData put beside the host, so
            // this course starts in the 1.2 namespace.
            File.Copy(Path.Combine(Application.StartupPath, "templates", "scorm", "1.2ims", "imsmanifest.xml"), manifest);
            string[] refused = null, moved = null;
            RunEditor(window =>
            {
                AdvTree tree = Open(window, manifest);
                // With only the root selected, delete is refused, and Answer hands back the
                // message shown.
                refused = Answer(() => Click(window, "删除节点")).ToArray();
                // These two clicks leave two New Node children under the root, as the moved list
                // below shows.
                ClickItem(window, "BtnAddSubNode4");
                ClickItem(window, "BtnAddSubNode3");
                // The root is still selected, so 更新 renames it: the organization title becomes 物理.
                Get<TextBox>(window, "txtNodeName").Text = "物理";
                Click(window, "更新");
                // A new node opens for renaming in place when selected.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // The in-place editor is a TextBox inside the tree. EndEdit(false) keeps the typed
                // text, so the first child becomes 第一章.
                tree.Controls.OfType<TextBox>().Single().Text = "第一章";
                tree.SelectedNode.EndEdit(false);
                // Moving down puts 第一章 after New Node. The manifest is read at once, before the
                // delete, to see the new order.
                Click(window, "节点下移");
                moved = Select(Load(manifest), "item").Select(i => i.InnerText).ToArray();
                // This deletes the moved 第一章, so one New Node item is left, and it has no
                // identifierref because nodes added in the tree get no page.
                Click(window, "删除节点");
            });
            Assert.Equal(new[] { "该节点是课程根节点，不能删除！" }, refused);
            Assert.Equal(new[] { "New Node", "第一章" }, moved);
            XmlDocument doc = Load(manifest);
            Assert.Equal(Constant.Xmlns12[0], doc.DocumentElement.NamespaceURI);
            Assert.Equal(new[] { "物理", "New Node" }, Select(doc, "title").Select(t => t.InnerText));
            Assert.False(Select(doc, "item").Single().HasAttribute("identifierref"));
        }

        [Fact]
        public void KnowledgePointsAreAddedAndImportedIntoThePackage()
        {
            // Both chapters are pageless and the resources are empty, so each chapter can take a
            // knowledge point.
            string manifest = dir.File("course/imsmanifest.xml", Manifest2004(Chapter.Replace(" identifierref=\"R1\"", "") + "<item identifier=\"I2\" isvisible=\"true\"><title>第二章</title></item>", ""));
            // The page links an image under img. Importing it copies the image too, and the image
            // is listed as the asset's file SCOs/k2/img/a.png.
            string page = dir.File("source/page.html", "<html><body><p><img src=\"img/a.png\"/></p></body></html>");
            dir.File("source/img/a.png", "png");
            RunEditor(window =>
            {
                AdvTree tree = Open(window, manifest);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // The chapters have no page yet: each becomes a knowledge point once the user agrees.
                Answer(() => Click(window, "添加知识点"), DialogResult.OK, (Action<Form>)(dialog =>
                {
                    Get<TextBox>(dialog, "txtKnowledgeName").Text = "k1";
                    Click(dialog, "确 定");
                }));
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // The second chapter imports an existing page as an asset. The page keeps its file
                // name, page.html, under SCOs/k2.
                Answer(() => Click(window, "关联导入新知识点"), DialogResult.OK, (Action<Form>)(dialog =>
                {
                    Get<TextBox>(dialog, "txtKnowledgeName").Text = "k2";
                    Get<CheckBox>(dialog, "rdoAsset").Checked = true;
                    Get<TextBox>(dialog, "txtKnowledgePath").Text = page;
                    Click(dialog, "确 定");
                }));
            });
            Assert.True(File.Exists(Path.Combine(dir.Path, "course", "SCOs", "k1", "index.html")));
            Assert.True(File.Exists(Path.Combine(dir.Path, "course", "SCOs", "k2", "img", "a.png")));
            XmlDocument doc = Load(manifest);
            XmlElement[] resources = Select(doc, "resource").ToArray();
            Assert.Equal(new[] { "SCOs/k1/index.html", "SCOs/k2/page.html" }, resources.Select(r => r.GetAttribute("href")));
            Assert.Equal(new[] { "sco", "asset" }, resources.Select(r => r.GetAttribute("scormType", Constant.Xmlns2004[3])));
            Assert.Equal("SCOs/k2/img/a.png", resources[1]["file"].GetAttribute("href"));
            // Each item now points, in order, at the resource made for it.
            Assert.Equal(resources.Select(r => r.GetAttribute("identifier")), Select(doc, "item").Select(i => i.GetAttribute("identifierref")));
        }

        [Fact]
        public void PageGetsMediaAndAHeadingAndIsSavedWithItsFileList()
        {
            // A .f4v video: for an .flv the dialog runs tool\f4vmdi\f4vmdi.exe and waits for it, and with no Flash
            // movie running here f4vmdi never answers.
            string manifest = dir.File("imsmanifest.xml", Manifest2004(Chapter, "<resource identifier=\"R1\" type=\"webcontent\" href=\"SCOs/k1/index.html\" adlcp:scormType=\"sco\"/>"));
            dir.File("SCOs/k1/index.html", "<html><head><title>k1</title></head><body><p>&nbsp;</p></body></html>");
            // The audio and video files hold only text. The picture is a real 40×30 PNG because
            // the inserted img takes its width and height from the file, asserted below as 40px by
            // 30px.
            string picture = Path.Combine(dir.Path, "a.png"), audio = dir.File("a.mp3", "mp3"), video = dir.File("v.f4v", "f4v");
            using (Bitmap bitmap = new Bitmap(40, 30))
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            string flash = Path.Combine(dir.Path, "f.swf"), thumbnail = null;
            File.WriteAllBytes(flash, new byte[] { 70, 87, 83, 10, 23, 0, 0, 0, 128, 0, 1, 87, 192, 0, 0, 250, 0, 0, 12, 1, 0, 0, 0 });
            RunEditor(window =>
            {
                AdvTree tree = Open(window, manifest);
                OpenPage(tree);
                Answer(() => Click(window, "插入图片"), Browse(picture));
                Answer(() => Click(window, "插入音频"), Browse(audio));
                // In the video dialog, chbSet picks a picture of one's own and chbdef then goes
                // back to the given one. The thumbnail is read from
                // SiteEditor.Program.argsImagePars through reflection, and it ending in
                // videoPic.jpg shows that the given picture won.
                Answer(() => Click(window, "插入视频"), (Action<Form>)(dialog =>
                {
                    Answer(() => Get<Button>(dialog, "butBrowse").PerformClick(), video);
                    // A picture of one's own, then the given one again.
                    Get<CheckBox>(dialog, "chbSet").Checked = true;
                    Answer(() => Get<Button>(dialog, "butBrowser2").PerformClick(), picture);
                    Get<CheckBox>(dialog, "chbdef").Checked = true;
                    Get<TextBox>(dialog, "txtVideoName").Text = "clip";
                    Click(dialog, "插 入");
                    thumbnail = ((string[])window.GetType().Assembly.GetType("SiteEditor.Program").GetField("argsImagePars").GetValue(null))[0];
                }));
                Answer(() => Click(window, "插入SWF文件"), Browse(flash));
                // The heading command asks for its text, and 引言 comes out as an h1.
                Answer(() => Click(window, "一级标题"), "引言");
                // Saving writes the page and the manifest's file list. That list holds the picture
                // and the swf but not the audio or the video.
                ClickItem(window, "btnSaveHtml");
            });
            string html = File.ReadAllText(Path.Combine(dir.Path, "SCOs", "k1", "index.html"));
            Assert.Contains("<img id=\"image_a\" src=\"images/a.png\" style=\"width:40px; height:30px\">", html);
            Assert.Contains("value=\"media/singlemp3player.swf?file=media/a.mp3&songVolume=80\"", html);
            Assert.Contains("Snplayer.html?w=320&amp;h=240&amp;id=k1/media/v.f4v", html);
            Assert.EndsWith("videoPic.jpg", thumbnail);
            Assert.Contains("<embed id=\"swf_1\" src=\"media/f.swf\" type=\"application/x-shockwave-flash\" width=\"550\" height=\"400\"", html);
            Assert.Contains("<h1>引言</h1>", html);
            Assert.DoesNotContain("blank.gif", html);
            Assert.Equal(new[] { "SCOs/k1/images/a.png", "SCOs/k1/media/f.swf" }, Select(Load(manifest), "file").Select(f => f.GetAttribute("href")));
        }

        [Fact]
        public void CourseNodeWhosePageIsOpenInATabIsDeletedOnlyOnceTheTabIsClosed()
        {
            string manifest = dir.File("imsmanifest.xml", Manifest2004(Chapter, "<resource identifier=\"R1\" type=\"webcontent\" href=\"SCOs/k1/index.html\" adlcp:scormType=\"sco\"/>"));
            dir.File("SCOs/k1/index.html", "<html><body><p>k1</p></body></html>");
            string[] refused = null, kept = null;
            RunEditor(window =>
            {
                // With k1's page open in a tab, deleting its node is refused and the item stays in
                // the manifest.
                OpenPage(Open(window, manifest));
                refused = Answer(() => Click(window, "删除节点")).ToArray();
                kept = Select(Load(manifest), "item").Select(i => i.InnerText).ToArray();
                // The tab is closed inside Answer so that any question it asks on closing is
                // answered. The delete that follows then goes through and leaves no item.
                Answer(window.ActiveMdiChild.Close);
                Click(window, "删除节点");
            });
            Assert.Equal(new[] { "该节点处于编辑状态，请关闭后再删除节点！" }, refused);
            Assert.Equal(new[] { "第一章" }, kept);
            Assert.Empty(Select(Load(manifest), "item"));
        }

        [Fact]
        public void CourseNodeWithChildrenIsDeletedOnlyWhenTheUserAgrees()
        {
            // The unit holds a sequencing element beside its title and chapter, as SCORM 2004 items may.
            string unit = "<item identifier=\"I0\" isvisible=\"true\"><title>第一单元</title>" + Chapter + "<imsss:sequencing xmlns:imsss=\"http://www.imsglobal.org/xsd/imsss\"/></item>";
            string manifest = dir.File("imsmanifest.xml", Manifest2004(unit, "<resource identifier=\"R1\" type=\"webcontent\" href=\"SCOs/k1/index.html\" adlcp:scormType=\"sco\"/>"));
            string[] asked = null, kept = null;
            RunEditor(window =>
            {
                AdvTree tree = Open(window, manifest);
                // This selects the unit I0, which holds the chapter. Deleting it asks whether the
                // linked knowledge-point files go too, and Cancel keeps both items.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                asked = Answer(() => Click(window, "删除节点"), DialogResult.Cancel).ToArray();
                // Saving from the tree keeps the unit's sequencing, which the tree does not hold.
                ClickItem(window, "BtnSaveSiteNav2");
                kept = Select(Load(manifest), "item").Select(i => i.GetAttribute("identifier")).ToArray();
                Assert.Single(Load(manifest).GetElementsByTagName("imsss:sequencing"));
                // The second delete is answered by default and removes the unit, its chapter and
                // the R1 resource.
                Answer(() => Click(window, "删除节点"));
            });
            Assert.Equal(new[] { "是否删除关联的知识点文件？" }, asked);
            Assert.Equal(new[] { "I0", "I1" }, kept);
            Assert.Empty(Select(Load(manifest), "item"));
            Assert.Empty(Select(Load(manifest), "resource"));
        }

        [Fact]
        public void PageWithoutParagraphsShowsItsFlashAsAPlaceholder()
        {
            string manifest = dir.File("imsmanifest.xml", Manifest2004(Chapter, "<resource identifier=\"R1\" type=\"webcontent\" href=\"SCOs/k1/index.html\" adlcp:scormType=\"sco\"/>"));
            dir.File("SCOs/k1/index.html", "<html><head><title>k1</title></head><body><embed id=\"swf_1\" src=\"media/f.swf\" width=\"550\" height=\"400\"></embed></body></html>");
            string shown = null;
            RunEditor(window =>
            {
                OpenPage(Open(window, manifest));
                // The editor's browser body is read once the page has loaded. The lone embed is
                // shown as a ke-flash placeholder, not as an embed.
                shown = ((SiteEditor.HtmlEditer)window.ActiveMdiChild).webBrowserEx.Document.Body.OuterHtml;
            });
            Assert.Contains("class=\"ke-flash\"", shown);
            Assert.DoesNotContain("<embed", shown);
        }

        // Double-clicks the course's first node, which opens its page in a tab.
        private static void OpenPage(AdvTree tree)
        {
            // The course's first node is k1's chapter, or the unit in the test that has one.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            DoubleClick(tree, tree.SelectedNode);
            // Lets the double-click's tab finish opening before the test reads or closes it.
            Application.DoEvents();
        }

        // Answers a media dialog: browse to the file, then insert.
        private static Action<Form> Browse(string file)
        {
            // The browse button shows a file dialog, which is answered with the file; insert is
            // clicked only once the path is set.
            return dialog =>
            {
                Answer(() => Click(dialog, "浏 览"), file);
                Click(dialog, "插 入");
            };
        }
    }
}
