using System;
using System.Data;
using System.IO;
using DevExpress.XtraEditors;
using JalveVel.Controls;
using JalveVel.Properties;

namespace JalveVel.Dialogs
{
    /// <summary>
    /// Edits the user's named date ranges (the PredefinedDates setting the date range pickers
    /// offer): one row a range with its title, description, from and to dates. OK saves the
    /// table; Cancel leaves the setting as it was.
    /// </summary>
    public partial class PredefinedDateEdit : XtraForm
    {
        private readonly DataTable dates;

        public PredefinedDateEdit()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.AppIcon;

            dates = new DateRangeService().PredefinedDates;
        }

        /// <summary>
        /// Bound once the grid is on screen, when its columns are made. The service's table has
        /// the saved ranges plus a row number (ID) the pickers use; the ID is renumbered on every
        /// load, so it is not shown here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dataGridView1.DataSource = dates;
            dataGridView1.Columns["ID"].Visible = false;
        }

        /// <summary>
        /// The ranges as the setting keeps them: DataTable XML of the PredefinedDate rows.
        /// </summary>
        internal static string ToSettingText(DataTable table)
        {
            using (StringWriter sw = new StringWriter())
            {
                table.WriteXml(sw);
                return sw.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            PredefinedDatesSettings.Default.PredefinedDates = ToSettingText(dates);
            PredefinedDatesSettings.Default.Save();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
