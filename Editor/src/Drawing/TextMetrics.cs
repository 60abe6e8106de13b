/*
 * Managed mirror of the Win32 TEXTMETRICW font-metrics record, meant to be filled through platform
 * invoke. Sequential layout keeps the fields in declaration order, and CharSet.Unicode makes each
 * char field two bytes wide. The field order and types must therefore match the native structure
 * exactly.
 */
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace Editor.Drawing
{
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TextMetrics
        {
                public int tmHeight;
                public int tmAscent;
                public int tmDescent;
                public int tmInternalLeading;
                public int tmExternalLeading;
                public int tmAveCharWidth;
                public int tmMaxCharWidth;
                public int tmWeight;
                public int tmOverhang;
                public int tmDigitizedAspectX;
                public int tmDigitizedAspectY;
                public char tmFirstChar;
                public char tmLastChar;
                public char tmDefaultChar;
                public char tmBreakChar;
                public byte tmItalic;
                public byte tmUnderlined;
                public byte tmStruckOut;
                public byte tmPitchAndFamily;
                public byte tmCharSet;
        }
}
