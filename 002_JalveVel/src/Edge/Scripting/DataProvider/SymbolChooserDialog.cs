/*
 * Modal dialog that asks for a symbol and a data provider. On OK the typed text is parsed; a
 * provider named inside the text, other than Default, overrides the lookup's selection whenever
 * DataManager is read. Otherwise the provider chosen in the lookup is used.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using JalveVel.Controls;
using JalveVel.DataProviders;
using JalveVel.Properties;

namespace JalveVel.Edge.Scripting.DataProvider;

internal sealed class SymbolChooserDialog : XtraForm
{
    private string selectedSymbol;

    /// <summary>
    /// Set only by btnOK_Click; null means the lookup's selection decides the provider.
    /// </summary>
    string overrideDataProviderName;

    DataManagerBase dataManager;

    private System.ComponentModel.IContainer components;
    private LayoutControl layoutControl1;
    private LayoutControlGroup layoutControlGroup1;
    private SimpleButton btnCancel;
    private SimpleButton btnOK;
    private TextEdit textEdit1;
    private LayoutControlItem layoutControlItem1;
    private LayoutControlItem layoutControlItem2;
    private LayoutControlItem layoutControlItem3;
    private EmptySpaceItem emptySpaceItem1;
    private DataProviderGridLookupEdit dataProviderGridLookupEdit1;
    private LayoutControlItem layoutControlItem5;
    private EmptySpaceItem emptySpaceItem2;

    public SymbolChooserDialog()
    {
        InitializeComponent();
        Icon = Resources.AppIcon;
    }

    public string SelectedSymbol
    {
        get { return selectedSymbol; }
        set { selectedSymbol = value; }
    }

    public string DataProviderName => dataProviderGridLookupEdit1.EditValue;

    public DataManagerBase DataManager
    {
        get
        {
            // The override wins, so text that names a provider selects it even when the lookup
            // shows a different one.
            string dataProviderName = overrideDataProviderName ?? DataProviderName;

            return DataManagerFactory.Instance.GetDataManagerForDataProviderName(dataProviderName);
        }
        set
        {
            dataManager = value;

            dataProviderGridLookupEdit1.EditValue = DataManagerFactory.Instance.GetDataProviderNameForDataManager(dataManager);
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        SecurityChartPopupManager.Instance.CancelTopMost();

        // The symbol set before showing is copied into the text box; Cancel leaves SelectedSymbol
        // at that value because only OK rewrites it.
        textEdit1.EditValue = selectedSymbol;

        textEdit1.Focus();
    }

    void btnOK_Click(object sender, EventArgs e)
    {
        string readSymbol = textEdit1.Text;

        if (SymbolParser.TryParseSymbol(readSymbol, out string symbol, out string dataProviderName)
            &&
            !string.Equals("Default", dataProviderName, StringComparison.OrdinalIgnoreCase)
            )
        {
            selectedSymbol = symbol;
            overrideDataProviderName = dataProviderName;
        }
        else
        {
            // Unparseable text, or text whose provider is Default in any letter case, is kept
            // whole as typed, and any earlier override is cleared.
            selectedSymbol = readSymbol;
            overrideDataProviderName = null;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        layoutControl1 = new LayoutControl();
        dataProviderGridLookupEdit1 = new DataProviderGridLookupEdit();
        btnCancel = new SimpleButton();
        btnOK = new SimpleButton();
        textEdit1 = new TextEdit();
        layoutControlGroup1 = new LayoutControlGroup();
        layoutControlItem1 = new LayoutControlItem();
        layoutControlItem2 = new LayoutControlItem();
        layoutControlItem3 = new LayoutControlItem();
        layoutControlItem5 = new LayoutControlItem();
        emptySpaceItem1 = new EmptySpaceItem();
        emptySpaceItem2 = new EmptySpaceItem();
        ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
        layoutControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
        SuspendLayout();
        // 
        // layoutControl1
        // 
        layoutControl1.Controls.Add(dataProviderGridLookupEdit1);
        layoutControl1.Controls.Add(btnCancel);
        layoutControl1.Controls.Add(btnOK);
        layoutControl1.Controls.Add(textEdit1);
        layoutControl1.Dock = DockStyle.Fill;
        layoutControl1.Location = new System.Drawing.Point(0, 0);
        layoutControl1.Name = "layoutControl1";
        layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3327, 418, 650, 400);
        layoutControl1.OptionsView.UseSkinIndents = false;
        layoutControl1.Root = layoutControlGroup1;
        layoutControl1.Size = new System.Drawing.Size(425, 179);
        layoutControl1.TabIndex = 0;
        layoutControl1.Text = "layoutControl1";
        // 
        // dataProviderGridLookupEdit1
        // 
        dataProviderGridLookupEdit1.EditValue = null;
        dataProviderGridLookupEdit1.Location = new System.Drawing.Point(76, 66);
        dataProviderGridLookupEdit1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        dataProviderGridLookupEdit1.Name = "dataProviderGridLookupEdit1";
        dataProviderGridLookupEdit1.Size = new System.Drawing.Size(343, 28);
        dataProviderGridLookupEdit1.TabIndex = 2;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(311, 151);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(108, 22);
        btnCancel.StyleController = layoutControl1;
        btnCancel.TabIndex = 4;
        btnCancel.Text = "Cancel";
        // 
        // btnOK
        // 
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Location = new System.Drawing.Point(194, 151);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(107, 22);
        btnOK.StyleController = layoutControl1;
        btnOK.TabIndex = 3;
        btnOK.Text = "OK";
        btnOK.Click += btnOK_Click;
        // 
        // textEdit1
        // 
        textEdit1.Location = new System.Drawing.Point(76, 21);
        textEdit1.Name = "textEdit1";
        textEdit1.Size = new System.Drawing.Size(343, 20);
        textEdit1.StyleController = layoutControl1;
        textEdit1.TabIndex = 1;
        // 
        // layoutControlGroup1
        // 
        layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
        layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem5, emptySpaceItem1, emptySpaceItem2 });
        layoutControlGroup1.Name = "Root";
        layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
        layoutControlGroup1.Size = new System.Drawing.Size(425, 179);
        layoutControlGroup1.TextVisible = false;
        // 
        // layoutControlItem1
        // 
        layoutControlItem1.Control = textEdit1;
        layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        layoutControlItem1.CustomizationFormText = "Symbol:";
        layoutControlItem1.FillControlToClientArea = false;
        layoutControlItem1.Location = new System.Drawing.Point(0, 0);
        layoutControlItem1.Name = "layoutControlItem1";
        layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 20, 20);
        layoutControlItem1.Size = new System.Drawing.Size(423, 60);
        layoutControlItem1.Text = "Symbol:";
        layoutControlItem1.TextSize = new System.Drawing.Size(65, 13);
        // 
        // layoutControlItem2
        // 
        layoutControlItem2.Control = btnOK;
        layoutControlItem2.CustomizationFormText = "layoutControlItem2";
        layoutControlItem2.Location = new System.Drawing.Point(188, 145);
        layoutControlItem2.Name = "layoutControlItem2";
        layoutControlItem2.Size = new System.Drawing.Size(117, 32);
        layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem2.TextVisible = false;
        // 
        // layoutControlItem3
        // 
        layoutControlItem3.Control = btnCancel;
        layoutControlItem3.CustomizationFormText = "layoutControlItem3";
        layoutControlItem3.Location = new System.Drawing.Point(305, 145);
        layoutControlItem3.Name = "layoutControlItem3";
        layoutControlItem3.Size = new System.Drawing.Size(118, 32);
        layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem3.TextVisible = false;
        // 
        // layoutControlItem5
        // 
        layoutControlItem5.Control = dataProviderGridLookupEdit1;
        layoutControlItem5.Location = new System.Drawing.Point(0, 60);
        layoutControlItem5.Name = "layoutControlItem5";
        layoutControlItem5.Size = new System.Drawing.Size(423, 38);
        layoutControlItem5.Text = "Data Provider";
        layoutControlItem5.TextSize = new System.Drawing.Size(65, 13);
        // 
        // emptySpaceItem1
        // 
        emptySpaceItem1.AllowHotTrack = false;
        emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        emptySpaceItem1.Location = new System.Drawing.Point(0, 98);
        emptySpaceItem1.Name = "emptySpaceItem1";
        emptySpaceItem1.Size = new System.Drawing.Size(423, 47);
        emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem2
        // 
        emptySpaceItem2.AllowHotTrack = false;
        emptySpaceItem2.Location = new System.Drawing.Point(0, 145);
        emptySpaceItem2.Name = "emptySpaceItem2";
        emptySpaceItem2.Size = new System.Drawing.Size(188, 32);
        emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
        // 
        // SymbolChooserDialog
        // 
        AcceptButton = btnOK;
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(425, 179);
        Controls.Add(layoutControl1);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SymbolChooser";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Choose Symbol";
        ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
        layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
        ResumeLayout(false);
    }
}
