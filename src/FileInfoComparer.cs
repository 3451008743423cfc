/*
 * Sorts FileInfo objects newest first: y minus x LastWriteTime in whole seconds, so a later x
 * comes earlier.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace LordaVel
{
    internal class FileInfoComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            FileInfo xfi = (FileInfo)x;
            FileInfo yfi = (FileInfo)y;

            TimeSpan ts = yfi.LastWriteTime.Subtract(xfi.LastWriteTime);
            return (ts.Days * 24 * 60 * 60 + ts.Hours * 60 * 60 + ts.Minutes * 60 + ts.Seconds);
        }
    }
}
