// Stand-in for DevExpress (DevExpress.XtraGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl
    {
        public GridControl() { }
        public string DataMember { get; set; }
        private GridControlEmbeddedNavigator _embeddedNavigator;
        public GridControlEmbeddedNavigator EmbeddedNavigator { get => _embeddedNavigator ??= new GridControlEmbeddedNavigator(); set => _embeddedNavigator = value; }
        public DevExpress.XtraGrid.Views.Grid.GridView MainView { get; set; }
        private DevExpress.XtraEditors.Repository.RepositoryItemCollection _repositoryItems;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); set => _repositoryItems = value; }
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        private GridControlViewCollection _viewCollection;
        public GridControlViewCollection ViewCollection { get => _viewCollection ??= new GridControlViewCollection(); set => _viewCollection = value; }
        public object DataSource { get; set; }
        public object GetViewAt(object p0) => default;
        public static int InvalidRowHandle { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public static object NewItemRowHandle { get; set; }
        public static object AutoFilterRowHandle { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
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
