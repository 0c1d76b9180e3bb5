/*
 * Checks for a hardware protection key. DetectDog reads the product name, the passwords and the
 * allowed serial range from the native product-info calls. It then opens the key by name, verifies
 * the user password and checks the key, and accepts the key only when its current serial number
 * lies inside that range. The open handle stays in ulDogHandle between calls, so each new
 * DetectDog first closes the handle left by the previous call. Any failed step makes DetectDog
 * return false.
 */
using System.Text;
using System.Web;

namespace CommonLib
{
    public class CheckDog
    {
        public const uint RC_OPEN_FIRST_IN_LOCAL = 1;
        public const byte RC_PASSWORDTYPE_USER = 1;

        private const uint RC_OK = 0;
        /// <summary>
        /// Closing the key can return this status. DetectDog treats it like RC_OK, so a failed
        /// close still lets it go on to reopen the key.
        /// </summary>
        private const uint RC_FILEIO_CANT_OPEN = 0xA8160018;

        /// <summary>
        /// GrandDog.OpenDog writes this handle through a pointer. Zero means this instance has not
        /// opened a key yet.
        /// </summary>
        public uint ulDogHandle;
        public GrandDog Dog;
        public uint OpenDogFlag;
        public byte bPasswordType;

        public CheckDog()
        {
            ulDogHandle = 0;
            Dog = new GrandDog();
            OpenDogFlag = RC_OPEN_FIRST_IN_LOCAL;
            bPasswordType = RC_PASSWORDTYPE_USER;
        }

        public unsafe bool DetectDog()
        {
            bool checkResult = false;
            uint nRet = 0;
            StringBuilder chPName = new StringBuilder();//产品名称
            StringBuilder chDlpPsd = new StringBuilder();//产品开发商密码
            StringBuilder chUserPsd = new StringBuilder();//产品用户密码

            // These defaults are used unless GetProductNoSpace overwrites them through its ref
            // arguments.
            int nMin = 0;
            int nMax = 100;
            int iFlag = 0;

            //获取产品名称
            iFlag = GetProductInfo.GetProductName(chPName);
            string pName = chPName.ToString();
            // The native calls report failure by returning 0, and an empty value also counts as
            // failure.
            if (iFlag == 0 || pName == "")
            {
                return false;
            }

            //获取产品开发商密码
            iFlag = GetProductInfo.GetDevelopPsd(chDlpPsd);
            string dlpPsd = chDlpPsd.ToString();
            if (iFlag == 0 || dlpPsd == "")
            {
                return false;
            }
            //获取产品用户密码
            iFlag = GetProductInfo.GetUserPsd(chUserPsd);
            string userPsd = chUserPsd.ToString();
            if (iFlag == 0 || userPsd == "")
            {
                return false;
            }
            //获取当前产品系列号
            iFlag = GetProductInfo.GetProductNoSpace(ref nMin, ref nMax);
            if (iFlag == 0)
            {
                return false;
            }

            // When no handle is held, nRet is still RC_OK here, so the open step runs directly.
            if (ulDogHandle != 0)//加密锁句柄不为0
            {
                //关闭加密锁
                nRet = Dog.CloseDog(ulDogHandle);
            }

            if (RC_FILEIO_CANT_OPEN == nRet)
            {
                nRet = RC_OK;
            }
            if (nRet == RC_OK)
            {
                char[] chName = new char[16];
                fixed (uint* pul = &ulDogHandle)
                {
                    chName = pName.ToCharArray(0, pName.Length);//将产品名称pName写入到后面函数的第二个参数
                    fixed (byte* pch = new byte[16])
                    {
                        for (int i = 0; i < pName.Length; i++)
                        {
                            // Each character is narrowed to its low byte, and a zero terminator
                            // follows, which gives the native call a C-style string.
                            pch[i] = (byte)chName[i];
                        }
                        pch[pName.Length] = 0;
                        //打开加密锁
                        nRet = Dog.OpenDog(OpenDogFlag, pch, pul);
                    }
                }
                if (RC_OK == nRet)
                {
                    byte bRetryCount;
                    //验证加密锁用户密码
                    nRet = Dog.VerifyPassword(ulDogHandle, bPasswordType, userPsd, &bRetryCount);
                    if (RC_OK == nRet)
                    {
                        //检验加密锁是否可用 
                        nRet = Dog.CheckDog(ulDogHandle);
                        if (RC_OK == nRet)
                        {
                            uint ulSN;
                            //获取加密锁当前序列号
                            nRet = Dog.GetProductCurrentNo(ulDogHandle, &ulSN);
                            if (RC_OK == nRet)
                            {
                                // Both bounds are inclusive: with the default range 0 to 100,
                                // serial 100 passes and serial 101 fails.
                                if (ulSN >= nMin && ulSN <= nMax)//加密锁系列号符合
                                {
                                    checkResult = true;
                                }
                            }
                        }
                    }
                }
            }
            return checkResult;
        }
    }
}
