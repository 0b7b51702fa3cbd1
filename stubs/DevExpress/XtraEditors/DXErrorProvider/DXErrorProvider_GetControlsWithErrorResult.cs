// Stand-in for DevExpress (DevExpress.XtraEditors.DXErrorProvider): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>The controls that hold an error, in the order the errors were set.</summary>
    public class DXErrorProvider_GetControlsWithErrorResult : List<Control>
    {
        public DXErrorProvider_GetControlsWithErrorResult() { }
        public DXErrorProvider_GetControlsWithErrorResult(IEnumerable<Control> controls) : base(controls) { }
    }

}
