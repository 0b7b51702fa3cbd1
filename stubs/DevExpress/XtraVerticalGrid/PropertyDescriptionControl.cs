// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>Shows the name and description of the property focused in its property grid.</summary>
    public class PropertyDescriptionControl : Control
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 18, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label _description = new Label { Dock = DockStyle.Fill };
        private Control _propertyGrid;

        public PropertyDescriptionControl()
        {
            Controls.Add(_description);
            Controls.Add(_title);
        }

        /// <summary>
        /// Typed Control here, not PropertyGridControl as in DevExpress; any other control is kept
        /// but not followed, so the text never changes.
        /// </summary>
        public Control PropertyGrid
        {
            get => _propertyGrid;
            set
            {
                if (_propertyGrid is PropertyGridControl old)
                    old.InnerGrid.SelectedGridItemChanged -= Grid_SelectedGridItemChanged;
                _propertyGrid = value;
                if (_propertyGrid is PropertyGridControl grid)
                    grid.InnerGrid.SelectedGridItemChanged += Grid_SelectedGridItemChanged;
            }
        }

        private void Grid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            _title.Text = e.NewSelection?.Label ?? string.Empty;
            _description.Text = e.NewSelection?.PropertyDescriptor?.Description ?? string.Empty;
        }
    }

}
