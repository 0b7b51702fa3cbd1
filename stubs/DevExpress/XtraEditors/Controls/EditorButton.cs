// Stand-in for DevExpress (DevExpress.XtraEditors.Controls): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A button shown at the right of a button editor.</summary>
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string toolTip) { Kind = kind; ToolTip = toolTip; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }

        /// <summary>The text the stand-in shows on the button.</summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                    return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Delete: return "X";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    default: return "\u25BE";
                }
            }
        }
    }
}
