// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public DevExpress.XtraGrid.Views.Grid.GridView PopupView { get; set; }
        private DevExpress.XtraGrid.Views.Grid.GridView _view;
        public DevExpress.XtraGrid.Views.Grid.GridView View { get => _view ??= withPopupGrid(new DevExpress.XtraGrid.Views.Grid.GridView()); set => _view = withPopupGrid(value); }

        /// <summary>The popup grid the view is shown in, which the editor makes for its view.</summary>
        private static DevExpress.XtraGrid.Views.Grid.GridView withPopupGrid(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (view != null && view.GridControl == null)
                view.GridControl = new DevExpress.XtraGrid.GridControl();
            return view;
        }
        public Size PopupFormSize { get; set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        private RepositoryItemCollection _repositoryItems;
        public RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new RepositoryItemCollection(); set => _repositoryItems = value; }
        public DevExpress.XtraEditors.Controls.TextEditStyles TextEditStyle { get; set; }
        public int PopupFormWidth { get; set; }
        public RepositoryItemGridLookUpEdit() { }
        public event System.ComponentModel.CancelEventHandler QueryPopUp;
        public object BestFitMode { get; set; }
        public object PopupFilterMode { get; set; }
    }

}
