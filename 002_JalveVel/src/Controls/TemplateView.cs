using DevExpress.XtraEditors;

namespace JalveVel.Controls
{
    /// <summary>
    /// The Excel Templates page's view of the open template: a workbook view filling the control.
    /// </summary>
    public partial class TemplateView : XtraUserControl
    {
        public TemplateView()
        {
            InitializeComponent();
        }
    }
}
