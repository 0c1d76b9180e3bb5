/*
 * Wraps a folder browser: DisplayDialog shows it with a fixed prompt, returns its result and
 * leaves the chosen folder in Path.
 */
using System.Windows.Forms;

namespace SiteEditor
{
    /// <summary>
    /// 选择文件夹对话框
    /// </summary>
    public class FolderDialog
    {
        /// <summary>
        /// 选中的文件夹
        /// </summary>
        public string Path = "";

        public DialogResult DisplayDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "请选择文件夹";
                DialogResult result = dialog.ShowDialog();
                // Copied whatever the result, so only an OK result means Path holds a fresh
                // choice.
                Path = dialog.SelectedPath;
                return result;
            }
        }
    }
}
