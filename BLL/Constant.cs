/*
 * Holds the state of the currently open course (manifest path, root folder, name, SCORM label and
 * number) and the fixed SCORM values other classes read by index. All fields are public static and
 * writable, so they form one shared set for the whole process. The course fields start empty and
 * iCurSCORMVer starts at 0 (SCORM 1.2). CoursePackage.parseImsmanifestXMLNamespace reads
 * iCurSCORMVer to pick Xmlns12 or Xmlns2004. AddKnowledge builds paths from sCurCoursePath and
 * indexes arrScormtypeType with enumScormtypeType. arryExtension lists media file extensions, and
 * script defines the loadF4v function.
 */
namespace BLL
{
    /// <summary>
    /// 当前打开课程的状态和SCORM常量
    /// </summary>
    public class Constant
    {
        /// <summary>当前课程imsmanifest.xml的路径</summary>
        public static string sCurCourseImsmanifestPath = "";
        /// <summary>当前课程的根目录</summary>
        public static string sCurCoursePath = "";
        /// <summary>当前课程名称</summary>
        public static string sCurCourseName = "";
        /// <summary>当前SCORM编辑环境的说明文字</summary>
        public static string sCurSCORMVer = "";
        /// <summary>当前SCORM版本：0 = 1.2（含1.1），1 = 2004</summary>
        public static int iCurSCORMVer = 0;

        /// <summary>
        /// SCORM 1.2命名空间：[0] 内容包（默认命名空间），[1] imsmd，[2] xsi，[3] adlcp，[4] 版本，[5] xsi:schemaLocation
        /// </summary>
        public static string[] Xmlns12 = {
            "http://www.imsproject.org/xsd/imscp_rootv1p1p2",
            "http://www.imsglobal.org/xsd/imsmd_rootv1p2p1",
            "http://www.w3.org/2001/XMLSchema-instance",
            "http://www.adlnet.org/xsd/adlcp_rootv1p2",
            "1.2",
            "http://www.imsproject.org/xsd/imscp_rootv1p1p2 imscp_rootv1p1p2.xsd http://www.imsglobal.org/xsd/imsmd_rootv1p2p1 imsmd_rootv1p2p1.xsd http://www.adlnet.org/xsd/adlcp_rootv1p2 adlcp_rootv1p2.xsd"
        };

        /// <summary>
        /// SCORM 2004命名空间：[0] 内容包（默认命名空间），[1] imsmd（LOM），[2] xsi，[3] adlcp，[4] imsss，[5] adlseq，[6] adlnav，[7] 版本，[8] xsi:schemaLocation
        /// </summary>
        public static string[] Xmlns2004 = {
            "http://www.imsglobal.org/xsd/imscp_v1p1",
            "http://ltsc.ieee.org/xsd/LOM",
            "http://www.w3.org/2001/XMLSchema-instance",
            "http://www.adlnet.org/xsd/adlcp_v1p3",
            "http://www.imsglobal.org/xsd/imsss",
            "http://www.adlnet.org/xsd/adlseq_v1p3",
            "http://www.adlnet.org/xsd/adlnav_v1p3",
            "2004 3rd Edition",
            "http://www.imsglobal.org/xsd/imscp_v1p1 imscp_v1p1.xsd http://www.adlnet.org/xsd/adlcp_v1p3 adlcp_v1p3.xsd http://www.adlnet.org/xsd/adlseq_v1p3 adlseq_v1p3.xsd http://www.adlnet.org/xsd/adlnav_v1p3 adlnav_v1p3.xsd http://www.imsglobal.org/xsd/imsss imsss_v1p0.xsd"
        };

        /// <summary>资源（resource）的type属性</summary>
        public static string sScoType = "webcontent";

        /// <summary>adlcp:scormtype的取值，按enumScormtypeType索引</summary>
        public static string[] arrScormtypeType = { "sco", "asset" };

        /// <summary>配置文件appSettings中皮肤文件路径的键名</summary>
        public static string SkinName = "SkinFile";

        /// <summary>页面编辑器给媒体占位图片id加的前缀（小写）</summary>
        public static string[] arryExtension = { "mp3", "wma", "wav", "mid", "wmv", "asf", "mpg", "rm", "flv", "f4v", "swf" };

        /// <summary>F4v播放器的脚本：loadF4v(视频, 占位div, 宽, 高)，保存页面时在其后追加调用</summary>
        public static string script = "\r\n        function loadF4v(src, div, w, h) {\r\n            div.innerHTML = '<iframe src=\"../client-side/component/mediaPlayer/Snplayer.html?w=' + w + '&h=' + h + '&id=' + src + '\" width=\"' + w + '\" height=\"' + h + '\" frameborder=\"0\" scrolling=\"no\"></iframe>';\r\n        }\r\n";

        /// <summary>SCORM版本</summary>
        public enum enumSCORMVer
        {
            /// <summary>
            /// Same number libBase.getSCORMVersion returns for 1.1. parseImsmanifestXMLNamespace
            /// tests only for scorm12, so this value, like scorm2004, selects Xmlns2004 and adds
            /// the imsss, adlseq and adlnav prefixes.
            /// </summary>
            scorm11 = -1,
            /// <summary>
            /// 0 is also the default of iCurSCORMVer. getSCORMVersion can also return 2 (unknown),
            /// which has no member here.
            /// </summary>
            scorm12 = 0,
            scorm2004 = 1
        }

        /// <summary>adlcp:scormtype的类型</summary>
        public enum enumScormtypeType
        {
            /// <summary>
            /// Members are indices into arrScormtypeType: sSco (0) gives "sco".
            /// </summary>
            sSco = 0,
            /// <summary>
            /// sAsset (1) gives "asset". AddKnowledge uses it when rdoSco is unchecked.
            /// </summary>
            sAsset = 1
        }

        /// <summary>generateSCORMIdentifierID的标识符种类（2 manifest、3 organization直接传数字）</summary>
        public enum SCORMIdentifyPrefixE
        {
            /// <summary>
            /// Index into libBase.identifierPrefix: 0 gives "ITEM-".
            /// </summary>
            itemIdentify = 0,
            /// <summary>
            /// 1 gives "RES-". Kinds 2 (manifest) and 3 (organization) have no member, so callers
            /// pass the bare int.
            /// </summary>
            resIdentify = 1
        }
    }
}
