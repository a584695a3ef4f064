/*
 * Stand-in für user32.dll unter Linux/Mono: nur SetWindowLong, das frmPassungsliste aufruft, um
 * das Hauptfenster des Hosts zum Besitzer des Dialogs zu machen. Ohne Host gibt es keinen
 * vorherigen Besitzer: die Antwort ist 0.
 */
#include <stdint.h>

intptr_t SetWindowLong(intptr_t hWnd, int nIndex, int dwNewLong)
{
    (void)hWnd;
    (void)nIndex;
    (void)dwNewLong;
    return 0;
}
