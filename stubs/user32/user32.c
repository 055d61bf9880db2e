/* Stand-in for the Windows user32.dll call BlockInput, which clsParis makes to freeze keyboard and
   mouse input while a request is in flight. Mono on Linux has no user32.dll; this library, built to
   libuser32.so beside BriveTec.exe, lets the call succeed. It blocks nothing. */
int BlockInput(int fBlockIt)
{
    (void)fBlockIt;
    return 1;
}
