/*
 * Dialog with a date range picker and OK/Cancel buttons.
 */
namespace JalveVel.Controls;

using System.Windows.Forms;

public partial class ExcelDatePicker : DevExpress.XtraEditors.XtraForm
{
    public ExcelDatePicker()
    {
        InitializeComponent();
    }
}
