// Stand-in for the course player (Start.exe) that previews and published courses run. It finds
// the course beside it the way each layout puts it, shows the course title and the start page it
// would play, and ends when its window is closed.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Start
{
    static class Player
    {
        [STAThread]
        static void Main()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string title = Path.GetFileName(dir.TrimEnd('/', '\\'));
            string page = null;
            // A SCORM package: yn_player and previewCourseware (content/courseware), yn_nomal (courseware).
            foreach (string sub in new[] { "content/courseware", "courseware" })
            {
                string manifest = Path.Combine(dir, sub, "imsmanifest.xml");
                if (page != null || !File.Exists(manifest))
                    continue;
                XmlDocument doc = new XmlDocument();
                doc.Load(manifest);
                XmlNode name = doc.SelectSingleNode("//*[local-name()='organization']/*[local-name()='title']");
                XmlNode href = doc.SelectSingleNode("//*[local-name()='resource']/@href");
                title = name != null ? name.InnerText : title;
                page = href != null ? sub + "/" + href.Value : "";
            }
            // A folder of pages: yn_player_single and preview (courseware/content), a player's content.
            foreach (string sub in new[] { "courseware/content", "content" })
            {
                string folder = Path.Combine(dir, sub);
                if (page != null || !Directory.Exists(folder))
                    continue;
                string file = Directory.GetFiles(folder, "*.htm*").OrderBy(f => Path.GetFileName(f) != "index.html").ThenBy(f => f).FirstOrDefault();
                if (file == null)
                    continue;
                Match name = Regex.Match(File.ReadAllText(file), "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                title = name.Success ? name.Groups[1].Value.Trim() : title;
                page = sub + "/" + Path.GetFileName(file);
            }
            Form form = new Form();
            form.Text = "课程播放器";
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = new System.Drawing.Size(420, 120);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12);
            label.Text = page == null ? "未找到课程。" : "课程：" + title + "\r\n\r\n起始页：" + (page == "" ? "（课程中还没有页面）" : page);
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
