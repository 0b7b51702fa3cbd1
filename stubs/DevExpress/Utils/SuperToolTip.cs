// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    /// <summary>A tool tip of several items (title, text lines, separators); the stand-in shows them as lines of text.</summary>
    public class SuperToolTip
    {
        public SuperToolTip() { }
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The items as lines of text.</summary>
        public string GetText()
        {
            List<string> lines = new List<string>();
            foreach (BaseToolTipItem item in Items)
            {
                if (item is ToolTipItem textItem)
                    lines.Add(textItem.Text ?? string.Empty);
                else if (item is ToolTipSeparatorItem)
                    lines.Add(string.Empty);
            }
            return string.Join(Environment.NewLine, lines);
        }
    }
}
