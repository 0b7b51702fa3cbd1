// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): a Windows Forms PropertyGrid in place of the vendor's property grid.

using System.ComponentModel;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>Shows the properties of <see cref="SelectedObject"/> in a Windows Forms property grid. The rows
    /// (<see cref="VGridControlBase.Rows"/>) name the properties by field path ("Pen.Color"); the focused row follows
    /// the grid's selected item. A changed value is first offered to <see cref="ValidatingEditor"/> (an invalid
    /// value is put back and its error shown), then reported by <see cref="CellValueChanged"/> and <see cref="RowChanged"/>.</summary>
    public class PropertyGridControl : VGridControlBase
    {
        private readonly PropertyGrid _grid;
        private GridRowReadOnlyCollection _visibleRows;
        private int _updateCount;

        public PropertyGridControl()
        {
            _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false, PropertySort = System.Windows.Forms.PropertySort.Categorized };
            _grid.PropertyValueChanged += Grid_PropertyValueChanged;
            _grid.SelectedGridItemChanged += (s, e) => FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(FocusedRow));
            Controls.Add(_grid);
        }

        /// <summary>The Windows Forms grid the properties show in.</summary>
        internal PropertyGrid InnerGrid => _grid;

        public object SelectedObject
        {
            get => _grid.SelectedObject;
            set => _grid.SelectedObject = value;
        }

        /// <summary>Only properties with these attributes show.</summary>
        public AttributeCollection BrowsableAttributes
        {
            get => _grid.BrowsableAttributes;
            set => _grid.BrowsableAttributes = value;
        }

        private PropertyGridOptionsView _optionsView;
        public PropertyGridOptionsView OptionsView { get => _optionsView ??= new PropertyGridOptionsView(); set => _optionsView = value; }
        private PropertyGridOptionsBehavior _optionsBehavior;
        public PropertyGridOptionsBehavior OptionsBehavior { get => _optionsBehavior ??= new PropertyGridOptionsBehavior(this); set => _optionsBehavior = value; }
        public DevExpress.Utils.DefaultBoolean UseDirectXPaint { get; set; }

        /// <summary>The row of the grid's selected property (null when a category or nothing is selected); setting it selects that property.</summary>
        public BaseRow FocusedRow
        {
            get => FindRowByFieldName(Rows, FieldPath(_grid.SelectedGridItem));
            set
            {
                string fieldName = (value as EditorRow)?.Properties.FieldName;
                GridItem item = fieldName == null ? null : FindGridItem(RootItem(), fieldName);
                if (item != null)
                    _grid.SelectedGridItem = item;
            }
        }

        /// <summary>The rows in display order, categories followed by their rows.</summary>
        public GridRowReadOnlyCollection VisibleRows => _visibleRows ??= CreateVisibleRows();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowChangedEventHandler RowChanged;
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;

        /// <summary>Builds one row a property of the selected object.</summary>
        public virtual void RetrieveFields()
        {
            BeginUpdate();
            try
            {
                Rows.Clear();
                if (SelectedObject == null)
                    return;
                Attribute[] attributes = new Attribute[BrowsableAttributes.Count];
                BrowsableAttributes.CopyTo(attributes, 0);
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(SelectedObject, attributes))
                    Rows.Add(new EditorRow(property.Name) { Properties = { Caption = property.DisplayName } });
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Makes the list of rows shown (derived grids choose their own).</summary>
        protected virtual GridRowReadOnlyCollection CreateVisibleRows() => new GridRowReadOnlyCollection();

        public void BeginUpdate() => _updateCount++;

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount > 0)
                return;
            GridRowReadOnlyCollection visible = VisibleRows;
            visible.ClearRows();
            AddVisible(visible, Rows);
            _grid.Refresh();
        }

        private static void AddVisible(GridRowReadOnlyCollection visible, VGridRows rows)
        {
            foreach (BaseRow row in rows)
            {
                visible.AddRow(row);
                if (row is CategoryRow || row.Expanded)
                    AddVisible(visible, row.ChildRows);
            }
        }

        /// <summary>The descriptor of the row's property (its field name is the path from the selected object) and, in
        /// <paramref name="target"/>, the object that owns that property.</summary>
        public PropertyDescriptor GetPropertyDescriptor(EditorRow row, ref object target)
        {
            string fieldName = row?.Properties.FieldName;
            if (string.IsNullOrEmpty(fieldName) || SelectedObject == null)
                return null;
            object owner = SelectedObject;
            PropertyDescriptor descriptor = null;
            string[] parts = fieldName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                if (owner == null)
                    return null;
                PropertyDescriptorCollection properties = TypeDescriptor.GetConverter(owner).GetProperties(owner) ?? TypeDescriptor.GetProperties(owner);
                descriptor = properties[parts[i]];
                if (descriptor == null)
                    return null;
                if (i < parts.Length - 1)
                    owner = descriptor.GetValue(owner);
            }
            target = owner;
            return descriptor;
        }

        private void Grid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            BaseRow row = FindRowByFieldName(Rows, FieldPath(e.ChangedItem));
            object value = e.ChangedItem.Value;
            if (ValidatingEditor != null)
            {
                DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs validate = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(value);
                ValidatingEditor(this, validate);
                if (!validate.Valid)
                {
                    GridItem parent = e.ChangedItem.Parent;
                    object owner = parent?.GridItemType == GridItemType.Property ? parent.Value : SelectedObject;
                    if (owner != null)
                        e.ChangedItem.PropertyDescriptor?.SetValue(owner, e.OldValue);
                    _grid.Refresh();
                    MessageBox.Show(this, string.IsNullOrEmpty(validate.ErrorText) ? "Invalid value" : validate.ErrorText, e.ChangedItem.Label, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, value));
            RowChanged?.Invoke(this, new RowChangedEventArgs(row, RowChangeTypeEnum.Value));
        }

        private GridItem RootItem()
        {
            GridItem item = _grid.SelectedGridItem;
            while (item?.Parent != null)
                item = item.Parent;
            return item;
        }

        private static GridItem FindGridItem(GridItem item, string fieldName)
        {
            if (item == null)
                return null;
            if (item.GridItemType == GridItemType.Property && FieldPath(item) == fieldName)
                return item;
            foreach (GridItem child in item.GridItems)
            {
                GridItem found = FindGridItem(child, fieldName);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The property names from the selected object down to the item, joined by dots.</summary>
        private static string FieldPath(GridItem item)
        {
            if (item == null || item.GridItemType != GridItemType.Property || item.PropertyDescriptor == null)
                return null;
            string path = item.PropertyDescriptor.Name;
            for (GridItem parent = item.Parent; parent != null && parent.GridItemType == GridItemType.Property && parent.PropertyDescriptor != null; parent = parent.Parent)
                path = parent.PropertyDescriptor.Name + "." + path;
            return path;
        }

        private static BaseRow FindRowByFieldName(VGridRows rows, string fieldName)
        {
            if (fieldName == null)
                return null;
            foreach (BaseRow row in rows)
            {
                if (row is EditorRow editorRow && editorRow.Properties.FieldName == fieldName)
                    return row;
                BaseRow found = FindRowByFieldName(row.ChildRows, fieldName);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class PropertyGridOptionsView
    {
        public bool ShowRootCategories { get; set; } = true;
    }

    public class PropertyGridOptionsBehavior
    {
        private readonly PropertyGridControl _owner;
        private System.Windows.Forms.PropertySort _propertySort = System.Windows.Forms.PropertySort.CategorizedAlphabetical;
        public PropertyGridOptionsBehavior() { }
        internal PropertyGridOptionsBehavior(PropertyGridControl owner) { _owner = owner; }

        /// <summary>The order of the properties (the Windows Forms grid's own sort kinds; NoSort keeps the categories unsorted as near as that grid allows).</summary>
        public System.Windows.Forms.PropertySort PropertySort
        {
            get => _propertySort;
            set
            {
                _propertySort = value;
                if (_owner != null)
                    _owner.InnerGrid.PropertySort = value == System.Windows.Forms.PropertySort.NoSort ? System.Windows.Forms.PropertySort.Categorized : value;
            }
        }
    }

}
