/*
 * Offers the user a choice of price data providers and hands the chosen one, with a name, back to
 * the caller. On load, each of five provider types is created. It joins a one-group list only if
 * it reports itself both available and configurable, and each list item keeps its provider
 * instance in Tag. If none qualifies, a not-found layout with install text and a link replaces the
 * list, and OK is disabled. On OK, the selected provider takes the typed name and is exposed
 * through SelectedDefinition for the caller to read after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls;

internal sealed class NewDataProviderDialog : XtraForm
{
    /// <summary>
    /// Stays null until OK is pressed with an item selected; it is then the same provider instance
    /// held in that item's Tag.
    /// </summary>
    private ConfigurationDefinition selectedDefinition;

    /// <summary>
    /// Owns the image list, so disposing the form releases it.
    /// </summary>
    private IContainer components;
    private ListView listView1;
    private LayoutControl layoutProviderFound;
    private LayoutControlGroup layoutControlGroup1;
    private LayoutControlItem layoutTemplates;
    private EmptySpaceItem emptySpaceItem1;
    private EmptySpaceItem emptySpaceItem3;
    private ImageList imageList1;
    private TextEdit txtName;
    private LayoutControlItem layoutControlItem5;
    private EmptySpaceItem emptySpaceItem4;
    private SimpleSeparator simpleSeparator1;
    private EmptySpaceItem emptySpaceItem5;
    private Button btnOk;
    private Button btnCancel;
    private LayoutControl layoutProviderNotFound;
    private LayoutControlGroup layoutControlGroup2;
    private SimpleLabelItem simpleLabelItem1;
    private SimpleLabelItem simpleLabelItem2;
    private HyperLinkEdit hyperLinkInstallDataProvider;
    private LayoutControlItem layoutControlItem1;

    /// <summary>
    /// The selected ConfigurationDefinition
    /// </summary>
    public ConfigurationDefinition SelectedDefinition => selectedDefinition;

    public NewDataProviderDialog()
    {
        InitializeComponent();

        // The found layout is stretched to the form's width and anchored on all sides so it
        // resizes with the dialog; the not-found layout starts hidden and only the load handler
        // can show it.
        layoutProviderFound.Width = ClientSize.Width;
        layoutProviderFound.Location = new System.Drawing.Point(0, 0);
        layoutProviderFound.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        layoutProviderFound.Visible = true;
        layoutProviderNotFound.Visible = false;
        Icon = Properties.Resources.AppIcon;
    }

    private void NewChartViewDialog_Load(object sender, EventArgs e)
    {
        SecurityChartPopupManager.Instance.CancelTopMost();

        // Every provider item joins this single group, which is registered with the list before
        // any item is added.
        var group = new ListViewGroup("Templates","Templates");

        listView1.View = View.Details;
        listView1.Columns.Add("Name", 180);
        listView1.Columns.Add("Description", 350);
        listView1.Groups.Add(group);
        // At most one item can be selected, and OK reads only SelectedItems[0].
        listView1.MultiSelect = false;

        // add the available data providers

        PriceDataProvider provider;
        ListViewItem item;

        // Each provider block repeats one pattern: create, check IsAvailable and IsConfigurable,
        // and only if both are true add an item with image 0 and the instance in Tag. The order of
        // the blocks sets the order of the list.
        provider = new PELRATRAPriceDataProvider();

        if (provider.IsAvailable() && provider.IsConfigurable())
        {
            item = new ListViewItem("PELRATRA");
            item.ImageIndex = 0;
            item.SubItems.Add("Gets data from PELRATRA");
            item.Group = group;
            item.Tag = provider;
            listView1.Items.Add(item);
        }
        

        provider = new NorgatePriceDataProvider();

        if (provider.IsAvailable() && provider.IsConfigurable())
        {
            item = new ListViewItem("Norgate Data");
            item.ImageIndex = 0;
            item.SubItems.Add("Gets data from Norgate Data");
            item.Group = group;
            item.Tag = provider;
            listView1.Items.Add(item);
        }

        provider = new ASCIIFilesPriceDataProvider();

        if (provider.IsAvailable() && provider.IsConfigurable())
        {
            item = new ListViewItem("ASCII Dated Files");
            item.ImageIndex = 0;
            item.SubItems.Add("Gets comma-separated values from dated files in a single folder");
            item.Group = group;
            item.Tag = provider;
            listView1.Items.Add(item);
        }

        provider = new YahooPriceDataProvider();

        if (provider.IsAvailable() && provider.IsConfigurable())
        {
            item = new ListViewItem("Yahoo! online");
            item.ImageIndex = 0;
            item.SubItems.Add("Gets data from Yahoo! online");
            item.Group = group;
            item.Tag = provider;
            listView1.Items.Add(item);
        }
        


        provider = new MetaStockPriceDataProvider();

        if (provider.IsAvailable() && provider.IsConfigurable())
        {
            item = new ListViewItem("MetaStock Folder");
            item.ImageIndex = 0;
            item.SubItems.Add("Gets data from a MetaStock folder");
            item.Group = group;
            item.Tag = provider;
            listView1.Items.Add(item);
        }

        // With no qualifying provider, the not-found layout moves to the origin at full client
        // width in place of the list, and OK is disabled.
        if (listView1.Items.Count == 0)
        {
            layoutProviderFound.Visible = false;
            layoutProviderNotFound.Width = ClientSize.Width;
            layoutProviderNotFound.Location = new System.Drawing.Point(0, 0);
            layoutProviderNotFound.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            layoutProviderNotFound.Visible = true;
            btnOk.Enabled = false;
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // With nothing selected, SelectedDefinition keeps its previous value (null on first use)
        // yet the result is still OK.
        if (listView1.SelectedItems.Count > 0)
        {
            PriceDataProvider dataProvider = (PriceDataProvider)listView1.SelectedItems[0].Tag;
            // The name is copied as typed, even when empty.
            dataProvider.Name = txtName.Text;
            selectedDefinition = dataProvider;
        }
        // Setting DialogResult before Close lets a ShowDialog caller tell OK from Cancel.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        // Components, and with them the image list, are released only on an explicit Dispose, not
        // from a finalizer.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Both layouts and both buttons are added to the form here; the constructor and load handler
    /// then set which layout shows and where.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(NewDataProviderDialog));
        listView1 = new ListView();
        imageList1 = new ImageList(components);
        layoutProviderFound = new LayoutControl();
        txtName = new TextEdit();
        layoutControlGroup1 = new LayoutControlGroup();
        layoutTemplates = new LayoutControlItem();
        emptySpaceItem1 = new EmptySpaceItem();
        layoutControlItem5 = new LayoutControlItem();
        emptySpaceItem3 = new EmptySpaceItem();
        emptySpaceItem4 = new EmptySpaceItem();
        simpleSeparator1 = new SimpleSeparator();
        emptySpaceItem5 = new EmptySpaceItem();
        btnOk = new Button();
        btnCancel = new Button();
        layoutProviderNotFound = new LayoutControl();
        hyperLinkInstallDataProvider = new HyperLinkEdit();
        layoutControlGroup2 = new LayoutControlGroup();
        simpleLabelItem1 = new SimpleLabelItem();
        simpleLabelItem2 = new SimpleLabelItem();
        layoutControlItem1 = new LayoutControlItem();
        ((ISupportInitialize)layoutProviderFound).BeginInit();
        layoutProviderFound.SuspendLayout();
        ((ISupportInitialize)txtName.Properties).BeginInit();
        ((ISupportInitialize)layoutControlGroup1).BeginInit();
        ((ISupportInitialize)layoutTemplates).BeginInit();
        ((ISupportInitialize)emptySpaceItem1).BeginInit();
        ((ISupportInitialize)layoutControlItem5).BeginInit();
        ((ISupportInitialize)emptySpaceItem3).BeginInit();
        ((ISupportInitialize)emptySpaceItem4).BeginInit();
        ((ISupportInitialize)simpleSeparator1).BeginInit();
        ((ISupportInitialize)emptySpaceItem5).BeginInit();
        ((ISupportInitialize)layoutProviderNotFound).BeginInit();
        layoutProviderNotFound.SuspendLayout();
        ((ISupportInitialize)hyperLinkInstallDataProvider.Properties).BeginInit();
        ((ISupportInitialize)layoutControlGroup2).BeginInit();
        ((ISupportInitialize)simpleLabelItem1).BeginInit();
        ((ISupportInitialize)simpleLabelItem2).BeginInit();
        ((ISupportInitialize)layoutControlItem1).BeginInit();
        SuspendLayout();
        // 
        // listView1
        // 
        listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        listView1.Location = new System.Drawing.Point(1, 1);
        listView1.Name = "listView1";
        listView1.Size = new System.Drawing.Size(230, 234);
        listView1.SmallImageList = imageList1;
        listView1.TabIndex = 0;
        listView1.UseCompatibleStateImageBehavior = false;
        // 
        // imageList1
        // 
        imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
        imageList1.TransparentColor = Color.Transparent;
        imageList1.Images.SetKeyName(0, "DataProviders16x16.png");
        // 
        // layoutProviderFound
        // 
        layoutProviderFound.Controls.Add(txtName);
        layoutProviderFound.Controls.Add(listView1);
        layoutProviderFound.Location = new System.Drawing.Point(0, 0);
        layoutProviderFound.Name = "layoutProviderFound";
        layoutProviderFound.OptionsView.UseSkinIndents = false;
        layoutProviderFound.Root = layoutControlGroup1;
        layoutProviderFound.Size = new System.Drawing.Size(232, 295);
        layoutProviderFound.TabIndex = 6;
        layoutProviderFound.Text = "layoutControl1";
        // 
        // txtName
        // 
        txtName.Location = new System.Drawing.Point(54, 251);
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(123, 20);
        txtName.StyleController = layoutProviderFound;
        txtName.TabIndex = 6;
        // 
        // layoutControlGroup1
        // 
        layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
        layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutTemplates, emptySpaceItem1, layoutControlItem5, emptySpaceItem3, emptySpaceItem4, simpleSeparator1, emptySpaceItem5 });
        layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup1.Name = "Root";
        layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
        layoutControlGroup1.Size = new System.Drawing.Size(232, 295);
        layoutControlGroup1.Text = "Root";
        layoutControlGroup1.TextVisible = false;
        // 
        // layoutTemplates
        // 
        layoutTemplates.Control = listView1;
        layoutTemplates.CustomizationFormText = "Templates";
        layoutTemplates.Location = new System.Drawing.Point(0, 0);
        layoutTemplates.Name = "layoutTemplates";
        layoutTemplates.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutTemplates.Size = new System.Drawing.Size(230, 234);
        layoutTemplates.Text = "Templates";
        layoutTemplates.TextSize = new System.Drawing.Size(0, 0);
        layoutTemplates.TextToControlDistance = 0;
        layoutTemplates.TextVisible = false;
        // 
        // emptySpaceItem1
        // 
        emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        emptySpaceItem1.Location = new System.Drawing.Point(181, 245);
        emptySpaceItem1.Name = "emptySpaceItem1";
        emptySpaceItem1.Size = new System.Drawing.Size(49, 30);
        emptySpaceItem1.Text = "emptySpaceItem1";
        emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // layoutControlItem5
        // 
        layoutControlItem5.Control = txtName;
        layoutControlItem5.CustomizationFormText = "Name";
        layoutControlItem5.Location = new System.Drawing.Point(12, 245);
        layoutControlItem5.Name = "layoutControlItem5";
        layoutControlItem5.Size = new System.Drawing.Size(169, 30);
        layoutControlItem5.Text = "Name:";
        layoutControlItem5.TextSize = new System.Drawing.Size(31, 13);
        layoutControlItem5.TextToControlDistance = 5;
        // 
        // emptySpaceItem3
        // 
        emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
        emptySpaceItem3.Location = new System.Drawing.Point(0, 245);
        emptySpaceItem3.Name = "emptySpaceItem3";
        emptySpaceItem3.Size = new System.Drawing.Size(12, 30);
        emptySpaceItem3.Text = "emptySpaceItem3";
        emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem4
        // 
        emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
        emptySpaceItem4.Location = new System.Drawing.Point(0, 234);
        emptySpaceItem4.Name = "emptySpaceItem4";
        emptySpaceItem4.Size = new System.Drawing.Size(230, 11);
        emptySpaceItem4.Text = "emptySpaceItem4";
        emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
        // 
        // simpleSeparator1
        // 
        simpleSeparator1.CustomizationFormText = "simpleSeparator1";
        simpleSeparator1.Location = new System.Drawing.Point(0, 291);
        simpleSeparator1.Name = "simpleSeparator1";
        simpleSeparator1.Size = new System.Drawing.Size(230, 2);
        simpleSeparator1.Text = "simpleSeparator1";
        // 
        // emptySpaceItem5
        // 
        emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
        emptySpaceItem5.Location = new System.Drawing.Point(0, 275);
        emptySpaceItem5.Name = "emptySpaceItem5";
        emptySpaceItem5.Size = new System.Drawing.Size(230, 16);
        emptySpaceItem5.Text = "emptySpaceItem5";
        emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
        // 
        // btnOk
        // 
        btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOk.Location = new System.Drawing.Point(414, 300);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(75, 23);
        btnOk.TabIndex = 7;
        btnOk.Text = "OK";
        btnOk.UseVisualStyleBackColor = true;
        btnOk.Click += new EventHandler(btnOK_Click);
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.Location = new System.Drawing.Point(500, 300);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 8;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += new EventHandler(btnCancel_Click);
        // 
        // layoutProviderNotFound
        // 
        layoutProviderNotFound.Controls.Add(hyperLinkInstallDataProvider);
        layoutProviderNotFound.Location = new System.Drawing.Point(261, 0);
        layoutProviderNotFound.Name = "layoutProviderNotFound";
        layoutProviderNotFound.OptionsView.UseSkinIndents = false;
        layoutProviderNotFound.Root = layoutControlGroup2;
        layoutProviderNotFound.Size = new System.Drawing.Size(221, 294);
        layoutProviderNotFound.TabIndex = 9;
        layoutProviderNotFound.Text = "layoutControl2";
        // 
        // hyperLinkInstallDataProvider
        // 
        hyperLinkInstallDataProvider.EditValue = "www.vendor.example/documentation/InstallDataProvider.aspx?source=app";
        hyperLinkInstallDataProvider.Location = new System.Drawing.Point(6, 261);
        hyperLinkInstallDataProvider.Name = "hyperLinkInstallDataProvider";
        hyperLinkInstallDataProvider.Properties.Appearance.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        hyperLinkInstallDataProvider.Properties.Appearance.Options.UseFont = true;
        hyperLinkInstallDataProvider.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        hyperLinkInstallDataProvider.Properties.Caption = "Data Provider installation instructions";
        hyperLinkInstallDataProvider.Size = new System.Drawing.Size(209, 27);
        hyperLinkInstallDataProvider.StyleController = layoutProviderNotFound;
        hyperLinkInstallDataProvider.TabIndex = 10;
        // 
        // layoutControlGroup2
        // 
        layoutControlGroup2.CustomizationFormText = "Root";
        layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { simpleLabelItem1, simpleLabelItem2, layoutControlItem1 });
        layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup2.Name = "Root";
        layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
        layoutControlGroup2.Size = new System.Drawing.Size(221, 294);
        layoutControlGroup2.Text = "Root";
        layoutControlGroup2.TextVisible = false;
        // 
        // simpleLabelItem1
        // 
        simpleLabelItem1.AppearanceItemCaption.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
        simpleLabelItem1.AppearanceItemCaption.Options.UseTextOptions = true;
        simpleLabelItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        simpleLabelItem1.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        simpleLabelItem1.CustomizationFormText = "simpleLableItem1";
        simpleLabelItem1.Location = new System.Drawing.Point(0, 0);
        simpleLabelItem1.Name = "simpleLabelItem1";
        simpleLabelItem1.Size = new System.Drawing.Size(219, 33);
        simpleLabelItem1.Text = "Data Provider not found";
        simpleLabelItem1.TextSize = new System.Drawing.Size(201, 23);
        // 
        // simpleLabelItem2
        // 
        simpleLabelItem2.AppearanceItemCaption.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        simpleLabelItem2.AppearanceItemCaption.Options.UseFont = true;
        simpleLabelItem2.AppearanceItemCaption.Options.UseTextOptions = true;
        simpleLabelItem2.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        simpleLabelItem2.ControlAlignment = ContentAlignment.MiddleCenter;
        simpleLabelItem2.CustomizationFormText = "If you have purchased the data plan, you should now install the data provider. Please use the link below to complete the installation.";
        simpleLabelItem2.FillControlToClientArea = false;
        simpleLabelItem2.Location = new System.Drawing.Point(0, 33);
        simpleLabelItem2.MinSize = new System.Drawing.Size(1, 1);
        simpleLabelItem2.Name = "simpleLabelItem2";
        simpleLabelItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 5, 5, 5);
        simpleLabelItem2.Size = new System.Drawing.Size(219, 222);
        simpleLabelItem2.SizeConstraintsType = SizeConstraintsType.Custom;
        simpleLabelItem2.Text = "If you have purchased the data plan, you should now install the data provider. Please use the link below for information on obtaining and installing a data provider.";
        simpleLabelItem2.TextAlignMode = TextAlignModeItem.CustomSize;
        simpleLabelItem2.TextSize = new System.Drawing.Size(200, 13);
        simpleLabelItem2.TrimClientAreaToControl = false;
        // 
        // layoutControlItem1
        // 
        layoutControlItem1.Control = hyperLinkInstallDataProvider;
        layoutControlItem1.CustomizationFormText = "layoutControlItem1";
        layoutControlItem1.Location = new System.Drawing.Point(0, 255);
        layoutControlItem1.Name = "layoutControlItem1";
        layoutControlItem1.Size = new System.Drawing.Size(219, 37);
        layoutControlItem1.Text = "layoutControlItem1";
        layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem1.TextToControlDistance = 0;
        layoutControlItem1.TextVisible = false;
        // 
        // NewDataProviderDialog
        // 
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(587, 335);
        Controls.Add(layoutProviderNotFound);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(layoutProviderFound);
        Name = "NewDataProviderDialog";
        StartPosition = FormStartPosition.CenterParent;
        this.Text = "New Data Provider";
        Load += new EventHandler(NewChartViewDialog_Load);
        ((ISupportInitialize)layoutProviderFound).EndInit();
        layoutProviderFound.ResumeLayout(false);
        ((ISupportInitialize)txtName.Properties).EndInit();
        ((ISupportInitialize)layoutControlGroup1).EndInit();
        ((ISupportInitialize)layoutTemplates).EndInit();
        ((ISupportInitialize)emptySpaceItem1).EndInit();
        ((ISupportInitialize)layoutControlItem5).EndInit();
        ((ISupportInitialize)emptySpaceItem3).EndInit();
        ((ISupportInitialize)emptySpaceItem4).EndInit();
        ((ISupportInitialize)simpleSeparator1).EndInit();
        ((ISupportInitialize)emptySpaceItem5).EndInit();
        ((ISupportInitialize)layoutProviderNotFound).EndInit();
        layoutProviderNotFound.ResumeLayout(false);
        ((ISupportInitialize)hyperLinkInstallDataProvider.Properties).EndInit();
        ((ISupportInitialize)layoutControlGroup2).EndInit();
        ((ISupportInitialize)simpleLabelItem1).EndInit();
        ((ISupportInitialize)simpleLabelItem2).EndInit();
        ((ISupportInitialize)layoutControlItem1).EndInit();
        ResumeLayout(false);
    }
}
