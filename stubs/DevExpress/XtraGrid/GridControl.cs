// Stand-in for DevExpress (DevExpress.XtraGrid): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors;

namespace DevExpress.XtraGrid
{
    /// <summary>A data grid: a <see cref="DataGridView"/> showing <see cref="DataSource"/> through its main view's columns.</summary>
    public class GridControl : UserControl, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() => _initializing = true;
        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            _initializing = false;
            Bind();
        }
        private bool _initializing;
        private DevExpress.XtraGrid.Views.Grid.GridView _mainView;
        private object _dataSource;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
            };
            Controls.Add(Grid);
            // The embedded navigator: a bar of buttons under the rows, shown with UseEmbeddedNavigator.
            _navigatorBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 26, Visible = false, WrapContents = false };
            foreach (var (type, text) in new[] { (NavigatorButtonType.First, "|<"), (NavigatorButtonType.Prev, "<"), (NavigatorButtonType.Next, ">"),
                (NavigatorButtonType.Last, ">|"), (NavigatorButtonType.Append, "+"), (NavigatorButtonType.Remove, "-") })
            {
                Button button = new Button { Text = text, Tag = type, Size = new Size(28, 22), Margin = new System.Windows.Forms.Padding(1) };
                button.Click += (s, e) => OnNavigatorButtonClick(type);
                _navigatorBar.Controls.Add(button);
            }
            EmbeddedNavigator.Buttons.Remove.EnabledChanged += (s, e) => _navigatorBar.Controls[5].Enabled = EmbeddedNavigator.Buttons.Remove.Enabled;
            Controls.Add(_navigatorBar);
            Grid.MouseMove += (s, e) => OnMouseMove(e);
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.MouseUp += (s, e) => OnMouseUp(e);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
        }

        /// <summary>The table that shows the rows.</summary>
        internal DataGridView Grid { get; }

        public DevExpress.XtraGrid.Views.Grid.GridView MainView
        {
            get => _mainView;
            set
            {
                _mainView = value;
                if (value != null)
                {
                    if (value.GridControl != this)
                        value.GridControl = this;
                    value.Attach(Grid);
                }
            }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView FocusedView => _mainView;
        public DevExpress.XtraGrid.Views.Grid.GridView DefaultView => _mainView;

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                if (!_initializing)
                    Bind();
            }
        }

        /// <summary>Binds the table to the data source, once the source (a data set still being initialized) has its tables.</summary>
        private void Bind()
        {
            if (_dataSource is System.ComponentModel.ISupportInitializeNotification source && !source.IsInitialized)
            {
                source.Initialized -= OnDataSourceInitialized;
                source.Initialized += OnDataSourceInitialized;
                return;
            }
            // A data member the source does not have (left from another source) is ignored.
            string member = DataMember ?? string.Empty;
            if (member.Length > 0 && _dataSource != null && ListBindingHelper.GetListItemProperties(_dataSource).Find(member, true) == null)
                member = string.Empty;
            SourceList = ListBindingHelper.GetList(_dataSource, member) as System.Collections.IList;
            List<object> rows = _mainView?.SortedRows(SourceList);
            BindTable(Grid, rows == null ? _dataSource : new SortedRowList(rows, ListBindingHelper.GetListItemProperties(SourceList)), rows == null ? member : string.Empty);
            if (_boundList != null)
                _boundList.ListChanged -= OnBoundListChanged;
            _boundList = SourceList as System.ComponentModel.IBindingList;
            if (_boundList != null)
                _boundList.ListChanged += OnBoundListChanged;
            _boundFields = BoundFields();
            _mainView?.ApplyColumns();
        }

        /// <summary>The rows that the data source and member name, in the source's order.</summary>
        internal System.Collections.IList SourceList { get; private set; }
        private System.ComponentModel.IBindingList _boundList;
        private string _boundFields;
        private string BoundFields() => string.Join(",", ListBindingHelper.GetListItemProperties(SourceList).Cast<System.ComponentModel.PropertyDescriptor>().Select(p => p.Name));

        /// <summary>Shows the rows again in the main view's sort order; true when the view sorts them.</summary>
        internal bool Resort()
        {
            List<object> rows = SourceList == null || _initializing ? null : _mainView?.SortedRows(SourceList);
            if (rows != null && Grid.DataSource is SortedRowList sorted)
                sorted.Refill(rows);
            else if (rows != null || Grid.DataSource is SortedRowList)
            {
                Grid.DataSource = null;
                Bind();
            }
            return rows != null;
        }

        /// <summary>The rows the table shows when the view sorts them: the source's rows in the view's order, with the source's fields.</summary>
        private class SortedRowList : System.ComponentModel.BindingList<object>, System.ComponentModel.ITypedList
        {
            private readonly System.ComponentModel.PropertyDescriptorCollection _properties;

            public SortedRowList(List<object> rows, System.ComponentModel.PropertyDescriptorCollection properties) : base(rows)
            {
                _properties = properties;
            }

            public void Refill(List<object> rows)
            {
                RaiseListChangedEvents = false;
                Clear();
                rows.ForEach(Add);
                RaiseListChangedEvents = true;
                ResetBindings();
            }

            public System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] listAccessors) => _properties;
            public string GetListName(System.ComponentModel.PropertyDescriptor[] listAccessors) => string.Empty;
        }

        /// <summary>
        /// As DevExpress, a source given items of another kind (a binding source filled after binding) shows
        /// their fields: Mono's table keeps reading the fields of the items it was bound to, so it is bound again.
        /// </summary>
        private void OnBoundListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType is System.ComponentModel.ListChangedType.Reset or System.ComponentModel.ListChangedType.PropertyDescriptorChanged && BoundFields() != _boundFields)
            {
                Grid.DataSource = null;
                Bind();
            }
            // Rows added, deleted or moved take their place in the view's order (once an update ends).
            else if (e.ListChangedType != System.ComponentModel.ListChangedType.ItemChanged && Grid.DataSource is SortedRowList && !_mainView.Updating)
                Resort();
        }

        /// <summary>
        /// Gives the table its source and member. Mono's table forgets its data member when given a
        /// data source, so the member comes second (after clearing the old one, which the new
        /// source may not have).
        /// </summary>
        internal static void BindTable(System.Windows.Forms.DataGridView grid, object source, string member)
        {
            grid.DataMember = string.Empty;
            grid.DataSource = source;
            grid.DataMember = member;
        }

        private void OnDataSourceInitialized(object sender, EventArgs e)
        {
            ((System.ComponentModel.ISupportInitializeNotification)sender).Initialized -= OnDataSourceInitialized;
            if (sender == _dataSource)
                Bind();
        }

        private DevExpress.Utils.ToolTipController _toolTipController;
        public DevExpress.Utils.ToolTipController ToolTipController
        {
            get => _toolTipController;
            set
            {
                _toolTipController = value;
                Grid.ShowCellToolTips = value == null;
                value?.Attach(Grid);
            }
        }

        /// <summary>The view under a point (the main view when the point is inside the grid).</summary>
        public DevExpress.XtraGrid.Views.Base.BaseView GetViewAt(Point point) => ClientRectangle.Contains(point) ? _mainView : null;

        public void RefreshDataSource()
        {
            (Grid.BindingContext?[Grid.DataSource ?? new object()] as CurrencyManager)?.Refresh();
            Grid.Refresh();
        }

        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;
        public string DataMember { get; set; }
        private GridControlEmbeddedNavigator _embeddedNavigator;
        public GridControlEmbeddedNavigator EmbeddedNavigator { get => _embeddedNavigator ??= new GridControlEmbeddedNavigator(); set => _embeddedNavigator = value; }
        private DevExpress.XtraEditors.Repository.RepositoryItemCollection _repositoryItems;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); set => _repositoryItems = value; }
        private GridControlViewCollection _viewCollection;
        public GridControlViewCollection ViewCollection { get => _viewCollection ??= new GridControlViewCollection(); set => _viewCollection = value; }
        private readonly FlowLayoutPanel _navigatorBar;
        private bool _useEmbeddedNavigator;
        public bool UseEmbeddedNavigator { get => _useEmbeddedNavigator; set => _navigatorBar.Visible = _useEmbeddedNavigator = value; }

        /// <summary>Raises the navigator's ButtonClick and, unless a handler handled it, moves through, appends or removes rows.</summary>
        private void OnNavigatorButtonClick(NavigatorButtonType type)
        {
            if (EmbeddedNavigator.RaiseButtonClick(type) || _mainView == null)
                return;
            CurrencyManager manager = Grid.DataSource == null ? null : Grid.BindingContext?[Grid.DataSource, Grid.DataMember] as CurrencyManager;
            switch (type)
            {
                case NavigatorButtonType.First:
                    _mainView.FocusedRowHandle = 0;
                    break;
                case NavigatorButtonType.Prev:
                    _mainView.FocusedRowHandle--;
                    break;
                case NavigatorButtonType.Next:
                    _mainView.FocusedRowHandle++;
                    break;
                case NavigatorButtonType.Last:
                    _mainView.FocusedRowHandle = _mainView.RowCount - 1;
                    break;
                case NavigatorButtonType.Append when manager != null && _mainView.OptionsBehavior.AllowAddRows != DevExpress.Utils.DefaultBoolean.False:
                    manager.AddNew();
                    manager.EndCurrentEdit();
                    break;
                case NavigatorButtonType.Remove when manager != null && manager.Position >= 0 && _mainView.OptionsBehavior.AllowDeleteRows != DevExpress.Utils.DefaultBoolean.False:
                    manager.RemoveAt(manager.Position);
                    break;
            }
        }
        public void BeginUpdate() => _mainView?.BeginUpdate();
        public void EndUpdate() => _mainView?.EndUpdate();
        public void ForceInitialize() { }
    }

    public class GridControlEmbeddedNavigator
    {
        public System.Windows.Forms.Padding Margin { get; set; }
        private GridControlEmbeddedNavigatorButtons _buttons;
        public GridControlEmbeddedNavigatorButtons Buttons { get => _buttons ??= new GridControlEmbeddedNavigatorButtons(); set => _buttons = value; }
        public event DevExpress.XtraEditors.NavigatorButtonClickEventHandler ButtonClick;

        /// <summary>Raises ButtonClick for a button; true when a handler handled it (no default action).</summary>
        internal bool RaiseButtonClick(NavigatorButtonType type)
        {
            var e = new DevExpress.XtraEditors.NavigatorButtonClickEventArgs { Button = new DevExpress.XtraEditors.NavigatorButtonBase { ButtonType = type } };
            ButtonClick?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class GridControlEmbeddedNavigatorButtons
    {
        private GridControlEmbeddedNavigatorButtonsRemove _remove;
        public GridControlEmbeddedNavigatorButtonsRemove Remove { get => _remove ??= new GridControlEmbeddedNavigatorButtonsRemove(); set => _remove = value; }
    }

    public class GridControlEmbeddedNavigatorButtonsRemove
    {
        private bool _enabled = true;
        public bool Enabled { get => _enabled; set { _enabled = value; EnabledChanged?.Invoke(this, EventArgs.Empty); } }
        internal event EventHandler EnabledChanged;
    }

    public class GridControlViewCollection : System.Collections.ObjectModel.Collection<DevExpress.XtraGrid.Views.Base.BaseView>
    {
        public void AddRange(DevExpress.XtraGrid.Views.Base.BaseView[] p0) { foreach (var item in p0) Add(item); }
    }

}
