using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

namespace JalveVel.Controls
{
    internal sealed partial class DateRangePicker : XtraUserControl
    {
        /// <summary>
        /// True while this control writes dates itself from a named range, so the date editors'
        /// DateTimeChanged handlers leave that range's selection in place.
        /// </summary>
        private readonly DateRangeService _dateRangeService;
        private bool _suppressCustomClear;

        public event EventHandler<EventArgs>? DateRangeChanged;

        protected override bool ScaleChildren
        {
            get
            {
                // The base class does not rescale child controls. Column widths and popup size are
                // adjusted in ScaleForDPI instead.
                bool scaleChildren = false; // Always prevent scaling of child controls
                Serilog.Log.Verbose($"DateRangePicker ScaleChildren returning {scaleChildren}");
                return scaleChildren;
            }
        }

        protected override bool IsChildControlsRequiredScalingEnabled()
        {
            bool result = base.IsChildControlsRequiredScalingEnabled();
            Serilog.Log.Verbose($"DateRangePicker IsChildControlsRequiredScalingEnabled returning {result}");
            return result;
        }

        protected override void ScaleMinMaxSize(float xScaleFactor, float yScaleFactor, bool updateContainerSize = true)
        {
            Serilog.Log.Verbose($"DateRangePicker ScaleMinMax called with xScalefactor {xScaleFactor}, yScaleFactor {yScaleFactor}, updateContainerSize {updateContainerSize}");
            base.ScaleMinMaxSize(xScaleFactor, yScaleFactor, updateContainerSize);
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            Serilog.Log.Verbose($"DateRangePicker ScaleControl called with factor {factor}");
            base.ScaleControl(factor, specified);
        }


        /// <summary>
        /// The DPI the current column widths belong to. It starts at 96 because the widths given to
        /// addGridColumn are 96-DPI values.
        /// </summary>
        private int scaledForDpi = 96; // DevExpress base DPI

        public DateRangePicker()
        {
            InitializeComponent();

            // Create the service
            _dateRangeService = new DateRangeService();

            // Listen for date range changes from the service
            _dateRangeService.DateRangeChanged += (s, e) =>
            {
                RaiseDateRangeChanged(s, e);
            };

            // The default range is the last 18 months up to today. It is set before the
            // DateTimeChanged handlers are attached, so it does not clear the lookup.
            dateFrom.DateTime = DateTime.Today.Date.AddMonths(-18);
            dateTo.DateTime = DateTime.Today.Date;
            dateFrom.DateTimeChanged += dateFrom_DateTimeChanged;
            dateTo.DateTimeChanged += dateTo_DateTimeChanged;

            InitializeLookupEdit();
        }

        public void InitializeLookupEdit()
        {
            // Use service's DataTable directly
            gridLookUpCustomDate.Properties.DataSource = _dateRangeService.PredefinedDates;
            // The lookup shows Title but stores ID in EditValue. Both the EditValueChanged handler
            // and SetDefaultDateRange rely on that.
            gridLookUpCustomDate.Properties.DisplayMember = "Title";
            gridLookUpCustomDate.Properties.ValueMember = "ID";

            // Setup GridLookUpEdit UI
            gridLookUpCustomDate.Properties.View.OptionsView.ShowIndicator = false;
            addGridColumn("Title", "Title", 0, DevExpress.XtraGrid.Columns.FixedStyle.Left, 200);
            addGridColumn("Description", "Description", 1, DevExpress.XtraGrid.Columns.FixedStyle.None, 250);
            addGridColumn("From", "From", 2, DevExpress.XtraGrid.Columns.FixedStyle.None, 75);
            addGridColumn("To", "To", 3, DevExpress.XtraGrid.Columns.FixedStyle.None, 75);

            // Wire popup refresh once
            gridLookUpCustomDate.EditValueChanged += gridLookUpCustomDate_EditValueChanged;
            gridLookUpCustomDate.QueryPopUp += gridLookUpCustomDate_QueryPopUp;
        }

        /// <summary>
        /// This runs on every open. The reload skips its work unless the settings text changed, so
        /// edits made elsewhere show up on the next open.
        /// </summary>
        private void gridLookUpCustomDate_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Reload only if settings changed
            if (_dateRangeService.ReloadPredefinedDates())
            {
                gridLookUpCustomDate.Properties.DataSource = _dateRangeService.PredefinedDates;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn addGridColumn(
            string fieldName,
            string caption,
            int visibleIndex,
            DevExpress.XtraGrid.Columns.FixedStyle fs,
            int width)
        {
            var col = gridLookUpCustomDate.Properties.View.Columns.AddField(fieldName);
            col.VisibleIndex = visibleIndex;
            col.Caption = caption;
            col.Visible = true;
            col.Fixed = fs;
            col.Width = width;
            return col;
        }

        /// <summary>
        /// Handles the OnLoad event to perform post-load initialization for the control.
        /// </summary>
        /// <remarks>This method is called when the control is loaded. It sets the null text and disables
        /// the AllowNullInput property on the gridLookUpCustomDate control and performs additional scaling for
        /// DPI.</remarks>
        /// <param name="e">An EventArgs instance that contains event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Initialize the grid lookup control
            gridLookUpCustomDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            gridLookUpCustomDate.Properties.NullText = "Choose predefined...";

            // Handle DPI scaling for column widths and popup size
            ScaleForDPI();
        }


        /// <summary>
        /// Adjusts column widths and popup size for DPI differences.
        /// </summary>
        public void ScaleForDPI()
        {
            // The ratio is taken against the last applied DPI, so repeated calls do not compound.
            // Going from 96 to 144 gives 1.5, and Title goes from 200 to 300. Going back gives 300
            // * 96 / 144 = 200. The int cast truncates, so uneven ratios can lose a pixel.
            float scale = (float)DeviceDpi / scaledForDpi;
            scaledForDpi = DeviceDpi; // Update last DPI

            foreach (var col in gridLookUpCustomDate.Properties.View.Columns)
            {
                col.Width = (int)(col.Width * scale);
            }

            // recalc popup width exactly from visible columns
            int totalWidth = 0;
            foreach (var col in gridLookUpCustomDate.Properties.View.Columns)
            {
                if (col.Visible)
                    totalWidth += col.Width; // already scaled
            }

            // adjust height proportionally
            int popupHeight = (int)(250 * DeviceDpi / 96f);

            // The height comes from a fixed 250 at 96 DPI, not from the previous size, so it never
            // drifts. At 144 DPI it is 375.
            gridLookUpCustomDate.Properties.PopupFormSize = new Size(totalWidth, popupHeight);
        }

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            ScaleForDPI();
        }

        private void gridLookUpCustomDate_EditValueChanged(object? sender, EventArgs e)
        {
            if (gridLookUpCustomDate.EditValue != null)
            {
                // EditValue holds the int ID column value, so the cast holds for any non-null
                // selection.
                var id = (int)gridLookUpCustomDate.EditValue;
                var (from, to) = _dateRangeService.GetDateRangeById(id);

                // This keeps the two date writes from clearing the selection that caused them.
                _suppressCustomClear = true;
                try
                {
                    dateFrom.EditValue = from;
                    dateTo.EditValue = to;
                }
                finally
                {
                    _suppressCustomClear = false;
                }

                // The date editors' EditValueChanged handlers also raise DateRangeChanged, so one
                // pick can reach the host more than once.
                RaiseDateRangeChanged(sender, EventArgs.Empty);
            }
        }

        private void clearCustomDropdown()
        {
            // gridLookUpCustomDate_EditValueChanged ignores a null EditValue, so clearing never
            // rewrites the dates.
            gridLookUpCustomDate.EditValue = null;
        }

        /// <summary>
        /// A hand edit of either date no longer matches the chosen named range, so the selection is
        /// dropped.
        /// </summary>
        private void dateFrom_DateTimeChanged(object? sender, EventArgs e)
        {
            if (!_suppressCustomClear)
            {
                clearCustomDropdown();
            }
        }

        private void dateTo_DateTimeChanged(object? sender, EventArgs e)
        {
            if (!_suppressCustomClear)
            {
                clearCustomDropdown();
            }
        }

        // EditValueChanged: 
        // Triggered when the actual value changes 
        // (e.g., from dropdown selection OR programmatic dateFrom.EditValue = ...).
        private void dateFrom_EditValueChanged(object? sender, EventArgs e)
        {
            // Only forward to consumer. Dropdown sync is handled inside this class.
            RaiseDateRangeChanged(sender, e);
        }

        private void dateTo_EditValueChanged(object? sender, EventArgs e)
        {
            // Only forward to consumer. Dropdown sync is handled inside this class.
            RaiseDateRangeChanged(sender, e);
        }

        private void RaiseDateRangeChanged(object? sender, EventArgs e)
        {
            DateRangeChanged?.Invoke(sender, e);
        }

        // public properties
        // Setting from or to will clear the drop down selection 
        public DateTime From
        {
            get => dateFrom.DateTime.Date;
            set
            {
                dateFrom.DateTime = value;  
                // This runs whatever the value of _suppressCustomClear, so setting a date from
                // outside always drops the named range.
                clearCustomDropdown();      
            }
        }

        public DateTime To
        {
            get => dateTo.DateTime.Date;
            set
            {
                dateTo.DateTime = value;
                clearCustomDropdown();      
            }
        }

        public void SetDefaultDateRange(string title)
        {
            // The title must match exactly. If nothing matches, nothing changes.
            if (_dateRangeService.GetDateRangeByTitle(title) is var range && range != null)
            {
                _suppressCustomClear = true;
                try
                {
                    gridLookUpCustomDate.EditValue = range.Value.Item3;
                    dateFrom.EditValue = range.Value.Item1;
                    dateTo.EditValue = range.Value.Item2;
                }
                finally
                {
                    _suppressCustomClear = false;
                }
            }
        }
    }
}
