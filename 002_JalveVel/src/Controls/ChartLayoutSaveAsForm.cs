namespace JalveVel.Controls
{
    /// <summary>Asks for the name to save a chart layout or chart arrangement under and, for a layout, an optional fixed symbol.</summary>
    internal partial class ChartLayoutSaveAsForm : Form
    {
        public ChartLayoutSaveAsForm()
        {
            InitializeComponent();
        }

        /// <summary>The window's caption.</summary>
        public string Title
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>The line above the name box.</summary>
        public string Message
        {
            get => lblMessage.Text;
            set => lblMessage.Text = value;
        }

        /// <summary>Whether the symbol box is shown (layouts may fix a symbol; arrangements don't).</summary>
        public bool ShowSymbolField
        {
            get => txtSymbol.Visible;
            set
            {
                txtSymbol.Visible = value;
                lblSymbol.Visible = value;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtName.Text.Trim().Length > 0;
        }
    }
}
