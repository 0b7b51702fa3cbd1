/*
 * Hosts a WorkbookViewerUserControl in a form and forwards editing, popup-chart, workbook and
 * chart-service members to it. Both public constructors run the private one to build the layout
 * and attach the control's ribbon, then hand a workbook to the control, either as given or loaded
 * from a file. OnLoad restores the saved window bounds, cascaded by the number of open viewers,
 * and picks a view mode from the workbook unless one was set before showing. FormClosing saves the
 * bounds and then closes the control.
 */
using JalveVel.Controls;
using JalveVel.Properties;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Windows.Forms;

namespace JalveVel.UI
{
    public partial class WorkbookViewerForm : DevExpress.XtraEditors.XtraForm, IWorkbookViewer
    {
        /// <summary>
        /// General doubles as "not chosen yet": OnLoad only auto-detects a mode while this is still
        /// General.
        /// </summary>
        private WorkbookViewerMode _viewMode = WorkbookViewerMode.General;

        public bool AllowEditing
        {
            get => workbookViewerUserControl1.AllowEditing;
            set => workbookViewerUserControl1.AllowEditing = value;
        }

        public bool AllowPopupChart
        {
            get => workbookViewerUserControl1.AllowPopupChart;
            set => workbookViewerUserControl1.AllowPopupChart = value;
        }

        public WorkbookViewerMode ViewMode
        {
            get => _viewMode;
            set
            {
                // Assigning the current value is a no-op, so the ribbon is only refreshed on a
                // real change.
                if (_viewMode != value)
                {
                    _viewMode = value;
                    workbookViewerUserControl1.UpdateRibbonVisibility(value);
                }
            }
        }
        public SpreadsheetGear.IWorkbook Workbook => workbookViewerUserControl1.Workbook;
        public WorkbookView WorkbookView => workbookViewerUserControl1.workbookView1;

        private WorkbookViewerForm()
        {
            this.InitializeComponent();
            this.Icon = Resources.AppIcon;
            // The ribbon belongs to the user control but is placed directly on the form's Controls
            // after the designer layout is built.
            this.Controls.Add(workbookViewerUserControl1.Ribbon);
        }

        internal SGChartServices SGChartServices => workbookViewerUserControl1.SGChartServices;
        SGChartServices IWorkbookViewer.SGChartServices => SGChartServices;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Last Position stuff
            RestoreSizeAndLocation();

            // When detection also yields General, assigning ViewMode would be skipped as
            // unchanged, so the ribbon is refreshed explicitly before returning.
            if (_viewMode == WorkbookViewerMode.General && Workbook != null)
            {
                WorkbookViewerMode mode = workbookViewerUserControl1.DetectViewMode(Workbook);
                if (mode == WorkbookViewerMode.General)
                {
                    workbookViewerUserControl1.UpdateRibbonVisibility(WorkbookViewerMode.General);
                    return;
                }
                this.ViewMode = mode;
            }
        }

        public WorkbookViewerForm(IWorkbook workbook) : this()
        {
            workbookViewerUserControl1.Initialize(workbook);
        }

        public WorkbookViewerForm(string filename) : this()
        {
            IWorkbook workbook = Factory.GetWorkbook(filename);
            workbookViewerUserControl1.Initialize(workbook);
            // The form caption is taken from the control's Text, which is read only after
            // Initialize has run.
            this.Text = workbookViewerUserControl1.Text;
        }

        private void WorkbookViewerUserControl1_Load(object sender, EventArgs e)
        {

        }

        private void WorkbookViewerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Bounds are saved before the control is closed.
            SaveSizeAndLocation();
            workbookViewerUserControl1.Close();
        }

        private void SaveSizeAndLocation()
        {
            // When more than one viewer is open, nothing is saved, so a cascaded position does not
            // overwrite the stored one.
            if (WindowManager.Instance.NumWorkbookViewerFormsOpen > 1)
                return;

            System.Drawing.Size size;
            System.Drawing.Point location;
            Boolean save = false;

            // For a maximized window RestoreBounds is stored so the next viewer opens at its
            // normal size; any other state, such as minimized, returns without saving.
            switch (this.WindowState)
            {
                case System.Windows.Forms.FormWindowState.Normal:
                    size = this.Bounds.Size;
                    location = this.Bounds.Location;
                    save = true;
                    break;
                case System.Windows.Forms.FormWindowState.Maximized:
                    size = this.RestoreBounds.Size;
                    location = this.RestoreBounds.Location;
                    save = true;
                    break;
                default:
                    return;
            }

            if (save)
            {
                JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerSize = size;
                JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerLocation = location;
                JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerSet = true;
                JalveVel.Properties.WindowSettings.Default.Save();
            }
        }

        private void RestoreSizeAndLocation()
        {
            System.Drawing.Size size;
            System.Drawing.Point location;

            if (JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerSet)
            {
                size = JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerSize;
                location = JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerLocation;
            }
            else
            {
                size = JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerSize;
                location = JalveVel.Properties.WindowSettings.Default.SpreadsheetViewerLocation;
            }

            // Each open viewer shifts the new one by 30 pixels on both axes; e.g. with 2 open, a
            // saved (100, 100) becomes (160, 160).
            int nOpen = WindowManager.Instance.NumWorkbookViewerFormsOpen;

            if (nOpen>0)
            {
                location.X += 30 * nOpen;
                location.Y += 30 * nOpen;
            }

            // If the shifted rectangle is not on screen, the form keeps the size and location it
            // already has.
            if (ControlsHelper.IsOnScreen(location, size))
            {
                this.Location = location;
                this.Size = size;
            }
        }

        public void SetCaption(string caption)
        {
            workbookViewerUserControl1.SetCaption(caption);
        }

        public void SetTitle(string title)
        {
            workbookViewerUserControl1.SetTitle(title);
        }

        /// <summary>
        /// Explicit interface member that exposes the form's own IsDisposed through
        /// IWorkbookViewer.
        /// </summary>
        bool IWorkbookViewer.IsDisposed => IsDisposed;
    }
}
