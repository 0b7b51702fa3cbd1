/*
 * Shows configuration definitions in a grid on the left and an editor for the selected one on the
 * right. A view manager hosts that editor and must be assigned before the form loads, because
 * OnLoad uses it without a null check. Changing rows first asks the manager to validate the
 * editor. Then it saves the outgoing definition and switches the editor to the new one. The Append
 * button gets new items from the manager. OK and Apply write the whole list back, and Reset
 * reloads defaults after confirmation.
 */
using DevExpress.XtraEditors;
using JalveVel.Edge;
using JalveVel.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    internal sealed class DefinitionsManagementForm : XtraForm
    {
        /// <summary>
        /// Assigning the manager also points it at groupDefinitionView, so the editors it builds
        /// appear in the right-hand pane.
        /// </summary>
        public ConfigurationViewManager ViewManager
        {
            set
            {
                viewManager = value;
                viewManager.ViewContainer = this.groupDefinitionView;
            }
        }

        private ConfigurationViewManager viewManager;
        /// <summary>
        /// Holds the object fetched on Append until AddingNew consumes it, and is null otherwise.
        /// </summary>
        private ConfigurationDefinition tempNewObject;

        private IContainer components;
        private GroupControl groupDefinitionView;
        private GroupControl groupDefinitions;
        private DefinitionsGrid definitionsGrid;
        private PanelControl panelBottom;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private SplitterControl splitterControl2;
        private SimpleButton btnApply;
        private SimpleButton btnReset;

        public DefinitionsManagementForm()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.AppIcon;
            ((DevExpress.XtraGrid.Views.Base.ColumnView)this.definitionsGrid.gridControl1.MainView).BeforeLeaveRow += DefinitionsManagementForm_BeforeLeaveRow;
            definitionsGrid.bindingSource1.CurrentChanged += bindingSource1_CurrentChanged;
            definitionsGrid.bindingSource1.AddingNew += bindingSource1_AddingNew;
            this.definitionsGrid.gridControl1.EmbeddedNavigator.ButtonClick += EmbeddedNavigator_ButtonClick;
        }

        private void DefinitionsManagementForm_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            // Only real data rows are validated. The invalid handle int.MinValue, the new-item row
            // and the auto-filter row can always be left. For a data row, a false result keeps
            // focus on that row.
            if (e.RowHandle != int.MinValue && e.RowHandle != DevExpress.XtraGrid.GridControl.NewItemRowHandle && e.RowHandle != DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                e.Allow = viewManager.ValidateControlValues();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                // Load definitions from the config file and bind them to the grid.
                List<ConfigurationDefinition> definitions = viewManager.LoadDefinitions();
                definitionsGrid.SetEditableDefinitionCollection(definitions);
                definitionsGrid.SelectDefaultDefinition();
            }
        }

        private void EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // If the 'Add' button was pressed, ask the view manager for a new object.
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Append)
            {
                // Set a temporary variable in case the binding source calls AddingNew
                tempNewObject = viewManager.GetNewConfigurationItem();
                // Setting Handled cancels the navigator's default append, so no row is added when
                // the manager offers no item. Otherwise the binding source raises AddingNew, which
                // picks up tempNewObject.
                if (tempNewObject == null)
                {
                    // no custom object - handle the request.
                    e.Handled = true;
                }
            }
        }

        private void bindingSource1_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = this.tempNewObject;
            // Clearing the field stops a later add that bypasses the Append button from reusing
            // the same object.
            this.tempNewObject = null;
        }

        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            var definition = definitionsGrid.bindingSource1.Current as ConfigurationDefinition;
            if (definition != null)
            {
                // The save must come before EnsureCorrectView and SetDefinition. That way the
                // edits in the editor are stored before it switches to the newly selected
                // definition.
                viewManager.SaveCurrentDefinition();
                viewManager.EnsureCorrectView(definition);
                viewManager.SetDefinition(definition);
            }
        }

        public string DefinitionsTitle
        {
            set { groupDefinitions.Text = value; }
        }

        /// <summary>
        /// btnOK also has DialogResult.OK, so the dialog closes after this save. btnCancel has no
        /// handler and closes without saving.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            saveCurrentDefinitions();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            saveCurrentDefinitions();
        }

        private void saveCurrentDefinitions()
        {
            if (viewManager != null)
            {
                viewManager.SaveCurrentDefinition();
                // If the data source is not a List<ConfigurationDefinition>, only the current
                // definition is saved and the list write is skipped.
                var definitions = this.definitionsGrid.bindingSource1.DataSource as List<ConfigurationDefinition>;
                if (definitions != null)
                {
                    viewManager.SaveDefinitions(definitions);
                }
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only Yes proceeds, while No and Cancel both leave the definitions untouched. Unlike
            // OnLoad, the reload below does not call SelectDefaultDefinition.
            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("This action will reset the definitions to the application default values and is irreversible, are you sure you wish to continue?", "Caution", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
            {
                if (viewManager != null)
                {
                    // Reset the user definitions.
                    viewManager.ResetDefinitions();
                    // Load definitions from the config file, which now contains the application default set-up, and bind them to the grid.
                    var definitions = viewManager.LoadDefinitions();
                    definitionsGrid.SetEditableDefinitionCollection(definitions);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components is never assigned in the shown code, so this check normally skips the
                // call.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fill group is added first and the bottom panel last. Because WinForms docks the
        /// last-added control first, the bottom panel, left group and splitter claim their edges
        /// before groupDefinitionView fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupDefinitionView = new GroupControl();
            this.groupDefinitions = new GroupControl();
            this.definitionsGrid = new DefinitionsGrid();
            this.panelBottom = new PanelControl();
            this.btnReset = new SimpleButton();
            this.btnApply = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.splitterControl2 = new SplitterControl();
            ((ISupportInitialize)(this.groupDefinitionView)).BeginInit();
            ((ISupportInitialize)(this.groupDefinitions)).BeginInit();
            this.groupDefinitions.SuspendLayout();
            ((ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDefinitionView
            // 
            this.groupDefinitionView.Dock = DockStyle.Fill;
            this.groupDefinitionView.Location = new Point(341, 0);
            this.groupDefinitionView.Name = "groupDefinitionView";
            this.groupDefinitionView.ShowCaption = false;
            this.groupDefinitionView.Size = new Size(429, 558);
            this.groupDefinitionView.TabIndex = 6;
            this.groupDefinitionView.Text = "groupControl1";
            // 
            // groupDefinitions
            // 
            this.groupDefinitions.AppearanceCaption.Font = new Font("Tahoma", 16F);
            this.groupDefinitions.AppearanceCaption.Options.UseFont = true;
            this.groupDefinitions.AppearanceCaption.Options.UseTextOptions = true;
            this.groupDefinitions.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupDefinitions.Controls.Add(this.definitionsGrid);
            this.groupDefinitions.Dock = DockStyle.Left;
            this.groupDefinitions.Location = new Point(0, 0);
            this.groupDefinitions.MinimumSize = new Size(288, 0);
            this.groupDefinitions.Name = "groupDefinitions";
            this.groupDefinitions.Size = new Size(331, 558);
            this.groupDefinitions.TabIndex = 2;
            this.groupDefinitions.Text = "Configuration Items";
            // 
            // definitionsGrid
            // 
            this.definitionsGrid.Dock = DockStyle.Fill;
            this.definitionsGrid.Location = new Point(2, 26);
            this.definitionsGrid.Margin = new Padding(3, 4, 3, 4);
            this.definitionsGrid.Name = "definitionsGrid";
            this.definitionsGrid.Size = new Size(327, 530);
            this.definitionsGrid.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnReset);
            this.panelBottom.Controls.Add(this.btnApply);
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 558);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(770, 47);
            this.panelBottom.TabIndex = 3;
            // 
            // btnReset
            // 
            this.btnReset.Location = new Point(12, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(75, 23);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApply.Location = new Point(682, 12);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "&Apply";
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new Point(500, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new Point(591, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            // 
            // splitterControl2
            // 
            this.splitterControl2.Location = new Point(331, 0);
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.Size = new Size(10, 558);
            this.splitterControl2.TabIndex = 5;
            this.splitterControl2.TabStop = false;
            // 
            // DefinitionsManagementForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(770, 605);
            this.Controls.Add(this.groupDefinitionView);
            this.Controls.Add(this.splitterControl2);
            this.Controls.Add(this.groupDefinitions);
            this.Controls.Add(this.panelBottom);
            this.Name = "DefinitionsManagementForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Data provider management";
            ((ISupportInitialize)(this.groupDefinitionView)).EndInit();
            ((ISupportInitialize)(this.groupDefinitions)).EndInit();
            this.groupDefinitions.ResumeLayout(false);
            ((ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
