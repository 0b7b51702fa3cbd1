// Stand-in for DevExpress (DevExpress.XtraEditors.Controls): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Controls
{
    public class BaseContainerValidateEditorEventArgs : System.ComponentModel.CancelEventArgs
    {
        public BaseContainerValidateEditorEventArgs() { }
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// Value here and in QueryResultValueEventArgs is a string, where DevExpress uses object.
    /// </summary>
    public class CloseUpEventArgs : EventArgs
    {
        public string Value { get; set; }
        public bool AcceptValue { get; set; }
    }

    public class ClosedEventArgs : EventArgs
    {

    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class QueryDisplayTextEventArgs : EventArgs
    {
        public string DisplayText { get; set; }
    }

    public class QueryResultValueEventArgs : EventArgs
    {
        public string Value { get; set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

}
