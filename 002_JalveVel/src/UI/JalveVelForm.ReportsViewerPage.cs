/*
 * Passes addPage the tab, the shared reports viewer control from Instance, and its callbacks; the
 * post-initialize step restores the saved layout before PostInitialize runs.
 */
using JalveVel.Controls;

namespace JalveVel.UI
{
    partial class JalveVelForm
    {
        partial void createReportsViewerPage()
        {
            ReportsViewerUserControl page = ReportsViewerUserControl.Instance;
            addPage(tabReportsViewer, page, page.PerformRibbonMerge, page.ResetDockLayouts, page.HostForm_FormClosing, () => { page.RestoreLayout(); page.PostInitialize(); });
        }
    }
}
