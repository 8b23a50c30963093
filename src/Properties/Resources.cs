using System.Drawing;

namespace 备案批量查询.Properties
{
    /// <summary>
    /// The main window's images. The art is missing, so each one is a blank placeholder bitmap.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each read builds a new 16 by 16 bitmap, so every property access returns a separate
        /// object that the caller owns and may dispose.
        /// </summary>
        private static Bitmap Blank() => new Bitmap(16, 16);

        internal static Bitmap movies_folder => Blank();
        internal static Bitmap d => Blank();
        internal static Bitmap a => Blank();
        internal static Bitmap dd => Blank();
        internal static Bitmap tt => Blank();
        internal static Bitmap lime_iBook => Blank();
        internal static Bitmap OmniWeb => Blank();
        internal static Bitmap Finder => Blank();
        internal static Bitmap Toolbar___Movies___alternative => Blank();
        internal static Bitmap Computer___iBook => Blank();
        internal static Bitmap Computer___iMac___Off => Blank();
        internal static Bitmap Computer___iMac => Blank();
        internal static Bitmap Computer___Cinema_Display___Off => Blank();
        internal static Bitmap Toolbar___Get_info => Blank();
        internal static Bitmap _8 => Blank();
        internal static Bitmap e => Blank();
        internal static Bitmap _3 => Blank();
        internal static Bitmap _1 => Blank();
        internal static Bitmap ScanButton => Blank();
        internal static Bitmap CheckRegButton => Blank();
        internal static Bitmap CheckIPButton => Blank();
        internal static Bitmap AddButton => Blank();
        internal static Bitmap ExitButton => Blank();
        internal static Bitmap QQ => Blank();
    }
}
