/*
 * Passes addPage the tab, the shared trade simulation control from Instance, and its ribbon-merge,
 * dock-reset, form-closing and post-initialize callbacks.
 */
using JalveVel.Controls;

namespace JalveVel.UI
{
    partial class JalveVelForm
    {
        partial void createTradeSimulationPage()
        {
            TradeSimulationUserControl page = TradeSimulationUserControl.Instance;
            addPage(tabTradeSimulation, page, () => mergePageRibbon(page.Ribbon), page.ResetDockLayouts, page.HostForm_FormClosing, page.PostInitialize);
        }
    }
}
