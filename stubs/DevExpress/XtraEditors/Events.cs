// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class NavigatorButtonClickEventArgs : EventArgs
    {
        private NavigatorButtonBase _button;
        public NavigatorButtonBase Button { get => _button ??= new NavigatorButtonBase(); set => _button = value; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

}
