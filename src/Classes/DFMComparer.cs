/*
 * Orders strings through shlwapi's StrCmpLogicalW, so runs of digits compare by value: "rom2"
 * sorts before "rom10".
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Classes
{
    public class DFMComparer : IComparer<string>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int StrCmpLogicalW(String x, String y);

        public int Compare(string x, string y)
        {
            return StrCmpLogicalW(x, y);
        }
    }
}
