// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    /// <summary>The tip of one object under the mouse: the object (to tell tips apart) and the text.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public ToolTipControlInfo(object @object, string text, string title) : this(@object, text) { Title = title; }
        public ToolTipControlInfo(object @object, string text, string title, ToolTipIconType iconType) : this(@object, text, title) { IconType = iconType; }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        internal Control Control { get; set; }
    }
}
