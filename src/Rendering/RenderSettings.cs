/*
 * Holds the fonts and pens used for drawing, together with the current zoom factor. Fonts are
 * built from Preferences.AppSettings, not from the name and size properties here. CreateResources
 * makes fonts and pens at unzoomed sizes, ApplyScale stores a zoom and rebuilds the fonts at
 * zoomed sizes, and RefreshFonts rebuilds them at the stored zoom. DisposeFonts and DisposeAll
 * release what was built and leave the fields null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Rendering
{
    public class RenderSettings
    {
        /// <summary>
        /// Row height and grid step are kept in unzoomed units and multiplied by scale when read.
        /// </summary>
        private int rowHeight = 17;
        private double scale = 1;
        private string mainFontName = "ＭＳ Ｐゴシック";
        private float mainFontSize = 12;
        private const int GridStep = 40;
        private string labelFontName = "Tahoma";
        private float labelFontSize = 8.25f;
        private Font mainFont;
        private Font boldFont;
        private Font italicFont;
        private Pen blackPen;
        private Pen dashedBlackPen;
        private Pen dashedRedPen;

        public string MainFontName
        {
            get { return mainFontName; }
            set { mainFontName = value; }
        }

        public float MainFontSize
        {
            get { return mainFontSize; }
            set { mainFontSize = value; }
        }

        public Font MainFont
        {
            get { return mainFont; }
            set { mainFont = value; }
        }

        public string LabelFontName
        {
            get { return labelFontName; }
            set { labelFontName = value; }
        }

        public float LabelFontSize
        {
            get { return labelFontSize; }
            set { labelFontSize = value; }
        }

        public Font BoldFont
        {
            get { return boldFont; }
            set { boldFont = value; }
        }

        public Font ItalicFont
        {
            get { return italicFont; }
            set { italicFont = value; }
        }

        public Pen BlackPen
        {
            get { return blackPen; }
            set { blackPen = value; }
        }

        public Pen DashedBlackPen
        {
            get { return dashedBlackPen; }
            set { dashedBlackPen = value; }
        }

        public Pen DashedRedPen
        {
            get { return dashedRedPen; }
            set { dashedRedPen = value; }
        }

        public void CreateResources()
        {
            // BoldFont takes the main font settings with their configured style, and MainFont
            // takes the title settings. Pens are made only here; the zoom methods rebuild fonts
            // alone.
            this.boldFont = new Font(Preferences.AppSettings.MainFontName, (float)Preferences.AppSettings.MainFontSize, (FontStyle)Preferences.AppSettings.MainFontStyle);
            this.italicFont = new Font(Preferences.AppSettings.MainFontName, (float)Preferences.AppSettings.MainFontSize, FontStyle.Italic);
            this.mainFont = new Font(Preferences.AppSettings.TitleFontName, (float)Preferences.AppSettings.TitleFontSize, (FontStyle)Preferences.AppSettings.TitleFontStyle);
            this.blackPen = new Pen(Brushes.Black, 1f);
            this.dashedBlackPen = new Pen(Brushes.Black, 1f);
            this.dashedRedPen = new Pen(Brushes.Red, 1f);
            this.dashedBlackPen.DashStyle = DashStyle.Dash;
            this.dashedRedPen.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// ズームサイズに合わせたフォントを取得
        /// </summary>
        public void ApplyScale(double zoom)
        {
            // The old fonts are disposed before they are replaced, so a Font read earlier from
            // these properties must not be used after this call. Sizes are the configured sizes
            // times zoom: a title size of 10 at zoom 1.5 gives 15. The italic font stays at the
            // unzoomed main size.
            this.scale = zoom;
            this.DisposeFonts();
            float mainSize = (float)((float)Preferences.AppSettings.TitleFontSize * zoom);
            float boldSize = (float)((float)Preferences.AppSettings.MainFontSize * zoom);
            this.mainFont = new Font(Preferences.AppSettings.TitleFontName, mainSize, (FontStyle)Preferences.AppSettings.TitleFontStyle);
            this.boldFont = new Font(Preferences.AppSettings.MainFontName, boldSize, (FontStyle)Preferences.AppSettings.MainFontStyle);
            this.italicFont = new Font(Preferences.AppSettings.MainFontName, (float)Preferences.AppSettings.MainFontSize, FontStyle.Italic);
        }

        public void RefreshFonts()
        {
            // Uses the zoom kept from the last ApplyScale, or 1 if it was never called.
            this.DisposeFonts();
            float mainSize = (float)((float)Preferences.AppSettings.TitleFontSize * this.scale);
            float boldSize = (float)((float)Preferences.AppSettings.MainFontSize * this.scale);
            this.mainFont = new Font(Preferences.AppSettings.TitleFontName, mainSize, (FontStyle)Preferences.AppSettings.TitleFontStyle);
            this.boldFont = new Font(Preferences.AppSettings.MainFontName, boldSize, (FontStyle)Preferences.AppSettings.MainFontStyle);
            this.italicFont = new Font(Preferences.AppSettings.MainFontName, (float)Preferences.AppSettings.MainFontSize, FontStyle.Italic);
        }

        /// <summary>
        /// At zoom 1.5 this gives 60, and GetRowHeight gives 25.5 in the same way.
        /// </summary>
        public double GetGridStep()
        {
            return GridStep * this.scale;
        }

        public float GetRowHeight()
        {
            return (float)(this.rowHeight * this.scale);
        }

        /// <summary>
        /// Each font is disposed and set to null, so a second call does nothing, and the properties
        /// read null until fonts are built again.
        /// </summary>
        public void DisposeFonts()
        {
            if (this.mainFont != null)
            {
                this.mainFont.Dispose();
                this.mainFont = null;
            }
            if (this.boldFont != null)
            {
                this.boldFont.Dispose();
                this.boldFont = null;
            }
            if (this.italicFont != null)
            {
                this.italicFont.Dispose();
                this.italicFont = null;
            }
        }

        /// <summary>
        /// Also releases the pens, and only CreateResources makes them again.
        /// </summary>
        public void DisposeAll()
        {
            this.DisposeFonts();
            if (this.blackPen != null)
            {
                this.blackPen.Dispose();
                this.blackPen = null;
            }
            if (this.dashedBlackPen != null)
            {
                this.dashedBlackPen.Dispose();
                this.dashedBlackPen = null;
            }
            if (this.dashedRedPen != null)
            {
                this.dashedRedPen.Dispose();
                this.dashedRedPen = null;
            }
        }
    }
}
