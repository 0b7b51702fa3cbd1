// Stand-in for DevExpress (DevExpress.XtraLayout.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>Room around the content of a layout item.</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get => Left; set { Left = Right = Top = Bottom = value; } }
        public int Width => Left + Right;
        public int Height => Top + Bottom;

        public static readonly Padding Empty = new Padding(0);
    }
}
