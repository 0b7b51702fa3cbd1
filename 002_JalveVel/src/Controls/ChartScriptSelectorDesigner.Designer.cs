using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    internal sealed class ChartScriptSelectorDesigner : PrototypeDesigner
    {
        private System.ComponentModel.IContainer components;

        internal string FormulaName
        {
            get
            {
                return formulaName;
            }
        }

        private string formulaName;
        private JalveVel.Edge.Selectors.ChartScriptSelector selectedObject;
        private bool deleting;
        private List<Control> parameterControls = new List<Control>();

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        public ChartScriptSelectorDesigner()
        {
            InitializeComponent();
            JalveVel.Edge.Scripting.ChartScriptLibrary.OnLibraryUpdated += ChartScriptLibrary_OnLibraryUpdated;
            
        }

        private void ChartScriptLibrary_OnLibraryUpdated(object sender, EventArgs e)
        {
            if (!InvokeRequired)
            {

                JalveVel.Edge.Selectors.ChartScriptSelector indSelector = SelectedObject as JalveVel.Edge.Selectors.ChartScriptSelector;
                if (indSelector != null && !string.IsNullOrEmpty(formulaName))
                {
                    JalveVel.Edge.Scripting.FormulaBase formula = JalveVel.Edge.Scripting.ChartScriptLibrary.GetFormulaByName(formulaName);
                    if (formula != null)
                    {
                        layoutControl1.BeginUpdate();
                        createControls(formula);
                        layoutControl1.EndUpdate();

                        string s= BuildFormulaString();
                        indSelector.ScanFormulaString = s;
                    }
                }
            }
            else
            {
                EventHandler itemChange = new EventHandler(ChartScriptLibrary_OnLibraryUpdated);
                this.BeginInvoke(itemChange, [sender, e]);
            }
        }

        public override Edge.Selector? SelectedObject
        {
            get
            {
                return selectedObject;
            }
            set
            {
                selectedObject = value as Edge.Selectors.ChartScriptSelector;
            }
        }

        public override void EditSelector()
        {
            base.EditSelector();
            var fm = Edge.Scripting.ChartScriptLibrary.GetFormulaByName(formulaName);
        }

        public void SetChartScript(Edge.Scripting.FormulaBase fb)
        {
            formulaName = fb.CreateName;

            layoutControl1.BeginUpdate();
            createControls(fb);
            layoutControl1.EndUpdate();

            Edge.Selectors.ChartScriptSelector cgs = new Edge.Selectors.ChartScriptSelector();
            cgs.ScanFormulaString = BuildFormulaString();
            SelectedObject = cgs;
        }

        private void createControls(JalveVel.Edge.Scripting.FormulaBase fb)
        {
            parameterControls.Clear();
            layoutControl1.Clear();

            layoutControl1.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);

            Title = fb.CreateName;

            // create a group in the layout control for these params

            DevExpress.XtraLayout.LayoutControlGroup group = new DevExpress.XtraLayout.LayoutControlGroup();
            group.Name = "layoutGroupParameters";
            group.Parent = layoutControl1.Root;
            group.Text = "Parameters";
            group.TextVisible = true;
            group.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControl1.Root.AddGroup(group);

            if (fb.Params.Count > 0)
            {
                int loop = 1;
                foreach (JalveVel.Edge.Scripting.FormulaParam fp in fb.Params)
                {
                    Control control = null;
                    // param could be a spin or a single line

                    if (fp.ParamType == JalveVel.Edge.Scripting.FormulaParamType.Numeric)
                    {

                        control = new DevExpress.XtraEditors.SpinEdit();
                        ((DevExpress.XtraEditors.SpinEdit)control).Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        control.Name = "spin" + loop.ToString();
                        control.LostFocus += this.control_LostFocus;

                        try
                        {
                            var min = JalveVel.Core.ScriptNumber.ParseDecimal(fp.MinValue);
                            ((DevExpress.XtraEditors.SpinEdit)control).Properties.MinValue = min;

                            var max = JalveVel.Core.ScriptNumber.ParseDecimal(fp.MaxValue);                            
                            ((DevExpress.XtraEditors.SpinEdit)control).Properties.MaxValue = max;

                            ((DevExpress.XtraEditors.SpinEdit)control).Value = JalveVel.Core.ScriptNumber.ParseDecimal(fp.Value);

                            ((DevExpress.XtraEditors.SpinEdit)control).ValueChanged += this.SpinEdit_ValueChanged;
                            

                            // Add validation rule
                            var validationRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
                            validationRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Between;
                            validationRule.Value1 = min;
                            validationRule.Value2 = max;
                            validationRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                            validationRule.ErrorText = $"Value must be between {min} and {max}";

                            dxValidationProvider1.SetValidationRule(control, validationRule);
                            dxValidationProvider1.SetIconAlignment(control, System.Windows.Forms.ErrorIconAlignment.MiddleRight);

                        }
                        catch (FormatException) { }
                    }
                    else
                    {
                        control = new DevExpress.XtraEditors.TextEdit();
                        control.Name = "Text" + loop.ToString();
                        control.Text = fp.Value;
                        control.TextChanged += this.control_TextChanged;
                    }

                    DevExpress.XtraLayout.LayoutControlItem item = new DevExpress.XtraLayout.LayoutControlItem();

                    item.Control = control;
                    item.Name = "layoutcontrolitem" + loop++.ToString();
                    item.TextVisible = true;
                    item.TextLocation = DevExpress.Utils.Locations.Left;
                    item.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 20, 3, 3);
                    item.Text = fp.Name;
                    int width = control is DevExpress.XtraEditors.SpinEdit ? 320 : 420;

                    // Change sizing - use SizeConstraintsType.Custom for fixed size
                    item.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;

                    // Set fixed width and smaller height
                    item.MinSize = new System.Drawing.Size(width, 24);
                    item.MaxSize = new System.Drawing.Size(width, 24);
                    item.Size = new System.Drawing.Size(width, 24);
                    item.Location = new System.Drawing.Point(0, loop * 24);            

                    item.Parent = group;
                    parameterControls.Add(control);

                    group.AddItem(item);
                }
            }

            // Add an empty space item for the remaining space
            DevExpress.XtraLayout.EmptySpaceItem emptyItem = new DevExpress.XtraLayout.EmptySpaceItem();
            emptyItem.Name = "layoutEmptySpaceBelowParameters";
            layoutControl1.Root.AddItem(emptyItem, group, DevExpress.XtraLayout.Utils.InsertType.Bottom);
        }

        private void control_TextChanged(object sender, EventArgs e)
        {
            raiseSettingsChanged(sender, e);
        }

        private void control_LostFocus(object sender, EventArgs e)
        {
            dxValidationProvider1.Validate();
        }

        private void checkY2_CheckedChanged(object sender, EventArgs e)
        {
            raiseSettingsChanged(sender, e);
        }

        private void SpinEdit_ValueChanged(object sender, EventArgs e)
        {
            raiseSettingsChanged(sender, e);
        }

        private void xtraTabControl1_CloseButtonClick(object sender, EventArgs e)
        {
            deleting = true;
            Visible = false;
            raiseSettingsChanged(sender, e);
        }

        private void raiseSettingsChanged(object sender, EventArgs e)
        {
            if (dxValidationProvider1.Validate())
            {

                formulaName = BuildFormulaString();
                Edge.Scripting.FormulaBase fb = Edge.Scripting.ChartScriptLibrary.GetFormulaByName(formulaName);
                if (fb == null)
                {
                    return;
                }

                Title = fb.CreateName;
                Edge.Selectors.ChartScriptSelector cgs = new Edge.Selectors.ChartScriptSelector();
                cgs.ScanFormulaString = formulaName;
                SelectedObject = cgs;

                RaiseSettingsChanged(sender, e);
            }
        }

        public string BuildFormulaString()
        {
            if (deleting)
            {
                return string.Empty;
            }

            System.Text.StringBuilder sbuilder = new System.Text.StringBuilder();


            string formulapart = formulaName.Trim('!');
            int infobase = formulapart.IndexOf('(');
            if (infobase >= 0)
            {
                formulapart = formulapart.Substring(0, infobase);
            }
            sbuilder.Append(formulapart);


            if (parameterControls.Count > 0)
            {
                sbuilder.Append("(");
                bool first = true;
                foreach (Control ctl in parameterControls)
                {
                    if (!first)
                    {
                        sbuilder.Append(",");
                    }
                    first = false;

                    string s = string.Empty;

                    if (ctl is DevExpress.XtraEditors.SpinEdit)
                    {
                        s = Core.ScriptNumber.Format(((DevExpress.XtraEditors.SpinEdit)ctl).Value);
                    }
                    else
                    {
                        s = ctl.Text;
                    }

                    if (s.IndexOf(',') >= 0)
                    {
                        sbuilder.Append("\"");
                        sbuilder.Append(s);
                        sbuilder.Append("\"");
                    }
                    else
                    {
                        sbuilder.Append(s);
                    }
                }
                sbuilder.Append(")");
            }

            return sbuilder.ToString();
        }






        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                JalveVel.Edge.Scripting.ChartScriptLibrary.OnLibraryUpdated -= ChartScriptLibrary_OnLibraryUpdated;
            }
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
            components = new System.ComponentModel.Container();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spinEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dxValidationProvider1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(spinEdit2);
            layoutControl1.Controls.Add(spinEdit1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(227, 104);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // spinEdit2
            // 
            spinEdit2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit2.Location = new System.Drawing.Point(123, 59);
            spinEdit2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            spinEdit2.Name = "spinEdit2";
            spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEdit2.Size = new System.Drawing.Size(93, 22);
            spinEdit2.StyleController = layoutControl1;
            spinEdit2.TabIndex = 6;
            // 
            // spinEdit1
            // 
            spinEdit1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit1.Location = new System.Drawing.Point(123, 33);
            spinEdit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            spinEdit1.Name = "spinEdit1";
            spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEdit1.Size = new System.Drawing.Size(93, 22);
            spinEdit1.StyleController = layoutControl1;
            spinEdit1.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroup2 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup1.Size = new System.Drawing.Size(227, 104);
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "Parameters";
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem1 });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup2.Size = new System.Drawing.Size(221, 98);
            layoutControlGroup2.Text = "Parameters";
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = spinEdit1;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(209, 26);
            layoutControlItem2.Text = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(108, 16);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = spinEdit2;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 26);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(209, 38);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(108, 16);
            // 
            // ChartScriptSelectorDesigner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(layoutControl1);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "ChartScriptSelectorDesigner";
            Size = new System.Drawing.Size(227, 104);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spinEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dxValidationProvider1).EndInit();
            ResumeLayout(false);
        }

        #endregion


    }
}
