namespace JalveVel.Controls
{
	partial class DataProviderGridLookupEdit
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.GridLookUpEdit lookupProvider;
		private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;

		protected override void Dispose ( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		private void InitializeComponent ()
		{
			this.lookupProvider = new DevExpress.XtraEditors.GridLookUpEdit();
			this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.lookupProvider.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
			this.SuspendLayout();
			// 
			// lookupProvider
			// 
			this.lookupProvider.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lookupProvider.Location = new System.Drawing.Point(0, 0);
			this.lookupProvider.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.lookupProvider.Name = "lookupProvider";
			this.lookupProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupProvider.Properties.NullText = "[Choose a data provider]";
			this.lookupProvider.Properties.PopupView = this.gridLookUpEdit1View;
			this.lookupProvider.Size = new System.Drawing.Size(463, 20);
			this.lookupProvider.TabIndex = 0;
			this.lookupProvider.EditValueChanged += new System.EventHandler(this.lookupProvider_EditValueChanged);
			// 
			// gridLookUpEdit1View
			// 
			this.gridLookUpEdit1View.DetailHeight = 404;
			this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
			this.gridLookUpEdit1View.OptionsEditForm.PopupEditFormWidth = 933;
			this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			// 
			// DataProviderGridLookupEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lookupProvider);
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.Name = "DataProviderGridLookupEdit";
			this.Size = new System.Drawing.Size(463, 23);
			((System.ComponentModel.ISupportInitialize)(this.lookupProvider.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
