/*
 * Names a set of console colors as integers and builds one opaque SolidBrush per color, once, in
 * the static constructor on first use of the class. FromRGB makes a fresh brush for any other
 * value. CRender passes some of these integers straight to GDI as text and background colors.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
    public static class ConsoleBrushes
    {
        // Colors
        public const Int32 iTilda           = 0xFF_E4_00;
        public const Int32 iExclamation     = 0xFF_00_00;
        public const Int32 iAT              = 0x64_64_FF;
        public const Int32 iSharp           = 0x00_DE_CD;
        public const Int32 iDollar          = 0xFF_00_FF;
        public const Int32 iPercent         = 0x9B_37_AA;
        public const Int32 iCircumflex      = 0x19_C8_32;
        public const Int32 iAmpersand       = 0xFF_FF_00;
        public const Int32 iAsterisk        = 0x80_80_80;
        public const Int32 iMinus           = 0x00_FF_00;
        public const Int32 iPlus            = 0x37_9B_8C;
        public const Int32 iEqual           = 0xCD_CD_69;
        public const Int32 iSlash           = 0x80_80_FA;
        /// <summary>
        /// White. CRender compares each log line's color with it to decide whether that line's
        /// first two characters are drawn.
        /// </summary>
        public const Int32 iDefault         = 0xFF_FFFF;
        /// <summary>
        /// The top byte 0x79 sits where Color.FromArgb reads alpha, and the brush below overwrites
        /// it.
        /// </summary>
        public const Int32 iBackground      = 0x79_00_00_00;

        // fill the brushes with precreated colors
        public static readonly SolidBrush Tilda;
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
            // Each call allocates a new brush that the caller owns. The outer FromArgb(255, …)
            // replaces the alpha byte, so 0x12345678 and 0x00345678 give the same opaque color.
            return (new SolidBrush(Color.FromArgb(255, Color.FromArgb(rgb))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ConsoleBrushes()
        {
            // Runs once, before any static field here is first read. Every brush is fully opaque
            // whatever the constant's top byte, and all callers share these instances.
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
            // Color.FromArgb(0x79000000) has alpha 0x79 and RGB 0. Forcing alpha to 255 makes
            // Background opaque black.
            Background = new SolidBrush(Color.FromArgb(255, Color.FromArgb(iBackground)));
        }
    }
}
