/*
 * Drives the Editor's main window through its buttons, tree and dialogs, then checks the files a
 * course site is made of: siteConfig.xml, index.html, include/header.shtml, each chapter's frame
 * page and the courseware manifest. Each test builds its site in its own TestDirectory and runs
 * the window with RunEditor. Values are gathered inside the callback and asserted after it
 * returns. The statically imported Ui helpers click by button text, answer boxes and dialogs
 * through Answer, and call handlers by name. Tests in the shared collection run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BLL;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SiteEditor;
using Xunit;
using static Suite.Tests.Ui;

namespace Suite.Tests
{
    /// <summary>The Editor's site jobs, run from its main window on a site made by 新建课程站点.</summary>
    [Collection("Application.StartupPath")]
    public class EditorSiteTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh directory.
        /// </summary>
        private readonly TestDirectory dir = new TestDirectory();

        /// <summary>
        /// NewSite saves its site under dir.Path with the name 物理 by default, so the default site
        /// lands here.
        /// </summary>
        private string Site { get { return Path.Combine(dir.Path, "物理"); } }

        private string Text(string file)
        {
            return File.ReadAllText(Path.Combine(Site, file));
        }

        /// <summary>
        /// Reads siteConfig.xml afresh and finds the element whose Text attribute is the node's
        /// text; it is null when no node has that text.
        /// </summary>
        private XmlElement Config(string text)
        {
            return (XmlElement)Load(Path.Combine(Site, "siteConfig.xml")).SelectSingleNode("//*[@Text='" + text + "']");
        }

        // The site the next test opens is its own: the site tab reloads no other.
        public void Dispose()
        {
            typeof(eCourseMaker).Assembly.GetType("SiteEditor.Program").GetField("currentSiteConfigPath").SetValue(null, "");
            dir.Dispose();
        }

        // 新建课程站点, filling its dialog: the template, the name and the folder, then 确定.
        private void NewSite(Form window, string name = "物理")
        {
            // Answer runs the click and hands the dialog it opens to the action, which fills it.
            Answer(() => Click(window, "新建课程站点"), (Action<Form>)(dialog =>
            {
                TreeView templates = Get<TreeView>(dialog, "treeViewTemplates");
                // The first template is the first child of the tree's first root node.
                templates.SelectedNode = templates.Nodes[0].Nodes[0];
                Get<TextBox>(dialog, "txtCourseName").Text = name;
                Get<TextBox>(dialog, "txtSavePath").Text = dir.Path;
                // Invoke calls the dialog's click handler by name instead of clicking the button.
                Invoke(dialog, "butConfirm_Click");
            }));
        }

        // A new site 物理 with 第一章 (ch1) holding the page 第一节 (sec1) and, deep, 第二节 (sec2) holding 第一课 (part1).
        private void NewSiteWithChapter(Form window, bool deep = false)
        {
            NewSite(window);
            // ch1 holds children, so it gets the folder sch1 and a frame page rather than a page
            // of its own.
            AddNode(window, "物理", "第一章", "ch1", true);
            AddNode(window, "第一章", "第一节", "sec1");
            if (deep)
            {
                AddNode(window, "第一章", "第二节", "sec2", true);
                AddNode(window, "第二节", "第一课", "part1");
            }
        }

        // 添加节点 under the node, filling its dialog.
        private static void AddNode(Form window, string under, string name, string file, bool withChildren = false)
        {
            // The selected node becomes the parent, so it is selected before the click.
            Tree(window).SelectedNode = Find(Tree(window), under);
            Answer(() => Click(window, "添加节点"), (Action<Form>)(dialog =>
            {
                Get<TextBox>(dialog, "txtNavName").Text = name;
                Get<TextBox>(dialog, "txtNavFileName").Text = file;
                // A node marked for children gets no page of its own; the next test shows
                // sec2.html is never made.
                Get<CheckBox>(dialog, "chbNavDesign").Checked = withChildren;
                Invoke(dialog, "btnOK_Click");
            }));
        }

        private static AdvTree Tree(Form window)
        {
            // Single throws unless the window holds exactly one AdvTree.
            return Controls(window).OfType<AdvTree>().Single();
        }

        private static List<string> SelectAndClick(Form window, string node, string button, params object[] answers)
        {
            Tree(window).SelectedNode = Find(Tree(window), node);
            // The answers go, in order, to the boxes and dialogs the click opens. The returned
            // texts are the messages those boxes showed.
            return Answer(() => Click(window, button), answers);
        }

        // The editable pages are closed as their user would, answering the question to save.
        private static void ClosePages(Form window)
        {
            Answer(() => { foreach (Form page in window.MdiChildren) page.Close(); });
        }

        [Fact]
        public void NewSiteIsMadeFromTheTemplateAndTakesThePlaceOfTheOpenOne()
        {
            string[] nodes = null;
            int pages = 0;
            RunEditor(window =>
            {
                NewSite(window, "化学");
                // The second site replaces the first: only 物理's nodes remain and one page stays
                // open.
                NewSite(window);
                nodes = All(Tree(window).Nodes).Select(n => n.Text).ToArray();
                pages = window.MdiChildren.Length;
            });
            Assert.Equal(new[] { "物理", "首页", "课件学习", "学习指南" }, nodes);
            Assert.Equal(1, pages);
            // folderPath is stored with backslashes, so they are turned to '/' before comparing
            // with Site.
            Assert.Equal(Site, Config("物理").GetAttribute("folderPath").Replace('\\', '/'));
            Assert.Equal(@"skjxx\kjxx_frame.html", Config("课件学习").GetAttribute("filePath"));
            string index = Text("index.html");
            Assert.Contains("<title>物理</title>", index);
            Assert.Contains("<div id=\"hpagemain2\">物理</div>", index);
            Assert.Contains("<li class=\"li_normal\" id=\"nav02\"><a href=\"skjxx/kjxx_frame.html\"", index);
            // header.shtml lives in include/, so its links climb out with "../".
            Assert.Contains("call_openWindow('../skjxx/jhyd.html'", Text("include/header.shtml"));
            Assert.Equal("物理", Select(Load(Path.Combine(Site, "courseware/imsmanifest.xml")), "title").Single().InnerText);
            Assert.True(File.Exists(Path.Combine(Site, "images/top.png")));
        }

        [Fact]
        public void OpenSiteIsRefusedWithoutTheDongleAndGoesOnBehindTheCheck()
        {
            List<string> messages = null;
            string css = null;
            RunEditor(window =>
            {
                NewSite(window);
                // The style sheet is emptied so that later content can only come from copyCss.
                File.WriteAllText(Path.Combine(Site, "css/frame.css"), "");
                // The only message is the dongle refusal. The sheet is still empty after the
                // click, so the open stops before any copying.
                messages = Answer(() => Click(window, "打开课程站点"));
                css = Text("css/frame.css");
                // Behind the check the program puts the template's style sheet into the chosen site.
                window.GetType().GetMethod("copyCss", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, null);
            });
            Assert.Equal(new[] { "产品验证失败，请检查是否插入产品验证加密狗。" }, messages);
            Assert.Equal("", css);
            Assert.Contains("#fnav", Text("css/frame.css"));
        }

        [Fact]
        public void NodesAreAddedAtEachLevelWithTheirPagesAndMenus()
        {
            RunEditor(window =>
            {
                NewSiteWithChapter(window, true);
                // The page left open by NewSiteWithChapter is closed before 附录 is added at the
                // root.
                window.MdiChildren[0].Close();
                AddNode(window, "物理", "附录", "notes");
            });
            // part1 sits in the chapter folder sch1, not in a folder of 第二节. 第二节 holds children,
            // so sec2.html is never made.
            Assert.True(File.Exists(Path.Combine(Site, "sch1/sec1.html")));
            Assert.True(File.Exists(Path.Combine(Site, "sch1/part1.html")));
            Assert.False(File.Exists(Path.Combine(Site, "sch1/sec2.html")));
            string frame = Text("sch1/sch1_frame.html");
            // 首页, 课件学习 and 学习指南 come first, so the chapter is the fourth nav item, nav04, and 附录
            // is nav05.
            Assert.Contains("change_Class('nav04');", frame);
            Assert.Contains("<a href=\"sec1.html\" title=\"第一节\">", frame);
            // A node with children links to its first child's page, so 第二节's link is part1.html.
            Assert.Contains("<a href=\"part1.html\" title=\"第二节\">", frame);
            Assert.Contains("<a href=\"part1.html\" title=\"第一课\">", frame);
            Assert.Contains("<a href=\"notes.html\" title=\"附录\">", Text("snotes/snotes_frame.html"));
            Assert.Contains("id=\"nav04\"><a href=\"sch1/sch1_frame.html?url=sec1.html\"", Text("index.html"));
            // index.html links from the site root, while header.shtml adds "../".
            Assert.Contains("id=\"nav05\"><a href=\"../snotes/snotes_frame.html?url=notes.html\"", Text("include/header.shtml"));
            Assert.Equal("part1.html", Config("第一课").GetAttribute("filePath"));
            // The element name records the depth: a third-level node is itemNoed3.
            Assert.Equal("itemNoed3", Config("第一课").Name);
        }

        [Fact]
        public void NodesMoveUpAndDownWithTheirParentsLinks()
        {
            var links = new List<string>();
            RunEditor(window =>
            {
                NewSiteWithChapter(window, true);
                AddNode(window, "第二节", "第二课", "part2");
                // The node moved, its parent whose link follows its first child.
                foreach (string[] move in new[] { new[] { "第二节", "节点上移", "第一章" }, new[] { "第二节", "节点下移", "第一章" }, new[] { "第二课", "节点上移", "第二节" } })
                {
                    // Trace: moving 第二节 up makes it 第一章's first child, so the chapter link follows
                    // to part1.html. Moving it down restores sec1.html. Moving 第二课 up makes
                    // part2.html 第二节's link.
                    SelectAndClick(window, move[0], move[1]);
                    links.Add(Config(move[2]).GetAttribute("filePath"));
                }
                // Moving 第一章 above 学习指南 makes it the third nav item, nav03, in both the frame page
                // and index.html.
                SelectAndClick(window, "第一章", "节点上移");
            });
            Assert.Equal(new[] { @"sch1\sch1_frame.html?url=part1.html", @"sch1\sch1_frame.html?url=sec1.html", "part2.html" }, links);
            string frame = Text("sch1/sch1_frame.html");
            Assert.True(frame.IndexOf("title=\"第一节\"") < frame.IndexOf("title=\"第二节\""));
            Assert.True(frame.IndexOf("title=\"第二课\"") < frame.IndexOf("title=\"第一课\""));
            Assert.Contains("change_Class('nav03');", frame);
            Assert.Contains("id=\"nav03\"><a href=\"sch1/sch1_frame.html?url=sec1.html\" title=\"第一章\"", Text("index.html"));
        }

        [Fact]
        public void NodesAreDeletedWithTheirPages()
        {
            var messages = new List<string>();
            RunEditor(window =>
            {
                NewSiteWithChapter(window, true);
                AddNode(window, "物理", "附录", "notes");
                // The two OKs answer the two questions in turn: delete the node, then delete its
                // files.
                messages.AddRange(SelectAndClick(window, "第二节", "删除节点", DialogResult.OK, DialogResult.OK));
                SelectAndClick(window, "附录", "删除节点", DialogResult.OK, DialogResult.OK);
            });
            Assert.Equal(new[] { "是否删除该节点？", "是否删除与该节点关联的文件？" }, messages);
            Assert.False(File.Exists(Path.Combine(Site, "sch1/part1.html")));
            Assert.True(File.Exists(Path.Combine(Site, "sch1/sec1.html")));
            // Deleting a chapter-level node removes its whole "s" folder.
            Assert.False(Directory.Exists(Path.Combine(Site, "snotes")));
            Assert.DoesNotContain("第二节", Text("sch1/sch1_frame.html"));
            Assert.DoesNotContain("附录", Text("index.html"));
            Assert.Null(Config("第一课"));
            Assert.Null(Config("附录"));
            // 第一节 keeps its second-level element name after its sibling is gone.
            Assert.Equal("itemNoed2", Config("第一节").Name);
        }

        [Fact]
        public void NodesAreRenamedAndGivenAnotherPage()
        {
            string page = dir.File("pages/new.html", "<html><body><p>新</p></body></html>");
            var messages = new List<string>();
            RunEditor(window =>
            {
                NewSiteWithChapter(window);
                // The string answer picks the page for 浏览. It is copied into the chapter folder
                // under its own name and becomes the node's page.
                SelectAndClick(window, "第一节", "浏览", page);
                Get<TextBox>(window, "txtNodeName").Text = "绪论";
                // Only the first rename is collected; the chapter's rename is answered as Answer
                // does without answers.
                messages.AddRange(Answer(() => Click(window, "更新")));
                Tree(window).SelectedNode = Find(Tree(window), "第一章");
                Get<TextBox>(window, "txtNodeName").Text = "第一单元";
                Answer(() => Click(window, "更新"));
            });
            Assert.Equal(new[] { "确实要更改导航名称吗？" }, messages);
            Assert.True(File.Exists(Path.Combine(Site, "sch1/new.html")));
            Assert.Equal("new.html", Config("绪论").GetAttribute("filePath"));
            // The chapter's link follows its first child, whose page is now new.html.
            Assert.Equal(@"sch1\sch1_frame.html?url=new.html", Config("第一单元").GetAttribute("filePath"));
            Assert.Contains("<a href=\"new.html\" title=\"绪论\">", Text("sch1/sch1_frame.html"));
            Assert.Contains("<a href=\"sch1/sch1_frame.html?url=new.html\" title=\"第一单元\">", Text("index.html"));
            Assert.Contains("title=\"第一单元\"", Text("include/header.shtml"));
        }

        [Fact]
        public void PagesOpenByDoubleClick()
        {
            string[] tabs = null;
            string home = null, url = null;
            List<string> messages = null;
            RunEditor(window =>
            {
                NewSiteWithChapter(window);
                // Closing the page NewSite left open makes the tab list hold only the pages opened
                // here.
                window.MdiChildren[0].Close();
                DoubleClick(Tree(window), Find(Tree(window), "首页"));
                DoubleClick(Tree(window), Find(Tree(window), "第一节"));
                // 课件学习 opens no page; a message sends the user to the courseware tool instead.
                messages = Answer(() => DoubleClick(Tree(window), Find(Tree(window), "课件学习")));
                tabs = Get<TabStrip>(window, "tabStripFile").Tabs.Cast<ToolStripItem>().Select(t => t.Text).ToArray();
                home = Get<string>(window, "firstTabName");
                // The active page is the last one opened, 第一节. Its URL may use backslashes, so
                // they are turned to '/'.
                url = ((HtmlEditer)window.ActiveMdiChild).webBrowserEx.Url.Replace('\\', '/');
                // The open pages are closed inside the callback, with their save questions
                // answered.
                ClosePages(window);
            });
            Assert.Equal(new[] { "课程首页", "第一节" }, tabs);
            Assert.Equal("课程首页", home);
            Assert.EndsWith(Site + "/sch1/sec1.html", url);
            Assert.Equal(new[] { "请用课程知识点编辑工具编辑课件！" }, messages);
        }

        [Fact]
        public void CoursewareIsLinkedToTheSite()
        {
            // The manifest uses the namespaces at index 0 and 3 of Constant.Xmlns12, the second
            // under the adlcp prefix.
            string manifest = dir.File("pkg/imsmanifest.xml", "<manifest identifier=\"M\" xmlns=\"" + Constant.Xmlns12[0] + "\" xmlns:adlcp=\"" + Constant.Xmlns12[3] + "\">"
                + "<organizations default=\"O\"><organization identifier=\"O\"><title>化学</title><item identifier=\"I\" identifierref=\"R\" isvisible=\"true\"><title>第一课</title></item></organization></organizations>"
                + "<resources><resource identifier=\"R\" type=\"webcontent\" href=\"SCOs/sco01/index.html\" adlcp:scormtype=\"sco\"/></resources></manifest>");
            dir.File("pkg/SCOs/sco01/index.html", "<p>第一课</p>");
            List<string> messages = null;
            string root = null;
            int version = -1;
            RunEditor(window =>
            {
                NewSite(window);
                // The OK accepts the question about replacing the courseware the template site
                // already holds, and the action fills the dialog.
                messages = SelectAndClick(window, "课件学习", "关联课件", DialogResult.OK, (Action<Form>)(dialog =>
                {
                    Get<TextBox>(dialog, "txtSavePath").Text = manifest;
                    Invoke(dialog, "butConfirm_Click");
                }));
                // Linking the site's own courseware again keeps it.
                messages.AddRange(SelectAndClick(window, "课件学习", "关联课件", DialogResult.OK, (Action<Form>)(dialog =>
                {
                    Get<TextBox>(dialog, "txtSavePath").Text = Path.Combine(Site, "courseware", "imsmanifest.xml");
                    Invoke(dialog, "butConfirm_Click");
                })));
                // The value is read right after the second link, the one to the site's own
                // manifest.
                version = Constant.iCurSCORMVer;
                // 课件编辑 switches the tree to the courseware, so its root shows the organization's
                // title, 化学.
                Click(window, "课件编辑");
                root = Tree(window).Nodes[0].Text;
                Tree(window).SelectedNode = Tree(window).Nodes[0];
                Get<TextBox>(window, "txtNodeName").Text = "无机化学";
                // Renaming the root writes the new title into the manifest's organization.
                Click(window, "更新");
            });
            Assert.Equal(new[] { "课程网站已经关联课件，是否确定关联新的课件", "关联成功！", "课程网站已经关联课件，是否确定关联新的课件", "关联成功！" }, messages);
            Assert.True(File.Exists(Path.Combine(Site, "courseware/SCOs/sco01/index.html")));
            Assert.Contains("<iframe src=\"../courseware/SCOs/sco01/index.html\"", Text("skjxx/llxx.html"));
            Assert.Equal(0, version);
            Assert.Equal("化学", root);
            Assert.Equal("无机化学", Select(Load(Path.Combine(Site, "courseware/imsmanifest.xml")), "organization").Single()["title"].InnerText);
        }

        [Fact]
        public void MistakesAreRefused()
        {
            var messages = new List<string>();
            RunEditor(window =>
            {
                NewSiteWithChapter(window);
                // No answers are needed: 首页 refuses children with a message.
                messages.AddRange(SelectAndClick(window, "首页", "添加节点"));
                messages.AddRange(SelectAndClick(window, "物理", "添加节点", (Action<Form>)(dialog =>
                {
                    // Trace: an OK on empty fields gives the empty-name message. The second OK
                    // reuses ch1, already taken by 第一章. The dialog stays open after a refusal, so
                    // it is closed here.
                    Invoke(dialog, "btnOK_Click");
                    Get<TextBox>(dialog, "txtNavName").Text = "第二章";
                    Get<TextBox>(dialog, "txtNavFileName").Text = "ch1";
                    Invoke(dialog, "btnOK_Click");
                    dialog.Close();
                })));
                messages.AddRange(SelectAndClick(window, "物理", "删除节点"));
            });
            Assert.Equal(new[] { "\"首页\"下不能添加子导航！", "导航名称不能为空，且不能包含“,”和“$”", "该文件名称已被使用，请更换", "该节点是课程根节点，不能删除！" }, messages);
            // Four itemNoed1 elements means the three template nodes and 第一章, so no refused node
            // was written.
            Assert.Equal(4, Select(Load(Path.Combine(Site, "siteConfig.xml")), "itemNoed1").Count());
        }
    }
}
