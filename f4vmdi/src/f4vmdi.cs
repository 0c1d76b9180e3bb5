/*
 * Passes a media file path to a Flash movie and saves the movie's reply as an XML file. Main
 * stores the path, the load handler loads readF4vInfo.swf and calls its mediaPath function, and
 * the FlashCall handler writes the reply's first parameter beside the media file and exits.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using f4vmdi.callflash;
using f4vmdi.flashcall;

namespace f4vmdi
{
    public partial class f4vmdi : Form
    {
        private static string mediaPathString = string.Empty;
        public f4vmdi()
        {
            InitializeComponent();
        }

        private void f4vmdi_Load(object sender, EventArgs e)
        {

            // The mediaPath call is sent into this movie, so the movie is loaded first.
            flashobj.LoadMovie(0, Application.StartupPath + "\\readF4vInfo.swf");
           
            if (System.IO.File.Exists(mediaPathString))
            {
                callFlashMediaPath(mediaPathString);
            }
        }
 
        [STAThread]
        public static void Main(string[] args)
        {
            // Only args[1] is read; with fewer than two arguments the path stays unset and the
            // load handler makes no call.
            if (args.Length > 1)
            {
                mediaPathString = args[1];
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new f4vmdi());
        }

        private void callFlashMediaPath(string sMediaPath)
        {
            //sMediaPath为媒体文件路径
            MethodBuilder method = new MethodBuilder("mediaPath");
            CallFlashParameter mediaPathParameter = new CallFlashParameter("string", sMediaPath);
            method.addParameter(mediaPathParameter);
            string request = method.ToString();
            flashobj.CallFunction(request);
        }

        private void FlashobjFlashCall(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent call)
        {
            try
            {
                IFlashCall requestObj = FlashCallFactory.Create(call.request);
                // A reply without parameters throws here; the catch shows the error and the
                // application stays open.
                string info = requestObj.getParameters()[0].getValue().ToString();
                writeXML(info);
                Application.Exit();
            }
            catch (Exception e)
            {
                MessageBox.Show("在操作期间发生错误\r\n" + e.ToString());
            }
        }

        private void writeXML(string xml)
        {
            string mediaDir = Path.GetDirectoryName(mediaPathString);
            string mediaName = Path.GetFileNameWithoutExtension(mediaPathString);
            // For example, C:\v\clip.f4v gives C:\v\clip.xml, which is overwritten if it exists.
            string xmlFileName = mediaDir +"\\"+ mediaName +".xml";
            StreamWriter sw = new StreamWriter(xmlFileName,false,Encoding.UTF8);
            sw.Write(xml);
            sw.Close();
            sw.Dispose();
        }
    }
}
