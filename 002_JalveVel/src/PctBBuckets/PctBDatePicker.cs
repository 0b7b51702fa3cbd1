using System;
using DevExpress.XtraEditors;

namespace JalveVel.PctBBuckets
{
    /// <summary>
    /// Asks for the date a %B buckets or migration report shows: a date box with OK and Cancel,
    /// shown as a dialog of its own.
    /// </summary>
    public class PctBDatePicker : XtraUserControl
    {
        public DateEdit dateEdit1;
        private SimpleButton buttonOK;
        private SimpleButton buttonCancel;

        public PctBDatePicker()
        {
            dateEdit1 = new DateEdit { Location = new Point(12, 12), Size = new Size(200, 20), TabIndex = 0 };
            buttonOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(56, 44), Size = new Size(75, 23), TabIndex = 1 };
            buttonCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(137, 44), Size = new Size(75, 23), TabIndex = 2 };
            Controls.Add(dateEdit1);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Size = new Size(224, 79);
        }

        /// <summary>
        /// Shows the picker in a dialog; OK when the user accepts the date.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (var form = new Form
            {
                Text = "Viewing Date",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ClientSize = Size,
                AcceptButton = buttonOK,
                CancelButton = buttonCancel,
            })
            {
                Dock = DockStyle.Fill;
                form.Controls.Add(this);
                DialogResult result = form.ShowDialog();
                form.Controls.Remove(this);
                return result;
            }
        }
    }
}
