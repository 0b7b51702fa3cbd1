// Stand-in for DevExpress (DevExpress.XtraEditors.Mask): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public bool BeepOnError { get; set; }
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool ShowPlaceHolders { get; set; }
    }

}
