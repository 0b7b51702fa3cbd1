// Stand-in for DevExpress (DevExpress.XtraEditors.DXErrorProvider): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { }
        public object ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public object ErrorType { get; set; }
        public string ErrorText { get; set; }
    }

}
