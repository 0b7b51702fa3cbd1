using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace JalveVel.Controls
{
    /// <summary>
    /// A group box whose caption is a check box: the contents are enabled only while it is
    /// checked.
    /// </summary>
    internal class CheckGroupBox : GroupControl
    {
        private readonly CheckBox checkBox = new CheckBox { AutoSize = true, BackColor = Color.Transparent };

        public event EventHandler CheckedChanged;

        public CheckGroupBox()
        {
            checkBox.CheckedChanged += (s, e) =>
            {
                updateContents();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            base.Controls.Add(checkBox);
            placeCheckBox();
        }

        /// <summary>
        /// Where the check box sits in the caption: Right puts it after the caption, at the right.
        /// </summary>
        public Locations CaptionLocation { get; set; } = Locations.Default;

        public string CheckBoxText
        {
            get { return checkBox.Text; }
            set { checkBox.Text = value; placeCheckBox(); }
        }

        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; updateContents(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != checkBox)
            {
                e.Control.Enabled = checkBox.Checked;
                checkBox.BringToFront();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            placeCheckBox();
        }

        private void placeCheckBox()
        {
            int x = CaptionLocation == Locations.Right ? Math.Max(4, Width - checkBox.PreferredSize.Width - 6) : 6;
            checkBox.Location = new Point(x, 1);
        }

        private void updateContents()
        {
            foreach (Control c in Controls)
            {
                if (c != checkBox)
                    c.Enabled = checkBox.Checked;
            }
        }
    }
}
