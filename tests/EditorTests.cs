using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BLL;
using DevComponents.AdvTree;
using Xunit;

namespace Suite.Tests
{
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
                string[] navTitles = null;
                EventHandler user = null;
                user = (sender, e) =>
                {
                    Application.Idle -= user;
                    Form window = Application.OpenForms[0];
                    Click(window, "课件编辑");
                    AdvTree tree = Controls(window).OfType<AdvTree>().Single();
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Click(window, "节点下移");
                    navTitles = Controls(window).OfType<Label>().Select(l => l.Text).Where(t => t.EndsWith("导航")).ToArray();
                    window.Close();
                };
                var program = new Thread(() =>
                {
                    Application.Idle += user;
                    typeof(SiteEditor.eCourseMaker).Assembly.EntryPoint.Invoke(null, null);
                });
                program.SetApartmentState(ApartmentState.STA);
                program.IsBackground = true;
                program.Start();

                try
                {
                    Assert.True(program.Join(60000));
                }
                finally
                {
                    Constant.sCurCourseImsmanifestPath = "";
                }
                Assert.Equal(new[] { "课程课件导航" }, navTitles);
                var doc = new XmlDocument();
                doc.Load(manifest);
                Assert.Equal(new[] { "B", "A" }, doc.GetElementsByTagName("item").Cast<XmlElement>().Select(i => i.GetAttribute("identifier")));
            }
        }

        static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        // Clicks the shown button that carries the text, as the user does.
        static void Click(Form window, string text)
        {
            Control button = Controls(window).Single(c => c is ButtonBase && c.Text == text && c.Visible);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }
    }
}
