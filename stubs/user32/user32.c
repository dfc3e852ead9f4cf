/*
 * STAND-IN for Windows' User32.dll MessageBox, which Linux lacks; not part of the product.
 * GlkDriver's DelayAction calls it for an interactive delay: GlkDriver.dll.config maps User32.dll
 * to this library, which shows the text on the terminal and waits for Enter. It answers IDOK (1).
 */
#include <stdio.h>

int MessageBox(int hWnd, const char *text, const char *caption, unsigned int type)
{
    int c;

    (void)hWnd;
    (void)type;
    fprintf(stderr, "[%s] %s (press Enter) ", caption ? caption : "", text ? text : "");
    fflush(stderr);
    while ((c = getchar()) != EOF && c != '\n')
        ;
    return 1;
}
