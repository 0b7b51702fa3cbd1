// Stand-in for DevExpress (DevExpress.Utils.Svg): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG picture, kept as its bytes; the stand-in has no SVG renderer, so it draws as nothing.</summary>
    [Serializable]
    public class SvgImage
    {
        public SvgImage() { }
        public SvgImage(byte[] data) { Data = data; }
        /// <summary>Reads the picture from a stream (how a resource that refers to an .svg file is made).</summary>
        public SvgImage(System.IO.Stream stream) : this(ReadAll(stream)) { }

        public byte[] Data { get; }
        public double Width { get; set; }
        public double Height { get; set; }

        public static SvgImage FromStream(System.IO.Stream stream) => new SvgImage(stream);

        private static byte[] ReadAll(System.IO.Stream stream)
        {
            using (System.IO.MemoryStream copy = new System.IO.MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        public static SvgImage FromFile(string path) => new SvgImage(System.IO.File.ReadAllBytes(path));

        /// <summary>The picture as a bitmap of the given size (null: the stand-in cannot draw SVG).</summary>
        public Image Render(Size size) => null;
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>Colours an SVG picture is drawn with (the stand-in draws no SVG, so it holds none).</summary>
    public class SvgPalette
    {
    }

    public static class SvgPaletteHelper
    {
        /// <summary>The palette of the skin for that state (an empty palette here).</summary>
        public static SvgPalette GetSvgPalette(DevExpress.Skins.ISkinProvider provider, DevExpress.Utils.Drawing.ObjectState state) => new SvgPalette();
    }
}
