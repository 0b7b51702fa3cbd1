using System;
using DevExpress.XtraEditors;

namespace JalveVel.Core
{
    /// <summary>
    /// A message box with a heading (Title), the message and a smaller note under it, and OK and
    /// Cancel buttons: ShowDialog gives OK when the user goes ahead.
    /// </summary>
    public partial class MessageBoxForm : XtraForm
    {
        public MessageBoxForm()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.AppIcon;
        }

        /// <summary>
        /// The heading, also the window's caption.
        /// </summary>
        public string Title
        {
            get { return labelTitle.Text; }
            set
            {
                labelTitle.Text = value;
                this.Text = value;
            }
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        public string Note
        {
            get { return labelNote.Text; }
            set { labelNote.Text = value; }
        }
    }
}
