/*
 * Grid editor for a list of ConfigurationDefinition objects, with a name column and a Default
 * checkbox column. The checkbox handler keeps at most one definition marked default and refuses to
 * mark one that is not selectable. The current-row handler enables the navigator's Remove button
 * only for configurable definitions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JalveVel.Edge;
using DevExpress.XtraEditors;

namespace JalveVel.Controls
{
	internal sealed class DefinitionsGrid : XtraUserControl
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.Utils.ImageCollection imageCollection1;
		public BindingSource bindingSource1;
		public DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colDefault;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		public DefinitionsGrid()
		{
			InitializeComponent();
		}

		public void SetEditableDefinitionCollection(List<ConfigurationDefinition> definitions)
		{
			if (definitions != null)
			{
				// The grid rows are the list's own objects, so edits change them directly; a null
				// list leaves the previous source in place.
				this.bindingSource1.DataSource = definitions;
			}
		}

		public void SelectDefaultDefinition()
		{
			List<ConfigurationDefinition> list = this.bindingSource1.DataSource as List<ConfigurationDefinition>;
			if (list == null)
			{
				return;
			}

			// FindIndex gives the first default or -1; with -1 the current position is left as it
			// was.
			int defaultIndex = list.FindIndex((d => d.IsDefault));
			if (defaultIndex >= 0)
			{
				this.bindingSource1.Position = defaultIndex;
			}
		}

		private void ColumnEdit_EditValueChanged(object sender, EventArgs e)
		{
			// Commits the checkbox value into the row first, so IsDefault below already holds the
			// user's new choice.
			this.gridView1.PostEditor();
			ConfigurationDefinition definition = this.bindingSource1.Current as ConfigurationDefinition;

			if (definition.IsDefault && !definition.IsSelectable())
			{
				MessageBox.Show(definition.NotSelectableMessage, "Provider Not Available", MessageBoxButtons.OK);
				definition.IsDefault = false;
				this.gridView1.RefreshEditor(true);
			}
			else if (definition.IsDefault)
			{
				List<ConfigurationDefinition> list = this.bindingSource1.DataSource as List<ConfigurationDefinition>;
				if (list != null)
				{
					// Checking B while A is the default clears A, leaving B as the only default.
					foreach (ConfigurationDefinition d in list)
					{
						if (d != definition)
						{
							d.IsDefault = false;
						}
					}
				}
			}
			else
			{
				// Unchecking is reverted: with A the default, clearing A's box sets it back to
				// true, so a default row remains.
				definition.IsDefault = true;
				this.gridView1.RefreshEditor(true);
			}

			this.bindingSource1.ResetBindings(false);
		}

		private void bindingSource1_CurrentItemChanged(object sender, EventArgs e)
		{
			ConfigurationDefinition definition = this.bindingSource1.Current as ConfigurationDefinition;
			// A null current row, as with an empty list, disables Remove.
			this.gridControl1.EmbeddedNavigator.Buttons.Remove.Enabled = definition != null && definition.IsConfigurable();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionsGrid));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.bindingSource1 = new BindingSource(this.components);
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDefault = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.DataSource = this.bindingSource1;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this.gridControl1.Size = new System.Drawing.Size(403, 581);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.UseEmbeddedNavigator = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.bindingSource1.CurrentItemChanged += new EventHandler(this.bindingSource1_CurrentItemChanged);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDisplayName,
            this.colDefault});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// colDisplayName
			// 
			this.colDisplayName.Caption = "Name";
			this.colDisplayName.FieldName = "DisplayName";
			this.colDisplayName.Name = "colDisplayName";
			this.colDisplayName.Visible = true;
			this.colDisplayName.VisibleIndex = 1;
			this.colDisplayName.Width = 335;
			// 
			// colDefault
			// 
			this.colDefault.Caption = "Default";
			this.colDefault.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colDefault.FieldName = "IsDefault";
			this.colDefault.Name = "colDefault";
			this.colDefault.OptionsColumn.FixedWidth = true;
			this.colDefault.Visible = true;
			this.colDefault.VisibleIndex = 0;
			this.colDefault.Width = 50;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.ColumnEdit_EditValueChanged);
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			// 
			// DefinitionsGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gridControl1);
			this.Name = "DefinitionsGrid";
			this.Size = new System.Drawing.Size(403, 581);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
