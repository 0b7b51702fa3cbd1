// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocument : System.ComponentModel.Component
    {
        public string Caption { get; set; }
        public object Control { get; set; }
        public int ImageIndex { get; set; }
        public Form Form { get; set; }
    }

}
