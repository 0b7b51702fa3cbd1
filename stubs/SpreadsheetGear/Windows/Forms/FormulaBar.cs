// Stand-in for SpreadsheetGear.Windows.Forms.FormulaBar: shows the active cell's address and formula of a WorkbookView and enters edits into it.
using System.Drawing;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class FormulaBar : UserControl
    {
        private readonly Label address = new Label();
        private readonly TextBox formula = new TextBox();
        private WorkbookView view;
        private IRange cell;

        public FormulaBar()
        {
            address.Dock = DockStyle.Left;
            address.Width = 80;
            address.TextAlign = ContentAlignment.MiddleLeft;
            address.BorderStyle = BorderStyle.FixedSingle;
            formula.Dock = DockStyle.Fill;
            formula.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && view != null && cell != null)
                {
                    view.SetCellText(cell, formula.Text);
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.Escape) ShowCell(cell);
            };
            Controls.Add(formula);
            Controls.Add(address);
            Height = 22;
        }

        internal void Attach(WorkbookView view)
        {
            this.view = view;
            ShowCell(view?.ActiveCell);
        }

        internal void ShowCell(IRange cell)
        {
            this.cell = cell;
            address.Text = cell?.GetAddress(false, false) ?? "";
            formula.Text = cell?.Formula ?? "";
        }
    }
}
