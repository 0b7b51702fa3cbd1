using System.Drawing;
using DevExpress.XtraBars;

namespace JalveVel.Controls
{
    partial class ChartScriptDesignerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartScriptDesignerForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem5 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem6 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem7 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            this.btnCompile = new DevExpress.XtraBars.BarButtonItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.fseUserControl1 = new JalveVel.Controls.FSEUserControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.btnOpenScriptXml = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveScriptXml = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCompile = new DevExpress.XtraBars.BarButtonItem();
            this.btnRebuildCompiled = new DevExpress.XtraBars.BarButtonItem();
            this.btnRestoreSystemScripts = new DevExpress.XtraBars.BarButtonItem();
            this.btnResetMyScripts = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddScript = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddParameter = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteNode = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteScript = new DevExpress.XtraBars.BarButtonItem();
            this.btnAIScriptBuilder = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraOpenFileDialog1 = new DevExpress.XtraEditors.XtraOpenFileDialog(this.components);
            this.xtraSaveFileDialog1 = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCompile
            // 
            this.btnCompile.Caption = "Compile";
            this.btnCompile.Id = 1;
            this.btnCompile.Name = "btnCompile";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 27);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl1.Panel1.Controls.Add(this.fseUserControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            this.splitContainerControl1.Size = new System.Drawing.Size(1290, 598);
            this.splitContainerControl1.SplitterPosition = 732;
            this.splitContainerControl1.TabIndex = 2;
            // 
            // fseUserControl1
            // 
            this.fseUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fseUserControl1.Filename = "C:\\JalveVelData\\UserDocsRoot\\JalveVel\\Chart Scripts\\MyScripts.xml";
            this.fseUserControl1.Location = new System.Drawing.Point(0, 0);
            this.fseUserControl1.Modified = false;
            this.fseUserControl1.Name = "fseUserControl1";
            this.fseUserControl1.Size = new System.Drawing.Size(728, 594);
            this.fseUserControl1.TabIndex = 0;
            this.fseUserControl1.TreeSplitterPosition = 323;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnCompile,
            this.barSubItem1,
            this.btnOpenScriptXml,
            this.btnSaveScriptXml,
            this.btnSaveAs,
            this.barBtnNew,
            this.btnAddScript,
            this.btnAddGroup,
            this.btnAddParameter,
            this.btnDeleteNode,
            this.btnExpandAll,
            this.btnCollapseAll,
            this.btnPasteScript,
            this.btnAIScriptBuilder,
            this.btnRebuildCompiled,
            this.btnRestoreSystemScripts,
            this.btnResetMyScripts});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 22;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExpandAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAddScript, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddParameter),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteNode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteScript, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAIScriptBuilder, true)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "&File";
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenScriptXml),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveScriptXml),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCompile),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRebuildCompiled, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRestoreSystemScripts),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnResetMyScripts)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // btnOpenScriptXml
            // 
            this.btnOpenScriptXml.Caption = "Open";
            this.btnOpenScriptXml.Id = 3;
            this.btnOpenScriptXml.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOpenScriptXml.ImageOptions.SvgImage")));
            this.btnOpenScriptXml.Name = "btnOpenScriptXml";
            this.btnOpenScriptXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenScriptXml_ItemClick);
            // 
            // btnSaveScriptXml
            // 
            this.btnSaveScriptXml.Caption = "&Save";
            this.btnSaveScriptXml.Id = 7;
            this.btnSaveScriptXml.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveScriptXml.ImageOptions.SvgImage")));
            this.btnSaveScriptXml.Name = "btnSaveScriptXml";
            this.btnSaveScriptXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveScriptXml_ItemClick);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Caption = "Save As";
            this.btnSaveAs.Id = 9;
            this.btnSaveAs.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveAs.ImageOptions.SvgImage")));
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAs_ItemClick);
            // 
            // barBtnNew
            // 
            this.barBtnNew.Caption = "New";
            this.barBtnNew.Id = 10;
            this.barBtnNew.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtnNew.ImageOptions.SvgImage")));
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNew_ItemClick);
            // 
            // barBtnCompile
            // 
            this.barBtnCompile.Caption = "Compile";
            this.barBtnCompile.Id = 0;
            this.barBtnCompile.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtnCompile.ImageOptions.SvgImage")));
            this.barBtnCompile.Name = "barBtnCompile";
            this.barBtnCompile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCompile_ItemClick);
            // 
            // btnRebuildCompiled
            // 
            this.btnRebuildCompiled.Caption = "Rebuild Compiled Scripts...";
            this.btnRebuildCompiled.Id = 19;
            this.btnRebuildCompiled.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRebuildCompiled.ImageOptions.SvgImage")));
            this.btnRebuildCompiled.Name = "btnRebuildCompiled";
            this.btnRebuildCompiled.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRebuildCompiled_ItemClick);
            // 
            // btnRestoreSystemScripts
            // 
            this.btnRestoreSystemScripts.Caption = "Restore System Scripts...";
            this.btnRestoreSystemScripts.Id = 20;
            this.btnRestoreSystemScripts.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRestoreSystemScripts.ImageOptions.SvgImage")));
            this.btnRestoreSystemScripts.Name = "btnRestoreSystemScripts";
            this.btnRestoreSystemScripts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRestoreSystemScripts_ItemClick);
            // 
            // btnResetMyScripts
            // 
            this.btnResetMyScripts.Caption = "Reset MyScripts...";
            this.btnResetMyScripts.Id = 21;
            this.btnResetMyScripts.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnResetMyScripts.ImageOptions.SvgImage")));
            this.btnResetMyScripts.Name = "btnResetMyScripts";
            this.btnResetMyScripts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnResetMyScripts_ItemClick);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Caption = "Expand All";
            this.btnExpandAll.Id = 15;
            this.btnExpandAll.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnExpandAll.ImageOptions.SvgImage")));
            this.btnExpandAll.Name = "btnExpandAll";
            toolTipTitleItem1.Text = "Expand Script Tree";
            toolTipItem1.Text = "Fully expands the script tree so that you can see all Groups, Scripts and Paramet" +
    "ers";
            toolTipItem2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem2.Text = "<i>This can also be done by right-clicking on the script tree and choosing from t" +
    "he context menu.</i>";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipItem2);
            this.btnExpandAll.SuperTip = superToolTip1;
            this.btnExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpandAll_ItemClick);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Caption = "Collapse All";
            this.btnCollapseAll.Id = 16;
            this.btnCollapseAll.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCollapseAll.ImageOptions.SvgImage")));
            this.btnCollapseAll.Name = "btnCollapseAll";
            toolTipTitleItem2.Text = "Collapse Script Tree";
            toolTipItem3.Text = "Fully collapses the script tree so that only the first group is shown";
            toolTipItem4.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem4.Text = "<i>This can also be done by right-clicking on the script tree and choosing from t" +
    "he context menu.</i>";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem3);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipItem4);
            this.btnCollapseAll.SuperTip = superToolTip2;
            this.btnCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollapseAll_ItemClick);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Caption = "Add Group";
            this.btnAddGroup.Id = 12;
            this.btnAddGroup.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAddGroup.ImageOptions.SvgImage")));
            this.btnAddGroup.Name = "btnAddGroup";
            toolTipTitleItem3.Text = "Add New Group";
            toolTipItem5.Text = "Adds a new group to the script tree to help organize your scripts. New scripts c" +
    "an then be added to this group either by using the menu option or dragging and" +
    " dropping from elsewhere in the tree.";
            toolTipItem6.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem6.Text = "<i>This can also be done by right-clicking on the script tree and choosing from t" +
    "he context menu.</i>";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem5);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipItem6);
            this.btnAddGroup.SuperTip = superToolTip3;
            this.btnAddGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddGroup_ItemClick_1);
            // 
            // btnAddScript
            // 
            this.btnAddScript.Caption = "Add Script";
            this.btnAddScript.Id = 11;
            this.btnAddScript.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAddScript.ImageOptions.SvgImage")));
            this.btnAddScript.Name = "btnAddScript";
            toolTipTitleItem4.Text = "Add Script";
            toolTipItem7.Text = "Add a new chart script to the script file.";
            toolTipItem8.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem8.Text = "<i>This can also be done by right-clicking on the script tree and choosing from t" +
    "he context menu.</i>";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem7);
            superToolTip4.Items.Add(toolTipSeparatorItem4);
            superToolTip4.Items.Add(toolTipItem8);
            this.btnAddScript.SuperTip = superToolTip4;
            this.btnAddScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddScript_ItemClick);
            // 
            // btnAddParameter
            // 
            this.btnAddParameter.Caption = "Add Parameter";
            this.btnAddParameter.Id = 13;
            this.btnAddParameter.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAddParameter.ImageOptions.SvgImage")));
            this.btnAddParameter.Name = "btnAddParameter";
            toolTipTitleItem5.Text = "Add New Parameter";
            toolTipItem9.Text = "Adds a new parameter to the currently selected chart script";
            toolTipItem10.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem10.Text = "<i>This can also be done by right-clicking on the script tree and choosing from t" +
    "he context menu.</i>";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem9);
            superToolTip5.Items.Add(toolTipSeparatorItem5);
            superToolTip5.Items.Add(toolTipItem10);
            this.btnAddParameter.SuperTip = superToolTip5;
            this.btnAddParameter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddParameter_ItemClick);
            // 
            // btnDeleteNode
            // 
            this.btnDeleteNode.Caption = "Delete Node";
            this.btnDeleteNode.Id = 14;
            this.btnDeleteNode.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnDeleteNode.ImageOptions.SvgImage")));
            this.btnDeleteNode.Name = "btnDeleteNode";
            toolTipTitleItem6.Text = "Delete Tree Node";
            toolTipItem11.Text = "Deletes the currently selected tree node. The tree node could be either a Chart S" +
    "cript node, a Group node or a Parameter node.";
            toolTipItem12.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem12.Text = "<i>This can also be done by right-clicking on the script tree and choosing from t" +
    "he context menu.</i>";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem11);
            superToolTip6.Items.Add(toolTipSeparatorItem6);
            superToolTip6.Items.Add(toolTipItem12);
            this.btnDeleteNode.SuperTip = superToolTip6;
            this.btnDeleteNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteNode_ItemClick);
            // 
            // btnPasteScript
            // 
            this.btnPasteScript.Caption = "Paste Script";
            this.btnPasteScript.Id = 17;
            this.btnPasteScript.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPasteScript.ImageOptions.SvgImage")));
            this.btnPasteScript.Name = "btnPasteScript";
            toolTipTitleItem7.Text = "Paste Script from Clipboard";
            toolTipItem13.Text = "Imports a chart script from the clipboard. The script text is parsed for #PARAM " +
    "lines and added to the current script file as a new script with parameters.";
            toolTipItem14.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem14.Text = "<i>Copy a script from the AI Trading Script Generator web page, then click this b" +
    "utton to import it.</i>";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem13);
            superToolTip7.Items.Add(toolTipSeparatorItem7);
            superToolTip7.Items.Add(toolTipItem14);
            this.btnPasteScript.SuperTip = superToolTip7;
            this.btnPasteScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteScript_ItemClick);
            // 
            // btnAIScriptBuilder
            // 
            this.btnAIScriptBuilder.Caption = "AI Trading Script Generator";
            this.btnAIScriptBuilder.Id = 18;
            this.btnAIScriptBuilder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAIScriptBuilder.ImageOptions.SvgImage")));
            this.btnAIScriptBuilder.Name = "btnAIScriptBuilder";
            toolTipTitleItem8.Text = "AI Trading Script Generator";
            toolTipItem15.Text = "Opens the AI Trading Script Generator web page where you can describe what you w" +
    "ant in plain English and get a trading script generated for you. Copy the resul" +
    "t and use Paste Script to import it.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem15);
            this.btnAIScriptBuilder.SuperTip = superToolTip8;
            this.btnAIScriptBuilder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAIScriptBuilder_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1290, 27);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 625);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1290, 19);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 27);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 598);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1290, 27);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 598);
            // 
            // xtraOpenFileDialog1
            // 
            this.xtraOpenFileDialog1.FileName = "xtraOpenFileDialog1";
            // 
            // xtraSaveFileDialog1
            // 
            this.xtraSaveFileDialog1.FileName = "xtraSaveFileDialog1";
            // 
            // ChartScriptDesignerForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1290, 644);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "ChartScriptDesignerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Script Designer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartScriptDesignerForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private BarButtonItem btnCompile;
        private BarManager barManager1;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barBtnCompile;
        private BarSubItem barSubItem1;
        private BarButtonItem btnSaveAs;
        private BarButtonItem btnOpenScriptXml;
        private BarButtonItem btnSaveScriptXml;
        private DevExpress.XtraEditors.XtraOpenFileDialog xtraOpenFileDialog1;
        private DevExpress.XtraEditors.XtraSaveFileDialog xtraSaveFileDialog1;
        private BarButtonItem barBtnNew;
        private BarButtonItem btnAddScript;
        private BarButtonItem btnAddGroup;
        private BarButtonItem btnAddParameter;
        private BarButtonItem btnDeleteNode;
        private BarButtonItem btnExpandAll;
        private BarButtonItem btnCollapseAll;
        private BarButtonItem btnPasteScript;
        private BarButtonItem btnAIScriptBuilder;
        private BarButtonItem btnRebuildCompiled;
        private BarButtonItem btnRestoreSystemScripts;
        private BarButtonItem btnResetMyScripts;
        public FSEUserControl fseUserControl1;
    }
}
