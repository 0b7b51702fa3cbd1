// Stand-in for DevExpress (DevExpress.Utils.Drawing): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Drawing
{
    public class StubGlyphOptions
    {
        public StubGlyphOptions() { }
        public object AllowStubGlyphs { get; set; }
        public object CaseMode { get; set; }
    }

}
