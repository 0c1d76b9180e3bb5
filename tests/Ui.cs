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
using DevComponents.AdvTree;

namespace Suite.Tests
{
    /// <summary>
    /// Drives the programs' windows as a user would: clicks, answers to modal windows, and reads of their fields and files.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs a handler and answers the modal windows it opens in turn, as a user would: a message box
        /// (a Form under Mono) with the given DialogResult (OK when none is left), a file dialog by typing
        /// the given path into it, another window by the given Action&lt;Form&gt;. Gives the texts of the message boxes.
        /// </summary>
        internal static List<string> Answer(Action handler, params object[] answers)
        {
            List<string> messages = new List<string>();
            Queue<object> queue = new Queue<object>(answers);
            // Only the innermost Answer acts: one that an answering action starts takes its windows over.
            int level = ++answering;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !f.InvokeRequired);
                    if (dialog == null || answering != level)
                        return;
                    object answer = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        messages.Add((string)text.GetValue(dialog));
                    string path = answer as string;
                    if (path != null)
                        answer = (Action<Form>)(typed =>
                        {
                            typed.ActiveControl.Text = path;
                            typed.AcceptButton.PerformClick();
                        });
                    if (answer is Action<Form>)
                        dialog.BeginInvoke((Action<Form>)answer, dialog); // after this tick, so that its own windows are answered too
                    else
                        dialog.DialogResult = (DialogResult)answer;
                };
                timer.Start();
                try
                {
                    handler();
                }
                finally
                {
                    answering--;
                }
            }
            return messages;
        }

        [ThreadStatic]
        private static int answering;

        /// <summary>
        /// Runs a handler that starts the course player exe and waits for it to end (libBase.excuteCMD),
        /// and ends the player once it runs, as its user would. Tells whether it ran.
        /// </summary>
        internal static bool WithPlayer(string exe, Action handler)
        {
            Task<bool> player = Task.Run(() => SpinWait.SpinUntil(() => Directory.GetDirectories("/proc").Any(process => End(process, exe)), 30000));
            handler();
            return player.Result;
        }

        internal static bool End(string process, string exe)
        {
            try
            {
                if (!File.ReadAllText(process + "/cmdline").Contains(exe))
                    return false;
                Process.GetProcessById(int.Parse(Path.GetFileName(process))).Kill();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static void Invoke(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        internal static IEnumerable<Node> All(NodeCollection nodes)
        {
            return nodes.SelectMany(node => new[] { node }.Concat(All(node.Nodes)));
        }

        internal static Node Find(AdvTree tree, string text)
        {
            return All(tree.Nodes).First(node => node.Text == text);
        }

        // Double-clicks the node where it is shown, as the user does.
        internal static void DoubleClick(AdvTree tree, Node node)
        {
            for (Node parent = node.Parent; parent != null; parent = parent.Parent)
                parent.Expanded = true;
            Point at = Enumerable.Range(0, tree.Height).Select(y => new Point(30, y)).First(p => tree.GetNodeAt(p) == node);
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0) });
        }

        internal static XmlDocument Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }

        internal static IEnumerable<XmlElement> Select(XmlDocument doc, string name)
        {
            return doc.SelectNodes("//*[local-name()='" + name + "']").Cast<XmlElement>();
        }

        internal static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        /// <summary>
        /// Starts the Editor through its own Main on a UI thread, lets the user act on its main window once it
        /// runs, then closes the window and waits for the program to end.
        /// </summary>
        internal static void RunEditor(Action<Form> user)
        {
            // Mono's System.Web (the page save's HttpUtility) puts its own configuration in place of the test
            // host's App.config: it is put back for the tests that read settings after.
            FieldInfo settings = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object hostSettings = settings.GetValue(null);
            EventHandler idle = null;
            Exception failure = null;
            idle = (sender, e) =>
            {
                Application.Idle -= idle;
                Form window = Application.OpenForms[0];
                try
                {
                    user(window);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    // Pages still open ask before they close: the user agrees.
                    Answer(window.Close);
                }
            };
            var program = new Thread(() =>
            {
                Application.Idle += idle;
                typeof(SiteEditor.eCourseMaker).Assembly.EntryPoint.Invoke(null, null);
            });
            program.SetApartmentState(ApartmentState.STA);
            program.IsBackground = true;
            program.Start();
            bool ended = program.Join(60000);
            settings.SetValue(null, hostSettings);
            // The next test starts the program anew: no course is open.
            BLL.Constant.sCurCourseImsmanifestPath = BLL.Constant.sCurCoursePath = BLL.Constant.sCurCourseName = BLL.Constant.sCurSCORMVer = "";
            BLL.Constant.iCurSCORMVer = 0;
            Xunit.Assert.True(ended);
            if (failure != null)
                throw new Exception("The user's actions failed", failure);
        }

        // Clicks a ribbon or menu item by its field, as the user does (also one shown only in a drop-down).
        internal static void ClickItem(Form window, string field)
        {
            object item = Get<object>(window, field);
            item.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
        }

        // Clicks the shown button that carries the text, as the user does.
        internal static void Click(Form window, string text)
        {
            Control button = Controls(window).Single(c => c is ButtonBase && c.Text == text && c.Visible);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }
    }
}
