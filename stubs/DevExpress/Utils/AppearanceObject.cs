// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    /// <summary>Font, colours and text options of a part of a control.</summary>
    public class AppearanceObject
    {
        private AppearanceOptions _options;
        public AppearanceOptions Options { get => _options ??= new AppearanceOptions(); set => _options = value; }
        private TextOptions _textOptions;
        public TextOptions TextOptions { get => _textOptions ??= new TextOptions(); set => _textOptions = value; }
        public FontStyle FontStyleDelta { get; set; }
        public int FontSizeDelta { get; set; }
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        private AppearanceObject _header;
        public AppearanceObject Header { get => _header ??= new AppearanceObject(); set => _header = value; }
        private AppearanceObject _text;
        public AppearanceObject Text { get => _text ??= new AppearanceObject(); set => _text = value; }
        private AppearanceObject _normal;
        public AppearanceObject Normal { get => _normal ??= new AppearanceObject(); set => _normal = value; }
        private AppearanceObject _groupHeader;
        public AppearanceObject GroupHeader { get => _groupHeader ??= new AppearanceObject(); set => _groupHeader = value; }

        /// <summary>The font to draw with: <see cref="Font"/> when set, else the given one, changed by the deltas.</summary>
        public Font GetFont(Font defaultFont)
        {
            Font font = Font ?? defaultFont;
            if (font == null || (FontStyleDelta == FontStyle.Regular && FontSizeDelta == 0))
                return font;
            return new Font(font.FontFamily, Math.Max(1f, font.Size + FontSizeDelta), font.Style | FontStyleDelta);
        }

        /// <summary>Puts the set font and colours on a Windows Forms control.</summary>
        public void ApplyTo(Control control)
        {
            if (Font != null || FontStyleDelta != FontStyle.Regular || FontSizeDelta != 0)
                control.Font = GetFont(control.Font);
            if (ForeColor != Color.Empty)
                control.ForeColor = ForeColor;
            if (BackColor != Color.Empty && BackColor.A == 255)
                control.BackColor = BackColor;
        }

        /// <summary>The horizontal alignment of the text as a content alignment.</summary>
        public ContentAlignment GetContentAlignment(ContentAlignment defaultAlignment)
        {
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Center: return ContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return ContentAlignment.MiddleRight;
                case HorzAlignment.Near: return ContentAlignment.MiddleLeft;
                default: return defaultAlignment;
            }
        }
    }
}
