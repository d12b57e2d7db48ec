/* Stand-in for the three calls Form1 imports from Windows' user32.dll, built into libuser32.so
 * beside the exe so that Mono finds it. There is no Win32 window behind a Mono handle, so the
 * scroll position is only remembered: GetScrollPos returns what SetScrollPos last set for that
 * window and bar, and SendMessage does nothing. */
#include <stdint.h>

#define SLOTS 64

static intptr_t windows[SLOTS];
static int bars[SLOTS];
static int positions[SLOTS];

static int slot(intptr_t hWnd, int nBar)
{
    for (int i = 0; i < SLOTS; i++)
        if (windows[i] == hWnd && bars[i] == nBar)
            return i;
    for (int i = 0; i < SLOTS; i++)
        if (windows[i] == 0) {
            windows[i] = hWnd;
            bars[i] = nBar;
            return i;
        }
    return 0;
}

int GetScrollPos(intptr_t hWnd, int nBar)
{
    return positions[slot(hWnd, nBar)];
}

int SetScrollPos(intptr_t hWnd, int nBar, int nPos, int bRedraw)
{
    int i = slot(hWnd, nBar);
    int previous = positions[i];
    positions[i] = nPos;
    return previous;
}

int SendMessage(intptr_t hWnd, int wMsg, int wParam, int lParam)
{
    return 0;
}
