/* Stand-in for the two user32 calls the program makes (NativeMethods): Mono has no user32.
 * RegisterWindowMessage gives every process the same number for the same name, in the range
 * Windows uses for registered messages; PostMessage has no window system to post to here and
 * reports that nothing was posted. Built next to OceanView.exe as libuser32.so. */
int RegisterWindowMessage(const char *name)
{
    unsigned int hash = 5381;
    while (*name)
        hash = hash * 33 + (unsigned char)*name++;
    return 0xC000 + (int)(hash % 0x4000);
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}
