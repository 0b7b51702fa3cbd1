using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace JalveVel.Controls
{
    /// <summary>
    /// A window of several linked charts (the docked MultipleChartControl or the floating
    /// MultipleChartDialog): the bars and editors MultipleChartImpl drives, and what the reports
    /// viewer asks of it.
    /// </summary>
    internal interface IMultipleChart
    {
        /// <summary>The window itself, whose controls hold the charts' layout control.</summary>
        Control Control { get; }

        BarManager BarManager { get; }
        BarEditItem BarEditItemReplayDate { get; }
        BarEditItem BarEditItemUseReplayMode { get; }
        RepositoryItemDateEdit RepositoryItemDateEdit { get; }
        BarButtonItem ButtonPrevSlow { get; }
        BarButtonItem ButtonNextSlow { get; }
        MultiChartLayoutPicker MultiChartLayoutPicker { get; }

        bool ShowConfigControls { get; }
        bool ShowMultiMenu { get; }

        /// <summary>The charts, top left first.</summary>
        List<BarSeriesChartPanels> GetCharts();

        void ToggleConfigControls();
        void ToggleMultiMenu();
        void CancelTopMost();
        void RaiseChartAreaClicked(SymbolClickedEventArgs e);
        void RestoreCurrentSettings();
        void SaveSettings();
        void ScaleForDPI();
        void SuspendLayout();
        void ResumeLayout();
    }
}
