/*
 * Checks form input in two styles. The plain checks and TryTo methods only return a result or fill
 * an out value, and leave the error list alone. The errStr overloads also append a numbered
 * message to returnErrStr, using errNumber as the counter. Both values are kept in RequestState
 * under this class's keys, and a message whose text is already present is not added again.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CommonLib
{
    /// <summary>
    /// Static validators. The overloads that take errStr append to a per-request message
    /// list that ShowAlert prints and then clears.
    /// </summary>
    public class Validate
    {
        private const string ErrStrKey = "CommonLib.Validate.returnErrStr";
        private const string ErrNumberKey = "CommonLib.Validate.errNumber";

        //错误字符串
        public static string returnErrStr
        {
            // Empty when nothing is stored, so the first appended message starts the list.
            get { return RequestState.Get(ErrStrKey) as string ?? ""; }
            set { RequestState.Set(ErrStrKey, value); }
        }

        //错误数
        public static int errNumber
        {
            // A missing entry reads as 0, so after clearContent the next recorded message is
            // numbered 1.
            get { return (int?)RequestState.Get(ErrNumberKey) ?? 0; }
            set { RequestState.Set(ErrNumberKey, value); }
        }

        public static bool IsInt(string str)
        {
            // Any string containing a dot is refused before parsing, so "1.0" is false. A null str
            // throws here, because this IndexOf call sits outside the try. Values outside the int
            // range fail int.Parse and give false.
            int index = str.IndexOf('.');
            if (index > -1)
            {
                return false;
            }
            else
            {
                bool flag = false;
                try
                {
                    int i = int.Parse(str);
                    flag = true;
                }
                catch (Exception)
                {
                    flag = false;
                }
                return flag;
            }
        }

        public static bool IsNumeric(string str)
        {
            try
            {
                Convert.ToDouble(str);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsGuid(string guid)
        {
            try
            {
                // Any format the Guid constructor accepts passes, including 32 digits without
                // hyphens. Null or malformed text is caught and gives false.
                Guid gid = new Guid(guid);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool TryToGuid(string source, out Guid tag)
        {
            bool flag = false;
            tag = Guid.Empty;
            // Strings shorter than 36 (0x24) characters are refused before parsing, so the
            // 32-digit form that IsGuid accepts fails here. A null source throws, since Length is
            // read outside the try. On failure tag stays Guid.Empty.
            if (source.Length >= 0x24)
            {
                try
                {
                    tag = new Guid(source);
                    flag = true;
                }
                catch
                {
                }
            }
            return flag;
        }

        public static bool TryToInt(string source, out int tag)
        {
            bool flag = false;
            // tag is 0 on failure, so only the return value tells a parsed 0 apart from a failed
            // parse.
            tag = 0;
            try
            {
                tag = int.Parse(source);
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        public static bool TryToDateTime(string source, out DateTime tag)
        {
            bool flag = false;
            // On failure tag is DateTime.MaxValue, not the default DateTime.
            tag = DateTime.MaxValue;
            try
            {
                tag = DateTime.Parse(source);
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        public static bool IsNull(object obj)
        {
            if (null == obj)
            {
                return true;
            }
            return false;
        }

        public static bool IsBool(string str)
        {
            try
            {
                Convert.ToBoolean(str);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsDate(string str)
        {
            try
            {
                Convert.ToDateTime(str);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsMobileTel(string str)
        {
            // Only the length and the first two characters are checked: 11 characters starting
            // "13" or "15" pass. "13812345678" and "15000000000" are true and "18012345678" is
            // false. "13abcdefghi" is also true, because the remaining characters are not
            // examined. A null str throws.
            if (str.Length != 11)
            {
                return false;
            }
            if ((str[0] != '1') || (str[1] != '3'))
            {
                if ((str[0] == '1') && (str[1] == '5'))
                {
                    return true;
                }
                return false;
            }
            return true;
        }



        /// <summary>
        /// 空判断
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static bool IsEmpty(string sValue, string errStr)
        {
            // Returns true when the value is not blank. Whitespace-only input counts as blank and
            // records errStr, and a null value throws in Trim.
            if (sValue.Trim() == "")
            {
                if (returnErrStr.IndexOf(errStr) == -1)
                {
                    returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 日期判断
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static bool isDate(string sValue, string errStr)
        {
            try
            {
                // Parses in the current culture and discards the value; only success or failure
                // matters.
                DateTime dt = DateTime.Parse(sValue);
                return true;
            }
            catch
            {
                if (returnErrStr.IndexOf(errStr) == -1)
                {
                    returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                }
                return false;
            }
        }

        /// <summary>
        /// 数字判断
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static bool IsNumeric(string sValue, string errStr)
        {
            try
            {
                int area = int.Parse(sValue);
                return true;
            }
            catch
            {
                try
                {
                    float area = float.Parse(sValue);
                    return true;
                }
                catch
                {
                    if (returnErrStr.IndexOf(errStr) == -1)
                    {
                        returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// 相等 不相等判断
        /// </summary>
        /// <param name="sValue1"></param>
        /// <param name="sValue2"></param>
        /// <param name="sOperator"></param>
        public static bool CompareValue(string sValue1, string sValue2, string sOperator, string errStr)
        {
            bool flag;
            // Trimming means surrounding whitespace never causes a mismatch. Only "NotEqual" has
            // its own branch; every other operator tests equality.
            sValue1 = sValue1.Trim();
            sValue2 = sValue2.Trim();
            switch (sOperator)
            {
                case "NotEqual":
                    flag = sValue1 != sValue2;
                    if (!flag && returnErrStr.IndexOf(errStr) == -1)
                    {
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
        /// 比较数字型的大小
        /// </summary>
        /// <param name="iValue1"></param>
        /// <param name="iValue2"></param>
        /// <param name="sOperator"></param>
        public static bool CompareValue(int iValue1, int iValue2, string sOperator, string errStr)
        {
            bool flag;
            // Five named operators. An unrecognised name, including "Equal" or null, tests
            // equality. Each branch records errStr on failure under the same duplicate check.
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
        /// 比较两个日期的大小
        /// </summary>
        /// <param name="sStartDateValue"></param>
        /// <param name="sEndDateValue"></param>
        /// <returns></returns>
        public static bool CompareDate(string sStartDateValue, string sEndDateValue, string errStr)
        {
            // Both strings are converted before any check, so unparseable text throws
            // FormatException and nothing is recorded. Equal values pass; only an end earlier than
            // the start fails.
            DateTime smallDateTime = Convert.ToDateTime(sStartDateValue);
            DateTime bigDateTime = Convert.ToDateTime(sEndDateValue);
            if (bigDateTime >= smallDateTime)
            {
                return true;
            }
            if (returnErrStr.IndexOf(errStr) == -1)
            {
                returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
            }
            return false;
        }

        /// <summary>
        /// 把一个日期字符串与当前日期进行比较
        /// </summary>
        /// <param name="sDateTime"></param>
        /// <param name="sOperation"></param>
        /// <returns></returns>
        public static bool DateCompare(string sDateTime, string sOperation)
        {
            bool flag = false;
            // Today's date at midnight is compared with the parsed value, which keeps its time of
            // day. So a time after midnight on the current day is never equal to today; it counts
            // as LessThan. The operator names read with today on the left: "GreaterThan" is true
            // when the given date is earlier than today. Parse failures throw, and the error list
            // is never touched.
            DateTime nowTime = DateTime.Now.Date;
            DateTime dateTime = DateTime.Parse(sDateTime);
            switch (sOperation)
            {
                case "NotEqual":
                    if (nowTime != dateTime)
                    {
                        flag = true;
                    }
                    return flag;
                case "GreaterThan":
                    if (nowTime > dateTime)
                    {
                        flag = true;
                    }
                    return flag;
                case "GreaterThanEqual":
                    if (nowTime >= dateTime)
                    {
                        flag = true;
                    }
                    return flag;
                case "LessThan":
                    if (nowTime < dateTime)
                    {
                        flag = true;
                    }
                    return flag;
                case "LessThanEqual":
                    if (nowTime <= dateTime)
                    {
                        flag = true;
                    }
                    return flag;
            }
            if (nowTime == dateTime)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 关键字判断
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static bool IsSafe(string sValue, string errStr)
        {
            // Only the semicolon is checked; every other character passes.
            if (sValue.IndexOf(";") == -1)
            {
                return true;
            }
            if (returnErrStr.IndexOf(errStr) == -1)
            {
                returnErrStr = returnErrStr + "\\n" + (++errNumber) + "." + errStr;
            }
            return false;
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        public static void ShowAlert(object obj)
        {
            ((Label)obj).Text = "<script language=\"JavaScript\">alert('由于以下原因导致提交失败：\t\t\t\t\\n" + returnErrStr + "');</script>";
            // The message goes straight into a JavaScript string, so an apostrophe in any errStr
            // breaks the script. Clearing afterward resets the list for further validation.
            clearContent();
        }

        /// <summary>
        /// 清空错误信息，并设置错误数为0
        /// </summary>
        public static void clearContent()
        {
            // Resets only this class's two entries; the list kept by common is untouched.
            returnErrStr = "";
            errNumber = 0;
        }
    }
}
