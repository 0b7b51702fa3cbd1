// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public Trimming Trimming { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

}
