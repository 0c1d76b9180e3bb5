/* Stand-in for EncryptDll.dll, the licence dongle's native product-data library (a device that
   can't be had here). It holds no product data: every function answers 0, failure, so
   CheckDog.DetectDog() returns false before it reaches the dongle. */
int GetProductName(char *chPName) { return 0; }
int GetDevelopPsd(char *chDlpPsd) { return 0; }
int GetUserPsd(char *chUserPsd) { return 0; }
int GetProductNoSpace(int *nMin, int *nMax) { return 0; }
