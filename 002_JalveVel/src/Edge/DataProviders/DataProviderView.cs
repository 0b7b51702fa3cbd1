using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Controls;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// The editor of one data provider in the data providers dialog: a captioned group that the
    /// provider's own view fills with its settings. Providers without settings of their own show
    /// their name and description.
    /// </summary>
    internal class DataProviderView : ConfigurationView
    {
        protected GroupControl groupRoot;

        public DataProviderView()
        {
            groupRoot = new GroupControl();
            ((ISupportInitialize)groupRoot).BeginInit();
            SuspendLayout();
            groupRoot.Dock = DockStyle.Fill;
            groupRoot.Name = "groupRoot";
            groupRoot.Text = "Data Provider";
            Controls.Add(groupRoot);
            ((ISupportInitialize)groupRoot).EndInit();
            ResumeLayout(false);
        }

        protected override void CopyDefinitionToControls(ConfigurationDefinition definition)
        {
            if (GetType() == typeof(DataProviderView) && definition != null)
                groupRoot.Text = definition.Name + " - " + definition.Description;
        }
    }
}
