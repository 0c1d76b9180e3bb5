/* Stand-in for the two user32.dll functions NewSitePWin's constructor calls (the Windows window
   system, which Mono on Linux lacks). It holds no window classes: every class value reads 0, and
   setting one changes nothing, so the drop shadow asked for never shows. */
int GetClassLong(void *hwnd, int nIndex) { return 0; }
int SetClassLong(void *hwnd, int nIndex, int dwNewLong) { return 0; }
