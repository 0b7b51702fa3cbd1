// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Layout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutViewCard : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public LayoutViewCard() { }
        public string CustomizationFormText { get; set; }
        public bool GroupBordersVisible { get; set; }
        public object HeaderButtonsLocation { get; set; }
        private LayoutViewCardItems _items;
        public LayoutViewCardItems Items { get => _items ??= new LayoutViewCardItems(); set => _items = value; }
        public string Name { get; set; }
        private LayoutViewCardOptionsItemText _optionsItemText;
        public LayoutViewCardOptionsItemText OptionsItemText { get => _optionsItemText ??= new LayoutViewCardOptionsItemText(); set => _optionsItemText = value; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        public string Text { get; set; }
        public object TextLocation { get; set; }
    }

    public class LayoutViewCardItems : System.Collections.ObjectModel.Collection<DevExpress.XtraLayout.BaseLayoutItem>
    {
        /// <summary>
        /// Items is a plain collection here, so adding an item leaves its Parent unset, unlike
        /// DevExpress, which ties each added item to its card.
        /// </summary>
        public void AddRange(DevExpress.XtraLayout.BaseLayoutItem[] p0) { foreach (var item in p0) Add(item); }
    }

    public class LayoutViewCardOptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

}
