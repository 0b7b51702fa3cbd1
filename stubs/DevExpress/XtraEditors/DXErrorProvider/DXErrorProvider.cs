// Stand-in for DevExpress (DevExpress.XtraEditors.DXErrorProvider): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : System.ComponentModel.Component
    {
        public DXErrorProvider() { }
        public DXErrorProvider(System.ComponentModel.IContainer p0) { }
        public DevExpress.XtraEditors.XtraUserControl ContainerControl { get; set; }
        public bool HasErrors { get; set; }
        public DXErrorProvider_GetControlsWithErrorResult GetControlsWithError() => default;
        public string GetError(Control p0) => default;
        public void SetError(DevExpress.XtraEditors.TextEdit p0, string p1) { }
        public void ClearErrors() { }
    }

}
