/*
 * Shows a dialog reporting which requested symbols and dates a snapshot lacks, and lets the user
 * pick how to go on. The report-taking constructor copies the report's snapshot and filter date
 * ranges into read-only date editors. It then builds a one-column table of missing symbols and
 * binds it to the grid. OnLoad enables the symbol and date tabs from the report's flags. The OK
 * and Cancel buttons close the form through DialogResult, and the caller reads the two internal
 * radio-style check edits to learn the chosen option.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;

namespace JalveVel.Controls;

/// <summary>
/// Form that reports on differences between the data items requested in the
/// analysis criteria and the items present in a db snapshot.
/// </summary>
internal class MissingItemsForm : XtraForm
{
    /// <summary>
    /// Instance that holds information about the selected snapshot and Criteria filter items.
    /// </summary>
    private SnapshotMissingItemsReport report;

    /// <summary>
    /// Table containting missing data symbols to display in the form.
    /// </summary>
    private DataTable symbolData;

    private IContainer components;
    private SimpleButton simpleButton1;
    private SimpleButton simpleButton2;
    private GridControl gridControl1;
    private GridView gridView1;
    private XtraTabControl xtraTabControl1;
    private XtraTabPage xtraTabPage1;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private LabelControl labelControl1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private XtraTabPage xtraTabPage2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    private DevExpress.XtraLayout.LayoutControl layoutControl2;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
    /// <summary>
    /// Internal so the caller can read the choice after the dialog closes; it shares
    /// RadioGroupIndex 1 with checkEditCreate, so checking one clears the other, and it starts
    /// checked.
    /// </summary>
    internal CheckEdit checkEditContinue;
    internal CheckEdit checkEditCreate;
    private XtraTabPage xtraTabPage3;
    private DevExpress.XtraLayout.LayoutControl layoutControl3;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
    private DateEdit dateSnapEarliest;
    private DateEdit dateFilterFrom;
    private DateEdit dateSnapLatest;
    private DateEdit dateFilterTo;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

    /// <summary>
    /// Builds the controls only; no report is stored and no grid data is bound.
    /// </summary>
    public MissingItemsForm()
    {
        InitializeComponent();
    }

    public MissingItemsForm(SnapshotMissingItemsReport report)
    {
        // Must run first, because the steps below write into the date editors and grid that it
        // creates.
        InitializeComponent();

        StartPosition = FormStartPosition.CenterParent;
        Icon = Resources.AppIcon;

        this.report = report;

        // initialize form controls
        dateSnapEarliest.DateTime = report.SnapshotEarliestDate;
        dateSnapLatest.DateTime = report.SnapshotLatestDate;
        dateFilterFrom.DateTime = report.SnapshotFilterFrom;
        dateFilterTo.DateTime = report.SnapshotFilterTo;

        // initData has to come before initGrid, since initGrid binds symbolData as the grid's
        // DataSource.
        initData();
        initGrid();
    }

    protected override void OnLoad(EventArgs e)
    {
        // The Information page is never disabled, so the OK and Cancel buttons stay reachable.
        base.OnLoad(e);

        // enable pages as necessary:
        // - page 2 if symbols are missing, page 3 if dates are missing
        xtraTabPage2.PageEnabled = report.IsMissingSymbols;
        xtraTabPage3.PageEnabled = report.IsMissingDates;
    }

    /// <summary>
    /// Loads the symbol table with missing filter item data.
    /// </summary>
    private void initData()
    {
        // The column name "Symbol" must match the field bound by AddField in initGrid.
        symbolData = new DataTable("Symbols");
        symbolData.Columns.Add("Symbol", typeof(string));

        // fill symbol symbolData with the missing symbols
        if (report.MissingSymbols != null)
        {
            // Loading runs between BeginLoadData and EndLoadData; if MissingSymbols is null the
            // table keeps its column but has no rows, so the grid shows empty.
            symbolData.BeginLoadData();

            foreach (string symbol in report.MissingSymbols)
            {
                DataRow row = symbolData.NewRow();
                row["Symbol"] = symbol;
                symbolData.Rows.Add(row);
            }

            symbolData.EndLoadData();
        }
    }

    /// <summary>
    /// Prepares symbol data grid for display.
    /// </summary>
    private void initGrid()
    {
        // The designer sets gridView1 as MainView, so this cast yields that view.
        GridView view = gridControl1.MainView as GridView;

        view.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
        view.OptionsBehavior.Editable = false;
        // With auto-population off, only the column added below appears.
        view.OptionsBehavior.AutoPopulateColumns = false;
        view.OptionsView.ShowGroupPanel = false;
        view.OptionsView.ShowIndicator = false;
        view.OptionsView.ShowColumnHeaders = true;
        gridControl1.DataSource = symbolData;

        // establish a bound column for the symbol field
        DevExpress.XtraGrid.Columns.GridColumn column;
        column = view.Columns.AddField("Symbol");
        // A VisibleIndex of 0 shows the added column as the first column.
        column.VisibleIndex = 0;
        column.Caption = "Symbol";
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the Information, Missing Symbols and Missing Dates tabs. Every BeginInit and
    /// SuspendLayout is paired with an EndInit or ResumeLayout at the end, so layout is applied
    /// once after all properties are set.
    /// </summary>
    private void InitializeComponent()
    {
        simpleButton1 = new SimpleButton();
        layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        checkEditContinue = new CheckEdit();
        checkEditCreate = new CheckEdit();
        simpleButton2 = new SimpleButton();
        labelControl1 = new LabelControl();
        layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
        emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
        emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
        layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
        gridControl1 = new GridControl();
        gridView1 = new GridView();
        xtraTabControl1 = new XtraTabControl();
        xtraTabPage1 = new XtraTabPage();
        xtraTabPage2 = new XtraTabPage();
        layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
        layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
        xtraTabPage3 = new XtraTabPage();
        layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
        dateSnapEarliest = new DateEdit();
        dateFilterFrom = new DateEdit();
        dateSnapLatest = new DateEdit();
        dateFilterTo = new DateEdit();
        layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
        ((ISupportInitialize)layoutControl1).BeginInit();
        layoutControl1.SuspendLayout();
        ((ISupportInitialize)checkEditContinue.Properties).BeginInit();
        ((ISupportInitialize)checkEditCreate.Properties).BeginInit();
        ((ISupportInitialize)layoutControlGroup1).BeginInit();
        ((ISupportInitialize)layoutControlItem1).BeginInit();
        ((ISupportInitialize)layoutControlItem5).BeginInit();
        ((ISupportInitialize)layoutControlItem6).BeginInit();
        ((ISupportInitialize)emptySpaceItem1).BeginInit();
        ((ISupportInitialize)emptySpaceItem3).BeginInit();
        ((ISupportInitialize)layoutControlItem11).BeginInit();
        ((ISupportInitialize)layoutControlItem12).BeginInit();
        ((ISupportInitialize)gridControl1).BeginInit();
        ((ISupportInitialize)gridView1).BeginInit();
        ((ISupportInitialize)xtraTabControl1).BeginInit();
        xtraTabControl1.SuspendLayout();
        xtraTabPage1.SuspendLayout();
        xtraTabPage2.SuspendLayout();
        ((ISupportInitialize)layoutControl2).BeginInit();
        layoutControl2.SuspendLayout();
        ((ISupportInitialize)layoutControlGroup2).BeginInit();
        ((ISupportInitialize)layoutControlGroup5).BeginInit();
        ((ISupportInitialize)layoutControlItem3).BeginInit();
        xtraTabPage3.SuspendLayout();
        ((ISupportInitialize)layoutControl3).BeginInit();
        layoutControl3.SuspendLayout();
        ((ISupportInitialize)dateSnapEarliest.Properties.VistaTimeProperties).BeginInit();
        ((ISupportInitialize)dateSnapEarliest.Properties).BeginInit();
        ((ISupportInitialize)dateFilterFrom.Properties.VistaTimeProperties).BeginInit();
        ((ISupportInitialize)dateFilterFrom.Properties).BeginInit();
        ((ISupportInitialize)dateSnapLatest.Properties.VistaTimeProperties).BeginInit();
        ((ISupportInitialize)dateSnapLatest.Properties).BeginInit();
        ((ISupportInitialize)dateFilterTo.Properties.VistaTimeProperties).BeginInit();
        ((ISupportInitialize)dateFilterTo.Properties).BeginInit();
        ((ISupportInitialize)layoutControlGroup6).BeginInit();
        ((ISupportInitialize)layoutControlGroup7).BeginInit();
        ((ISupportInitialize)layoutControlItem2).BeginInit();
        ((ISupportInitialize)layoutControlItem13).BeginInit();
        ((ISupportInitialize)layoutControlGroup8).BeginInit();
        ((ISupportInitialize)layoutControlItem14).BeginInit();
        ((ISupportInitialize)layoutControlItem4).BeginInit();
        SuspendLayout();
        // 
        // simpleButton1
        // 
        simpleButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        simpleButton1.DialogResult = DialogResult.Cancel;
        simpleButton1.Location = new System.Drawing.Point(304, 247);
        simpleButton1.Name = "simpleButton1";
        simpleButton1.Size = new System.Drawing.Size(86, 22);
        simpleButton1.StyleController = layoutControl1;
        simpleButton1.TabIndex = 0;
        simpleButton1.Text = "&Cancel";
        // 
        // layoutControl1
        // 
        layoutControl1.Controls.Add(checkEditContinue);
        layoutControl1.Controls.Add(checkEditCreate);
        layoutControl1.Controls.Add(simpleButton1);
        layoutControl1.Controls.Add(simpleButton2);
        layoutControl1.Controls.Add(labelControl1);
        layoutControl1.Dock = DockStyle.Fill;
        layoutControl1.Location = new System.Drawing.Point(0, 0);
        layoutControl1.Name = "layoutControl1";
        layoutControl1.Root = layoutControlGroup1;
        layoutControl1.Size = new System.Drawing.Size(402, 281);
        layoutControl1.TabIndex = 0;
        layoutControl1.Text = "layoutControl1";
        // 
        // checkEditContinue
        // 
        checkEditContinue.EditValue = true;
        checkEditContinue.Location = new System.Drawing.Point(30, 104);
        checkEditContinue.Name = "checkEditContinue";
        checkEditContinue.Properties.Caption = "Continue analysis with current snapshot";
        checkEditContinue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        checkEditContinue.Properties.RadioGroupIndex = 1;
        checkEditContinue.Size = new System.Drawing.Size(357, 19);
        checkEditContinue.StyleController = layoutControl1;
        checkEditContinue.TabIndex = 7;
        // 
        // checkEditCreate
        // 
        checkEditCreate.Location = new System.Drawing.Point(30, 133);
        checkEditCreate.Name = "checkEditCreate";
        checkEditCreate.Properties.Caption = "Create a new snapshot";
        checkEditCreate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        checkEditCreate.Properties.RadioGroupIndex = 1;
        checkEditCreate.Size = new System.Drawing.Size(357, 19);
        checkEditCreate.StyleController = layoutControl1;
        checkEditCreate.TabIndex = 6;
        checkEditCreate.TabStop = false;
        // 
        // simpleButton2
        // 
        simpleButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        simpleButton2.DialogResult = DialogResult.OK;
        simpleButton2.Location = new System.Drawing.Point(214, 247);
        simpleButton2.Name = "simpleButton2";
        simpleButton2.Size = new System.Drawing.Size(86, 22);
        simpleButton2.StyleController = layoutControl1;
        simpleButton2.TabIndex = 2;
        simpleButton2.Text = "&OK";
        // 
        // labelControl1
        // 
        labelControl1.Appearance.Options.UseTextOptions = true;
        labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
        labelControl1.Location = new System.Drawing.Point(30, 15);
        labelControl1.Name = "labelControl1";
        labelControl1.Size = new System.Drawing.Size(342, 79);
        labelControl1.StyleController = layoutControl1;
        labelControl1.TabIndex = 4;
        labelControl1.Text = "The currently selected snapshot does not contain all of the data indicated by the symbol and date filters. You may cancel the analysis and change the settings or choose one of the following options";
        // 
        // layoutControlGroup1
        // 
        layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
        layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem5, layoutControlItem6, emptySpaceItem1, emptySpaceItem3, layoutControlItem11, layoutControlItem12 });
        layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup1.Name = "layoutControlGroup1";
        layoutControlGroup1.Size = new System.Drawing.Size(402, 281);
        layoutControlGroup1.Text = "layoutControlGroup1";
        layoutControlGroup1.TextVisible = false;
        // 
        // layoutControlItem1
        // 
        layoutControlItem1.Control = labelControl1;
        layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        layoutControlItem1.CustomizationFormText = "layoutControlItem1";
        layoutControlItem1.Location = new System.Drawing.Point(0, 0);
        layoutControlItem1.MinSize = new System.Drawing.Size(51, 83);
        layoutControlItem1.Name = "layoutControlItem1";
        layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 20, 5, 5);
        layoutControlItem1.Size = new System.Drawing.Size(382, 89);
        layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlItem1.Text = "layoutControlItem1";
        layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem1.TextToControlDistance = 0;
        layoutControlItem1.TextVisible = false;
        // 
        // layoutControlItem5
        // 
        layoutControlItem5.Control = simpleButton2;
        layoutControlItem5.CustomizationFormText = "layoutControlItem5";
        layoutControlItem5.Location = new System.Drawing.Point(202, 235);
        layoutControlItem5.MinSize = new System.Drawing.Size(36, 26);
        layoutControlItem5.Name = "layoutControlItem5";
        layoutControlItem5.Size = new System.Drawing.Size(90, 26);
        layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlItem5.Text = "layoutControlItem5";
        layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem5.TextToControlDistance = 0;
        layoutControlItem5.TextVisible = false;
        // 
        // layoutControlItem6
        // 
        layoutControlItem6.Control = simpleButton1;
        layoutControlItem6.CustomizationFormText = "layoutControlItem6";
        layoutControlItem6.Location = new System.Drawing.Point(292, 235);
        layoutControlItem6.MinSize = new System.Drawing.Size(54, 26);
        layoutControlItem6.Name = "layoutControlItem6";
        layoutControlItem6.Size = new System.Drawing.Size(90, 26);
        layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlItem6.Text = "layoutControlItem6";
        layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem6.TextToControlDistance = 0;
        layoutControlItem6.TextVisible = false;
        // 
        // emptySpaceItem1
        // 
        emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        emptySpaceItem1.Location = new System.Drawing.Point(0, 235);
        emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
        emptySpaceItem1.Name = "emptySpaceItem1";
        emptySpaceItem1.Size = new System.Drawing.Size(202, 26);
        emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        emptySpaceItem1.Text = "emptySpaceItem1";
        emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem3
        // 
        emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
        emptySpaceItem3.Location = new System.Drawing.Point(0, 147);
        emptySpaceItem3.MinSize = new System.Drawing.Size(110, 30);
        emptySpaceItem3.Name = "emptySpaceItem3";
        emptySpaceItem3.Size = new System.Drawing.Size(382, 88);
        emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        emptySpaceItem3.Text = "emptySpaceItem3";
        emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
        // 
        // layoutControlItem11
        // 
        layoutControlItem11.Control = checkEditCreate;
        layoutControlItem11.CustomizationFormText = "layoutControlItem11";
        layoutControlItem11.Location = new System.Drawing.Point(0, 118);
        layoutControlItem11.Name = "layoutControlItem11";
        layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
        layoutControlItem11.Size = new System.Drawing.Size(382, 29);
        layoutControlItem11.Text = "layoutControlItem11";
        layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem11.TextToControlDistance = 0;
        layoutControlItem11.TextVisible = false;
        // 
        // layoutControlItem12
        // 
        layoutControlItem12.Control = checkEditContinue;
        layoutControlItem12.CustomizationFormText = "layoutControlItem12";
        layoutControlItem12.Location = new System.Drawing.Point(0, 89);
        layoutControlItem12.Name = "layoutControlItem12";
        layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
        layoutControlItem12.Size = new System.Drawing.Size(382, 29);
        layoutControlItem12.Text = "layoutControlItem12";
        layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem12.TextToControlDistance = 0;
        layoutControlItem12.TextVisible = false;
        // 
        // gridControl1
        // 
        gridControl1.Location = new System.Drawing.Point(24, 44);
        gridControl1.MainView = gridView1;
        gridControl1.Name = "gridControl1";
        gridControl1.Size = new System.Drawing.Size(354, 213);
        gridControl1.TabIndex = 2;
        gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
        // 
        // gridView1
        // 
        gridView1.GridControl = gridControl1;
        gridView1.Name = "gridView1";
        // 
        // xtraTabControl1
        // 
        xtraTabControl1.Dock = DockStyle.Fill;
        xtraTabControl1.Location = new System.Drawing.Point(0, 0);
        xtraTabControl1.Name = "xtraTabControl1";
        xtraTabControl1.SelectedTabPage = xtraTabPage1;
        xtraTabControl1.Size = new System.Drawing.Size(409, 310);
        xtraTabControl1.TabIndex = 3;
        xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { xtraTabPage1, xtraTabPage2, xtraTabPage3 });
        // 
        // xtraTabPage1
        // 
        xtraTabPage1.Controls.Add(layoutControl1);
        xtraTabPage1.Name = "xtraTabPage1";
        xtraTabPage1.Size = new System.Drawing.Size(402, 281);
        xtraTabPage1.Text = "Information";
        // 
        // xtraTabPage2
        // 
        xtraTabPage2.Controls.Add(layoutControl2);
        xtraTabPage2.Name = "xtraTabPage2";
        xtraTabPage2.Size = new System.Drawing.Size(402, 281);
        xtraTabPage2.Text = "Missing Symbols";
        // 
        // layoutControl2
        // 
        layoutControl2.Controls.Add(gridControl1);
        layoutControl2.Dock = DockStyle.Fill;
        layoutControl2.Location = new System.Drawing.Point(0, 0);
        layoutControl2.Name = "layoutControl2";
        layoutControl2.Root = layoutControlGroup2;
        layoutControl2.Size = new System.Drawing.Size(402, 281);
        layoutControl2.TabIndex = 3;
        layoutControl2.Text = "layoutControl2";
        // 
        // layoutControlGroup2
        // 
        layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
        layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroup5 });
        layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup2.Name = "layoutControlGroup2";
        layoutControlGroup2.Size = new System.Drawing.Size(402, 281);
        layoutControlGroup2.Text = "layoutControlGroup2";
        layoutControlGroup2.TextVisible = false;
        // 
        // layoutControlGroup5
        // 
        layoutControlGroup5.CustomizationFormText = "Symbol filter items not present in snapshot";
        layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem3 });
        layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup5.Name = "layoutControlGroup5";
        layoutControlGroup5.Size = new System.Drawing.Size(382, 261);
        layoutControlGroup5.Text = "Symbol filter items not present in snapshot";
        // 
        // layoutControlItem3
        // 
        layoutControlItem3.Control = gridControl1;
        layoutControlItem3.CustomizationFormText = "layoutControlItem3";
        layoutControlItem3.Location = new System.Drawing.Point(0, 0);
        layoutControlItem3.Name = "layoutControlItem3";
        layoutControlItem3.Size = new System.Drawing.Size(358, 217);
        layoutControlItem3.Text = "layoutControlItem3";
        layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem3.TextToControlDistance = 0;
        layoutControlItem3.TextVisible = false;
        // 
        // xtraTabPage3
        // 
        xtraTabPage3.Controls.Add(layoutControl3);
        xtraTabPage3.Name = "xtraTabPage3";
        xtraTabPage3.Size = new System.Drawing.Size(402, 281);
        xtraTabPage3.Text = "Missing Dates";
        // 
        // layoutControl3
        // 
        layoutControl3.Controls.Add(dateSnapEarliest);
        layoutControl3.Controls.Add(dateFilterFrom);
        layoutControl3.Controls.Add(dateSnapLatest);
        layoutControl3.Controls.Add(dateFilterTo);
        layoutControl3.Dock = DockStyle.Fill;
        layoutControl3.Location = new System.Drawing.Point(0, 0);
        layoutControl3.Name = "layoutControl3";
        layoutControl3.Root = layoutControlGroup6;
        layoutControl3.Size = new System.Drawing.Size(402, 281);
        layoutControl3.TabIndex = 0;
        layoutControl3.Text = "layoutControl3";
        // 
        // dateSnapEarliest
        // 
        dateSnapEarliest.EditValue = null;
        dateSnapEarliest.Location = new System.Drawing.Point(63, 44);
        dateSnapEarliest.Name = "dateSnapEarliest";
        dateSnapEarliest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dateSnapEarliest.Properties.ReadOnly = true;
        dateSnapEarliest.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        dateSnapEarliest.Size = new System.Drawing.Size(124, 20);
        dateSnapEarliest.StyleController = layoutControl3;
        dateSnapEarliest.TabIndex = 11;
        // 
        // dateFilterFrom
        // 
        dateFilterFrom.EditValue = null;
        dateFilterFrom.Location = new System.Drawing.Point(254, 44);
        dateFilterFrom.Name = "dateFilterFrom";
        dateFilterFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dateFilterFrom.Properties.ReadOnly = true;
        dateFilterFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        dateFilterFrom.Size = new System.Drawing.Size(124, 20);
        dateFilterFrom.StyleController = layoutControl3;
        dateFilterFrom.TabIndex = 10;
        // 
        // dateSnapLatest
        // 
        dateSnapLatest.EditValue = null;
        dateSnapLatest.Location = new System.Drawing.Point(63, 68);
        dateSnapLatest.Name = "dateSnapLatest";
        dateSnapLatest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dateSnapLatest.Properties.ReadOnly = true;
        dateSnapLatest.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        dateSnapLatest.Size = new System.Drawing.Size(124, 20);
        dateSnapLatest.StyleController = layoutControl3;
        dateSnapLatest.TabIndex = 9;
        // 
        // dateFilterTo
        // 
        dateFilterTo.EditValue = null;
        dateFilterTo.Location = new System.Drawing.Point(254, 68);
        dateFilterTo.Name = "dateFilterTo";
        dateFilterTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dateFilterTo.Properties.ReadOnly = true;
        dateFilterTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        dateFilterTo.Size = new System.Drawing.Size(124, 20);
        dateFilterTo.StyleController = layoutControl3;
        dateFilterTo.TabIndex = 8;
        // 
        // layoutControlGroup6
        // 
        layoutControlGroup6.CustomizationFormText = "layoutControlGroup6";
        layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroup7, layoutControlGroup8 });
        layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup6.Name = "layoutControlGroup6";
        layoutControlGroup6.Size = new System.Drawing.Size(402, 281);
        layoutControlGroup6.Text = "layoutControlGroup6";
        layoutControlGroup6.TextVisible = false;
        // 
        // layoutControlGroup7
        // 
        layoutControlGroup7.CustomizationFormText = "Snapshot Date Range";
        layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem13 });
        layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup7.Name = "layoutControlGroup7";
        layoutControlGroup7.Size = new System.Drawing.Size(191, 261);
        layoutControlGroup7.Text = "Snapshot Date Range";
        // 
        // layoutControlItem2
        // 
        layoutControlItem2.Control = dateSnapEarliest;
        layoutControlItem2.CustomizationFormText = "Earliest";
        layoutControlItem2.Location = new System.Drawing.Point(0, 0);
        layoutControlItem2.Name = "layoutControlItem2";
        layoutControlItem2.Size = new System.Drawing.Size(167, 24);
        layoutControlItem2.Text = "Earliest";
        layoutControlItem2.TextSize = new System.Drawing.Size(35, 13);
        // 
        // layoutControlItem13
        // 
        layoutControlItem13.Control = dateSnapLatest;
        layoutControlItem13.CustomizationFormText = "Latest";
        layoutControlItem13.Location = new System.Drawing.Point(0, 24);
        layoutControlItem13.Name = "layoutControlItem13";
        layoutControlItem13.Size = new System.Drawing.Size(167, 193);
        layoutControlItem13.Text = "Latest";
        layoutControlItem13.TextSize = new System.Drawing.Size(35, 13);
        // 
        // layoutControlGroup8
        // 
        layoutControlGroup8.CustomizationFormText = "Filter Date Range";
        layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem14, layoutControlItem4 });
        layoutControlGroup8.Location = new System.Drawing.Point(191, 0);
        layoutControlGroup8.Name = "layoutControlGroup8";
        layoutControlGroup8.Size = new System.Drawing.Size(191, 261);
        layoutControlGroup8.Text = "Filter Date Range";
        // 
        // layoutControlItem14
        // 
        layoutControlItem14.Control = dateFilterTo;
        layoutControlItem14.CustomizationFormText = "To";
        layoutControlItem14.Location = new System.Drawing.Point(0, 24);
        layoutControlItem14.Name = "layoutControlItem14";
        layoutControlItem14.Size = new System.Drawing.Size(167, 193);
        layoutControlItem14.Text = "To";
        layoutControlItem14.TextSize = new System.Drawing.Size(35, 13);
        // 
        // layoutControlItem4
        // 
        layoutControlItem4.Control = dateFilterFrom;
        layoutControlItem4.CustomizationFormText = "From";
        layoutControlItem4.Location = new System.Drawing.Point(0, 0);
        layoutControlItem4.Name = "layoutControlItem4";
        layoutControlItem4.Size = new System.Drawing.Size(167, 24);
        layoutControlItem4.Text = "From";
        layoutControlItem4.TextSize = new System.Drawing.Size(35, 13);
        // 
        // MissingItemsForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(409, 310);
        Controls.Add(xtraTabControl1);
        Name = "MissingItemsForm";
        Text = "Snapshot Missing Items";
        ((ISupportInitialize)layoutControl1).EndInit();
        layoutControl1.ResumeLayout(false);
        ((ISupportInitialize)checkEditContinue.Properties).EndInit();
        ((ISupportInitialize)checkEditCreate.Properties).EndInit();
        ((ISupportInitialize)layoutControlGroup1).EndInit();
        ((ISupportInitialize)layoutControlItem1).EndInit();
        ((ISupportInitialize)layoutControlItem5).EndInit();
        ((ISupportInitialize)layoutControlItem6).EndInit();
        ((ISupportInitialize)emptySpaceItem1).EndInit();
        ((ISupportInitialize)emptySpaceItem3).EndInit();
        ((ISupportInitialize)layoutControlItem11).EndInit();
        ((ISupportInitialize)layoutControlItem12).EndInit();
        ((ISupportInitialize)gridControl1).EndInit();
        ((ISupportInitialize)gridView1).EndInit();
        ((ISupportInitialize)xtraTabControl1).EndInit();
        xtraTabControl1.ResumeLayout(false);
        xtraTabPage1.ResumeLayout(false);
        xtraTabPage2.ResumeLayout(false);
        ((ISupportInitialize)layoutControl2).EndInit();
        layoutControl2.ResumeLayout(false);
        ((ISupportInitialize)layoutControlGroup2).EndInit();
        ((ISupportInitialize)layoutControlGroup5).EndInit();
        ((ISupportInitialize)layoutControlItem3).EndInit();
        xtraTabPage3.ResumeLayout(false);
        ((ISupportInitialize)layoutControl3).EndInit();
        layoutControl3.ResumeLayout(false);
        ((ISupportInitialize)dateSnapEarliest.Properties.VistaTimeProperties).EndInit();
        ((ISupportInitialize)dateSnapEarliest.Properties).EndInit();
        ((ISupportInitialize)dateFilterFrom.Properties.VistaTimeProperties).EndInit();
        ((ISupportInitialize)dateFilterFrom.Properties).EndInit();
        ((ISupportInitialize)dateSnapLatest.Properties.VistaTimeProperties).EndInit();
        ((ISupportInitialize)dateSnapLatest.Properties).EndInit();
        ((ISupportInitialize)dateFilterTo.Properties.VistaTimeProperties).EndInit();
        ((ISupportInitialize)dateFilterTo.Properties).EndInit();
        ((ISupportInitialize)layoutControlGroup6).EndInit();
        ((ISupportInitialize)layoutControlGroup7).EndInit();
        ((ISupportInitialize)layoutControlItem2).EndInit();
        ((ISupportInitialize)layoutControlItem13).EndInit();
        ((ISupportInitialize)layoutControlGroup8).EndInit();
        ((ISupportInitialize)layoutControlItem14).EndInit();
        ((ISupportInitialize)layoutControlItem4).EndInit();
        ResumeLayout(false);
    }
}
