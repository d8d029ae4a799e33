/*
 * Stand-in for the one shlwapi.dll function that Data File Creator calls (DFMComparer), which
 * Linux lacks. Built into libshlwapi.so beside the program, where Mono finds it.
 *
 * StrCmpLogicalW compares two UTF-16 strings as DFMComparer's comment says: runs of digits by
 * their numeric value, everything else one character at a time without regard to letter case,
 * so "a2" sorts before "a10" and "ROM" equals "rom". Returns -1, 0 or 1.
 */
#include <stdint.h>
#include <wctype.h>

typedef uint16_t wchar16;

static int is_digit(wchar16 c) { return c >= '0' && c <= '9'; }

static wchar16 fold(wchar16 c) { return (wchar16)towlower((wint_t)c); }

int StrCmpLogicalW(const wchar16 *x, const wchar16 *y)
{
    if (x == y) return 0;
    if (!x) return -1;
    if (!y) return 1;

    while (*x && *y) {
        if (is_digit(*x) && is_digit(*y)) {
            const wchar16 *xs, *ys;
            long xn, yn;
            while (*x == '0') x++;
            while (*y == '0') y++;
            xs = x; ys = y;
            while (is_digit(*x)) x++;
            while (is_digit(*y)) y++;
            xn = x - xs; yn = y - ys;
            /* The longer run without leading zeros is the larger number. */
            if (xn != yn) return xn < yn ? -1 : 1;
            for (; xs < x; xs++, ys++)
                if (*xs != *ys) return *xs < *ys ? -1 : 1;
            continue;
        }
        wchar16 a = fold(*x), b = fold(*y);
        if (a != b) return a < b ? -1 : 1;
        x++; y++;
    }
    if (*x) return 1;
    if (*y) return -1;
    return 0;
}
