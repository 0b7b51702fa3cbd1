/*
 * Passes addPage the tab, the shared Excel templates control from Instance, and that control's
 * ribbon-merge, dock-reset, form-closing and post-initialize callbacks.
 */
using JalveVel.Controls;

namespace JalveVel.UI
{
    partial class JalveVelForm
    {
        partial void createExcelTemplatesPage()
        {
            ExcelTemplatesUserControl page = ExcelTemplatesUserControl.Instance;
            addPage(tabExcelTemplates, page, () => mergePageRibbon(page.Ribbon), page.ResetDockLayouts, page.HostForm_FormClosing, page.PostInitialize);
        }
    }
}
