// Stand-in for DevExpress (DevExpress.XtraGrid): plain Windows Forms in place of the vendor library.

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
            BindTable(Grid, _dataSource, member);
            _mainView?.ApplyColumns();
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

        public const int InvalidRowHandle = int.MinValue + 1;
        public const int NewItemRowHandle = int.MinValue + 2;
        public const int AutoFilterRowHandle = int.MinValue + 3;
        public string DataMember { get; set; }
        private GridControlEmbeddedNavigator _embeddedNavigator;
        public GridControlEmbeddedNavigator EmbeddedNavigator { get => _embeddedNavigator ??= new GridControlEmbeddedNavigator(); set => _embeddedNavigator = value; }
        private DevExpress.XtraEditors.Repository.RepositoryItemCollection _repositoryItems;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); set => _repositoryItems = value; }
        private GridControlViewCollection _viewCollection;
        public GridControlViewCollection ViewCollection { get => _viewCollection ??= new GridControlViewCollection(); set => _viewCollection = value; }
        public bool UseEmbeddedNavigator { get; set; }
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
    }

    public class GridControlEmbeddedNavigatorButtons
    {
        private GridControlEmbeddedNavigatorButtonsRemove _remove;
        public GridControlEmbeddedNavigatorButtonsRemove Remove { get => _remove ??= new GridControlEmbeddedNavigatorButtonsRemove(); set => _remove = value; }
    }

    public class GridControlEmbeddedNavigatorButtonsRemove
    {
        public bool Enabled { get; set; }
    }

    public class GridControlViewCollection : System.Collections.ObjectModel.Collection<DevExpress.XtraGrid.Views.Base.BaseView>
    {
        public void AddRange(DevExpress.XtraGrid.Views.Base.BaseView[] p0) { foreach (var item in p0) Add(item); }
    }

}
