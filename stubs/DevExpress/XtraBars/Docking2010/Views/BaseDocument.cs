// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>A document: a control shown as a tab (or, floating, in a form of its own).</summary>
    public class BaseDocument : System.ComponentModel.Component
    {
        private string _caption;

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                if (Tab != null)
                    Tab.Text = value ?? string.Empty;
                if (Form != null)
                    Form.Text = value ?? string.Empty;
            }
        }

        public Control Control { get; set; }
        public int ImageIndex { get; set; }
        /// <summary>The form a floating document shows in (null while docked).</summary>
        public Form Form { get; set; }
        public bool IsFloating => Form != null;

        /// <summary>The tab a docked document shows in.</summary>
        internal TabPage Tab { get; set; }
    }

}
