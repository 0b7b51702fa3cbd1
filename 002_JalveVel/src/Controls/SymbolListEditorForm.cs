/*
 * A dialog that shows a symbol list's name, price provider and symbols as editable text, then
 * writes the edits back to a list file on OK. Setting SymbolList fills the controls, so the state
 * passed with it is stored first. readSymbols turns the text back into entries, keeping each known
 * symbol's Use flag. On OK the list is saved in place or under a new file name; a failed check
 * keeps the dialog open, and any close other than OK leaves SymbolList null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls
{
    /// <summary>
    /// Makes or edits a user symbol list: its name, the provider of its prices and its symbols,
    /// one a line as "SYMBOL" or "SYMBOL,Name". OK saves the list; SymbolList is then the saved
    /// list, and null after Cancel.
    /// </summary>
    internal class SymbolListEditorForm : Form
    {
        SymbolList symbolList;
        /// <summary>
        /// Picks only the window title; a list set through the property alone is titled New.
        /// </summary>
        DialogState state = DialogState.New;

        TextBox textName;
        ComboBox comboProvider;
        TextBox textSymbols;
        Button btnOk;
        Button btnCancel;

        public SymbolListEditorForm()
        {
            InitializeComponent();
        }

        public SymbolListEditorForm(SymbolList symbolList, DialogState state) : this()
        {
            this.state = state;
            SymbolList = symbolList;
        }

        public SymbolList SymbolList
        {
            get => symbolList;
            set
            {
                symbolList = value;
                listToControls();
            }
        }

        void listToControls()
        {
            if (symbolList == null)
                return;
            Text = state == DialogState.Edit ? "Edit Symbol List" : "New Symbol List";
            textName.Text = symbolList.DisplayName;
            comboProvider.Items.Clear();
            comboProvider.Items.Add(Providers.DefaultProviderName);
            foreach (PriceDataProvider p in Providers.GetSelectableProviders())
                comboProvider.Items.Add(p.Name);
            // An empty stored provider means the default; a stored provider missing from the
            // selectable ones is appended so it still shows selected.
            string provider = string.IsNullOrEmpty(symbolList.Metadata.PriceDataProviderGlobalName) ? Providers.DefaultProviderName : symbolList.Metadata.PriceDataProviderGlobalName;
            if (!comboProvider.Items.Contains(provider))
                comboProvider.Items.Add(provider);
            comboProvider.SelectedItem = provider;
            comboProvider.Enabled = symbolList.CanChangeDataProvider;
            textSymbols.Lines = symbolList.GetSymbols().Select(s => string.IsNullOrEmpty(s.Name) ? s.Symbol : s.Symbol + "," + s.Name).ToArray();
            // System lists keep their name and symbols fixed, while the provider follows
            // CanChangeDataProvider.
            textName.ReadOnly = textSymbols.ReadOnly = symbolList.IsSystemList;
        }

        List<SymbolInfo> readSymbols()
        {
            // Each symbol's earlier Use flag is looked up here; symbols new to the list get Use
            // true.
            Dictionary<string, SymbolInfo> old = symbolList.SymbolInfoLookup;
            List<SymbolInfo> result = new List<SymbolInfo>();
            foreach (string raw in textSymbols.Lines)
            {
                string line = raw.Trim();
                if (line.Length == 0)
                    continue;
                // Split at the first comma or tab: " msft, Microsoft Corp " gives MSFT and
                // "Microsoft Corp", and "AAPL," gives AAPL with a null name. Blank lines are
                // skipped and repeated symbols stay separate entries.
                int comma = line.IndexOfAny(new[] { ',', '\t' });
                string symbol = (comma < 0 ? line : line.Substring(0, comma)).Trim().ToUpperInvariant();
                string name = comma < 0 ? null : line.Substring(comma + 1).Trim();
                bool use = !old.TryGetValue(symbol, out SymbolInfo before) || before.Use;
                result.Add(new SymbolInfo(symbol, string.IsNullOrEmpty(name) ? null : name, use));
            }
            return result;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            string name = textName.Text.Trim();
            // The name becomes the file name below, so it must be non-empty and free of characters
            // file names cannot hold.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("Please enter a name that can be used as a file name.", "Symbol List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // btnOk's own DialogResult of OK would close the form; None keeps it open.
                DialogResult = DialogResult.None;
                return;
            }

            try
            {
                string provider = comboProvider.SelectedItem as string;
                // A list that is not file-backed is replaced by a new user list file made from the
                // name.
                FileSystemSymbolList list = symbolList as FileSystemSymbolList
                                            ?? new FileSystemSymbolList(null, SymbolListManager.GetUserListFilename(name), false);
                list.SetSymbols(readSymbols());
                // The default entry is stored as null, which listToControls reads back as the
                // default.
                list.Metadata.PriceDataProviderGlobalName = provider == Providers.DefaultProviderName ? null : provider;
                list.Metadata.AllowDataUpdates = symbolList.Metadata.AllowDataUpdates;

                // Same folder and extension, new name: a list in Lists\Tech.txt named Growth maps
                // to Lists\Growth.txt. The case-insensitive compare sends a change of case alone
                // through Save.
                string filename = Path.Combine(Path.GetDirectoryName(list.Filename), name + Path.GetExtension(list.Filename));
                if (!string.Equals(filename, list.Filename, StringComparison.OrdinalIgnoreCase))
                {
                    if (File.Exists(filename))
                    {
                        MessageBox.Show("A symbol list of that name already exists.", "Symbol List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        DialogResult = DialogResult.None;
                        return;
                    }
                    list.SaveAs(filename);
                }
                else
                {
                    list.Save();
                }
                // Only from here does SymbolList return the saved list.
                symbolList = list;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Symbol List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                symbolList = null;
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            textName = new TextBox();
            comboProvider = new ComboBox();
            textSymbols = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            Label labelName = new Label();
            Label labelProvider = new Label();
            Label labelSymbols = new Label();
            SuspendLayout();

            labelName.Text = "Name:";
            labelName.Location = new Point(12, 15);
            labelName.AutoSize = true;
            textName.Location = new Point(100, 12);
            textName.Size = new Size(320, 20);
            textName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            labelProvider.Text = "Data Provider:";
            labelProvider.Location = new Point(12, 43);
            labelProvider.AutoSize = true;
            comboProvider.Location = new Point(100, 40);
            comboProvider.Size = new Size(320, 21);
            comboProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            comboProvider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            labelSymbols.Text = "Symbols (one a line, SYMBOL or SYMBOL,Name):";
            labelSymbols.Location = new Point(12, 72);
            labelSymbols.AutoSize = true;
            textSymbols.Location = new Point(12, 92);
            textSymbols.Size = new Size(408, 280);
            textSymbols.Multiline = true;
            textSymbols.ScrollBars = ScrollBars.Both;
            textSymbols.WordWrap = false;
            textSymbols.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnOk.Text = "OK";
            btnOk.Location = new Point(264, 384);
            btnOk.Size = new Size(75, 23);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Click += btnOk_Click;

            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(345, 384);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(432, 419);
            Controls.AddRange(new Control[] { labelName, textName, labelProvider, comboProvider, labelSymbols, textSymbols, btnOk, btnCancel });
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "SymbolListEditorForm";
            Text = "Symbol List";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
