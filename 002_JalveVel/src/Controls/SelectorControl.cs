/*
 * Edits a Selector by reflecting over its properties. Each property whose declared type is exactly
 * SeriesFunction gets a bold name label and a PopupSeriesFunctionControl, stacked down the top
 * panel, and a property grid with a description pane fills the rest. Assigning SelectedObject
 * rebuilds all child controls. Reading it writes each popup's current function back into its
 * property, matched by position. A null selector shows the "Requires Compilation" label instead,
 * and any grid cell edit raises the settings-changed event.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using JalveVel.Edge;
using JalveVel.Edge.TechnicalAnalysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    internal sealed class SelectorControl : PrototypeDesigner
    {
#region Data Members

        /// <summary>
        /// Null means no selector is loaded, and the "Requires Compilation" label is shown.
        /// </summary>
        private Selector selectedObject;
        private List<PropertyInfo> seriesFunctions = new List<PropertyInfo>();
        /// <summary>
        /// Kept in the same order as the SeriesFunction properties found by reflection, so the
        /// getter can pair them by index.
        /// </summary>
        private List<PopupSeriesFunctionControl> seriesFunctionControls = new List<PopupSeriesFunctionControl>();

#endregion Data Members

#region Constructors       //###############################################################
        public SelectorControl()
        {
            InitializeComponent();
            // Drops the designer's padding of 10 so the first label sits at the panel's top-left,
            // where the layout point in createControls starts.
            panelFunctions.Padding = new Padding(0);
        }

#endregion Constructors
#region Properties         //###############################################################
        public override Selector SelectedObject
        {
            get 
            {
                if (selectedObject != null)
                {
                    int i = 0;
                    // The index only advances on exact SeriesFunction matches, the same filter
                    // createControls uses, so the i-th such property receives the i-th popup's
                    // value.
                    foreach (PropertyInfo p in selectedObject.GetType().GetProperties())
                    {
                        if (p.PropertyType == typeof(SeriesFunction))
                        {
                            p.SetValue(selectedObject, seriesFunctionControls[i++].SelectedObject, null);
                        }
                    }
                }
                return selectedObject;
            }
            set 
            {
                selectedObject = value;
                createControls();
            }
        }

#endregion Properties
#region Methods            //###############################################################
        
        /// <summary>
        /// Clears every panel and list first, so assigning a new selector never keeps controls or
        /// entries from the previous one.
        /// </summary>
        private void createControls()
        {
            panelFunctions.Controls.Clear();
            panelPropertyGrid.Controls.Clear();
            seriesFunctionControls.Clear();
            seriesFunctions.Clear();

            labelRequiresCompilation.Visible = false;

            if (selectedObject != null)
            {
                // Passed by reference so each AddFunctionControl call moves the next row down.
                Point upperLeft = new Point(0, 0);
                foreach (PropertyInfo p in selectedObject.GetType().GetProperties())
                {
                    if (p.PropertyType == typeof(SeriesFunction))
                    {
                        seriesFunctionControls.Add(AddFunctionControl(p, ref upperLeft));
                        seriesFunctions.Add(p);
                    }
                }
                AddPropGridControl(upperLeft);
            }
            else
            {
                // The label is moved into the grid panel and docked to fill it, taking the place
                // of the grid.
                labelRequiresCompilation.Visible = true;
                labelRequiresCompilation.Dock = DockStyle.Fill;
                panelPropertyGrid.Controls.Add(labelRequiresCompilation);
            }
        }

        private PopupSeriesFunctionControl AddFunctionControl(PropertyInfo prop, ref Point upperLeft)
        {
            LabelControl labelControl = new LabelControl();
            labelControl.Text = prop.Name;
            labelControl.Location = upperLeft;
            labelControl.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            labelControl.Font = new Font(labelControl.Font, FontStyle.Bold);
            labelControl.Margin = new Padding(5);
            panelFunctions.Controls.Add(labelControl);
            // Leaves a 2-pixel gap under the label. For example, a 13-pixel label at Y 0 puts the
            // popup at Y 15.
            upperLeft.Y = upperLeft.Y + labelControl.Size.Height + 2;

            PopupSeriesFunctionControl popupControl = new PopupSeriesFunctionControl();
            // The popup starts from the function currently stored on the selector, which the
            // getter writes back later.
            SeriesFunction sFunction = (SeriesFunction)prop.GetValue(selectedObject, null);
            popupControl.SelectedObject = sFunction;
            popupControl.Location = upperLeft;
            // Starts at the control's full width. The left and right anchors then keep it
            // stretched as the control resizes.
            popupControl.Width = this.Width;
            popupControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            panelFunctions.Controls.Add(popupControl);
            // A 5-pixel gap separates this popup from the next property's label.
            upperLeft.Y = upperLeft.Y + popupControl.Size.Height + 5;
            return popupControl;
        }

        private void AddPropGridControl(Point upperLeft)
        {
            SelectorPropertyGrid popGrid = new SelectorPropertyGrid();
            popGrid.SelectedObject = selectedObject;
            // Fills the panel space left after the 66-pixel description pane docks to the bottom.
            popGrid.Dock = DockStyle.Fill;
            popGrid.RowChanged += new DevExpress.XtraVerticalGrid.Events.RowChangedEventHandler(selectorPropertyGrid1_RowChanged);
            popGrid.CellValueChanged += new CellValueChangedEventHandler(selectorPropertyGrid_CellValueChanged);

            PropertyDescriptionControl propDesc = new PropertyDescriptionControl();
            propDesc.Dock = DockStyle.Bottom;
            propDesc.Height = 66;
            // Links the description pane to this grid.
            propDesc.PropertyGrid = popGrid;

            panelPropertyGrid.Controls.Add(popGrid);
            panelPropertyGrid.Controls.Add(propDesc);
        }

        private void selectorPropertyGrid1_RowChanged(object sender, DevExpress.XtraVerticalGrid.Events.RowChangedEventArgs e)
        {
        }

        private void selectorPropertyGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Every edited cell is reported to listeners of the designer base class, with this
            // control as the sender.
            RaiseSettingsChanged(this, EventArgs.Empty);
        }

#endregion Methods
#region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelFunctions;
        private DevExpress.XtraEditors.PanelControl panelPropertyGrid;
        private DevExpress.XtraEditors.LabelControl labelRequiresCompilation;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer components. The base class disposes in
            // both cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectorControl));
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.panelFunctions = new DevExpress.XtraEditors.PanelControl();
            this.panelPropertyGrid = new DevExpress.XtraEditors.PanelControl();
            this.labelRequiresCompilation = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFunctions
            // 
            this.panelFunctions.AutoSize = true;
            this.panelFunctions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFunctions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunctions.Location = new System.Drawing.Point(0, 0);
            this.panelFunctions.Name = "panelFunctions";
            this.panelFunctions.Padding = new System.Windows.Forms.Padding(10);
            this.panelFunctions.Size = new System.Drawing.Size(315, 20);
            this.panelFunctions.TabIndex = 6;
            // 
            // panelPropertyGrid
            // 
            this.panelPropertyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropertyGrid.Location = new System.Drawing.Point(0, 20);
            this.panelPropertyGrid.Name = "panelPropertyGrid";
            this.panelPropertyGrid.Size = new System.Drawing.Size(315, 186);
            this.panelPropertyGrid.TabIndex = 7;
            // 
            // labelRequiresCompilation
            // 
            this.labelRequiresCompilation.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.labelRequiresCompilation.Appearance.Options.UseFont = true;
            this.labelRequiresCompilation.Appearance.Options.UseTextOptions = true;
            this.labelRequiresCompilation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelRequiresCompilation.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelRequiresCompilation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelRequiresCompilation.Location = new System.Drawing.Point(15, 28);
            this.labelRequiresCompilation.Name = "labelRequiresCompilation";
            this.labelRequiresCompilation.Size = new System.Drawing.Size(281, 24);
            toolTipTitleItem1.Text = "Selector Requires Compilation";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Press F1 for online help";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.labelRequiresCompilation.SuperTip = superToolTip1;
            this.labelRequiresCompilation.TabIndex = 5;
            this.labelRequiresCompilation.Text = "Requires Compilation";
            // 
            // SelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelRequiresCompilation);
            this.Controls.Add(this.panelPropertyGrid);
            this.Controls.Add(this.panelFunctions);
            this.Name = "SelectorControl";
            this.Size = new System.Drawing.Size(315, 206);
            ((System.ComponentModel.ISupportInitialize)(this.panelFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropertyGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion
    }
}
