namespace JalveVel.Controls {
    #nullable enable
    
    partial class SymbolListTreeLookupEditor {
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.Drawing.StubGlyphOptions stubGlyphOptions1 = new DevExpress.Utils.Drawing.StubGlyphOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolListTreeLookupEditor));
            this.treeListLookUpEdit = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colConstituentCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colListSource = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDataSource = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dpiAwareImageCollection1 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.dragDropEvents1 = new DevExpress.Utils.DragDrop.DragDropEvents(this.components);
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)treeListLookUpEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)treeListLookUpEdit1TreeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dpiAwareImageCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)behaviorManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)svgImageCollection1).BeginInit();
            this.SuspendLayout();
            // 
            // treeListLookUpEdit
            // 
            treeListLookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            treeListLookUpEdit.Location = new System.Drawing.Point(0, 0);
            treeListLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            treeListLookUpEdit.Name = "treeListLookUpEdit";
            treeListLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            treeListLookUpEdit.Properties.NullText = "[Select a Symbol List]";
            treeListLookUpEdit.Properties.TreeList = this.treeListLookUpEdit1TreeList;
            treeListLookUpEdit.Size = new System.Drawing.Size(125, 20);
            treeListLookUpEdit.TabIndex = 0;
            // 
            // treeListLookUpEdit1TreeList
            // 
            behaviorManager1.SetBehaviors(this.treeListLookUpEdit1TreeList, new DevExpress.Utils.Behaviors.Behavior[] { DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(DevExpress.XtraTreeList.TreeListDragDropSource), true, true, true, true, this.dragDropEvents1) });
            this.treeListLookUpEdit1TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.colName, this.colConstituentCount, this.colListSource, this.colDataSource });
            this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
            this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
            this.treeListLookUpEdit1TreeList.OptionsBehavior.AutoPopulateColumns = false;
            this.treeListLookUpEdit1TreeList.OptionsBehavior.EditingMode = DevExpress.XtraTreeList.TreeListEditingMode.Inplace;
            this.treeListLookUpEdit1TreeList.OptionsView.AllowGlyphSkinning = true;
            this.treeListLookUpEdit1TreeList.OptionsView.BestFitMode = DevExpress.XtraTreeList.TreeListBestFitMode.Full;
            this.treeListLookUpEdit1TreeList.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeListLookUpEdit1TreeList.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowFirstLines = false;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowVertLines = false;
            this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
            this.treeListLookUpEdit1TreeList.TabIndex = 0;
            this.treeListLookUpEdit1TreeList.TreeLevelWidth = 17;
            // 
            // colName
            // 
            stubGlyphOptions1.AllowStubGlyphs = DevExpress.Utils.DefaultBoolean.True;
            stubGlyphOptions1.CaseMode = DevExpress.Utils.Drawing.GlyphTextCaseMode.Upper;
            behaviorManager1.SetBehaviors(this.colName, new DevExpress.Utils.Behaviors.Behavior[] { DevExpress.Utils.Behaviors.Common.StubGlyphBehavior.Create(typeof(DevExpress.XtraTreeList.BehaviorSource.StubGlyphBehaviorSourceForTreeListColumn), stubGlyphOptions1, new System.Drawing.Size(16, 16)) });
            this.colName.Caption = "List Name";
            this.colName.FieldName = "Name";
            this.colName.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colConstituentCount
            // 
            this.colConstituentCount.AppearanceCell.Options.UseTextOptions = true;
            this.colConstituentCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colConstituentCount.Caption = "# Symbols";
            this.colConstituentCount.FieldName = "ConstituentCount";
            this.colConstituentCount.Name = "colConstituentCount";
            this.colConstituentCount.OptionsColumn.AllowEdit = false;
            this.colConstituentCount.Visible = true;
            this.colConstituentCount.VisibleIndex = 1;
            // 
            // colListSource
            // 
            this.colListSource.Caption = "List Source";
            this.colListSource.FieldName = "ListSourceDisplayName";
            this.colListSource.Name = "colListSource";
            this.colListSource.Visible = true;
            this.colListSource.VisibleIndex = 2;
            // 
            // colDataSource
            // 
            this.colDataSource.Caption = "Data Source";
            this.colDataSource.FieldName = "DataSourceDisplayName";
            this.colDataSource.Name = "colDataSource";
            this.colDataSource.Visible = true;
            this.colDataSource.VisibleIndex = 3;
            // 
            // dpiAwareImageCollection1
            // 
            this.dpiAwareImageCollection1.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("favorite_disabled16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
            new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("favorite_disabled32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("favorite16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
            new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("favorite32x32.png"), 192)})});
            this.dpiAwareImageCollection1.Owner = this;
            this.dpiAwareImageCollection1.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection1.Stream")));
            // 
            // svgImageCollection1
            // 
            this.svgImageCollection1.Add("FavoriteStar.svg", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection1.FavoriteStar.svg"))));
            this.svgImageCollection1.Add("FavoriteStarFill.svg", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection1.FavoriteStarFill.svg"))));
            // 
            // SymbolListTreeLookupEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(treeListLookUpEdit);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "SymbolListTreeLookupEditor";
            this.Size = new System.Drawing.Size(125, 58);
            ((System.ComponentModel.ISupportInitialize)treeListLookUpEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)treeListLookUpEdit1TreeList).EndInit();
            ((System.ComponentModel.ISupportInitialize)dpiAwareImageCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)behaviorManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)svgImageCollection1).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.TreeListLookUpEdit treeListLookUpEdit;
        private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colConstituentCount;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.Utils.DragDrop.DragDropEvents dragDropEvents1;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection1;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colListSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDataSource;
    }
}
