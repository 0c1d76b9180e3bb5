/*
 * Drives the Publisher's forms against course folders made in a TestDirectory, and checks the
 * manifests, copied files and messages they leave. The forms are the main window, the new-course
 * dialog, the course editor and the two publish dialogs. ProgramData copies the programs' data
 * folders into Application.StartupPath once for the collection and deletes them at its end, and
 * the collection keeps these tests apart from the Editor's tests that share that folder. Most
 * tests make mainForm through MainForm, then open the course through Open, which waits for the
 * editor's disk tree. Private handlers are run through Invoke, and Answer returns the messages the
 * forms show.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using BLL;
using CommonLib;
using CourseBackPublish;
using CoursePublish;
using DevComponents.AdvTree;
using Xunit;
using static Suite.Tests.Ui;

namespace Suite.Tests
{
    /// <summary>
    /// The programs read their templates, images, settings and players beside their exe (Application.StartupPath),
    /// which under the test host is the host's folder: the programs' data, built beside the tests, is
    /// put there for these tests and removed after them.
    /// </summary>
    public sealed class ProgramData : IDisposable
    {
        /// <summary>
        /// Each name is copied and deleted exactly as spelled, so templates and Templates are both
        /// listed.
        /// </summary>
        private static readonly string[] Folders = { "templates", "images", "preview", "previewCourseware", "config", "Templates", "tool" };

        public ProgramData()
        {
            // Copies each folder from the test build's output to the host's startup folder, where
            // the programs look for it.
            foreach (string folder in Folders)
                new libBase().copyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder), Path.Combine(Application.StartupPath, folder));
        }

        public void Dispose()
        {
            // An ICollectionFixture is disposed once, after every test in the collection has run,
            // so the data stays for the whole collection.
            foreach (string folder in Folders)
                new libBase().deleteDirectory(Path.Combine(Application.StartupPath, folder));
        }
    }

    /// <summary>Tests that put data into Application.StartupPath run one at a time.</summary>
    [CollectionDefinition("Application.StartupPath")]
    public class StartupPathCollection : ICollectionFixture<ProgramData> { }

    [Collection("Application.StartupPath")]
    public class PublisherTests
    {
        /// <summary>
        /// A 1.2 course. ITEM-2 (第一节) is the only item with a page: RES-1, page1.html, with a.png
        /// as its file. ITEM-1 and ITEM-3 have none. The scormtype attribute is lowercase, as the
        /// drag-and-drop test reads it.
        /// </summary>
        private const string Manifest = "<manifest identifier=\"MANIFEST-1\" xmlns=\"http://www.imsproject.org/xsd/imscp_rootv1p1p2\" xmlns:adlcp=\"http://www.adlnet.org/xsd/adlcp_rootv1p2\">"
            + "<organizations default=\"ORG-1\"><organization identifier=\"ORG-1\"><title>物理</title>"
            + "<item identifier=\"ITEM-1\" isvisible=\"true\"><title>第一章</title><item identifier=\"ITEM-2\" identifierref=\"RES-1\" isvisible=\"true\"><title>第一节</title></item></item>"
            + "<item identifier=\"ITEM-3\" isvisible=\"true\"><title>第二章</title></item></organization></organizations>"
            + "<resources><resource identifier=\"RES-1\" type=\"webcontent\" href=\"SCOs/sco01/page1.html\" adlcp:scormtype=\"sco\"><file href=\"SCOs/sco01/a.png\"/></resource></resources></manifest>";

        private const string Refused = "产品验证失败，请检查是否插入产品验证加密狗。";

        /// <summary>
        /// RdoType01 makes a 1.2 package, recorded as version 0 in Constant.iCurSCORMVer, and
        /// RdoType02 makes a 2004 package, recorded as version 1.
        /// </summary>
        [Theory]
        [InlineData(false, "http://www.imsproject.org/xsd/imscp_rootv1p1p2", 0)]
        [InlineData(true, "http://www.imsglobal.org/xsd/imscp_v1p1", 1)]
        public void NewCoursePackageIsMadeFromEachTemplate(bool scorm2004, string ns, int version)
        {
            using (var dir = new TestDirectory())
            using (mainForm main = MainForm())
            using (NewCoursePWin dialog = new NewCoursePWin())
            {
                // The dialog is shown modeless, so the test can fill in its fields and click while
                // it stays open.
                dialog.Show();
                Get<RadioButton>(dialog, scorm2004 ? "RdoType02" : "RdoType01").Checked = true;
                Get<TextBox>(dialog, "TxtCourseName").Text = "物理";
                Get<TextBox>(dialog, "TxtChooseCourseFolder").Text = dir.Path;
                // No message means the package was made.
                Assert.Empty(Answer(() => Get<Button>(dialog, "BtnSubmit").PerformClick()));

                XmlDocument doc = Load(Path.Combine(dir.Path, "imsmanifest.xml"));
                Assert.Equal(ns, doc.DocumentElement.NamespaceURI);
                Assert.Equal("物理", Select(doc, "organization").Single()["title"].InnerText);
                // Identifiers are generated with the MANIFEST- and ORG- prefixes, and
                // organizations' default names the one organization.
                Assert.StartsWith("MANIFEST-", doc.DocumentElement.GetAttribute("identifier"));
                string organization = Select(doc, "organization").Single().Attributes["identifier"].Value;
                Assert.StartsWith("ORG-", organization);
                Assert.Equal(organization, Select(doc, "organizations").Single().Attributes["default"].Value);
                Assert.Equal(version, Constant.iCurSCORMVer);
                Assert.Equal(DialogResult.OK, dialog.m_Result);
                // On success the dialog disposes itself and the main form is shown again, which is
                // why MainForm registers the form in thisForum.
                Assert.True(dialog.IsDisposed);
                Assert.True(main.Visible);
            }
        }

        [Fact]
        public void NewCoursePackageWithoutANameIsRefused()
        {
            using (var dir = new TestDirectory())
            using (mainForm main = MainForm())
            using (NewCoursePWin dialog = new NewCoursePWin())
            {
                dialog.Show();
                Get<TextBox>(dialog, "TxtChooseCourseFolder").Text = dir.Path;
                // A blank course name is refused, so no manifest is written and the result stays
                // Cancel.
                Assert.Equal(new[] { "课程名称或课程文件夹为空。" }, Answer(() => Get<Button>(dialog, "BtnSubmit").PerformClick()));
                Assert.False(File.Exists(Path.Combine(dir.Path, "imsmanifest.xml")));
                Assert.Equal(DialogResult.Cancel, dialog.m_Result);
            }
        }

        [Fact]
        public void PublishButtonsAndNewCourseRefuseWithoutTheDongle()
        {
            using (mainForm main = MainForm())
            using (OpenCoursePWin editor = new OpenCoursePWin())
            {
                // One refusal for each call: both publish buttons and the editor's new-project
                // handler, which is called directly through Invoke.
                Assert.Equal(new[] { Refused, Refused, Refused }, Answer(() =>
                {
                    Get<Button>(main, "BtnPublicSingle").PerformClick();
                    Get<Button>(main, "BtnNormalNet").PerformClick();
                    Invoke(editor, "TsbtnNewProject_Click");
                }));
            }
        }

        [Fact]
        public void CourseOpensFromMainFormInTheEditor()
        {
            using (var dir = new TestDirectory())
            using (mainForm main = MainForm())
            using (OpenCoursePWin editor = Open(main, Course(dir)))
            {
                // Opening a course hides the main form and sets the shared course path and
                // version, 0 here because the manifest is 1.2.
                Assert.False(main.Visible);
                Assert.Equal(Path.Combine(dir.Path, "course"), Constant.sCurCoursePath);
                Assert.Equal(0, Constant.iCurSCORMVer);
                Assert.Equal(new[] { "物理", "第一章", "第一节", "第二章" }, All(Get<AdvTree>(editor, "TrvCourweS").Nodes).Select(n => n.Text));
                Node disk = Get<AdvTree>(editor, "TrvChooseTree").Nodes.Single();
                Assert.Equal("物理", disk.Text);
                // The disk tree's root holds the course folder's two entries. They are sorted
                // ordinally, so SCOs comes before imsmanifest.xml.
                Assert.Equal(new[] { "SCOs", "imsmanifest.xml" }, disk.Nodes.Select(n => n.Text).OrderBy(t => t, StringComparer.Ordinal));
                Assert.True(Get<DevComponents.DotNetBar.ButtonItem>(editor, "TsbtnSaveProject").Enabled);
            }
        }

        [Fact]
        public void NodesAreAddedDeletedMovedAndSaved()
        {
            using (var dir = new TestDirectory())
            using (mainForm main = MainForm())
            using (OpenCoursePWin editor = Open(main, Course(dir)))
            {
                AdvTree tree = Get<AdvTree>(editor, "TrvCourweS");
                // 第二章 carries a mastery score, which the tree does not hold and the saves keep.
                File.WriteAllText(Constant.sCurCourseImsmanifestPath, Manifest.Replace("第二章</title>", "第二章</title><adlcp:masteryscore>80</adlcp:masteryscore>"));
                // Traced: deleting 第一节 drops RES-1, and a sub node goes under 第二章. A new node
                // follows 第一章, and 第二章 moves to the top. That gives the items 第二章, its 新节点, 第一章
                // and 新节点.
                tree.SelectedNode = Find(tree, "第一节");
                Invoke(editor, "BtnDelNode_Click");
                tree.SelectedNode = Find(tree, "第二章");
                Invoke(editor, "BtnAddSubNode_Click");
                tree.SelectedNode = Find(tree, "第一章");
                Invoke(editor, "BtnAddNode_Click");
                tree.SelectedNode = Find(tree, "第二章");
                Invoke(editor, "BtnMoveTop_Click");
                // The save answers with a single success message.
                Assert.Equal(new[] { "项目保存成功！" }, Answer(() => Invoke(editor, "TsbtnSaveProject_Click")));

                XmlDocument doc = Load(Constant.sCurCourseImsmanifestPath);
                Assert.Equal(new[] { "第二章", "新节点", "第一章", "新节点" }, Select(doc, "item").Select(i => i["title"].InnerText));
                Assert.Equal("第二章", Select(doc, "item").ElementAt(1).ParentNode["title"].InnerText);
                Assert.Equal("80", Select(doc, "item").First()["adlcp:masteryscore"].InnerText);
                Assert.Empty(Select(doc, "resource"));
                Assert.Empty(doc.SelectNodes("//@identifierref").Cast<XmlNode>());
            }
        }

        [Fact]
        public void PageIsLinkedToANodeByDragAndDrop()
        {
            using (var dir = new TestDirectory())
            using (mainForm main = MainForm())
            using (OpenCoursePWin editor = Open(main, Course(dir)))
            {
                // The page's folders are expanded so that page1.html's node exists in the disk
                // tree to be dragged.
                AdvTree disk = Get<AdvTree>(editor, "TrvChooseTree");
                AdvTree course = Get<AdvTree>(editor, "TrvCourweS");
                Find(disk, "SCOs").Expanded = true;
                Find(disk, "sco01").Expanded = true;
                Node page = Find(disk, "page1.html");
                disk.SelectedNode = page;
                Node target = Find(course, "第二章");
                // Scans rows at x = 30 from the top until GetNodeAt gives the target, then turns
                // that point to screen coordinates as drag events carry them.
                Point at = course.PointToScreen(Enumerable.Range(0, course.Height).Select(y => new Point(30, y)).First(p => course.GetNodeAt(p) == target));
                DragEventArgs drag = new DragEventArgs(new DataObject(page), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.None);
                // One DragEventArgs, whose data is the disk node, goes through enter, over and
                // drop, the order a real drag raises them in.
                foreach (string step in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
                    typeof(AdvTree).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(course, new object[] { drag });

                XmlDocument doc = Load(Constant.sCurCourseImsmanifestPath);
                // 第二章 (ITEM-3) now points at a new resource for page1.html, and that resource
                // lists the page's image as its file.
                string resource = Select(doc, "item").Single(i => i.Attributes["identifier"].Value == "ITEM-3").Attributes["identifierref"].Value;
                XmlNode linked = Select(doc, "resource").Single(r => r.Attributes["identifier"].Value == resource);
                Assert.Equal("SCOs/sco01/page1.html", linked.Attributes["href"].Value);
                Assert.Equal("sco", linked.Attributes["adlcp:scormtype"].Value);
                Assert.Equal("SCOs/sco01/a.png", linked["file"].Attributes["href"].Value);
            }
        }

        [Fact]
        public void CourseAndKnowledgePointArePreviewedInThePlayer()
        {
            using (var dir = new TestDirectory())
            using (mainForm main = MainForm())
            using (OpenCoursePWin editor = Open(main, Course(dir)))
            {
                // The folder holds two more pages: the node's own page1.html is the one shown.
                dir.File("course/SCOs/sco01/index.html", "目录");
                dir.File("course/SCOs/sco01/intro.html", "引言");
                AdvTree tree = Get<AdvTree>(editor, "TrvCourweS");
                tree.SelectedNode = Find(tree, "第一节");
                // The point preview copies the node's page into preview/courseware/content as
                // index.html, with its image. That is the folder-of-pages layout Start.exe looks
                // for, and the title 第一节 shows it chose page1.html.
                string point = Path.Combine(Application.StartupPath, "preview");
                Assert.True(WithPlayer(point + "/Start.exe", () => Invoke(editor, "BtnOpenknowlodge_Click")));
                Assert.Contains("<title>第一节</title>", File.ReadAllText(point + "/courseware/content/index.html"));
                Assert.True(File.Exists(point + "/courseware/content/a.png"));

                string whole = Path.Combine(Application.StartupPath, "previewCourseware");
                Assert.True(WithPlayer(whole + "/Start.exe", () => Invoke(editor, "TsbtnPriview_Click")));
                // The course preview copies the manifest unchanged into
                // previewCourseware/content/courseware, the SCORM layout Start.exe reads first.
                Assert.Equal(Manifest, File.ReadAllText(whole + "/content/courseware/imsmanifest.xml"));
                Assert.True(File.Exists(whole + "/content/courseware/SCOs/sco01/page1.html"));
            }
        }

        [Fact]
        public void StandaloneCourseIsPublishedInBothModes()
        {
            using (var dir = new TestDirectory())
            using (var dialog = new CourseBackPublish.PublishVer())
            {
                string manifest = Course(dir);
                dialog.Show();
                Get<TextBox>(dialog, "txtCourseName").Text = "物理";
                Get<TextBox>(dialog, "TxtSourceLoc").Text = manifest;
                Get<TextBox>(dialog, "TxtResultsLoc").Text = dir.Path;
                // The standalone package goes into the results folder, named after the course with
                // -单机版 added.
                string package = Path.Combine(dir.Path, "物理-单机版");
                List<string> messages = null;
                Assert.True(WithPlayer(package + "/Start.exe", () => messages = Answer(() => Get<Button>(dialog, "BtnPublish").PerformClick())));
                Assert.Equal(File.ReadAllText(manifest), File.ReadAllText(package + "/content/courseware/imsmanifest.xml"));
                string header = File.ReadAllText(package + "/content/frames/header.html");
                Assert.Contains("<title>物理</title>", header);
                // The header gets the course title, and no @@ marker is left in it.
                Assert.DoesNotContain("@@", header);

                // The plain web page mode, without the preview: the first try clashes with the package above.
                Get<DevComponents.DotNetBar.Controls.CheckBoxX>(dialog, "chbBt").Checked = true;
                Get<CheckBox>(dialog, "ChkPreview").Checked = false;
                // In page mode the home page is the node's page, which is copied with its image
                // into courseware/content.
                Get<TextBox>(dialog, "TxtCourseHomeURL").Text = Path.Combine(dir.Path, "course/SCOs/sco01/page1.html");
                // Publishing again into the same results folder clashes with the 物理-单机版 folder
                // already there and is refused. The new pages folder then takes it.
                messages.AddRange(Answer(() => Get<Button>(dialog, "BtnPublish").PerformClick()));
                Get<TextBox>(dialog, "TxtResultsLoc").Text = Directory.CreateDirectory(Path.Combine(dir.Path, "pages")).FullName;
                messages.AddRange(Answer(() => Get<Button>(dialog, "BtnPublish").PerformClick()));
                string pages = Path.Combine(dir.Path, "pages/物理-单机版");
                Assert.True(File.Exists(pages + "/Start.exe"));
                Assert.True(File.Exists(pages + "/courseware/content/page1.html"));
                Assert.True(File.Exists(pages + "/courseware/content/a.png"));
                // The messages come in order: first success, the clash, then second success.
                Assert.Equal(new[] { "发布\"物理-单机版\"成功！", "成果文件保存目录下存在跟课程名一样的文件夹，请另选保存目录！", "发布\"物理-单机版\"成功！" }, messages);
            }
        }

        [Fact]
        public void WebEditionIsPublishedWithTheCourseTitle()
        {
            using (var dir = new TestDirectory())
            using (var dialog = new nomalPublish())
            {
                string manifest = Course(dir);
                dialog.Show();
                Get<TextBox>(dialog, "txtCourseName").Text = "物理";
                Get<TextBox>(dialog, "TxtSourceLoc").Text = manifest;
                Get<TextBox>(dialog, "TxtResultsLoc").Text = dir.Path;
                // The web edition is 物理-普通网络版. Its courseware and frames sit at the site's root,
                // with no content folder.
                Assert.Equal(new[] { "发布\"物理-普通网络版\"成功！" }, Answer(() => Get<Button>(dialog, "BtnPublish").PerformClick()));

                string site = Path.Combine(dir.Path, "物理-普通网络版");
                Assert.True(File.Exists(site + "/index.html"));
                Assert.Equal(File.ReadAllText(manifest), File.ReadAllText(site + "/courseware/imsmanifest.xml"));
                Assert.True(File.Exists(site + "/courseware/SCOs/sco01/page1.html"));
                string header = File.ReadAllText(site + "/frames/header.html");
                Assert.Contains("<title>物理</title>", header);
                Assert.DoesNotContain("@@", header);
            }
        }

        /// <summary>A course folder: its manifest, a page and the image the page shows.</summary>
        private static string Course(TestDirectory dir)
        {
            // a.png is left empty because only the copying of it is checked.
            dir.File("course/SCOs/sco01/page1.html", "<html><head><title>第一节</title></head><body><img src=\"a.png\"></body></html>");
            dir.File("course/SCOs/sco01/a.png", "");
            return dir.File("course/imsmanifest.xml", Manifest);
        }

        /// <summary>The Publisher's main form, made and shown as Main does, so that child windows bring it back.</summary>
        private static mainForm MainForm()
        {
            mainForm main = new mainForm();
            // The static thisForum field is the main form that child windows show again, so it
            // must point at this instance.
            typeof(mainForm).GetField("thisForum", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
            main.Show();
            return main;
        }

        /// <summary>Opens the course with mainForm's 打开课程包, typing its path into the file dialog; gives the editor it opens once its disk tree is read.</summary>
        private static OpenCoursePWin Open(mainForm main, string manifest)
        {
            // The open button's file dialog is answered with the manifest path. The editor it
            // opens must be the only one open.
            Answer(() => Get<Button>(main, "BtnOpenCoursePackage").PerformClick(), manifest);
            OpenCoursePWin editor = Application.OpenForms.OfType<OpenCoursePWin>().Single();
            AdvTree disk = Get<AdvTree>(editor, "TrvChooseTree");
            // The disk tree is filled from the message queue once the window has loaded.
            Application.DoEvents();
            // Waits up to 10 seconds for the root with its two entries, SCOs and imsmanifest.xml,
            // so the tests can find nodes in it.
            Assert.True(SpinWait.SpinUntil(() => disk.Nodes.Count == 1 && disk.Nodes[0].Nodes.Count == 2, 10000));
            return editor;
        }
    }
}
