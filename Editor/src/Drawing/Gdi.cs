/*
 * Reads Win32 text metrics for a managed Font by selecting a GDI copy of the font into the
 * Graphics device context. The previous object is selected back before the font handle is deleted,
 * and the finally block releases the HDC even if a call throws, since the Graphics cannot be used
 * while its HDC is held.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Editor.Drawing
{
    public class Gdi
    {
        [DllImport("Gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("Gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern bool GetTextMetrics(IntPtr hdc, out TextMetrics lptm);

        [DllImport("Gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern bool DeleteObject(IntPtr hdc);

        public static TextMetrics GetTextMetrics(Graphics graphics, Font font)
        {
            IntPtr hdc = graphics.GetHdc();
            IntPtr fontHandle = font.ToHfont();
            TextMetrics tm;

            try
            {
                IntPtr old = Gdi.SelectObject(hdc, fontHandle);
                Gdi.GetTextMetrics(hdc, out tm);
                SelectObject(hdc, old);
            }
            finally
            {
                DeleteObject(fontHandle);
                graphics.ReleaseHdc(hdc);
            }

            return tm;
        }
    }
}
