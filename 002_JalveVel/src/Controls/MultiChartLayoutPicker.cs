/*
 * Lists every arrangement that MultiChartArrangementLibrary returns, by name and category, and
 * turns the selected row into a LoadLayout request carrying those two texts. OK loads the
 * selection and then closes, Load only loads, and Cancel only closes. The constructor leaves the
 * list empty, so LoadLayoutsFromFileSystem must be called to fill or refresh it.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace JalveVel.Controls
{
    /// <summary>
    /// The list of saved multi-chart arrangements (the user's and the program's) shown in the
    /// charts' menu: double-clicking or Load asks for one to be loaded, OK and Cancel close it.
    /// </summary>
    public class MultiChartLayoutPicker : UserControl
    {
        private readonly ListView listView;
        private readonly Button btnLoad;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public MultiChartLayoutPicker()
        {
            // Single selection with HideSelection off keeps the chosen row highlighted while focus
            // moves to a button.
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            listView.Columns.Add("Name", 200);
            listView.Columns.Add("Category", 160);
            listView.DoubleClick += (s, e) => raiseLoadLayout();
            // Right-to-left flow puts Cancel, the first button added, at the right edge, so the
            // row reads Load, OK, Cancel.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            btnCancel = new Button { Text = "Cancel" };
            btnOK = new Button { Text = "OK" };
            btnLoad = new Button { Text = "Load" };
            btnCancel.Click += (s, e) => Cancel?.Invoke(this, EventArgs.Empty);
            btnOK.Click += (s, e) =>
            {
                // The load request goes out before OK, so handlers see the choice before the
                // picker closes; with no row selected only OK is raised.
                raiseLoadLayout();
                OK?.Invoke(this, EventArgs.Empty);
            };
            btnLoad.Click += (s, e) => raiseLoadLayout();
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnLoad });
            Controls.Add(listView);
            Controls.Add(buttons);
            Size = new Size(380, 260);
        }

        internal event EventHandler<LoadLayoutEventArgs> LoadLayout;
        public event EventHandler<EventArgs> Cancel;
        public event EventHandler<EventArgs> OK;

        /// <summary>Lists the arrangements saved in the arrangement files again.</summary>
        public void LoadLayoutsFromFileSystem()
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (XElement arrangement in MultiChartArrangementLibrary.GetAllArrangements())
            {
                // Missing attributes become empty strings, so every row has the two subitems that
                // raiseLoadLayout reads by index.
                string name = (string)arrangement.Attribute("Name") ?? "";
                string category = (string)arrangement.Attribute("Category") ?? "";
                listView.Items.Add(new ListViewItem(new[] { name, category }));
            }
            listView.EndUpdate();
        }

        private void raiseLoadLayout()
        {
            // With no row selected nothing is raised, so a double-click on empty space loads
            // nothing.
            ListViewItem item = listView.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
            if (item != null)
            {
                // An empty category is what GetChartArrangement treats as matching any category.
                LoadLayout?.Invoke(this, new LoadLayoutEventArgs { Name = item.SubItems[0].Text, Category = item.SubItems[1].Text });
            }
        }
    }
}
