/*
 * Collects static string helpers for a web application: MD5 and SHA1 hashing, Base64, adding or
 * removing query variables in URLs, wrapping text lines in paragraph tags, stripping tags, setting
 * a response cookie, shortening strings and building random strings. Every random helper ends in
 * the four-argument GetRandomString, which picks characters from a seed string with a
 * cryptographic generator. The digit, letter and special variants pass index ranges into
 * SEED_RANDOM, taken from the instance arrays at the end of the class.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace CommonLib
{
    public class Str
    {

        /// <summary>
        /// 随机编码的种子
        /// </summary>	
        private const string SEED_RANDOM = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ,;-_!@+=&#";

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ConverToMD5(string s)
        {
            // Returns the digest as a hexadecimal string of 32 characters.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(s, "md5");
        }

        /// <summary>
        /// SHA1加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ConverToSHA1(string s)
        {
            // Returns the digest as a hexadecimal string of 40 characters.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(s, "sha1");
        }

        /// <summary>
        /// base64位加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ConverToBase64(string s)
        {
            byte[] b;
            // Encoding.Default is the system's default ANSI code page, so Base64ToString must
            // decode with the same encoding to get the original text back.
            b = Encoding.Default.GetBytes(s);
            return Convert.ToBase64String(b);
        }

        /// <summary>
        /// 向URL中添加或替换变量
        /// </summary>
        /// <param name="key">变量名</param>
        /// <param name="sValue">变量值</param>
        /// <param name="url">相对URL地址</returns>
        public static string AddQueryToURL(string key, string sValue, string url)
        {
            // The fragment from the last # is cut off first and added back at the end, so the new
            // variable is placed before it.
            int anchorIndex = url.LastIndexOf("#");
            string anchor = string.Empty;
            if (anchorIndex > -1)
            {
                //含有锚点
                anchor = url.Substring(anchorIndex);
                url = url.Substring(0, anchorIndex);
            }
            int i = url.IndexOf("?");
            if (i < 0)
            {
                //可以直接添加
                url += "?" + key + "=" + sValue;
            }
            else
            {
                // The lookbehind requires & or ? right before key, so with key p a variable named
                // xp is not touched. The value runs up to whitespace, & or #. For example,
                // a.aspx?id=1&p=2 with key p and value 5 becomes a.aspx?id=1&p=5.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"(?<=[&\?])" + key + @"=[^\s&#]*",
                    System.Text.RegularExpressions.RegexOptions.Compiled);
                if (re.IsMatch(url))
                    url = re.Replace(url, key + "=" + sValue);
                else
                    url += "&" + key + "=" + sValue;
            }
            return url + anchor;
        }

        /// <summary>
		/// 从指定URL中去掉某个变量及其值
		/// </summary>
		/// <param name="key">变量名</param>
		/// <param name="url">ASP.NET相对URL地址</returns>
		public static string RemoveQueryFromURL(string key, string url)
        {
            // A trailing & is consumed together with the variable, so the evaluator can decide
            // which separator survives.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"[&\?]" + key + @"=[^\s&#]*&?"
                , System.Text.RegularExpressions.RegexOptions.Compiled);
            return re.Replace(url, new System.Text.RegularExpressions.MatchEvaluator(PutAwayGarbageFromURL));
        }

        /// <summary>
        /// 去掉URL中多余的垃圾字符
        /// </summary>		
        private static string PutAwayGarbageFromURL(System.Text.RegularExpressions.Match match)
        {
            // When the match ended in &, only the leading ? or & is kept; otherwise the whole
            // match is dropped. Removing x from a?x=1&y=2 gives a?y=2, and removing y gives a?x=1.
            string val = match.Value;
            if (val.EndsWith("&"))
            {
                return val.Substring(0, 1);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// base64解密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Base64ToString(string str)
        {
            byte[] outputb = Convert.FromBase64String(str);
            // Throws FormatException when str is not valid Base64.
            return Encoding.Default.GetString(outputb);
        }

        /// <summary>
        /// 返回Bit类型的Bool值
        /// </summary>
        /// <param name="val">字符串值 true="1",false="0" </param>
        /// <returns>bool 值</returns>
        public static bool returnBitBoolValue(string val)
        {
            bool bResult = false;
            // "1" and "true", in any letter case, give true. Every other value gives false,
            // and null throws.
            if (val == "1" || val.ToLower() == "true")
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// 格式化文章正文：每个段落加上p标签
        /// </summary>
        /// <param name="sContent"></param>
        /// <returns></returns>
        public static string formatContent(string sContent)
        {
            string[] strArr;
            string strResult = string.Empty;
            int i = 0;

            // Split treats \r and \n each as a separator, so \r\n yields an empty item between
            // them, and blank items are skipped below. For example, a\r\n\r\nb gives
            // <p>a</p><p>b</p>.
            strArr = sContent.Split("\r\n".ToCharArray());
            for (i = 0; i < strArr.Length; i++)
            {
                if (strArr[i].Trim().Length > 0)
                {
                    // The line text is wrapped as it is; trimming only decides whether the line is
                    // blank.
                    strArr[i] = "<p>" + strArr[i] + "</p>";
                }
            }
            for (i = 0; i < strArr.Length; i++)
            {
                if (strArr[i].Trim().Length > 0)
                {
                    strResult += strArr[i];
                }
            }

            return strResult;

        }

        /// <summary>
        /// 参数（1）文章内容
        /// （2）是否段落前加两个空格（indent）
        /// </summary>
        /// <param name="sContent">文章内容</param>
        /// <param name="bIndent">是否段落前加两个空格（indent），段落始终使用indent样式</param>
        /// <returns></returns>
        public static string formatContent(string sContent,bool bIndent)
        {
            string[] strArr;
            string strResult = string.Empty;
            int i = 0;
            
            string tempStr = "class=" + "\"" + "indent" + "\"";

            strArr = sContent.Split("\r\n".ToCharArray());
            for (i = 0; i < strArr.Length; i++)
            {
                if (strArr[i].Trim().Length > 0)
                {
                    // The splitting and blank-line rules match the one-argument overload, but each
                    // paragraph tag carries the indent class.
                    strArr[i] = "<p " + tempStr + ">" + strArr[i] + "</p>";
                }
            }
            for (i = 0; i < strArr.Length; i++)
            {
                if (strArr[i].Trim().Length > 0)
                {
                    strResult += strArr[i];
                }
            }

            return strResult;

        }		
		/// <summary>
        /// 获取随机数
        /// </summary>
        /// <param name="length">最大长度</param>
        /// <param name="startindex">起始位置</param>
        /// <param name="endindex">结束位置</param>
        /// <returns>随机字符串</returns>
        private static string GetRandomString(ushort length, ushort startindex, ushort endindex)
        {
            // Uses SEED_RANDOM as the seed string; endindex is exclusive.
            return GetRandomString(SEED_RANDOM, length, startindex, endindex);
        }

        /// <summary>
        /// 按种子字符串生成随机编码
        /// </summary>
        /// <param name="seedString">种子字符串</param>
        /// <param name="length">随机编码的长度</param>
        /// <returns>产生的随机数</returns>
        public static string GetRandomString(string seedString, ushort length)
        {
            // Passing the full length as the exclusive end makes every seed character possible.
            return GetRandomString(seedString, length, 0, (ushort)seedString.Length);
        }

        /// <summary>
        /// 按种子字符串的指定范围生成随机编码
        /// </summary>
        /// <param name="seedString">种子字符串</param>
        /// <param name="length">随机编码的长度</param>
        /// <param name="startindex">在原种子字符串中随机的起始位置</param>
        /// <param name="endindex">在原种子字符串中随机的终止位置</param>
        /// <returns>产生的随机数</returns>
        public static string GetRandomString(string seedString, ushort length, ushort startindex, ushort endindex)
        {
            // endindex is exclusive and is clamped to the seed length. startindex is not checked,
            // so a start at or past the seed length throws when indexing.
            if (endindex > seedString.Length)
            {
                endindex = (ushort)seedString.Length;
            }
            StringBuilder sb = new StringBuilder();

            int count = seedString.Length;
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                // When the range is zero or below, every character is seedString[startindex].
                int range = endindex - startindex;
                for (int i = 0; i < length; i++)
                {
                    // 在种子字符串中随机取一个字符加入
                    rng.GetBytes(buffer);
                    // Four fresh random bytes form an unsigned value, which is reduced modulo
                    // range. With the digit range, 1234567 % 10 = 7 picks index 7, which is the
                    // character 7.
                    int offset = range > 0 ? (int)(BitConverter.ToUInt32(buffer, 0) % (uint)range) : 0;
                    sb.Append(seedString[startindex + offset]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 去除带HTML的字符串中的HTML标签
        /// </summary>
        /// <param name="sourceStr">带html的含有<>的字符串</param>
        /// <returns>去除后的字符串</returns>
        public static string ReplaceHTML(string sourceStr)
        {
            // Removes everything from each < to the next >; a < with no closing > stays. For
            // example, <b>hi</b> gives hi.
            string str = System.Text.RegularExpressions.Regex.Replace(sourceStr, "<[^>]*>", "");
            return str;
        }

        /// <summary>
        /// 设置页面缓存cookie
        /// </summary>
        /// <param name="cookieName">cookie名</param>
        /// <param name="cookieValue">cookie值</param>
        public static void setPageCookie(string cookieName, string cookieValue)
        {
            // No expiry is set, so browsers keep it as a session cookie. HttpContext.Current must
            // be non-null, which means this must run inside a request.
            HttpCookie cookie = new HttpCookie(cookieName);
            DateTime dtNow = DateTime.Now;

            cookie.Value = cookieValue;

            HttpContext.Current.Response.Cookies.Add(cookie);

        }

        /// <summary>
        /// 随机编码
        /// </summary>
        /// <param name="length">随机编码的长度</param>
        /// <returns>按照种子字符串随机产生的随机数</returns>
        public static string GetRandomString(ushort length)
        {
            // Draws from all 72 characters of SEED_RANDOM.
            return GetRandomString(length, 0, (ushort)SEED_RANDOM.Length);
        }
		
		/// <summary>
        /// 获取长度为 <param name="length">的随机数字字符串</param>
        /// </returns>
        /// <param name="length">要获取的长度</param>
        /// <returns>随机数字字符串</returns>
        public static string GetRandomNumericString(ushort length)
        {
            // The seed ranges are instance fields, so a temporary instance is created to read
            // them. The stored end is inclusive, hence the + 1; for digits this gives 0 to 10,
            // which selects 0 to 9.
            Str ssr = new Str();
            return GetRandomString(length, (ushort)ssr.SEED_Numeric[0], (ushort)(ssr.SEED_Numeric[1] + 1));
        }

        /// <summary>
        /// 获取长度为 <param name="length">的随机小写字母字符串</param>
        /// </returns>
        /// <param name="length">要获取的长度</param>
        /// <returns>随机字符字符串</returns>
        public static string GetRandomLowercaseString(ushort length)
        {
            Str ssr = new Str();
            return GetRandomString(length, (ushort)ssr.SEED_LOWERCASE[0], (ushort)(ssr.SEED_LOWERCASE[1] + 1));
        }

        /// <summary>
        /// 获取长度为 <param name="length">的随机大写字母字符串</param>
        /// </returns>
        /// <param name="length">要获取的长度</param>
        /// <returns>随机大写字母字符串</returns>
        public static string GetRandomUppercaseString(ushort length)
        {
            Str ssr = new Str();
            return GetRandomString(length, (ushort)ssr.SEED_UPPERCASE[0], (ushort)(ssr.SEED_UPPERCASE[1] + 1));
        }
		
		/// <summary>
        /// 根据长度返回字符串
        /// </summary>
        /// <param name="oldString">源串</param>
        /// <param name="iLength">长度</param>
        /// <returns>新串</returns>
        public static string getFixeString(string oldString, int iLength)
        {
            string newString = oldString;
            // Strings no longer than iLength come back unchanged; a negative iLength makes
            // Substring throw.
            if (oldString.Length >= iLength)
            {
                newString = oldString.Substring(0, iLength);
            }

            return newString;
        }

        /// <summary>
        /// 从指定字符串中查找字符串
        /// </summary>
        /// <param name="sourceStr">源字符串</param>
        /// <param name="charStr">要查找的字符串</param>
        /// <returns>true 包含 false 不包含</returns>
        public static bool findStr(string sourceStr, string charStr)
        {
            bool bResult = false;
            // IndexOf(string) compares using the current culture, and an empty charStr is found at
            // 0, which gives true.
            if ((sourceStr.IndexOf(charStr) >= 0))
                bResult = true;
            return bResult;
        }
		
		/// <summary>
        /// 获取长度为 <param name="length">的随机特殊字符串</param>
        /// </returns>
        /// <param name="length">要获取的长度</param>
        /// <returns>随机特殊字符串</returns>
        public static string GetRandomSpecialString(ushort length)
        {
            Str ssr = new Str();
            return GetRandomString(length, (ushort)ssr.SEED_SPECIAL[0], (ushort)(ssr.SEED_SPECIAL[1] + 1));
        }
		
		/// <summary>
        /// 返回截取字符后的字符串（英文、数字）
        /// </summary>
        /// <param name="s">要截取的字符串(英文、数字)</param>
        /// <param name="subLen">截取长度</param>
        /// <returns>新的字符串</returns>
        public static string SubString(string s, int subLen)
        {
            // A negative subLen fails this test and makes Substring throw.
            if (s.Length <= subLen)
                return s;
            return s.Substring(0, subLen);
        }

        /// <summary>
        /// 0-9随机数种子
        /// </summary>
        private readonly Int16[] SEED_Numeric = new Int16[] { 0, 9 };

        /// <summary>
        /// a-z小写字母随机数种子
        /// </summary>
        private readonly Int16[] SEED_LOWERCASE = new Int16[] { 10, 35 };

        /// <summary>
        /// A-Z大写字母随机数种子
        /// </summary>
        private readonly Int16[] SEED_UPPERCASE = new Int16[] { 36, 61 };

        /// <summary>
        /// 特殊字符随机数种子
        /// </summary>
        private readonly Int16[] SEED_SPECIAL = new Int16[] { 62, 71 };
    }
}
