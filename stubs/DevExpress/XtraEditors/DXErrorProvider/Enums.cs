// Stand-in for DevExpress (DevExpress.XtraEditors.DXErrorProvider): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ConditionOperator
    {
        Between
    }

    public enum ErrorType
    {
        Critical
    }

    public enum ValidationMode
    {
        Manual
    }

}
