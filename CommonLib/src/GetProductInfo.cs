/*
 * Declares native entry points in EncryptDll.dll that fill ANSI strings or ref integers with
 * product data. DetectDog treats a return of 0 from any of them as failure.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace CommonLib
{
    public class GetProductInfo
    {
        [DllImport("EncryptDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int GetProductName(StringBuilder chPName);
        [DllImport("EncryptDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int GetDevelopPsd(StringBuilder chDlpPsd);
        [DllImport("EncryptDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int GetUserPsd(StringBuilder chUserPsd);
        [DllImport("EncryptDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int GetProductNoSpace(ref int nMin, ref int nMax);

        char[] chDlpPsd = new char[256];
    }
}
