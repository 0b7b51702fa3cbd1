// Stand-in for DevExpress (DevExpress.XtraEditors.Controls): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : DevExpress.Utils.StandInCollection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) => base.AddRange(buttons);
    }
}
