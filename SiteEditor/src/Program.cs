/*
 * Starts the program on one main window and keeps process-wide state in static fields that forms
 * share. That state covers the open site's paths, navigation counts and type, the selected node
 * and course, and the package manifest path. Any form can read or change it, so values persist
 * between dialogs until overwritten.
 */
using System;
using System.Windows.Forms;

namespace SiteEditor
{
    static class Program
    {
        /// <summary>
        /// This is set before Application.Run so other code can reach the running main window.
        /// </summary>
        public static eCourseMaker thisForum = null;
        public static string currentSiteConfigPath = string.Empty;
        public static string currentSitePath = string.Empty;
        public static int currentSiteNavCount = 0;
        public static int currentSiteNavTotleWidth = 0;
        public static string currentSiteNavType = string.Empty;
        public static string currentNodeText = string.Empty;
        public static string currentNodeFilePath = string.Empty;
        public static string currentCourseName = string.Empty;
        public static bool IsNewProject = false;
        public static bool IsOpenKnowWin = false;
        
        public static string[] argsNewPars = new string[2];

        /// <summary>
        /// These are fixed at three slots each, so writers must keep to indexes 0 to 2.
        /// </summary>
        public static string[] argsAudioPars = new string[3];
        public static string[] argsFlashPars = new string[3];
        public static string[] argsVideoPars = new string[3];
        public static string[] argsImagePars = new string[3];

        public static string currentScormType = string.Empty;
        public static string sCurCourseImsmanifestPath = string.Empty;
        public static bool allClose = false;
        /// <summary>
        /// Windows Forms and its common dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, which is why it comes ahead of
            // constructing the main form.
            Application.SetCompatibleTextRenderingDefault(false);
            thisForum = new eCourseMaker();
            Application.Run(thisForum);
        }
    }
}
