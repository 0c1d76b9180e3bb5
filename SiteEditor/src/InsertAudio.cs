/*
 * Reuses the image insert form for audio: other formats, a media folder, a default 300 by 45 size,
 * no size reading on browse, and results sent to Program.argsAudioPars.
 */
namespace SiteEditor
{
    /// <summary>
    /// 插入音频类：插入图片的窗体，复制到media文件夹，宽高为播放器的像素数
    /// </summary>
    public class InsertAudio : InsertImage
    {
        public InsertAudio()
        {
            InitializeComponent();
        }

        protected override void fileChosen(string filePath)
        {
        }

        protected override void setPars(string[] pars)
        {
            Program.argsAudioPars = pars;
        }

        private void InitializeComponent()
        {
            this.formatStrings = new string[] { ".mp3", ".wma", ".wav", ".mid" };
            this.folderKey = "media";
            this.folderName = "media";
            this.openFileDialog1.Filter = "音频文件(*.mp3;*.wma;*.wav;*.mid)|*.mp3;*.wma;*.wav;*.mid";
            this.openFileDialog1.Title = "请选择音频文件";
            this.labelX1.Text = "音频宽度:";
            this.labelX2.Text = "音频高度:";
            this.txtWidth.Text = "300";
            this.txtHeight.Text = "45";
            this.Name = "InsertAudio";
            this.Text = "插入音频";
        }
    }
}
