// Stand-in for the licence dongle's SDK class GrandDog (a hardware device that can't be had here).
// It finds no dongle: every call fails, so CheckDog.DetectDog() always answers false.
namespace CommonLib
{
    public class GrandDog
    {
        /// <summary>
        /// The result of every call: no dongle is present.
        /// </summary>
        public const uint RC_DOG_NOT_FOUND = 0xA8160001;

        public uint CloseDog(uint handle)
        {
            return RC_DOG_NOT_FOUND;
        }

        public unsafe uint OpenDog(uint flags, byte* productName, uint* handle)
        {
            return RC_DOG_NOT_FOUND;
        }

        public unsafe uint VerifyPassword(uint handle, byte passwordType, string password, byte* retryCount)
        {
            return RC_DOG_NOT_FOUND;
        }

        public uint CheckDog(uint handle)
        {
            return RC_DOG_NOT_FOUND;
        }

        public unsafe uint GetProductCurrentNo(uint handle, uint* serialNo)
        {
            return RC_DOG_NOT_FOUND;
        }
    }
}
