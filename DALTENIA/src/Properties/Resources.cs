/*
 * Supplies the program's named images as static properties. Each getter calls Blank, so every
 * image is a new 1 by 1 bitmap, whatever size its name mentions. Nothing is cached and no state is
 * shared between properties, so any property can be read at any time and in any order.
 */
using System.Drawing;

namespace DALTENIA.Properties
{
    /// <summary>
    /// The images of goTransfer: blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds a new bitmap on every call instead of sharing one. A caller that disposes the
        /// image it received therefore cannot affect another control that holds a different one.
        /// Each read allocates, and the reader owns the Bitmap it gets.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(1, 1);
        }

        /// <summary>
        /// Every property below works the same way. A name such as ArrUp37x32 does not set the
        /// size, which stays 1 by 1 because Blank takes no arguments.
        /// </summary>
        internal static Bitmap ActionCancel { get { return Blank(); } }
        internal static Bitmap ArrUp37x32 { get { return Blank(); } }
        internal static Bitmap ArrUp37x32_darkBg { get { return Blank(); } }
        internal static Bitmap Collapse { get { return Blank(); } }
        internal static Bitmap LightGreenTrans { get { return Blank(); } }
        internal static Bitmap Login1 { get { return Blank(); } }
        internal static Bitmap RefreshAll { get { return Blank(); } }
        internal static Bitmap Search1 { get { return Blank(); } }
        internal static Bitmap SearchClose { get { return Blank(); } }
        internal static Bitmap add_server_wt { get { return Blank(); } }
        internal static Bitmap add_user_wt { get { return Blank(); } }
        internal static Bitmap blk_1 { get { return Blank(); } }
        internal static Bitmap blk_2 { get { return Blank(); } }
        internal static Bitmap blk_3 { get { return Blank(); } }
        internal static Bitmap del_server_wt { get { return Blank(); } }
        internal static Bitmap del_user_wt { get { return Blank(); } }
        internal static Bitmap down_server_wt { get { return Blank(); } }
        internal static Bitmap download_file_pin_wt { get { return Blank(); } }
        internal static Bitmap download_file_wt { get { return Blank(); } }
        internal static Bitmap downloaded_file_open_wt { get { return Blank(); } }
        internal static Bitmap downloaded_file_properties_wt { get { return Blank(); } }
        internal static Bitmap file4_16x16 { get { return Blank(); } }
        internal static Bitmap folder1_16x16 { get { return Blank(); } }
        internal static Bitmap manage_users_wt { get { return Blank(); } }
        internal static Bitmap mod_server_wt { get { return Blank(); } }
        internal static Bitmap mod_user_wt { get { return Blank(); } }
        internal static Bitmap page_white14 { get { return Blank(); } }
        internal static Bitmap server_logoff_wt { get { return Blank(); } }
        internal static Bitmap server_logon_wt { get { return Blank(); } }
        internal static Bitmap share_file { get { return Blank(); } }
        /// <summary>
        /// Like the others, the eight tshadow entries return separate but identical bitmaps, so
        /// comparing two reads of one property by reference gives false.
        /// </summary>
        internal static Bitmap tshadowdown { get { return Blank(); } }
        internal static Bitmap tshadowdownleft { get { return Blank(); } }
        internal static Bitmap tshadowdownright { get { return Blank(); } }
        internal static Bitmap tshadowleft { get { return Blank(); } }
        internal static Bitmap tshadowright { get { return Blank(); } }
        internal static Bitmap tshadowtopleft { get { return Blank(); } }
        internal static Bitmap tshadowtopright { get { return Blank(); } }
        internal static Bitmap tshadowup { get { return Blank(); } }
        internal static Bitmap up_server_wt { get { return Blank(); } }
    }
}
