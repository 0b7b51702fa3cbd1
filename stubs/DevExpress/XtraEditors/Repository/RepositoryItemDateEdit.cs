// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private RepositoryItemDateEditCalendarTimeProperties _calendarTimeProperties;
        public RepositoryItemDateEditCalendarTimeProperties CalendarTimeProperties { get => _calendarTimeProperties ??= new RepositoryItemDateEditCalendarTimeProperties(); set => _calendarTimeProperties = value; }
        private RepositoryItemDateEditVistaTimeProperties _vistaTimeProperties;
        public RepositoryItemDateEditVistaTimeProperties VistaTimeProperties { get => _vistaTimeProperties ??= new RepositoryItemDateEditVistaTimeProperties(); set => _vistaTimeProperties = value; }
        private DateTime _minValue, _maxValue;
        public DateTime MinValue { get => _minValue; set { _minValue = value; OnPropertiesChanged(); } }
        public DateTime MaxValue { get => _maxValue; set { _maxValue = value; OnPropertiesChanged(); } }
        public RepositoryItemDateEdit() { }
    }

    public class RepositoryItemDateEditCalendarTimeProperties : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private DevExpress.XtraEditors.Controls.EditorButtonCollection _buttons;
        public DevExpress.XtraEditors.Controls.EditorButtonCollection Buttons { get => _buttons ??= new DevExpress.XtraEditors.Controls.EditorButtonCollection(); set => _buttons = value; }
    }

    public class RepositoryItemDateEditVistaTimeProperties : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private DevExpress.XtraEditors.Controls.EditorButtonCollection _buttons;
        public DevExpress.XtraEditors.Controls.EditorButtonCollection Buttons { get => _buttons ??= new DevExpress.XtraEditors.Controls.EditorButtonCollection(); set => _buttons = value; }
    }

}
