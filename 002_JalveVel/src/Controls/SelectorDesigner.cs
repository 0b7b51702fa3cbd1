/*
 * Hosts one selector editor inside a tab page, with a title row of command buttons and a read-only
 * one-line text view of the selector. The PrototypeDesigner setter is the main path. It swaps the
 * hosted editor in the container panel, raises SelectorRemoved, shows or hides the title bar,
 * subscribes to the new editor's SettingsChanged and rebuilds the text row through RefreshAsText
 * and AsText. OnLoad registers four commands with a local CommandManager, each bound to a toolbar
 * button, and puts an EmptySelectorControl placeholder into an empty container. Title, Purpose,
 * ShowUseButton and resizing all rerun UpdateTitleLayout, which uses measured text widths to
 * decide whether the title sits in the bar or in its own row below.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.IO;
using DevExpress.XtraBars;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Controls.BarChart;
using JalveVel.Business;
using JalveVel.Edge.Scripting;

namespace JalveVel.Controls
{
	internal sealed class SelectorDesigner : XtraUserControl
	{
		/// <summary>
		/// Set through Purpose. OnLoad and RemoveSelector copy it into each placeholder they
		/// create, so Purpose must be set before load for the first placeholder to match.
		/// </summary>
		private DesignerPurpose designerPurpose;
		/// <summary>
		/// The hosted editor. It is null until the first assignment through PrototypeDesigner;
		/// after that it is a real selector designer or an EmptySelectorControl placeholder.
		/// </summary>
		private PrototypeDesigner prototypeDesigner;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Belongs to this instance only, so the tags registered in OnLoad are looked up in this
		/// designer's own command list.
		/// </summary>
		private CommandManager commandManager = CommandManager.CreateForLocalUse();
		private XtraTabControl tabSelector;
		private XtraTabPage xtraTabPage1;
		private StandaloneBarDockControl barDockTitle;
		private BarManager barManager1;
		private DevExpress.XtraBars.Bar barSelectorTools;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarStaticItem barTitle;
		private BarButtonItem btnRemove;
		private BarButtonItem btnUse;
		private BarButtonItem btnEditScript;
		private BarButtonItem btnCopyAsText;
		private PanelControl panelDesignerContainer;
		private PanelControl panelContents;
		private PanelControl panelAsText;
		private TextEdit textAsText;
		private LabelControl labelAsText;
		private LabelControl labelTitleRow;
		/// <summary>
		/// Never null, because the Title setter maps null to an empty string; UpdateTitleLayout
		/// measures and shows this value.
		/// </summary>
		private string title = string.Empty;
		private DevExpress.Utils.ImageCollection imageCollection32x32;
		private DevExpress.Utils.ImageCollection imageCollection16x16;


        /// <summary>
        /// Raised by every PrototypeDesigner assignment, including the first one and a swap to a
        /// new real selector. RemoveSelector raises it once more after its own assignment.
        /// </summary>
        public event EventHandler<EventArgs>SelectorRemoved;

		public SelectorDesigner()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Tags under which the remove and use commands are registered in the local command
			// manager.
			const string removeCmdTag = "RemoveSelectorCode";
			const string bypassCmdTag = "BypassSelector";

			// custom commands
			this.addCommand("EditScript", ExecuteEditScript, UpdateEditScript, this.btnEditScript);
			this.addCommand("CopyRankSelectorAsText", ExecuteCopyAsText, UpdateCopyAsText, this.btnCopyAsText);

			// built-in commands
			this.addCommand(removeCmdTag, ExecuteRemoveCommand, UpdateRemoveCommand, this.btnRemove);
			// No update handler is passed, so btnUse's enabled state is left to the Purpose
			// setter.
			this.addCommand(bypassCmdTag, ExecuteUseCommand, null, btnUse);

			// if there are no contained controls then add the empty selector control 
			if (this.panelDesignerContainer.Controls.Count == 0)
			{
				// A placeholder is added only when nothing was hosted before load, so an editor
				// assigned earlier through SetLibraryItem or PrototypeDesigner is kept.
				EmptySelectorControl emptyCard = new EmptySelectorControl();
				emptyCard.Purpose = this.designerPurpose;
				emptyCard.Dock = DockStyle.Fill;
				this.PrototypeDesigner = emptyCard;
			}
		}

		/// <summary>
		/// Registers a command under cmdTag only if the tag is not yet known, then links the button
		/// to it only if it is not linked already. Repeated calls with the same tag and button
		/// therefore add neither a second command nor a duplicate link. Non-null handlers are
		/// wrapped in new delegates through Invoke, and a null handler stays null.
		/// </summary>
		private void addCommand(string cmdTag, Command.ExecuteHandler executeHandler, Command.UpdateHandler updateHandler, BarButtonItem button)
		{
			if (commandManager.Commands[cmdTag] == null)
				commandManager.Commands.Add(new Command(cmdTag, 
					executeHandler == null ? null : new Command.ExecuteHandler(executeHandler.Invoke), 
					updateHandler == null ? null : new Command.UpdateHandler(updateHandler.Invoke)));

			if (!commandManager.Commands[cmdTag].CommandInstances.Contains(button))
				commandManager.Commands[cmdTag].CommandInstances.Add(button);
		}

		/// <summary>
		/// Rank selectors keep btnUse pressed and disabled, so the selector is always in use, and
		/// they show Edit script. Event selectors keep btnUse pressed but let the user untick it,
		/// and they hide Edit script. Any other value leaves these buttons unchanged, but Copy as
		/// text is made visible for every value.
		/// </summary>
		public DesignerPurpose Purpose
		{
			get { return this.designerPurpose; }
			set 
			{
				this.designerPurpose = value;

				if (this.designerPurpose == DesignerPurpose.RankSelectorDesigner)
				{
					// Index 0 or 1 picks the tab icon from imageCollection32x32, which is the tab
					// control's image list.
					this.xtraTabPage1.ImageIndex = 0;
					this.btnUse.Down = true;   // down initially so that that selected values in the selector will not be disabled for entry
					this.btnUse.Enabled = false;
                    btnEditScript.Visibility = BarItemVisibility.Always;
				}
				else if (designerPurpose == DesignerPurpose.EventSelectorDesigner)
				{
					this.xtraTabPage1.ImageIndex = 1;
					this.btnUse.Down = true;
					this.btnUse.Enabled = true;
                    btnEditScript.Visibility = BarItemVisibility.Never;
				}
                btnCopyAsText.Visibility = BarItemVisibility.Always;
                // Visibility changes alter the measured width of the button group, so the title
                // layout is recomputed.
                UpdateTitleLayout();
            }
		}

        /// <summary>
        /// The title shown in this designer's title row: the contained selector's title, or empty.
        /// </summary>
        internal string Title
        {
            get { return title; }
            set
            {
                title = value ?? string.Empty;
                // Reruns the layout because a longer title may no longer fit beside the buttons.
                UpdateTitleLayout();
            }
        }

        /// <summary>
        /// Lays out the title row: a composite strip at the top of the designer combining a flat bar
        /// (left) with the action buttons (right). The title takes the bar; when the bar and title do
        /// not fit, the bar's slot is kept empty (fixed width, so its button doesn't move), the title
        /// moves into a row of its own below and the bar shows the button only.
        /// </summary>
        private void UpdateTitleLayout()
        {
            // Guards against calls made before the title controls exist.
            if (barDockTitle == null || labelTitleRow == null)
                return;

            // With no real selector the bar is hidden, so the separate title row is hidden as
            // well.
            if (!barDockTitle.Visible)
            {
                labelTitleRow.Visible = false;
                return;
            }

            // Falls back to the control's own font when the bar manager, its controller or its
            // appearance yields null.
            Font barFont = barManager1?.GetController()?.AppearancesBar?.ItemsFont ?? this.Font;

            // the fixed right-hand button group, including the 6-px panel margin each side (the title row padding)
            int buttonsWidth = 12;
            foreach (BarButtonItem button in new[] { btnEditScript, btnCopyAsText, btnRemove, btnUse })
            {
                if (button != null && button.Visibility == BarItemVisibility.Always)
                {
                    bool hasImage = button.PaintStyle != BarItemPaintStyle.Caption;
                    // Each visible button adds its caption width, plus 22 px if it paints a glyph,
                    // plus 16 px. Example: starting from 12, an Edit script caption 60 px wide
                    // with a glyph adds 60+22+16 = 98, giving 110.
                    buttonsWidth += TextRenderer.MeasureText(button.Caption, barFont).Width
                        + (hasImage ? 22 : 0) + 16;
                }
            }

            Font titleFont = labelTitleRow.Appearance.Font ?? this.Font;
            // An empty title still counts 16 px.
            int titleWidth = TextRenderer.MeasureText(title, titleFont).Width + 16;

            // Example: with buttons at 300 px and the title at 120 px, any bar narrower than 420
            // px switches to compact mode. The label row then shows the title and the bar caption
            // is blanked.
            bool compact = barDockTitle.Width < buttonsWidth + titleWidth;

            labelTitleRow.Text = title;
            // The label trims with an ellipsis, so the tooltip keeps the full title readable.
            labelTitleRow.ToolTip = title;
            labelTitleRow.Visible = compact;
            barTitle.Caption = compact ? string.Empty : title;
        }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
            // The compact decision depends on barDockTitle.Width, so every resize rechecks it.
            UpdateTitleLayout();
        }

		public void SetLibraryItem(DesignerCodeLibraryItem libraryItem)
		{
			// The builder chooses the editor for the library item. The assignment goes through the
			// setter so that subscriptions, title and text row are all updated.
			this.PrototypeDesigner = PrototypeDesignerBuilder.BuildPrototypeDesigner(libraryItem);
		}

        public void RefreshDesigner()
        {
        }

		/// <summary>
		/// Write-only. Showing or hiding btnUse changes the width of the button group, so the title
		/// layout is rerun.
		/// </summary>
		public bool ShowUseButton
		{
			set 
			{
				if (value)
					btnUse.Visibility = BarItemVisibility.Always;
				else 
					btnUse.Visibility = BarItemVisibility.Never;

                UpdateTitleLayout();
            }
		}


		/// <summary>
		/// Returns the hosted editor's selector only while btnUse is pressed. When Use selector is
		/// unticked or no editor is set, it returns null, so callers see a disabled selector as
		/// absent. With the placeholder hosted, it returns whatever the placeholder reports.
		/// </summary>
		public Selector Prototype
		{
			get
            {
				Selector selector = null;
				if (btnUse.Down && prototypeDesigner != null)
					return prototypeDesigner.Prototype;
				else return selector;
			}
		}

		/// <summary>
		/// The order matters: the old editor is unsubscribed and removed before the new one is
		/// added. The field is updated only near the end, so RefreshAsText reads the new editor.
		/// </summary>
		public PrototypeDesigner PrototypeDesigner
		{
			get { return prototypeDesigner; }
			set
            {
                // Unsubscribe from existing designer.
                if (prototypeDesigner != null)
                    prototypeDesigner.SettingsChanged -= PrototypeDesigner_SettingsChanged;

                panelDesignerContainer.Controls.Remove(this.prototypeDesigner);
                onSelectorRemoved();

                panelDesignerContainer.Controls.Add((Control)value);

                // A real selector shows its title in the title row: the user-assigned name when
                // present, otherwise the selector's own display title. The empty placeholder has
                // no title. With a real selector the AsText row carries the logic (rank selector as
                // text, or a long formula name for a script selector), so no separate formula line.
                bool isEmpty = value == null || value is EmptySelectorControl;
                // The whole bar, including its buttons, is hidden for the placeholder, and
                // UpdateTitleLayout then returns early.
                this.barDockTitle.Visible = !isEmpty;
                if (!isEmpty)
                {
                    Title = value.Title;
                    // Unsubscribing at the top and subscribing here keeps a single SettingsChanged
                    // handler on the hosted editor.
                    value.SettingsChanged += PrototypeDesigner_SettingsChanged;
                }
                else
                {
                    // Hidden directly because Title is not reassigned in this branch, so
                    // UpdateTitleLayout does not run; the title field keeps the previous
                    // selector's text.
                    this.labelTitleRow.Visible = false;
                }

                this.prototypeDesigner = value;

                RefreshAsText();
            }
		}

        /// <summary>
        /// Scrolls the "as text" row so the leftmost (function name) part is shown. The line-end
        /// set formulas overflow the row, so once it has laid out we return to the start. Defers
        /// via Invoke when there is no caret/handle yet: the editor's mask box is only available
        /// once its handle has been created.
        /// </summary>
        private void ScrollAsTextToStart()
        {
            if (!textAsText.IsHandleCreated || textAsText.MaskBox == null)
            {
                // Make sure we are not stacking multiple HandleCreated callbacks.
                textAsText.HandleCreated -= TextAsText_HandleCreated;
                textAsText.HandleCreated += TextAsText_HandleCreated;
                return;
            }

            // Collapses the selection to position 0 and scrolls to the caret, which brings the
            // start of a long line back into view.
            textAsText.MaskBox.MaskBoxSelect(0, 0);
            textAsText.MaskBox.MaskBoxScrollToCaret();
        }

        private void TextAsText_HandleCreated(object sender, EventArgs e)
        {
            // Detaches itself first so it runs once per subscription. It then posts the scroll
            // with BeginInvoke so it runs after handle creation completes; ScrollAsTextToStart
            // checks again and resubscribes if the mask box is still missing.
            textAsText.HandleCreated -= TextAsText_HandleCreated;
            BeginInvoke(new Action(ScrollAsTextToStart));
        }

        private void PrototypeDesigner_SettingsChanged(object sender, EventArgs e)
        {
            // Keeps the text row in step with edits made in the hosted editor.
            RefreshAsText();
        }

        /// <summary>
        /// The contained selector as one line of text, in the reports/simulation rank-selector
        /// syntax ("Name (Param=value, ...)"): a rank selector becomes a call like
        /// "RankByMultipleValues (SelectN=2, Rank1Weight=0.7, ...)", a script selector the script
        /// call (e.g. "BMR.BMR_ENTRY_OFFSET(1, 9)"). Null when there is no real selector to
        /// express — the placeholder, a script selector without a formula name, or designers
        /// without a concrete selector type.
        /// </summary>
        internal string AsText
        {
            get
            {
                if (prototypeDesigner == null || prototypeDesigner is EmptySelectorControl)
                    return null;

                // Script designers are tested before the SelectedObject check, so a script
                // designer's text always comes from its formula.
                if (prototypeDesigner is ChartScriptSelectorDesigner scriptDesigner)
                {
                    if (string.IsNullOrEmpty(scriptDesigner.FormulaName))
                        return null;
                    string scriptText = scriptDesigner.BuildFormulaString();
                    // Blank output counts as no text, so the row hides instead of showing an empty
                    // field.
                    return string.IsNullOrWhiteSpace(scriptText) ? null : scriptText;
                }

                // Any other designer whose SelectedObject is an EventSelector is written out with
                // RankSelectorSerializer.
                if (prototypeDesigner.SelectedObject is EventSelector rankSelector)
                {
                    string rankText = JalveVel.Reports.RankSelectorSerializer.Serialize(rankSelector);
                    return string.IsNullOrWhiteSpace(rankText) ? null : rankText;
                }

                return null;
            }
        }

        /// <summary>
        /// Cached text for Copy as text (clipboards can be finicky, so the command copies what the
        /// text field already shows).
        /// </summary>
        private string asTextCache;

        private void RefreshAsText()
        {
            string text = AsText;
            // The cache keeps null rather than empty text, so UpdateCopyAsText can disable
            // copying. The field and tooltip get empty text, and the row is hidden.
            asTextCache = text;
            textAsText.Text = text ?? string.Empty;
            textAsText.ToolTip = text ?? string.Empty;
            panelAsText.Visible = text != null;

            // Brings the start of the new line back into view after the text is replaced.
            ScrollAsTextToStart();
        }


		private void onSelectorRemoved()
		{
			// Does nothing when there are no subscribers; the designer itself is passed as sender.
			if (this.SelectorRemoved != null)
				this.SelectorRemoved(this, new EventArgs());
		}

		public string DisplayName 
		{
			// Backed by the tab page's header text, with no separate field.
			get { return this.xtraTabPage1.Text; }
			set 	{ this.xtraTabPage1.Text = value; }
		}


		public void ExecuteUseCommand(Command cmd)
		{
			// Mirrors btnUse.Down onto both panels, so an unticked selector is greyed out;
			// Prototype reads the same flag and returns null.
			if (btnUse.Down)
			{
				this.panelDesignerContainer.Enabled = true;
				this.panelAsText.Enabled = true;
			}
			else
			{
				this.panelDesignerContainer.Enabled = false;
				this.panelAsText.Enabled = false;
			}
		}

		public void ExecuteRemoveCommand(Command cmd)
		{
			RemoveSelector();
		}

		public void RemoveSelector()
		{
			// Replaces the editor with a fresh placeholder of the current purpose. The setter
			// unsubscribes the old editor, hides the bar and clears the text row.
			EmptySelectorControl emptyCard = new EmptySelectorControl();
			emptyCard.Purpose = this.designerPurpose;
			emptyCard.Dock = DockStyle.Fill;

			this.PrototypeDesigner = emptyCard;
			onSelectorRemoved();
		}

		public void UpdateRemoveCommand(Command cmd)
		{
			// Enabled whenever the hosted editor is not the placeholder, including when it is
			// still null.
			bool isNotEmpty = !(prototypeDesigner is EmptySelectorControl);
			cmd.Enabled = isNotEmpty;
		}

		public void ExecuteEditScript(Command cmd)
		{
			// Grab the script name and validate
			ChartScriptSelectorDesigner selectorDesigner = prototypeDesigner as ChartScriptSelectorDesigner;
			// Only chart script designers that have a formula name can be edited; anything else
			// returns silently.
			if (selectorDesigner == null)
				return;

			string scriptName = selectorDesigner.FormulaName;
			if (String.IsNullOrEmpty(scriptName))
				return;

			// Grab the base script name (strip off the '!' and any parent script name) 
			// Look for a plugin source file first, then the script library source.
			string bareScriptName = GetBaseScriptName(scriptName);
			// lookupName keeps the parent prefix and any arguments and trims only '!' at both
			// ends. bareScriptName is used only to parse the source.
			string lookupName = scriptName.Trim('!');
			var formula = ChartScriptLibrary.GetFormulaByName(lookupName);
			string pluginSourceFilename = formula != null ? PluginManager.GetSourceFilename(formula) : null;

			// A plugin formula whose source file exists opens in the editor on that file with its
			// type name. The library is then notified and the selector is kept, whether or not
			// anything was saved.
			if (!String.IsNullOrEmpty(pluginSourceFilename) && File.Exists(pluginSourceFilename))
			{
				var form = new ChartScriptEditorForm(pluginSourceFilename, formula!.TypeName);
				form.ShowDialog();
				ChartScriptLibrary.NotifyLibraryUpdated(); // Notify all editors to update
				return;
			}

			string text = ChartScriptLibrary.GetScriptSourceByName(lookupName);
			// When there is no library source, the user is warned and no editor opens.
			if (text == null)
			{
				MessageBox.Show($"Could not find script source for '{lookupName}'.", "Script Source Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Parse the script code and reformat
			string parsedScriptText = ScriptTextParser.Parse(bareScriptName, text, false).ToScriptText();

			var editorForm = new ChartScriptEditorForm(parsedScriptText);
			// ShowDialog blocks until the editor closes, so WasSavedToFile is read after the user
			// has finished.
			editorForm.ShowDialog();

			// If file is saved to local project, then remove the selector
			if (editorForm.WasSavedToFile)
			{
				RemoveSelector();
			}
			else
			{
				// Inform that the library has been updated (inmemory)
				ChartScriptLibrary.NotifyLibraryUpdated();
			}
		}

		public void UpdateEditScript(Command cmd)
		{
			// Enabled only for chart script selectors
			cmd.Enabled = prototypeDesigner is ChartScriptSelectorDesigner;
		}

		public void ExecuteCopyAsText(Command cmd)
		{
			// Refreshes first so the copied text matches the editor's current settings rather than
			// an older cached value.
			RefreshAsText();
			string text = asTextCache;
			if (string.IsNullOrEmpty(text))
				return;

			// If the clipboard call throws, the failure is logged and the text is shown in a
			// message box, so the user can still read it.
			try
			{
				Clipboard.SetText(text);
                Serilog.Log.Debug("Copied selector as text: {Text}", text);
			}
			catch (Exception ex)
			{
                Serilog.Log.Warning(ex, "Clipboard unavailable while copying selector text");
				MessageBox.Show(text, "Selector as text", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		public void UpdateCopyAsText(Command cmd)
		{
			// RefreshAsText updates the cache, and a null value means there is nothing to copy.
			cmd.Enabled = asTextCache != null;
		}

		/// <summary>
		/// Strips argument values and any parent script name (e.g. "BMR.BMR_ENTRY_OFFSET(1, 9)" → "BMR_ENTRY_OFFSET")
		/// so that ScriptTextParser can find the method name in the source.
		/// </summary>
		private static string GetBaseScriptName(string formulaName)
		{
			string name = formulaName;

			// Strip argument values: "MY_SCRIPT(1, 9)" → "MY_SCRIPT"
			int parenIdx = name.IndexOf('(');
			if (parenIdx >= 0)
				name = name.Substring(0, parenIdx);

			// Strip parent script prefix: "BMR.BMR_ENTRY_OFFSET" → "BMR_ENTRY_OFFSET"
			int dotIdx = name.LastIndexOf('.');
			if (dotIdx >= 0)
				name = name.Substring(dotIdx + 1);

			// Trim drops spaces left before the parenthesis, as in "S (1)".
			return name.Trim();
		}

        public void ReLayout()
        {
        }

        protected override void Dispose(bool disposing)
		{
			// The components container owns the bar manager and the image collections that were
			// created with it.
			if (disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectorDesigner));
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
			this.tabSelector = new DevExpress.XtraTab.XtraTabControl();
			this.imageCollection32x32 = new DevExpress.Utils.ImageCollection(this.components);
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.panelContents = new DevExpress.XtraEditors.PanelControl();
			this.panelDesignerContainer = new DevExpress.XtraEditors.PanelControl();
			this.panelAsText = new DevExpress.XtraEditors.PanelControl();
			this.textAsText = new DevExpress.XtraEditors.TextEdit();
			this.labelAsText = new DevExpress.XtraEditors.LabelControl();
			this.labelTitleRow = new DevExpress.XtraEditors.LabelControl();
			this.barDockTitle = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barSelectorTools = new DevExpress.XtraBars.Bar();
			this.barTitle = new DevExpress.XtraBars.BarStaticItem();
			this.btnEditScript = new DevExpress.XtraBars.BarButtonItem();
			this.btnCopyAsText = new DevExpress.XtraBars.BarButtonItem();
			this.btnRemove = new DevExpress.XtraBars.BarButtonItem();
			this.btnUse = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection16x16 = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabSelector)).BeginInit();
			this.tabSelector.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection32x32)).BeginInit();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelContents)).BeginInit();
			this.panelContents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelDesignerContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelAsText)).BeginInit();
			this.panelAsText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textAsText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).BeginInit();
			this.SuspendLayout();
			// 
			// tabSelector
			// 
			this.tabSelector.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabSelector.AppearancePage.Header.Options.UseFont = true;
			this.tabSelector.AppearancePage.Header.Options.UseTextOptions = true;
			this.tabSelector.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.tabSelector.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tabSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabSelector.Images = this.imageCollection32x32;
			this.tabSelector.Location = new System.Drawing.Point(0, 0);
			this.tabSelector.Name = "tabSelector";
			this.tabSelector.SelectedTabPage = this.xtraTabPage1;
			this.tabSelector.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
			this.tabSelector.Size = new System.Drawing.Size(380, 317);
			this.tabSelector.TabIndex = 6;
			this.tabSelector.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
			// 
			// imageCollection32x32
			// 
			this.imageCollection32x32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageCollection32x32.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection32x32.ImageStream")));
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.panelContents);
			this.xtraTabPage1.ImageIndex = 0;
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Padding = new System.Windows.Forms.Padding(4);
			this.xtraTabPage1.Size = new System.Drawing.Size(374, 270);
			this.xtraTabPage1.Text = "Security Selector";
			// 
			// panelContents
			// 
			this.panelContents.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelContents.Controls.Add(this.panelDesignerContainer);
			this.panelContents.Controls.Add(this.panelAsText);
			this.panelContents.Controls.Add(this.barDockTitle);
			this.panelContents.Controls.Add(this.labelTitleRow);
			this.panelContents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContents.Location = new System.Drawing.Point(4, 4);
			this.panelContents.Name = "panelContents";
			this.panelContents.Size = new System.Drawing.Size(366, 262);
			this.panelContents.TabIndex = 5;
			// 
			// panelDesignerContainer
			// 
			this.panelDesignerContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelDesignerContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDesignerContainer.Location = new System.Drawing.Point(0, 30);
			this.panelDesignerContainer.Name = "panelDesignerContainer";
			this.panelDesignerContainer.Size = new System.Drawing.Size(366, 204);
			this.panelDesignerContainer.TabIndex = 1;
			// 
			// panelAsText
			// 
			this.panelAsText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelAsText.Controls.Add(this.textAsText);
			this.panelAsText.Controls.Add(this.labelAsText);
			this.panelAsText.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelAsText.Location = new System.Drawing.Point(0, 234);
			this.panelAsText.Name = "panelAsText";
			this.panelAsText.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.panelAsText.Size = new System.Drawing.Size(366, 28);
			this.panelAsText.TabIndex = 3;
			// 
			// textAsText
			// 
			this.textAsText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textAsText.Location = new System.Drawing.Point(52, 4);
			this.textAsText.Name = "textAsText";
			this.textAsText.Properties.Appearance.Font = new System.Drawing.Font("Consolas", 9F);
			this.textAsText.Properties.Appearance.Options.UseFont = true;
			this.textAsText.Properties.ReadOnly = true;
			this.textAsText.Size = new System.Drawing.Size(314, 22);
			this.textAsText.TabIndex = 1;
            this.textAsText.TabStop = false;
			this.textAsText.ToolTip = "The selector as one line of text. Copy as text puts exactly this on the clipboard.";
			// 
			// labelAsText
			// 
			this.labelAsText.Appearance.Options.UseTextOptions = true;
			this.labelAsText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelAsText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelAsText.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelAsText.Location = new System.Drawing.Point(0, 4);
			this.labelAsText.Name = "labelAsText";
			this.labelAsText.Padding = new System.Windows.Forms.Padding(2, 0, 6, 0);
			this.labelAsText.Size = new System.Drawing.Size(52, 24);
			this.labelAsText.TabIndex = 0;
			this.labelAsText.Text = "As text";
			// 
			// labelTitleRow
			// 
			this.labelTitleRow.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelTitleRow.Appearance.Options.UseFont = true;
			this.labelTitleRow.Appearance.Options.UseTextOptions = true;
			this.labelTitleRow.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.labelTitleRow.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelTitleRow.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelTitleRow.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitleRow.Location = new System.Drawing.Point(0, 0);
			this.labelTitleRow.Name = "labelTitleRow";
			this.labelTitleRow.Padding = new System.Windows.Forms.Padding(4, 2, 4, 0);
			this.labelTitleRow.Size = new System.Drawing.Size(366, 24);
			this.labelTitleRow.TabIndex = 4;
			this.labelTitleRow.Visible = false;
			// 
			// barDockTitle
			// 
			this.barDockTitle.CausesValidation = false;
			this.barDockTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockTitle.Location = new System.Drawing.Point(0, 0);
			this.barDockTitle.Manager = this.barManager1;
			this.barDockTitle.Name = "barDockTitle";
			this.barDockTitle.Size = new System.Drawing.Size(366, 30);
			this.barDockTitle.Text = "barDockTitle";
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barSelectorTools});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.DockControls.Add(this.barDockTitle);
			this.barManager1.Form = this;
			this.barManager1.Images = this.imageCollection16x16;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barTitle,
            this.btnEditScript,
            this.btnCopyAsText,
            this.btnRemove,
            this.btnUse});
			this.barManager1.MaxItemId = 16;
			// 
			// barSelectorTools
			// 
			this.barSelectorTools.BarItemHorzIndent = 4;
			this.barSelectorTools.BarItemVertIndent = 2;
			this.barSelectorTools.BarName = "Selector Tools";
			this.barSelectorTools.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
			this.barSelectorTools.DockCol = 0;
			this.barSelectorTools.DockRow = 0;
			this.barSelectorTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this.barSelectorTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barTitle),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditScript),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyAsText),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUse)});
			this.barSelectorTools.OptionsBar.AllowQuickCustomization = false;
			this.barSelectorTools.OptionsBar.DisableClose = true;
			this.barSelectorTools.OptionsBar.DisableCustomization = true;
			this.barSelectorTools.OptionsBar.DrawDragBorder = false;
			this.barSelectorTools.OptionsBar.UseWholeRow = true;
			this.barSelectorTools.StandaloneBarDockControl = this.barDockTitle;
			this.barSelectorTools.Text = "Selector Tools";
			// 
			// barTitle
			// 
			this.barTitle.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barTitle.Caption = "";
			this.barTitle.Id = 15;
			this.barTitle.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.barTitle.ItemAppearance.Normal.Options.UseFont = true;
			this.barTitle.Name = "barTitle";
			this.barTitle.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// btnEditScript
			// 
			this.btnEditScript.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.btnEditScript.Caption = "Edit script";
			this.btnEditScript.Id = 13;
			this.btnEditScript.ImageOptions.ImageIndex = 2;
			this.btnEditScript.Name = "btnEditScript";
			this.btnEditScript.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem17.Text = "Edit script";
			toolTipItem13.LeftIndent = 6;
			toolTipItem13.Text = "Opens the chart script editor for the current script, allowing you to view and edi" +
	"t the script code.";
			superToolTip5.Items.Add(toolTipTitleItem17);
			superToolTip5.Items.Add(toolTipItem13);
			this.btnEditScript.SuperTip = superToolTip5;
			// 
			// btnCopyAsText
			// 
			this.btnCopyAsText.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.btnCopyAsText.Caption = "Copy as text";
			this.btnCopyAsText.Id = 14;
			this.btnCopyAsText.Name = "btnCopyAsText";
			this.btnCopyAsText.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			toolTipTitleItem1.Text = "Copy as text";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Copies the selector to the clipboard as the one line of text shown beneath it: a" +
	" rank selector as \"RankByMultipleValues (SelectN=2, Rank1Weight=0.7, ...)\" for a t" +
	"emplate\'s ER_SETTING_RANK_SELECTOR cell or a Simulation Settings sheet; a chart sc" +
	"ript as its call, e.g. \"BMR.BMR_ENTRY_OFFSET(1, 9)\".";
			superToolTip6.Items.Add(toolTipTitleItem1);
			superToolTip6.Items.Add(toolTipItem1);
			this.btnCopyAsText.SuperTip = superToolTip6;
			// 
			// btnRemove
			// 
			this.btnRemove.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.btnRemove.Caption = "Remove";
			this.btnRemove.Enabled = false;
			this.btnRemove.Id = 0;
			this.btnRemove.ImageOptions.ImageIndex = 3;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem25.Text = "Remove selector";
			toolTipItem25.LeftIndent = 6;
			toolTipItem25.Text = "Removes the contained selector from this designer. You need to remove a selector " +
	"before you can drop another one here.";
			superToolTip3.Items.Add(toolTipTitleItem25);
			superToolTip3.Items.Add(toolTipItem25);
			this.btnRemove.SuperTip = superToolTip3;
			// 
			// btnUse
			// 
			this.btnUse.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.btnUse.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnUse.Caption = "Use selector";
			this.btnUse.Down = true;
			this.btnUse.Id = 12;
			this.btnUse.ImageIndexDisabled = 10;
			this.btnUse.ImageOptions.DisabledImageIndex = 10;
			this.btnUse.ImageOptions.ImageIndex = 10;
			this.btnUse.Name = "btnUse";
			this.btnUse.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem15.Text = "Use selector";
			toolTipItem15.LeftIndent = 6;
			toolTipItem15.Text = "When checked, the selector will be used in the design. When unchecked, the conten" +
	"ts will be grayed out and the selector will not be used.";
			superToolTip4.Items.Add(toolTipTitleItem15);
			superToolTip4.Items.Add(toolTipItem15);
			this.btnUse.SuperTip = superToolTip4;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(380, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 317);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(380, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 317);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(380, 0);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 317);
			// 
			// imageCollection16x16
			// 
			this.imageCollection16x16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16x16.ImageStream")));
			this.imageCollection16x16.Images.SetKeyName(0, "0.png");
			this.imageCollection16x16.Images.SetKeyName(1, "1.png");
			this.imageCollection16x16.Images.SetKeyName(2, "2.png");
			this.imageCollection16x16.Images.SetKeyName(3, "3.png");
			this.imageCollection16x16.Images.SetKeyName(4, "4.png");
			this.imageCollection16x16.Images.SetKeyName(5, "5.png");
			this.imageCollection16x16.Images.SetKeyName(6, "6.png");
			this.imageCollection16x16.Images.SetKeyName(7, "7.png");
			this.imageCollection16x16.Images.SetKeyName(8, "8.png");
			this.imageCollection16x16.Images.SetKeyName(9, "9.png");
			this.imageCollection16x16.Images.SetKeyName(10, "10.png");
			// 
			// SelectorDesigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.tabSelector);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "SelectorDesigner";
			this.Size = new System.Drawing.Size(380, 317);
			((System.ComponentModel.ISupportInitialize)(this.tabSelector)).EndInit();
			this.tabSelector.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageCollection32x32)).EndInit();
			this.xtraTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelContents)).EndInit();
			this.panelContents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelDesignerContainer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelAsText)).EndInit();
			this.panelAsText.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textAsText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
