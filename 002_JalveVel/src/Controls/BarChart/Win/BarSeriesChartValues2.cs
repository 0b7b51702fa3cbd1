
namespace JalveVel.Controls.BarChart.Win
{
    /// <summary>The values at the chart's cursor, one name and value a row, from a "Name=value;" list.</summary>
    public class BarSeriesChartValues2 : UserControl
    {
        private readonly ListView listView;

        public BarSeriesChartValues2()
        {
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true, BorderStyle = BorderStyle.None };
            listView.Columns.Add("Name", 110);
            listView.Columns.Add("Value", 90, HorizontalAlignment.Right);
            Controls.Add(listView);
        }

        protected override void OnBackColorChanged(System.EventArgs e)
        {
            base.OnBackColorChanged(e);
            listView.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            base.OnForeColorChanged(e);
            listView.ForeColor = ForeColor;
        }

        /// <summary>Shows the pairs of "Name=value;Name=value;" in their order.</summary>
        public void RefreshData(string values)
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (string pair in (values ?? "").Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    listView.Items.Add(new ListViewItem(new[] { pair.Substring(0, eq), pair.Substring(eq + 1) }));
                }
            }
            listView.EndUpdate();
        }
    }
}
