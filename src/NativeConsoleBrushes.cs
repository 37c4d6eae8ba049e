/*
 * Holds the same named color integers and opaque brushes as ConsoleBrushes, plus
 * iSelectionBackground. CRender sets that value as the GDI text background behind selected
 * command-line characters. Brushes are built once in the static constructor on first use, and
 * FromRGB makes a new one for any other value.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
    public static class NativeConsoleBrushes
    {
        // Colors
        public const Int32 iTilda = 0xFF_E4_00;
        public const Int32 iExclamation = 0xFF_00_00;
        public const Int32 iAT = 0x64_64_FF;
        public const Int32 iSharp = 0x00_DE_CD;
        public const Int32 iDollar = 0xFF_00_FF;
        public const Int32 iPercent = 0x9B_37_AA;
        public const Int32 iCircumflex = 0x19_C8_32;
        public const Int32 iAmpersand = 0xFF_FF_00;
        public const Int32 iAsterisk = 0x80_80_80;
        public const Int32 iMinus = 0x00_FF_00;
        public const Int32 iPlus = 0x37_9B_8C;
        public const Int32 iEqual = 0xCD_CD_69;
        public const Int32 iSlash = 0x80_80_FA;
        public const Int32 iDefault = 0xFF_FFFF;
        public const Int32 iBackground = 0x79_00_00_00;
        /// <summary>
        /// Passed to SetBkColor while CRender draws the selected span. No brush is built from it
        /// here.
        /// </summary>
        public const Int32 iSelectionBackground = 0x79_79_79;

        // fill the brushes with precreated colors
        public static readonly SolidBrush Tilda;
        /// <summary>
        /// These are shared instances for the life of the process, so disposing one breaks every
        /// other user of the same object.
        /// </summary>
        public static readonly SolidBrush Exclamation;
        public static readonly SolidBrush AT;
        public static readonly SolidBrush Sharp;
        public static readonly SolidBrush Dollar;
        public static readonly SolidBrush Percent;
        public static readonly SolidBrush Circumflex;
        public static readonly SolidBrush Ampersand;
        public static readonly SolidBrush Asterisk;
        public static readonly SolidBrush Minus;
        public static readonly SolidBrush Plus;
        public static readonly SolidBrush Equal;
        public static readonly SolidBrush Slash;
        public static readonly SolidBrush Default;
        public static readonly SolidBrush Background;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Brush FromRGB(Int32 rgb)
        {
            // A new brush per call, owned by the caller. The top byte of rgb is replaced by alpha
            // 255, so only the low three bytes matter.
            return (new SolidBrush(Color.FromArgb(255, Color.FromArgb(rgb))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static NativeConsoleBrushes()
        {
            // Runs once, on first access to the class, before any static field here is read.
            Tilda = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iTilda)));
            Exclamation = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iExclamation)));
            AT = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iAT)));
            Sharp = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iSharp)));
            Dollar = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iDollar)));
            Percent = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iPercent)));
            Circumflex = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iCircumflex)));
            Ampersand = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iAmpersand)));
            Asterisk = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iAsterisk)));
            Minus = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iMinus)));
            Plus = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iPlus)));
            Equal = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iEqual)));
            Slash = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iSlash)));
            Default = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iDefault)));
            // 0x79000000 keeps RGB 0 once alpha is forced to 255, giving opaque black.
            Background = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iBackground)));
        }
    }
}
