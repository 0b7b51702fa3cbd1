/*
 * Edits one formula's parameters and display settings, and rebuilds the formula text from them.
 * SetFormulaBase fills the control from a FormulaBase: one spin editor per decimal parameter, a
 * text editor for any other parameter, and one check box per output line when there are two or
 * more. Every later edit goes through raiseSettingsChanged, which validates, rewrites the tab
 * caption from BuildFormulaString and raises SettingsChanged. While a rebuild runs, events are
 * off, and each object that was given BeginInit is collected in a shared list so that its EndInit
 * runs once building ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using JalveVel.Core;
using JalveVel.Edge.Scripting;

namespace JalveVel.Controls
{
    internal sealed class ChartScriptParameters : XtraUserControl
    {
        public ChartScriptParameters()
        {
            InitializeComponent();

            // In manual mode, validation runs only when Validate is called, which happens on a
            // spin editor's LostFocus and in raiseSettingsChanged.
            dxValidationProvider1.ValidationMode = ValidationMode.Manual;
        }

        /// <summary>
        /// The factor scales every row height and offset below; the default constructor keeps it at
        /// 1.0.
        /// </summary>
        public ChartScriptParameters(float scaleFactor)
            : this()
        {
            this.scaleFactor = scaleFactor;
        }

        #region Public instance properties

        /// <summary>
        /// For example, a factor of 1.25 gives 25 * 1.25 = 31.25, which Convert.ToInt32 rounds to
        /// 31.
        /// </summary>
        private int RowHeight => Convert.ToInt32(ROW_HEIGHT * scaleFactor);

        /// <summary>
        /// While false, raiseSettingsChanged does nothing, so changes made in code neither rewrite
        /// the caption nor raise SettingsChanged.
        /// </summary>
        public bool EnableEvents
        {
            get { return eventsEnabled; }
            set { eventsEnabled = value; }
        }

        public bool ShowPropertiesPanel
        {
            get { return groupProperties.Visibility == LayoutVisibility.Always; }
            set { groupProperties.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never; }
        }

        public bool ShowTabHeader
        {
            // Reads false for DefaultBoolean.Default as well as for False.
            get { return xtraTabControl1.ShowTabHeader == DevExpress.Utils.DefaultBoolean.True; }

            set
            {
                if (value == true)
                    xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                else
                    xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Read only by SetFormulaBase. When it is false and there are no parameters, the group
        /// keeps whatever visibility it already had.
        /// </summary>
        public bool HideParametersGroupIfEmpty
        {
            get { return hideParametersGroupIfEmpty; }
            set { hideParametersGroupIfEmpty = value; }
        }

        #endregion Public instance properties

        #region Public instance methods

        /// <summary>
        /// Rebuilds the whole editor for a formula. Each BeginInit here and in createControls is
        /// paired with an entry in objectsNeedingEndInit, and the finally block ends them all and
        /// resumes layout even if building throws.
        /// </summary>
        public void SetFormulaBase(FormulaBase fb)
        {
            // Drops entries left from an earlier call; createControls appends to this same list.
            objectsNeedingEndInit.Clear();
            ((ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            objectsNeedingEndInit.Add(xtraTabControl1);
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            objectsNeedingEndInit.Add(layoutControl1);
            ((ISupportInitialize)groupParameters).BeginInit();
            objectsNeedingEndInit.Add(groupParameters);
            ((ISupportInitialize)groupProperties).BeginInit();
            objectsNeedingEndInit.Add(groupProperties);
            ((ISupportInitialize)itemVisible).BeginInit();
            objectsNeedingEndInit.Add(itemVisible);
            ((ISupportInitialize)itemScaleLeft).BeginInit();
            objectsNeedingEndInit.Add(itemScaleLeft);
            SuspendLayout();

            // Added to the parameters group in the finally block, after the generated rows, so it
            // fills the space below them.
            EmptySpaceItem emptySpace = new EmptySpaceItem();
            ((ISupportInitialize)emptySpace).BeginInit();
            objectsNeedingEndInit.Add(emptySpace);
            // Turned off so that setting Checked and Value on the new controls does not raise
            // SettingsChanged halfway through a rebuild.
            EnableEvents = false;
            try
            {
                formulaName = fb.CreateName;

                createControls(fb);

                //
                // Resize the editor.
                //

                AutoSizeMode = AutoSizeMode.GrowAndShrink;

                // This must run after createControls, because sizePropertiesGroup sets
                // propertiesGroupHeight there. At factor 1 with no output lines: (2 * 25 + 6) + 42
                // = 98.
                int propsHeight = propertiesGroupHeight + Convert.ToInt32(SECTION_HEADER_OFFSET * scaleFactor);

                if (fb.Params.Count > 0)
                {
                    groupParameters.Visibility = LayoutVisibility.Always;
                    // At factor 1 with three parameters: 98 + (35 + 3 * 26) = 211.
                    Height = propsHeight + Convert.ToInt32(scaleFactor * (BASE_EDITOR_HEIGHT + (fb.Params.Count * 26)));
                }
                else
                {
                    if (HideParametersGroupIfEmpty)
                        groupParameters.Visibility = LayoutVisibility.Never;
                    // With no parameters, the height covers only the properties section.
                    Height = propsHeight;
                }
            }
            finally
            {
                groupParameters.AddItem(emptySpace);
                // Runs in reverse, so the last object begun is the first ended: editors and items
                // end before the groups, and the groups before the layout and tab controls begun
                // at the start.
                for (int i = objectsNeedingEndInit.Count - 1; i >= 0; --i)
                {
                    // Each EndInit failure is swallowed so that the remaining entries still get
                    // their EndInit.
                    try
                    {
                        object toEndInit = objectsNeedingEndInit[i];
                        switch (toEndInit)
                        {
                            // For editors it was the Properties object that got BeginInit.
                            // SpinEdit must be tested before TextEdit because a SpinEdit is also a
                            // TextEdit.
                            case SpinEdit spinEdit: spinEdit.Properties.EndInit(); break;
                            case TextEdit textEdit: textEdit.Properties.EndInit(); break;
                            case ISupportInitialize initializable: initializable.EndInit(); break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Passing false resumes layout without forcing an immediate layout pass.
                xtraTabControl1.ResumeLayout(false);
                xtraTabPage1.ResumeLayout(false);
                layoutControl1.ResumeLayout(false);
                ResumeLayout(false);

                EnableEvents = true;
            }
        }

        #endregion Public instance methods

        #region Private instance methods

        /// <summary>
        /// Sets the caption, the visibility and the scale state from the formula, then regenerates
        /// the parameter rows and the output-line check boxes.
        /// </summary>
        private void createControls(FormulaBase fb)
        {
            // This raw name stays as the caption until an edit makes raiseSettingsChanged replace
            // it with BuildFormulaString's result.
            xtraTabPage1.Text = fb.CreateName;
            formulaHidden = fb.Hidden;
            checkVisible.Checked = !fb.Hidden;
            updateTabAppearance();
            // A trailing "!" in the name maps to the scale check box; BuildFormulaString appends
            // "!" again while the box is checked.
            checkEdit1.Checked = fb.CreateName.EndsWith("!");

            // Parameters.
            groupParameters.Clear();
            // Controls are kept in the order of fb.Params, and BuildFormulaString writes their
            // values in this same order.
            parameterControls.Clear();
            if (fb.Params.Count > 0)
            {
                // Starts at 1 and goes up once per parameter, in the item name below, so that the
                // generated names differ.
                int i = 1;
                foreach (FormulaParam param in fb.Params)
                {
                    Control ctl = null;

                    // Range label.
                    SimpleLabelItem rangeItem = new SimpleLabelItem();
                    ((ISupportInitialize)rangeItem).BeginInit();
                    objectsNeedingEndInit.Add(rangeItem);
                    // Size limits are copied from the designer's lblRange label, which serves as a
                    // template.
                    rangeItem.Name = "lblRange" + i.ToString();
                    rangeItem.SizeConstraintsType = lblRange.SizeConstraintsType;
                    rangeItem.MinSize = lblRange.MinSize;
                    rangeItem.MaxSize = lblRange.MaxSize;
                    // This placeholder stays if the decimal parse below fails.
                    rangeItem.Text = " ";

                    if (param.ParamType == FormulaParamType.Decimal)
                    {
                        SpinEdit spinEdit = new SpinEdit();
                        ((ISupportInitialize)spinEdit.Properties).BeginInit();
                        // The editor itself is listed, not its Properties; the finally block in
                        // SetFormulaBase ends the Properties.
                        objectsNeedingEndInit.Add(spinEdit);
                        spinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
                        spinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        // The handler is attached before Value is set, but events are off during
                        // the rebuild, so the assignment raises nothing.
                        spinEdit.ValueChanged += SpinEdit_ValueChanged;
                        spinEdit.Name = "spin" + i.ToString();
                        spinEdit.LostFocus += control_LostFocus;
                        try
                        {
                            // Min, max and value are set in that order, so the value lands within
                            // the range. If a later parse fails, the steps after it are skipped
                            // and the range text stays " ".
                            decimal min = ScriptNumber.ParseDecimal(param.MinValue);
                            spinEdit.Properties.MinValue = min;
                            decimal max = ScriptNumber.ParseDecimal(param.MaxValue);
                            spinEdit.Properties.MaxValue = max;
                            spinEdit.Value = ScriptNumber.ParseDecimal(param.Value);
                            // For example, min 1 and max 100 give "(1 -- 100)".
                            rangeItem.Text = String.Format("({0} -- {1})", min, max);
                        }
                        catch (FormatException)
                        {
                            // Not sure what happened here. Maybe someone edited
                            // the script to have an invalid number in a manner
                            // such that we're unable to properly parse it.
                        }
                        ctl = spinEdit;
                    }
                    else
                    {
                        // Any parameter that is not decimal is edited as free text. Every text
                        // change raises SettingsChanged, and these editors get no LostFocus
                        // validation hook.
                        TextEdit textEdit = new TextEdit();
                        ((ISupportInitialize)textEdit.Properties).BeginInit();
                        objectsNeedingEndInit.Add(textEdit);
                        textEdit.Name = "Text" + i.ToString();
                        textEdit.Text = param.Value;
                        textEdit.TextChanged += control_TextChanged;
                        ctl = textEdit;
                    }

                    LayoutControlItem item = new LayoutControlItem();
                    ((ISupportInitialize)item).BeginInit();
                    objectsNeedingEndInit.Add(item);
                    item.Control = ctl;
                    // The post-increment moves the counter to the next parameter.
                    item.Name = "layoutcontrolitem" + (i++).ToString();
                    item.TextVisible = true;
                    item.TextLocation = DevExpress.Utils.Locations.Left;
                    item.Text = param.Name;
                    item.Parent = groupParameters;
                    item.SizeConstraintsType = layoutItemTemplate.SizeConstraintsType;
                    item.MinSize = layoutItemTemplate.MinSize;

                    // Save for later access.
                    parameterControls.Add(ctl);

                    // Needs to be done in this order.
                    groupParameters.AddItem(item);
                    groupParameters.AddItem(rangeItem);

                    // Moves the range label to the right of the editor's item, on the same
                    // horizontal row.
                    LayoutItemDragController controller =
                        new LayoutItemDragController(rangeItem, item, MoveType.Inside, InsertLocation.After, LayoutType.Horizontal);
                    rangeItem.Move(controller);
                }
            }



            // Removes the previous output rows, both the layout items and the check boxes in
            // layoutControl1, before new ones are built.
            foreach (LayoutControlItem old in outputLineLayoutItems)
            {
                groupProperties.Remove(old);
            }
            foreach (CheckEdit old in outputLineChecks)
            {
                layoutControl1.Controls.Remove(old);
            }
            outputLineChecks.Clear();
            outputLineLayoutItems.Clear();

            // A single output line gets no check box, but the old ones above are still cleared.
            if (fb.LastOutputLineNames != null && fb.LastOutputLineNames.Count >= 2)
            {
                foreach (string lineName in fb.LastOutputLineNames)
                {
                    CheckEdit check = new CheckEdit();
                    check.Properties.Appearance.BackColor = Color.Transparent;
                    check.Properties.Appearance.Options.UseBackColor = true;
                    check.Properties.Caption = lineName;
                    check.Name = "checkOutput_" + lineName;
                    // BuildFormulaString reads the line name back from Tag.
                    check.Tag = lineName;
                    bool isInHiddenList = fb.HiddenOutputLines != null && fb.HiddenOutputLines.Contains(lineName);
                    // Checked means the line is shown; unchecked lines go into the braces of the
                    // formula string.
                    check.Checked = !isInHiddenList;
                    check.CheckedChanged += outputLineCheck_CheckedChanged;
                    check.StyleController = layoutControl1;
                    layoutControl1.Controls.Add(check);

                    LayoutControlItem item = new LayoutControlItem();
                    ((ISupportInitialize)item).BeginInit();
                    objectsNeedingEndInit.Add(item);
                    item.Control = check;
                    item.Name = "itemOutput_" + lineName;
                    item.TextVisible = false;
                    item.MinSize = new Size(1, RowHeight);
                    // The width 443 matches the designer's rows in the properties group.
                    item.Size = new Size(443, RowHeight);
                    item.SizeConstraintsType = SizeConstraintsType.Custom;
                    groupProperties.AddItem(item);

                    outputLineChecks.Add(check);
                    outputLineLayoutItems.Add(item);
                }
            }

            // This must come after the output check boxes are rebuilt, because the height counts
            // them.
            sizePropertiesGroup();
        }

        /// <summary>
        /// Sizes the fixed rows and pins the properties group's height. The 2 counts the Visible
        /// and scale rows. At factor 1 with three output lines: (2 + 3) * 25 + 6 = 131.
        /// </summary>
        private void sizePropertiesGroup()
        {
            int rowHeight = RowHeight;

            itemVisible.MinSize = new Size(1, rowHeight);
            itemVisible.Size = new Size(443, rowHeight);

            itemScaleLeft.MinSize = new Size(1, rowHeight);
            itemScaleLeft.Size = new Size(443, rowHeight);

            int headerOffset = Convert.ToInt32(SECTION_FOOTER_OFFSET * scaleFactor);
            propertiesGroupHeight = ((2 + outputLineChecks.Count) * rowHeight) + headerOffset;
            // Equal minimum and maximum heights keep the group at exactly this height.
            groupProperties.MinSize = new Size(1, propertiesGroupHeight);
            groupProperties.MaxSize = new Size(0, propertiesGroupHeight);
        }

        private void control_TextChanged(object sender, EventArgs e)
        {
            raiseSettingsChanged(sender, e);
        }

        private void control_LostFocus(object sender, EventArgs e)
        {
            // Wired only to spin editors, on their LostFocus.
            dxValidationProvider1.Validate();
        }

        private void outputLineCheck_CheckedChanged(object sender, EventArgs e)
        {
            raiseSettingsChanged(sender, e);
        }

        private void checkVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the hidden flag opposite to the check box, then greys the tab if needed before
            // raising the event.
            formulaHidden = !checkVisible.Checked;
            updateTabAppearance();
            raiseSettingsChanged(sender, e);
        }

        private void updateTabAppearance()
        {
            if (formulaHidden)
            {
                xtraTabPage1.Appearance.Header.ForeColor = Color.Gray;
                xtraTabPage1.Appearance.Header.Options.UseForeColor = true;
            }
            else
            {
                // Turning UseForeColor off brings back the default header colour.
                xtraTabPage1.Appearance.Header.Options.UseForeColor = false;
            }
        }

        /// <summary>
        /// Wired to checkEdit1, the "Scale on left axis" box, whose state decides the trailing "!".
        /// </summary>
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
            // While set, BuildFormulaString returns empty, so the caption clears and subscribers
            // see the close as a settings change. Nothing in this class clears it.
            deleting = true;
            Visible = false;
            raiseSettingsChanged(sender, e);
        }

        private void raiseSettingsChanged(object sender, EventArgs e)
        {
            // Both gates must pass. If validation fails, the caption keeps its old text and no
            // event is raised.
            if (eventsEnabled && dxValidationProvider1.Validate())
            {
                xtraTabPage1.Text = BuildFormulaString();
                SettingsChanged?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Builds the text of the formula. For example, hidden, name "~MA(10)!", one parameter
        /// value v, unchecked lines "Upper" and "lower", and the scale box checked give
        /// "~MA(v){lower,Upper}!".
        /// </summary>
        public string BuildFormulaString()
        {
            // Returns empty while the tab is closing, or before SetFormulaBase has set a name.
            if (deleting || string.IsNullOrEmpty(formulaName))
                return string.Empty;

            System.Text.StringBuilder formula = new System.Text.StringBuilder();
            if (formulaHidden)
                formula.Append("~");

            // Only leading "~" characters are removed, but "!" is stripped from both ends.
            string strippedFormulaName = formulaName.TrimStart('~').Trim('!');

            // Cutting at "{" and then at "(" keeps the part of the name before the first of either
            // character.
            int braceIndex = strippedFormulaName.IndexOf('{');
            if (braceIndex >= 0)
                strippedFormulaName = strippedFormulaName.Substring(0, braceIndex);

            int parenIndex = strippedFormulaName.IndexOf('(');
            if (parenIndex >= 0)
                strippedFormulaName = strippedFormulaName.Substring(0, parenIndex);
            formula.Append(strippedFormulaName);


            if (parameterControls.Count > 0)
            {
                formula.Append("(");
                bool first = true;
                foreach (Control ctl in parameterControls)
                {
                    if (!first)
                        formula.Append(",");
                    first = false;
                    string s;
                    switch (ctl)
                    {
                        // Spin values are formatted by ScriptNumber, and any other control's raw
                        // text is used. Every value then goes through QuoteIfNeeded.
                        case SpinEdit spinEdit: s = ScriptNumber.Format(spinEdit.Value); break;
                        default: s = ctl.Text; break;
                    }
                    formula.Append(FormulaQuoter.QuoteIfNeeded(s));
                }
                formula.Append(")");
            }

            if (outputLineChecks.Count > 0)
            {
                var hiddenNames = new System.Collections.Generic.List<string>();
                foreach (CheckEdit check in outputLineChecks)
                {
                    if (!check.Checked)
                    {
                        if (check.Tag is string tagStr)
                            hiddenNames.Add(tagStr);
                    }
                }
                if (hiddenNames.Count > 0)
                {
                    // The case-insensitive sort makes the braces list the same whatever the order
                    // of the check boxes.
                    hiddenNames.Sort(StringComparer.OrdinalIgnoreCase);
                    formula.Append("{");
                    formula.Append(string.Join(",", hiddenNames));
                    formula.Append("}");
                }
            }

            if (checkEdit1.Checked)
                formula.Append("!");

            return formula.ToString();
        }

        #endregion Private instance methods

        #region Public instance events

        /// <summary>
        /// Raised with the sender of the control that changed, not with this control.
        /// </summary>
        public event EventHandler<EventArgs> SettingsChanged;

        #endregion Public instance events

        #region Private instance fields

        /// <summary>
        /// Pixel sizes at a factor of 1, each multiplied by scaleFactor where used.
        /// </summary>
        const float ROW_HEIGHT = 25f;
        const float SECTION_HEADER_OFFSET = 42f;
        const float SECTION_FOOTER_OFFSET = 6f;
        /// <summary>
        /// Combined with 26 per parameter inside the scaled height in SetFormulaBase.
        /// </summary>
        const int BASE_EDITOR_HEIGHT = 35;

        // Dynamically created controls for input parameters.
        List<Control> parameterControls = new List<Control>();

        // Dynamically created CheckEdit controls for outputs.
        List<CheckEdit> outputLineChecks = new List<CheckEdit>();
        /// <summary>
        /// Same index as outputLineChecks: each check box and its layout item are added and removed
        /// together.
        /// </summary>
        List<LayoutControlItem> outputLineLayoutItems = new List<LayoutControlItem>();

        float scaleFactor = 1.0f;
        bool eventsEnabled = true;
        string formulaName;
        bool hideParametersGroupIfEmpty = true;
        /// <summary>
        /// Set by sizePropertiesGroup and read by SetFormulaBase when it sizes the control.
        /// </summary>
        int propertiesGroupHeight;
        bool formulaHidden;
        /// <summary>
        /// Holds every object given BeginInit during a rebuild, in the order begun, so the finally
        /// block can end them in reverse.
        /// </summary>
        List<object> objectsNeedingEndInit = new List<object>();
        /// <summary>
        /// Set by the tab's close button.
        /// </summary>
        bool deleting;

        #endregion Private instance fields

        #region Component Designer generated code

        private IContainer components;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private DXErrorProvider dxErrorProvider1;
        private DXValidationProvider dxValidationProvider1;
        private SpinEdit spinEdit1;
        private LayoutControlItem layoutItemTemplate;
        private CheckEdit checkVisible;
        private CheckEdit checkEdit1;
        private LayoutControlGroup groupParameters;
        private LayoutControlItem itemVisible;
        private LayoutControlItem itemScaleLeft;
        private LayoutControlGroup groupProperties;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleLabelItem lblRange;

        protected override void Dispose(bool disposing)
        {
            // The components container owns the error and validation providers.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the properties group holds the Visible and scale check boxes, and the
        /// parameters group holds spinEdit1's item, lblRange and a filler. createControls copies
        /// the size limits of layoutItemTemplate and lblRange for each generated row.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            xtraTabControl1 = new XtraTabControl();
            xtraTabPage1 = new XtraTabPage();
            layoutControl1 = new LayoutControl();
            checkVisible = new CheckEdit();
            checkEdit1 = new CheckEdit();
            spinEdit1 = new SpinEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            groupParameters = new LayoutControlGroup();
            layoutItemTemplate = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lblRange = new SimpleLabelItem();
            groupProperties = new LayoutControlGroup();
            itemVisible = new LayoutControlItem();
            itemScaleLeft = new LayoutControlItem();
            dxErrorProvider1 = new DXErrorProvider(components);
            dxValidationProvider1 = new DXValidationProvider(components);
            ((ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)checkVisible.Properties).BeginInit();
            ((ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((ISupportInitialize)spinEdit1.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)groupParameters).BeginInit();
            ((ISupportInitialize)layoutItemTemplate).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lblRange).BeginInit();
            ((ISupportInitialize)groupProperties).BeginInit();
            ((ISupportInitialize)itemVisible).BeginInit();
            ((ISupportInitialize)itemScaleLeft).BeginInit();
            ((ISupportInitialize)dxErrorProvider1).BeginInit();
            ((ISupportInitialize)dxValidationProvider1).BeginInit();
            SuspendLayout();
            //
            // xtraTabControl1
            //
            xtraTabControl1.ClosePageButtonShowMode = ClosePageButtonShowMode.InAllTabPageHeaders;
            xtraTabControl1.Dock = DockStyle.Fill;
            xtraTabControl1.HeaderButtons = TabButtons.None;
            xtraTabControl1.Location = new Point(0, 0);
            xtraTabControl1.Margin = new System.Windows.Forms.Padding(0);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.Size = new Size(467, 313);
            xtraTabControl1.TabIndex = 0;
            xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { xtraTabPage1 });
            xtraTabControl1.CloseButtonClick += xtraTabControl1_CloseButtonClick;
            //
            // xtraTabPage1
            //
            xtraTabPage1.Controls.Add(layoutControl1);
            xtraTabPage1.Margin = new System.Windows.Forms.Padding(0);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.ShowCloseButton = DevExpress.Utils.DefaultBoolean.True;
            xtraTabPage1.Size = new Size(461, 285);
            xtraTabPage1.Text = "xtraTabPage1";
            //
            // layoutControl1
            //
            layoutControl1.Controls.Add(checkVisible);
            layoutControl1.Controls.Add(checkEdit1);
            layoutControl1.Controls.Add(spinEdit1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(928, 116, 408, 703);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(461, 285);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            //
            // checkVisible
            //
            checkVisible.EditValue = true;
            checkVisible.Location = new Point(11, 11);
            checkVisible.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            checkVisible.Name = "checkVisible";
            checkVisible.Properties.Appearance.BackColor = Color.Transparent;
            checkVisible.Properties.Appearance.Options.UseBackColor = true;
            checkVisible.Properties.Caption = "Visible";
            checkVisible.Size = new Size(439, 19);
            checkVisible.StyleController = layoutControl1;
            checkVisible.TabIndex = 7;
            checkVisible.CheckedChanged += checkVisible_CheckedChanged;
            //
            // checkEdit1
            //
            checkEdit1.Location = new Point(11, 11);
            checkEdit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Appearance.BackColor = Color.Transparent;
            checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            checkEdit1.Properties.Caption = "Scale on left axis";
            checkEdit1.Size = new Size(439, 19);
            checkEdit1.StyleController = layoutControl1;
            checkEdit1.TabIndex = 6;
            checkEdit1.CheckedChanged += checkY2_CheckedChanged;
            //
            // spinEdit1
            //
            spinEdit1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit1.Location = new Point(48, 66);
            spinEdit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            spinEdit1.Name = "spinEdit1";
            spinEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            spinEdit1.Size = new Size(180, 20);
            spinEdit1.StyleController = layoutControl1;
            spinEdit1.TabIndex = 5;
            //
            // layoutControlGroup1
            //
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { groupParameters, groupProperties });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup1.Size = new Size(461, 285);
            layoutControlGroup1.TextVisible = false;
            //
            // groupParameters
            //
            groupParameters.CustomizationFormText = "Parameters";
            groupParameters.Items.AddRange(new BaseLayoutItem[] { layoutItemTemplate, emptySpaceItem1, lblRange });
            groupParameters.Location = new Point(0, 37);
            groupParameters.Name = "groupParameters";
            groupParameters.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            groupParameters.Size = new Size(455, 242);
            groupParameters.Text = "Parameters";
            //
            // layoutItemTemplate
            //
            layoutItemTemplate.Control = spinEdit1;
            layoutItemTemplate.CustomizationFormText = "layoutItemTemplate";
            layoutItemTemplate.Location = new Point(0, 0);
            layoutItemTemplate.Name = "layoutItemTemplate";
            layoutItemTemplate.Size = new Size(221, 24);
            layoutItemTemplate.Text = "item2";
            layoutItemTemplate.TextSize = new Size(34, 13);
            //
            // emptySpaceItem1
            //
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 24);
            emptySpaceItem1.MinSize = new Size(110, 30);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(443, 188);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 20, 0);
            emptySpaceItem1.TextSize = new Size(0, 0);
            //
            // lblRange
            //
            lblRange.AllowHotTrack = false;
            lblRange.Location = new Point(221, 0);
            lblRange.Name = "lblRange";
            lblRange.Size = new Size(222, 24);
            lblRange.Text = "1 - 100";
            lblRange.TextSize = new Size(34, 13);
            //
            // groupProperties
            //
            groupProperties.CustomizationFormText = "groupProperties";
            groupProperties.Items.AddRange(new BaseLayoutItem[] { itemVisible, itemScaleLeft });
            groupProperties.Location = new Point(0, 0);
            groupProperties.Name = "groupProperties";
            groupProperties.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            groupProperties.Size = new Size(455, 62);
            groupProperties.TextVisible = false;
            //
            // itemVisible
            //
            itemVisible.Control = checkVisible;
            itemVisible.CustomizationFormText = "itemVisible";
            itemVisible.Location = new Point(0, 0);
            itemVisible.MinSize = new Size(1, 25);
            itemVisible.Name = "itemVisible";
            itemVisible.Size = new Size(443, 25);
            itemVisible.SizeConstraintsType = SizeConstraintsType.Custom;
            itemVisible.TextSize = new Size(0, 0);
            itemVisible.TextVisible = false;
            //
            // itemScaleLeft
            //
            itemScaleLeft.Control = checkEdit1;
            itemScaleLeft.CustomizationFormText = "layoutControlItem3";
            itemScaleLeft.Location = new Point(0, 0);
            itemScaleLeft.MinSize = new Size(1, 25);
            itemScaleLeft.Name = "itemScaleLeft";
            itemScaleLeft.Size = new Size(443, 25);
            itemScaleLeft.SizeConstraintsType = SizeConstraintsType.Custom;
            itemScaleLeft.TextSize = new Size(0, 0);
            itemScaleLeft.TextVisible = false;
            //
            // dxErrorProvider1
            //
            dxErrorProvider1.ContainerControl = this;
            //
            // ChartScriptParameters
            //
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(xtraTabControl1);
            Name = "ChartScriptParameters";
            Size = new Size(467, 313);
            ((ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)checkVisible.Properties).EndInit();
            ((ISupportInitialize)checkEdit1.Properties).EndInit();
            ((ISupportInitialize)spinEdit1.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)groupParameters).EndInit();
            ((ISupportInitialize)layoutItemTemplate).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lblRange).EndInit();
            ((ISupportInitialize)groupProperties).EndInit();
            ((ISupportInitialize)itemVisible).EndInit();
            ((ISupportInitialize)itemScaleLeft).EndInit();
            ((ISupportInitialize)dxErrorProvider1).EndInit();
            ((ISupportInitialize)dxValidationProvider1).EndInit();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
