using JalveVel.Controls;

namespace JalveVel.UI
{
    partial class JalveVelForm
    {
        partial void createEntriesAndExitsPage()
        {
            EntriesAndExitsUserControl page = EntriesAndExitsUserControl.Instance;
            addPage(tabEntriesAndExits, page, () => mergePageRibbon(page.Ribbon), page.ResetDockLayouts, page.HostForm_FormClosing, page.PostInitialize);
            // The global price and volume filters as the user left them.
            page.RestoreSettings();
        }
    }
}
