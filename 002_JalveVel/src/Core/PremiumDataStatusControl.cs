using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using JalveVel.Licensing;

namespace JalveVel.Core
{
    /// <summary>
    /// A small ribbon control telling whether premium data can be fetched under the licence in
    /// force; hosted in the ribbon item set as its Owner.
    /// </summary>
    public class PremiumDataStatusControl : XtraUserControl
    {
        private readonly LabelControl labelStatus;

        public PremiumDataStatusControl()
        {
            labelStatus = new LabelControl();
            labelStatus.Dock = DockStyle.Fill;
            labelStatus.Name = "labelStatus";
            Controls.Add(labelStatus);
            Name = "PremiumDataStatusControl";
            Size = new Size(160, 20);
            UpdateStatus();
        }

        /// <summary>
        /// The ribbon item the control sits in.
        /// </summary>
        public BarEditItem Owner { get; set; }

        /// <summary>
        /// Shows the premium data status of the licence now in force.
        /// </summary>
        public void UpdateStatus()
        {
            labelStatus.Text = Licenser.AllowFetchPremiumData ? "Premium data: active" : "Premium data: not subscribed";
        }
    }
}
