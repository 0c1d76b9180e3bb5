/*
 * Keeps a per-request error list for its comparison helpers, and reads one XML node's text by
 * XPath. Each CompareValue overload tests two values using an operator name. On failure it appends
 * the caller's message to returnErrStr, numbered from errNumber. Both properties read and write
 * RequestState under this class's own keys. The XML helper loads the file on every call and turns
 * any failure into null.
 */
using System.Xml;

namespace CommonLib
{
    /// <summary>
    ///  <portrait src="General/common.gif" />
	///
	///	<see cref="XmlDocument" />
    /// </summary>
    public class common
    {
        private const string ErrStrKey = "CommonLib.common.returnErrStr";
        private const string ErrNumberKey = "CommonLib.common.errNumber";

        //错误字符串
        public static string returnErrStr
        {
            // Falls back to an empty string when nothing is stored, so the append code can
            // concatenate and call IndexOf without a null check.
            get { return RequestState.Get(ErrStrKey) as string ?? ""; }
            set { RequestState.Set(ErrStrKey, value); }
        }

        //错误数
        public static int errNumber
        {
            // The nullable cast turns a missing entry into 0, so the first failure is numbered 1.
            // A stored value that is not an int would throw InvalidCastException here.
            get { return (int?)RequestState.Get(ErrNumberKey) ?? 0; }
            set { RequestState.Set(ErrNumberKey, value); }
        }

        public common()
        {

        }

    /// <summary>
    /// 通过XPath直接返回一个Xml节点的内容
    /// </summary>
    /// <param name="xmlPath">xml文件路径</param>
    /// <param name="xpath">xpath表达式</param>
    /// <returns></returns>
    public static string GetXmlNodeContentForXpath(string xmlPath, string xpath)
    {
        // Every failure becomes null: a missing file, malformed XML, an invalid XPath, or no
        // matching node (node is null and InnerText throws). Callers cannot tell these cases
        // apart.
        try
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(xmlPath);

            XmlElement root = xdoc.DocumentElement;//找到根目录元素

            xdoc.SelectSingleNode(xpath);//找到某个xml结点
            XmlNode node = xdoc.SelectSingleNode(xpath);

            // For an element this is the joined text of all its descendants. For an attribute
            // match such as "@id" it is the attribute value.
            return node.InnerText;
        }
        catch (System.Exception)
        {
            return null;
        }
    }




		/// <summary>
		/// 比较字符串
		/// </summary>
		/// <param name="sValue1"></param>
		/// <param name="sValue2"></param>
		/// <param name="sOperator"></param>
         public static bool CompareValue(string sValue1,string sValue2,string sOperator,string errStr)
		{
			// The error text and counter are kept for the current web request (or thread) until
			// cleared. This is separate state from Validate.returnErrStr.
			bool flag;
			// Both sides are trimmed before comparing, so " a " equals "a". A null value throws
			// NullReferenceException here, before any message is recorded.
			sValue1 = sValue1.Trim();
			sValue2 = sValue2.Trim();
			// Only "NotEqual" has a branch. Every other operator string, including null and names
			// such as "GreaterThan", falls through to an ordinal equality test.
			switch (sOperator)
			{
				case "NotEqual":
					flag = sValue1 != sValue2;
                    // A message is appended only on failure, and only if its text does not already
                    // occur in the list. Because IndexOf("") is 0, an empty errStr is never
                    // recorded. An errStr that is a substring of an earlier message is skipped as
                    // well.
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
					{
                        // The "\\n" is a literal backslash followed by n. With an empty list,
                        // errStr "Name required" gives "\n1.Name required". A second distinct
                        // failure "Age invalid" then gives "\n1.Name required\n2.Age invalid". The
                        // counter rises only when text is appended.
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
					}
					return flag;
			}
            flag = sValue1 == sValue2;
            if (!flag && returnErrStr.IndexOf(errStr) == -1)
            {
                returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
            }
			return flag;
		}


        /// <summary>
        /// 比较整形
        /// </summary>
        /// <param name="iValue1"></param>
        /// <param name="iValue2"></param>
        /// <param name="sOperator"></param>
        public static bool CompareValue(int iValue1, int iValue2, string sOperator, string errStr)
        {
            bool flag;
            // Five operator names are recognised; any other string, or null, falls back to
            // equality. For example, CompareValue(3, 5, "GreaterThan", msg) returns false and
            // records msg, while "LessThanEqual" returns true and records nothing.
            switch (sOperator)
            {
                case "NotEqual":
                    flag = iValue1 != iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "GreaterThan":
                    flag = iValue1 > iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "GreaterThanEqual":
                    flag = iValue1 >= iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "LessThan":
                    flag = iValue1 < iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "LessThanEqual":
                    flag = iValue1 <= iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;

            }
            flag = iValue1 == iValue2;
            if (!flag && returnErrStr.IndexOf(errStr) == -1)
            {
                returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
            }
            return flag;
        }


        /// <summary>
        /// 比较长整形
        /// </summary>
        /// <param name="iValue1"></param>
        /// <param name="iValue2"></param>
        /// <param name="sOperator"></param>
        public static bool CompareValue(long iValue1, long iValue2, string sOperator, string errStr)
        {
            bool flag;
            // Same operator set, fallback and recording as the int overload, applied to 64-bit
            // values, so large values compare without narrowing.
            switch (sOperator)
            {
                case "NotEqual":
                    flag = iValue1 != iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "GreaterThan":
                    flag = iValue1 > iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "GreaterThanEqual":
                    flag = iValue1 >= iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "LessThan":
                    flag = iValue1 < iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;
                case "LessThanEqual":
                    flag = iValue1 <= iValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return flag;

            }
            flag = iValue1 == iValue2;
            if (!flag && returnErrStr.IndexOf(errStr) == -1)
            {
                returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
            }
            return flag;
        }

    }
}
