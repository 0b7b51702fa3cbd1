namespace JalveVel.Controls
{
    partial class DateRangePicker
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.DateEdit dateFrom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.DateEdit dateTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpCustomDate;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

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
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            gridLookUpCustomDate = new DevExpress.XtraEditors.GridLookUpEdit();
            gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            dateTo = new DevExpress.XtraEditors.DateEdit();
            dateFrom = new DevExpress.XtraEditors.DateEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridLookUpCustomDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridLookUpEdit1View).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(gridLookUpCustomDate);
            layoutControl1.Controls.Add(dateTo);
            layoutControl1.Controls.Add(dateFrom);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Margin = new Padding(3, 4, 3, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsView.UseSkinIndents = false;
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(195, 92);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // gridLookUpCustomDate
            // 
            gridLookUpCustomDate.Location = new Point(49, 65);
            gridLookUpCustomDate.Margin = new Padding(3, 4, 3, 4);
            gridLookUpCustomDate.Name = "gridLookUpCustomDate";
            gridLookUpCustomDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            gridLookUpCustomDate.Properties.PopupView = gridLookUpEdit1View;
            gridLookUpCustomDate.Size = new Size(141, 20);
            gridLookUpCustomDate.StyleController = layoutControl1;
            gridLookUpCustomDate.TabIndex = 7;
            gridLookUpCustomDate.EditValueChanged += gridLookUpCustomDate_EditValueChanged;
            // 
            // gridLookUpEdit1View
            // 
            gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // dateTo
            // 
            dateTo.EditValue = null;
            dateTo.Location = new Point(49, 35);
            dateTo.Margin = new Padding(3, 4, 3, 4);
            dateTo.Name = "dateTo";
            dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dateTo.Size = new Size(141, 20);
            dateTo.StyleController = layoutControl1;
            dateTo.TabIndex = 6;
            dateTo.EditValueChanged += dateTo_EditValueChanged;
            // 
            // dateFrom
            // 
            dateFrom.EditValue = null;
            dateFrom.Location = new Point(49, 5);
            dateFrom.Margin = new Padding(3, 4, 3, 4);
            dateFrom.Name = "dateFrom";
            dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dateFrom.Size = new Size(141, 20);
            dateFrom.StyleController = layoutControl1;
            dateFrom.TabIndex = 6;
            dateFrom.EditValueChanged += dateFrom_EditValueChanged;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroup1.Size = new Size(195, 92);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = dateFrom;
            layoutControlItem1.CustomizationFormText = "From:";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(195, 30);
            layoutControlItem1.Text = "From:";
            layoutControlItem1.TextSize = new Size(39, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = dateTo;
            layoutControlItem2.CustomizationFormText = "To:";
            layoutControlItem2.Location = new Point(0, 30);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(195, 30);
            layoutControlItem2.Text = "To:";
            layoutControlItem2.TextSize = new Size(39, 13);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = gridLookUpCustomDate;
            layoutControlItem3.CustomizationFormText = "Custom";
            layoutControlItem3.Location = new Point(0, 60);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(195, 32);
            layoutControlItem3.Text = "Custom";
            layoutControlItem3.TextSize = new Size(39, 13);
            // 
            // DateRangePicker
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layoutControl1);
            Margin = new Padding(3, 4, 3, 4);
            MinimumSize = new Size(195, 92);
            Name = "DateRangePicker";
            Size = new Size(195, 92);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridLookUpCustomDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridLookUpEdit1View).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
