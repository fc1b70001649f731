/*
 * The toolbar images of FileSelectForm. The pictures are not available, so both are blank 16x16
 * placeholders.
 */
using System.Drawing;

namespace JalnoTro.Properties
{
    internal static class Resources
    {
        internal static Bitmap MoveUp
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap NewFolder16
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
