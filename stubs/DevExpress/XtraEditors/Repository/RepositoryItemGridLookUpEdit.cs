// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public DevExpress.XtraGrid.Views.Grid.GridView PopupView { get; set; }
        private DevExpress.XtraGrid.Views.Grid.GridView _view;
        public DevExpress.XtraGrid.Views.Grid.GridView View { get => _view ??= new DevExpress.XtraGrid.Views.Grid.GridView(); set => _view = value; }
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
