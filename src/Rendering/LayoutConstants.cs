/*
 * Layout sizes, spacing and limits in pixels, kept as compile-time constants. The compact and
 * standard sizes are both 100 by 130.
 */
namespace Rendering
{
    public class LayoutConstants
    {
        public const int CompactWidth = 100;
        public const int CompactHeight = 130;
        public const int StandardWidth = 100;
        public const int StandardHeight = 130;
        public const int ItemSpacing = 30;
        public const int MaxDocumentWidth = 2000;
        public const int MaxDocumentHeight = 1500;
        public const int WideLabelWidth = 160;
        public const int NarrowLabelWidth = 80;
        /// <summary>
        /// Unlike the other values, the scroll step is a float.
        /// </summary>
        public const float ScrollStep = 5;
    }
}
