// Stand-in for DevExpress (DevExpress.XtraEditors.ButtonPanel): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.ButtonPanel
{
    /// <summary>A button of a caption bar.</summary>
    public interface IBaseButton
    {
        string Caption { get; set; }
        bool Visible { get; set; }
    }
}
