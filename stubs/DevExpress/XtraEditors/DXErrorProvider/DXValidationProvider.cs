// Stand-in for DevExpress (DevExpress.XtraEditors.DXErrorProvider): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXValidationProvider : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public DXValidationProvider() { }
        public object ValidationMode { get; set; }
        /// <summary>
        /// Always false here and the rules are ignored, whereas DevExpress checks each control's
        /// rule.
        /// </summary>
        public bool Validate() => default;
        public DXValidationProvider(System.ComponentModel.IContainer p0) { }
        public void SetValidationRule(Control p0, ConditionValidationRule p1) { }
        public void SetIconAlignment(Control p0, ErrorIconAlignment p1) { }
    }

}
