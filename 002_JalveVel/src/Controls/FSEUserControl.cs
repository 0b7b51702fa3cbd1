/*
 * Edits a library of chart scripts shown as a tree: namespace and group nodes (FormulaSpace),
 * script nodes (FormulaProgram) and parameter nodes (FormulaParam), each node holding its domain
 * object in Tag. Focusing a node fills the matching tab of the details pane; leaving it writes the
 * editors back into the object through SaveDetailsToDomainAndNode, so that call has to run before
 * anything reads the objects. Drag and drop, the context menu and the public Add and Delete
 * methods change the tree and the domain objects together. Saving pushes the tree order into the
 * domain collections, compiles the whole tree to a dll, checks for reordered parameters and then
 * writes the file. The flags isWatchingForTextChanged and modifiedBeforeFocus keep loading and
 * focus changes from marking the file as modified.
 */
using System;
using System.IO;
using JalveVel.Controls.BarChart;
using Serilog;
using JalveVel.Edge.Scripting;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.Utils.Menu;
using JalveVel.Controls.BarChart.Win;
using DevExpress.Utils;
using DevExpress.XtraBars;
using JalveVel.Business;
using System.Collections.Generic;
using JalveVel.Core;
using JalveVel.ScriptCompilation;
using System.Linq;
using Microsoft.CodeAnalysis;
using DevExpress.XtraTreeList.Nodes;

namespace JalveVel.Controls
{
    /// <summary>
    /// Every tree node built here has its domain object in Tag and its display name in column 1.
    /// The handlers below branch on the type of the Tag, so any new node needs both of these set.
    /// </summary>
    public class FSEUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// What a namespace's sharing setting can be, in the order shown in the
        /// combo. (inherit) leaves the declaration off the element entirely, so
        /// the file's basename rule - or a parent namespace - decides. See
        /// ChartScriptSharing.
        /// </summary>
        private static readonly (string Wire, string Label)[] SharingChoices =
        {
            (null,    "(inherit)"),
            ("embed", "embed - viewers may keep a copy"),
            ("view",  "view - readable; the sharer can still allow copies"),
            ("ref",   "ref - not sent; viewers who own it see their own version"),
            ("none",  "none - not sent at all; post becomes an image"),
        };

        /// <summary>
        /// SelectedSharingValue and ShowSharingFor match entries by their exact label text. This
        /// string, the labels in SharingChoices and the items InitializeComponent puts into
        /// comboBoxNamespaceSharing must therefore stay identical. Combo text that matches no label
        /// reads back as null, which is the same as (inherit).
        /// </summary>
        private const string SharingInheritLabel = "(inherit)";

        /// <summary>
        /// Set by both loaders to the space that FindDeepestNonGroupFormulaSpace returns, which is
        /// the tree's top node. AddErrors asks it which script a diagnostic line falls in.
        /// Compiling and writing instead use getCompilationRootFormulaSpace, which can be an
        /// ancestor of this space.
        /// </summary>
        private JalveVel.Controls.BarChart.FormulaSpace rootFormulaSpace;
        /// <summary>
        /// Only half of the Modified state: the getter also ORs in the code editor's own Modified
        /// flag.
        /// </summary>
        private bool _modified = false;
        /// <summary>
        /// Holds Modified as it was just before a focus change. AfterFocusNode puts it back after
        /// copying the new node into the editors, because filling the editors can raise the code
        /// editor's own Modified flag.
        /// </summary>
        private bool modifiedBeforeFocus;
        /// <summary>
        /// Starts as the default scripts path. Compile builds the dll name from this field, not
        /// from the property.
        /// </summary>
        private string filename = PathResolver.MyScriptsXml;
        /// <summary>
        /// The setter also rewrites the Name column header, so the column has to exist already. It
        /// is added in initFormulaTree, which the constructor runs before any caller can set this
        /// property.
        /// </summary>
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
                var caption = string.Empty;
                if (!string.IsNullOrEmpty(filename))
                {
                    // For example, "scripts\Demo.xml" produces the header "Filename: Demo.xml". A
                    // null or empty name produces "<New File>".
                    caption = "Filename: " + Path.GetFileName(filename);
                }
                else
                {
                    caption = "Filename: <New File>";
                }
                var treeListColumn = treeList1.Columns["Name"];
                treeListColumn.Caption = caption;
                treeListColumn.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            }
        }
        /// <summary>
        /// Passes straight through to the split container, so a host can read and restore where the
        /// tree/details divider sits.
        /// </summary>
        public int TreeSplitterPosition
        {
            get
            {
                return splitContainerControl1.SplitterPosition;
            }
            set
            {
                splitContainerControl1.SplitterPosition = value;
            }
        }
        public bool Modified
        {
            get
            {
                // Typing in the code editor sets the editor's flag rather than _modified, so both
                // flags are checked.
                return _modified || richEditFormulaProgramCode.Modified;
            }
            set
            {
                _modified = value;
                // Clearing resets the editor's flag as well, which makes the getter return false.
                // Setting true leaves the editor's flag as it was.
                if (value == false)
                {
                    richEditFormulaProgramCode.Modified = value;
                }
            }
        }
        /// <summary>
        /// These events carry no data. They are raised from the two toolbar buttons, and a listener
        /// can find the script through GetFocusedFormulaProgram.
        /// </summary>
        public event EventHandler AddScriptToMainAreaClicked;
        public event EventHandler AddScriptToSubAreaClicked;
        /// <summary>
        /// Checks for subscribers first, since raising an event that nobody subscribes to would
        /// dereference null.
        /// </summary>
        private void fireAddScriptToMainAreaClicked()
        {
            if (AddScriptToMainAreaClicked != null)
            {
                AddScriptToMainAreaClicked(this, EventArgs.Empty);
            }
        }
        private void fireAddScriptToSubAreaClicked()
        {
            if (AddScriptToSubAreaClicked != null)
            {
                AddScriptToSubAreaClicked(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// False while code fills the editors, so their TextChanged handlers do not count as edits.
        /// It starts false and becomes true at the end of LoadFromFile and CopyDomainToDetails.
        /// </summary>
        private bool isWatchingForTextChanged = false;
        /// <summary>
        /// The order is required: InitializeComponent creates the controls, initFormulaTree adds
        /// the columns and tree handlers (the Filename setter needs the Name column), and
        /// initDetailsView fills the parameter type list.
        /// </summary>
        public FSEUserControl()
        {
            InitializeComponent();
            // In a WinForms ListView, a width of -2 sizes a column to its header. When the column
            // is the last one, it stretches to fill the remaining width.
            HeaderMessage.Width = -2;
            // The 60-pixel gutter set in this call replaces the 80 pixels the designer gave the
            // simple view.
            initRichTextLineNumbering(richEditFormulaProgramCode);

            initFormulaTree();
            initDetailsView();
        }
        /// <summary>
        /// Gives the code editor a left gutter and numbers every line starting at 1.
        /// CopyDomainToDetails calls it again each time it replaces the editor's text.
        /// </summary>
        private static void initRichTextLineNumbering(DevExpress.XtraRichEdit.RichEditControl richEditControl)
        {
            richEditControl.Views.SimpleView.Padding = new DevExpress.Portable.PortablePadding(60, 4, 0, 0);
            // Only section 0 is configured, since the plain-text code occupies a single section.
            richEditControl.Document.Sections[0].LineNumbering.RestartType = LineNumberingRestart.NewSection;
            richEditControl.Document.Sections[0].LineNumbering.Start = 1;
            richEditControl.Document.Sections[0].LineNumbering.CountBy = 1;
            richEditControl.Document.Sections[0].LineNumbering.Distance = 0.1f;
            // Styles the editor's built-in "Line Number" character style, which draws the numbers
            // in the gutter.
            richEditControl.Document.CharacterStyles["Line Number"].FontName = "Courier";
            richEditControl.Document.CharacterStyles["Line Number"].FontSize = 10f;
            richEditControl.Document.CharacterStyles["Line Number"].ForeColor = Color.DarkGray;
            richEditControl.Document.CharacterStyles["Line Number"].Bold = true;
        }

        /// <summary>
        /// Refuses to drag non-group namespaces. Groups, scripts and parameters can still be
        /// dragged.
        /// </summary>
        private void TreeList1_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            FormulaSpace formulaProgram = e.Node.Tag as FormulaSpace;
            if (formulaProgram != null)
            {
                if (formulaProgram.GroupOnly == false)
                {
                    e.CanDrag = false;
                }
            }
        }

        private void TreeList1_AfterDragNode(object sender, DevExpress.XtraTreeList.AfterDragNodeEventArgs e)
        {
        }

        private void TreeList1_BeforeDropNode(object sender, DevExpress.XtraTreeList.BeforeDropNodeEventArgs e)
        {
        }

        /// <summary>
        /// When this runs, e.Node is already at the drop position but still holds the original
        /// object. The handler detaches that object for a move, adds a deep copy under the new
        /// parent's object, builds a fresh node for the copy, moves it into e.Node's slot and
        /// deletes e.Node.
        /// </summary>
        private void TreeList1_AfterDropNode(object sender, DevExpress.XtraTreeList.AfterDropNodeEventArgs e)
        {
            // A node dropped at the top level has no parent object to be added to, so it is left
            // as the tree placed it.
            if (e.Node == null || e.Node.ParentNode == null)
            {
                return;
            }
            // Nodes that belong to another tree list are left here. Outer data is handled in
            // TreeList1_CustomizeNewNodeFromOuterData.
            if (e.Node.TreeList != this.treeList1)
            {
                return;
            }

            // For a plain move the object is detached from its old parent before the copy is
            // added, so it does not end up in two places. On a copy drop the original stays where
            // it was.
            if (!e.IsCopy)
            {
                // We're removing our dragged node from its current position
                removeObjectFromDomainTree(e.Node.Tag);
            }

            // Now we have to add it back into the tree at its new location
            // The tree opperations will be handled by the three different handlers for FormulaParamS and FormulaSpaceS

            DevExpress.XtraTreeList.Nodes.TreeListNode newNode = null;
            // The copy is added only when the new parent holds the expected container type: a
            // space for a script, a script for a parameter, a space for a space.
            if (e.Node.Tag is FormulaProgram)
            {
                FormulaProgram program = e.Node.Tag as FormulaProgram;

                FormulaSpace space = e.Node.ParentNode.Tag as FormulaSpace;
                if (space != null)
                {
                    // Make a deep copy of the dragged node and put it in the new location
                    FormulaProgram newProgram = new FormulaProgram(program);

                    space.AddFormulaProgram(newProgram);
                    newNode = LoadToTree(e.Node.ParentNode, newProgram);
                }
            }
            else if (e.Node.Tag is FormulaParam)
            {
                FormulaParam param = e.Node.Tag as FormulaParam;
                FormulaProgram program = e.Node.ParentNode.Tag as FormulaProgram;
                if (program != null)
                {
                    // Make a deep copy of the dragged node and put it in the new location
                    FormulaParam newParam = new FormulaParam(param);
                    program.AddParam(newParam);
                    newNode = LoadToTree(e.Node.ParentNode, newParam);
                }
            }
            else if (e.Node.Tag is FormulaSpace)
            {
                FormulaSpace space = e.Node.Tag as FormulaSpace;
                FormulaSpace parentSpace = e.Node.ParentNode.Tag as FormulaSpace;
                if (parentSpace != null)
                {
                    // Make a deep copy of the dragged node and put it in the new location
                    FormulaSpace newSpace = new FormulaSpace(space);

                    parentSpace.AddFormulaSpace(newSpace);
                    newNode = LoadToTree(e.Node.ParentNode, newSpace);
                }
            }
            if (newNode != null)
            {
                // LoadToTree appends at the end, so the new node is moved to e.Node's index. That
                // index has to be read before e.Node is deleted on the next line.
                treeList1.SetNodeIndex(newNode, treeList1.GetNodeIndex(e.Node));

                treeList1.DeleteNode(e.Node);
                treeList1.FocusedNode = newNode;
            }
        }

        /// <summary>
        /// Decides drop targets by node type and insert position. A parameter may go inside a
        /// script or beside another parameter; a script may go inside a space or beside another
        /// script; a space may go beside another space. For example, dragging a script as a child
        /// of a parameter is refused.
        /// </summary>
        private void TreeList1_DragOver(object sender, DragEventArgs e)
        {
            if (!(sender is TreeList))
            {
                return;
            }
            // The plain WinForms drag arguments carry no tree information, so they are converted
            // to get the dragged node, the target node and whether the drop goes before, after or
            // as a child.
            var ea = DXDragEventArgsExtension.GetDXDragEventArgs((TreeList)sender, e);
            if (ea.Node == null || ea.TargetNode == null) return;

            bool canDrop = false;
            // Only allow dragging parameters around parameters and scripts around scripts
            if (ea.TargetNode.Tag is FormulaProgram)
            {
                if (ea.DragInsertPosition == DragInsertPosition.AsChild)
                {
                    // We're trying to insert the node as a child of this node. Only possible if its a param
                    if (ea.Node.Tag is FormulaParam)
                    {
                        canDrop = true;
                    }
                }
                else
                {
                    if (ea.Node.Tag is FormulaProgram)
                    {
                        canDrop = true;
                    }
                }
            }
            else if (ea.TargetNode.Tag is FormulaSpace)
            {
                if (ea.DragInsertPosition == DragInsertPosition.AsChild)
                {
                    // We're trying to insert the node as a child of this node. Only possible if its a script
                    if (ea.Node.Tag is FormulaProgram)
                    {
                        canDrop = true;
                    }
                }
                else
                {
                    if (ea.Node.Tag is FormulaSpace)
                    {
                        canDrop = true;
                    }
                }
            }
            else if (ea.TargetNode.Tag is FormulaParam)
            {
                if (ea.DragInsertPosition != DragInsertPosition.AsChild)
                {
                    // We're trying to insert the node next to this node. Only possible if its also a param
                    if (ea.Node.Tag is FormulaParam)
                    {
                        canDrop = true;
                    }
                }
            }

            // This only vetoes a drop. When a drop is allowed, the effect the tree already chose
            // is left as it is.
            if (canDrop == false)
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Used when the tree creates a node from dragged data rather than moving one. A deep copy
        /// of the dragged object is added to the destination's object and built into the tree at
        /// the end of the destination's children. Handled is set whether or not a copy was made, so
        /// the tree never creates a node of its own.
        /// </summary>
        private void TreeList1_CustomizeNewNodeFromOuterData(object sender, CustomizeNewNodeFromOuterDataEventArgs e)
        {
            // We're copying or moving an existing node (Ctrl depressed while moving). We need to copy exiting FormulaSpace or FormulaParam (although not likely) 
            JalveVel.Controls.BarChart.FormulaProgram program = e.SourceNode.Tag as JalveVel.Controls.BarChart.FormulaProgram;
            if (program != null)
            {
                JalveVel.Controls.BarChart.FormulaProgram copy = new JalveVel.Controls.BarChart.FormulaProgram(program);
                JalveVel.Controls.BarChart.FormulaSpace parentSpace = e.DestinationNode.Tag as JalveVel.Controls.BarChart.FormulaSpace;
                if (parentSpace != null)
                {
                    parentSpace.AddFormulaProgram(copy);
                    LoadToTree(e.DestinationNode, copy);
                }
            }
            else
            {
                JalveVel.Controls.BarChart.FormulaSpace namespaceSpace = e.SourceNode.Tag as JalveVel.Controls.BarChart.FormulaSpace;
                if (namespaceSpace != null)
                {
                    JalveVel.Controls.BarChart.FormulaSpace copy = new JalveVel.Controls.BarChart.FormulaSpace(namespaceSpace);
                    JalveVel.Controls.BarChart.FormulaSpace parentSpace = e.DestinationNode.Tag as JalveVel.Controls.BarChart.FormulaSpace;
                    if (parentSpace != null)
                    {
                        parentSpace.AddFormulaSpace(copy);
                        LoadToTree(e.DestinationNode, copy);
                    }
                }
                else
                {
                    JalveVel.Edge.Scripting.FormulaParam param = e.SourceNode.Tag as JalveVel.Edge.Scripting.FormulaParam;
                    if (param != null)
                    {
                        var copy = new FormulaParam(param);
                        FormulaProgram parentFormulaProgram = e.DestinationNode.Tag as FormulaProgram;
                        if (parentFormulaProgram != null)
                        {
                            parentFormulaProgram.AddParam(copy);
                            LoadToTree(e.DestinationNode, copy);
                        }
                    }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// The top tree node is the space the loaders chose, and it can sit below other spaces in
        /// the file. Walking Parent to the outermost space makes compile and write cover the whole
        /// file. With an empty tree, or a top node that is not a space, the result is null and
        /// Compile(FormulaSpace) throws; both of its callers catch that.
        /// </summary>
        private FormulaSpace getCompilationRootFormulaSpace()
        {
            FormulaSpace compilationRootFormulaSpace = null;
            if (treeList1.Nodes.Count > 0)
            {
                var node = treeList1.Nodes[0];
                FormulaSpace firstFormulaSpace = node.Tag as FormulaSpace;
                if (firstFormulaSpace != null)
                {
                    compilationRootFormulaSpace = firstFormulaSpace;
                    while (compilationRootFormulaSpace.Parent != null)
                    {
                        compilationRootFormulaSpace = compilationRootFormulaSpace.Parent;
                    }
                }
            }
            return compilationRootFormulaSpace;
        }

        public bool Save()
        {
            return save(Filename);
        }

        /// <summary>
        /// Filename is set before saving so the header caption, and the dll name Compile derives
        /// from the filename field, follow the new name.
        /// </summary>
        public bool SaveAs(string filename)
        {
            this.Filename = filename;
            return save(filename);
        }

        /// <summary>
        /// The steps run in a fixed order: flush the focused editors into their object, copy the
        /// tree order into the domain collections, compile, check parameter order, write, then
        /// record the filename and clear Modified. The result is false when compilation fails, when
        /// the user cancels the order prompt, or when anything throws.
        /// </summary>
        private bool save(string filename)
        {
            bool success = false;
            // Writes the editors back first, otherwise edits made to the focused node since it was
            // focused would not reach the compile or the file.
            SaveDetailsToDomainAndNode(this.treeList1.FocusedNode);

            // Drops and inserts reorder tree nodes, but not necessarily the domain collections.
            // This rebuilds those collections so the compiled code and the written file follow
            // what the user sees.
            SortFormulaSpaces(this.treeList1);
            try
            {
                var compilationRoot = getCompilationRootFormulaSpace();
                if (Compile(compilationRoot))
                {
                    // Check for parameter order changes before saving
                    CheckParameterOrderChanges(compilationRoot);
                    
                    compilationRoot.WriteWithLibrary(filename);
                    // The Filename assignment comes after the write, so a failed write leaves both
                    // the name and the Modified state as they were.
                    this.Filename = filename;
                    Modified = false;
                    success = true;
                }
            }
            catch (OperationCanceledException)
            {
                // User cancelled the save operation - this is expected behavior, not an error
                return false;
            }
            catch (Exception err)
            {
                Log.Error("Unable to compile script: " + err.ToString());
            }
            return success;
        }

        /// <summary>
        /// Compiles without sorting, checking parameter order, writing or clearing Modified. Its
        /// only effect is the message list, and any exception is logged and returned as false.
        /// </summary>
        public bool Compile()
        {
            var success = false;
            try
            {
                var compilationRootFormulaSpace = getCompilationRootFormulaSpace();
                success = Compile(compilationRootFormulaSpace);
            }
            catch (Exception err)
            {
                Log.Error("Unable to compile script: " + err.ToString());
            }
            return success;
        }

        /// <summary>
        /// Flushes the focused node, compiles the outermost space to a dll in the compiled-scripts
        /// folder and reports the outcome in listViewErrors. Exceptions are not caught here; both
        /// callers catch them.
        /// </summary>
        private bool Compile(FormulaSpace compilationRootFormulaSpace)
        {
            var success = false;
            try
            {
                // Ticks count in 100-nanosecond units, so dividing the difference by 10,000 gives
                // milliseconds. For example, 2,500,000 ticks are reported as "250 ms".
                var ticks = DateTime.Now.Ticks;
                SaveDetailsToDomainAndNode(this.treeList1.FocusedNode);

                // The dll name comes from the file name with dots turned into underscores. For
                // example, "MyScripts.xml" becomes "MyScripts_xml.dll" inside
                // PathResolver.ChartScriptCompiledDir, so each script file gets its own dll.
                string name = Path.GetFileName(filename);
                name = name.Replace('.', '_');

                string target = Path.Combine(PathResolver.ChartScriptCompiledDir, name + ".dll");
                if (!Directory.Exists(PathResolver.ChartScriptCompiledDir))
                {
                    Directory.CreateDirectory(PathResolver.ChartScriptCompiledDir);
                }
                var compilationResult = compilationRootFormulaSpace.Compile(target);
                // The list is cleared before results are added, so it only ever shows the latest
                // compile.
                listViewErrors.Items.Clear();
                if (compilationResult.Success)
                {
                    success = true;
                    var item = new ListViewItem(new string[] { "Compilation", "Success! " + ((DateTime.Now.Ticks - ticks) / 10000) + " ms" });
                    listViewErrors.Items.Add(item);
                }
                else
                {
                    AddErrors(compilationResult);
                }
            }
            finally
            {
                LocateFirstProgram();
            }
            return success;
        }

        /// <summary>
        /// Security violations are listed first, labelled "Blocked for safety". Next come
        /// diagnostics that are errors or warnings treated as errors, each labelled with the script
        /// that contains the diagnostic's starting line. Plain warnings are not listed.
        /// </summary>
        private void AddErrors(CompilationResult compilationResult)
        {
            foreach (var securityViolation in compilationResult.SecurityViolations)
            {
                var item = new ListViewItem(new string[] { "Blocked for safety", securityViolation });
                listViewErrors.Items.Add(item);
            }
            foreach (Diagnostic diagnostic in compilationResult.EmitResult.Diagnostics.Where(d => d.IsWarningAsError || d.Severity == DiagnosticSeverity.Error))
            {
                // Roslyn line positions are zero-based, and GetProgramByLineNum receives the
                // number exactly as Roslyn reports it.
                var linenum = diagnostic.Location.GetLineSpan().StartLinePosition.Line;
                var diag = new string[2];
                // The lookup goes through rootFormulaSpace. When it finds no script, the name
                // column stays blank, and a double-click on that row does not navigate anywhere.
                var formulaProgram = rootFormulaSpace.GetProgramByLineNum(linenum);
                if (formulaProgram != null)
                {
                    diag[0] = formulaProgram.Name;
                }
                diag[1] = diagnostic.GetMessage();
                var item = new ListViewItem(diag);
                listViewErrors.Items.Add(item);
            }
        }

        public void Open(string filename)
        {
            LoadFromFile(filename);
        }

        #region Tree List related
        /// <summary>
        /// Enum.GetNames returns names in the order of their values. SaveDetailsToDomainAndNode and
        /// CopyDomainToDetails convert between combo index and enum value by casting, so that only
        /// lines up when FormulaParamType's values run 0, 1, 2 and so on without gaps.
        /// </summary>
        private void initDetailsView()
        {
            comboBoxParamType.Items.Clear();
            comboBoxParamType.Items.AddRange(Enum.GetNames(typeof(FormulaParamType)));
        }

        /// <summary>
        /// Sets up single-node drag with before, after and as-child drops, accepts nodes from
        /// outside the tree, allows copy on drop, wires all the tree handlers and adds the two
        /// columns.
        /// </summary>
        private void initFormulaTree()
        {
            this.treeList1.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.treeList1.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Advanced;
            this.treeList1.OptionsDragAndDrop.AcceptOuterNodes = true;
            this.treeList1.OptionsDragAndDrop.CanCloneNodesOnDrop = true;

            this.treeList1.DragOver += new DragEventHandler(this.TreeList1_DragOver);
            this.treeList1.BeforeDragNode += new BeforeDragNodeEventHandler(this.TreeList1_BeforeDragNode);
            this.treeList1.AfterDragNode += new AfterDragNodeEventHandler(this.TreeList1_AfterDragNode);
            this.treeList1.BeforeDropNode += new BeforeDropNodeEventHandler(this.TreeList1_BeforeDropNode);
            this.treeList1.AfterDropNode += new AfterDropNodeEventHandler(this.TreeList1_AfterDropNode);
            this.treeList1.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.TreeList1_FocusedNodeChanged);
            this.treeList1.AfterFocusNode += new NodeEventHandler(this.TreeList1_AfterFocusNode);
            this.treeList1.BeforeFocusNode += new BeforeFocusNodeEventHandler(this.TreeList1_BeforeFocusNode);
            this.treeList1.CustomizeNewNodeFromOuterData += new CustomizeNewNodeFromOuterDataEventHandler(this.TreeList1_CustomizeNewNodeFromOuterData);

            treeList1.BeginUpdate();

            // AppendNode fills columns by position from the two-element arrays used throughout
            // this file. Index 0 goes to FullName and index 1 to Name, which is the cell that
            // tn[1] rewrites and that SelectFormulaProgram reads.
            var treeListColumn0 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            var treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn0.Caption = "FullName";
            treeListColumn0.FieldName = "FullName";
            treeListColumn0.OptionsColumn.AllowEdit = false;

            treeListColumn1.FieldName = "Name";
            treeListColumn1.Caption = "Name";
            treeListColumn1.VisibleIndex = 0;
            treeListColumn1.MinWidth = 27;
            treeListColumn1.Width = 274;
            treeListColumn1.OptionsColumn.AllowEdit = false;

            // In-place editing is off, so names change only through the details pane, where they
            // are validated.
            treeList1.OptionsBehavior.Editable = false;

            // Configure search control
            this.treeList1.OptionsFind.AllowFindPanel = true;
            this.treeList1.OptionsFind.AlwaysVisible = false;
            // Always mode filters while the user types. Which rows stay visible is decided by
            // TreeList1_CustomRowFilter, not by the tree's own text match.
            this.treeList1.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.treeList1.OptionsFind.FindFilterColumns = "Name";
            this.treeList1.OptionsFind.ShowClearButton = true;
            this.treeList1.OptionsFind.ShowCloseButton = true;
            this.treeList1.OptionsFind.FindNullPrompt = "Search scripts...";
            this.treeList1.OptionsFind.HighlightFindResults = true;
            this.treeList1.OptionsFind.FindDelay = 0; // Eliminates small delay
            this.treeList1.CustomRowFilter += new DevExpress.XtraTreeList.CustomRowFilterEventHandler(this.TreeList1_CustomRowFilter);

            this.treeList1.Columns.AddRange(
                new DevExpress.XtraTreeList.Columns.TreeListColumn[]
                {
                    treeListColumn0,
                    treeListColumn1
                });
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Runs before focus leaves a node. It saves Modified for AfterFocusNode, refuses the move
        /// while any editor shows a validation error (reporting the first one), and writes the old
        /// node's editors back whether or not the move is allowed.
        /// </summary>
        private void TreeList1_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            this.modifiedBeforeFocus = this.Modified;
            if (this.dxErrorProvider1.HasErrors)
            {
                var controls = dxErrorProvider1.GetControlsWithError().ToList<Control>();
                // HasErrors being true means at least one control has an error, so index 0 is
                // valid here.
                var userMessage = dxErrorProvider1.GetError(controls[0]);
                MessageBox.Show("Error on form: " + userMessage, "Fix the errors before moving on", MessageBoxButtons.OK);
                e.CanFocus = false;
            }

            // Saze the details
            SaveDetailsToDomainAndNode(e.OldNode);
        }

        /// <summary>
        /// At this point the editors still hold the old node's values, already saved in
        /// BeforeFocusNode. They are overwritten with the new node's values, and Modified is
        /// restored so that merely viewing a node does not count as an edit.
        /// </summary>
        private void TreeList1_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            CopyDomainToDetails(e.Node);
            this.Modified = this.modifiedBeforeFocus;
        }

        private string[] Trim(string[] ss)
        {
            for (int i = 0; i < ss.Length; i++)
            {
                ss[i] = ss[i].Trim();
            }
            return ss;
        }

        private void TreeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }
        
        /// <summary>
        /// Decides row visibility while the find panel has text. Every space stays visible so
        /// matching scripts keep their ancestors, a script is shown when its name contains the text
        /// ignoring case, and a parameter follows its script. For example, "rsi" shows "MyRSI" and
        /// its parameters and hides "MACD".
        /// </summary>
        private void TreeList1_CustomRowFilter(object sender, DevExpress.XtraTreeList.CustomRowFilterEventArgs e)
        {
            TreeList? treeList = sender as TreeList;
            string? filterText = treeList?.FindFilterText;
            
            // With no search text every row is shown. Handled is set so the tree does not apply
            // its own filter on top.
            if (string.IsNullOrEmpty(filterText))
            {
                e.Visible = true;
                e.Handled = true;
                return;
            }

            // Check if this node matches the filter
            bool matches = false;
            
            // Namespaces are always shown
            if (e.Node.Tag is FormulaSpace formulaSpace)
            {
                matches = true;
            }
            // Check program names
            else if (e.Node.Tag is FormulaProgram formulaProgram)
            {
                matches = formulaProgram.Name.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            else if (e.Node.Tag is FormulaParam formulaParam)
            {
                // Always show params if their parent program is showing
                var parentProgram = e.Node.ParentNode?.Tag as FormulaProgram;
                if (parentProgram != null)
                {
                    matches = parentProgram.Name.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
                }
            }

            e.Visible = matches;
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// Loads the file and then focuses the named script. A missing file does nothing, including
        /// no selection.
        /// </summary>
        public void LoadFromFile(string filename, string formula)
        {
            if (File.Exists(filename))
            {
                LoadFromFile(filename);
                SelectFormulaProgram(formula);
            }
        }

        /// <summary>
        /// Only the part after the last dot is compared, and only against script nodes' Name cells,
        /// exactly and case-sensitively. For example, "Acme.Trend.Slope" looks for "Slope".
        /// FindNode stops at the first match, so when two spaces contain scripts with the same
        /// short name, the first in tree order is chosen.
        /// </summary>
        public void SelectFormulaProgram(string formulaName)
        {
            // Locate the formula that matches the filename
            if (!string.IsNullOrEmpty(formulaName))
            {
                int lastDotIdx = formulaName.LastIndexOf('.');
                if (lastDotIdx >= 0)
                {
                    formulaName = formulaName.Substring(lastDotIdx + 1);
                }

                var formulaProgramNode = this.treeList1.FindNode(delegate (DevExpress.XtraTreeList.Nodes.TreeListNode node)
                {
                    // Appending "" turns a null cell into an empty string, so the comparison does
                    // not throw.
                    if (node.Tag is FormulaProgram && node[1] + "" == formulaName)
                    {
                        return true;
                    }
                    return false;
                });
                if (formulaProgramNode != null)
                {
                    treeList1.FocusedNode = formulaProgramNode;
                    formulaProgramNode.Expand(false);
                }
            }
        }

        /// <summary>
        /// A focused parameter resolves to its parent script. A focused space, or no focused node,
        /// returns null.
        /// </summary>
        public JalveVel.Controls.BarChart.FormulaProgram GetFocusedFormulaProgram()
        {
            FormulaProgram focusedFormulaProgram = null;
            if (treeList1.FocusedNode != null)
            {
                var domainObject = treeList1.FocusedNode.Tag;
                if (domainObject is FormulaProgram)
                {
                    focusedFormulaProgram = (FormulaProgram)domainObject;
                }
                else if (domainObject is FormulaParam)
                {
                    focusedFormulaProgram = treeList1.FocusedNode.ParentNode.Tag as FormulaProgram;
                }
            }
            return focusedFormulaProgram;
        }

        /// <summary>
        /// Shows a space that already exists in memory instead of one read from a file. Filename is
        /// cleared, so the header reads "&lt;New File&gt;". CheckParameterOrderChanges also calls
        /// this to redraw the tree after restoring parameter order.
        /// </summary>
        public void LoadFromFormulaSpace(JalveVel.Controls.BarChart.FormulaSpace formulaSpace)
        {
            // If the user does a save as
            Filename = string.Empty;

            rootFormulaSpace = formulaSpace;
            // The tree's top node is the deepest non-group space, the same one LoadFromFile uses.
            rootFormulaSpace = rootFormulaSpace.FindDeepestNonGroupFormulaSpace();

            // Set the new filename
            this.Filename = this.filename;

            // Builds the tree, then fills the details pane from the first node and clears both
            // modified flags.
            this.LoadToTree(rootFormulaSpace);
            var tn = treeList1.MoveFirst();
            CopyDomainToDetails(tn);
            Modified = false;
        }

        /// <summary>
        /// Reads the file, narrows to the deepest non-group space, rebuilds the tree and shows the
        /// first node. Text watching is off for the whole load and on again at the end, and a
        /// missing file is silently ignored.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (File.Exists(filename))
            {
                isWatchingForTextChanged = false;
                rootFormulaSpace = JalveVel.Controls.BarChart.FormulaSpace.Read(filename);
                rootFormulaSpace.AddVersion();
                rootFormulaSpace = rootFormulaSpace.FindDeepestNonGroupFormulaSpace();
                Filename = filename;

                LoadToTree(rootFormulaSpace);
                var tn = treeList1.MoveFirst();
                CopyDomainToDetails(tn);
                // The editor flag is cleared separately here, although setting Modified to false
                // on the next line clears it too.
                richEditFormulaProgramCode.Modified = false;
                Modified = false;
                isWatchingForTextChanged = true;
            }
        }

        /// <summary>
        /// Replaces the whole tree with one built from the given space and expands the top level.
        /// The finally block makes sure EndUnboundLoad and EndUpdate run, so an exception does not
        /// leave the tree frozen.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode LoadToTree(JalveVel.Controls.BarChart.FormulaSpace formulaSpace)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode newNode = null;

            this.treeList1.BeginUpdate();

            // This allows creation of unbound nodes without dispatching an event for each
            this.treeList1.BeginUnboundLoad();
            try
            {
                this.treeList1.ClearNodes();
                newNode = LoadToTree(null, formulaSpace);
                this.treeList1.ExpandToLevel(0);
            }
            finally
            {
                this.treeList1.EndUnboundLoad();
                this.treeList1.EndUpdate();
            }
            return newNode;
        }

        /// <summary>
        /// Builds a space node, then all of its child spaces, then its scripts. Child spaces
        /// therefore appear above scripts, which is the same split SortChildrenByTreeOrder uses
        /// when it rebuilds the two collections.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode LoadToTree(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, JalveVel.Controls.BarChart.FormulaSpace formulaSpace)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode formulaSpaceNode = this.treeList1.AppendNode(new object[] { formulaSpace.Name, formulaSpace.Name }, parentNode);
            formulaSpaceNode.Tag = formulaSpace;
            // State images 0, 1 and 2 are the first three entries in dpiAwareImageCollection16x16
            // and mark space, script and parameter nodes.
            formulaSpaceNode.StateImageIndex = 0;
            foreach (var sourceChildFormulaSpace in formulaSpace.Namespaces)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode databaseNode = LoadToTree(formulaSpaceNode, sourceChildFormulaSpace);
            }
            foreach (var program in formulaSpace.Programs)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode table1 = LoadToTree(formulaSpaceNode, program);
            }
            return formulaSpaceNode;
        }

        /// <summary>
        /// A script node is built together with one child node per parameter, in the script's
        /// parameter order.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode LoadToTree(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, JalveVel.Controls.BarChart.FormulaProgram formulaProgram)
        {
            TreeListNode node = this.treeList1.AppendNode(new object[] { formulaProgram.Name, formulaProgram.Name }, parentNode);

            node.Tag = formulaProgram;
            node.StateImageIndex = 1;
            foreach (JalveVel.Edge.Scripting.FormulaParam param in formulaProgram.Params)
            {
                LoadToTree(node, param);
            }
            return node;
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode LoadToTree(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, JalveVel.Edge.Scripting.FormulaParam formulaParam)
        {
            TreeListNode node = this.treeList1.AppendNode(new object[] { formulaParam.Name, formulaParam.Name }, parentNode);

            node.StateImageIndex = 2;
            node.Tag = formulaParam;
            return node;
        }

        private void LocateFirstProgram()
        {
        }

        /// <summary>
        /// Copies the editors into the object of the node passed in, which may no longer be the
        /// focused node: BeforeFocusNode passes the node being left. That works because the editors
        /// still show that node. The node's Name cell is refreshed to match.
        /// </summary>
        private void SaveDetailsToDomainAndNode(TreeListNode tn)
        {
            if (tn != null)
            {
                var formulaProgram = tn.Tag as FormulaProgram;
                if (formulaProgram != null)
                {
                    formulaProgram.Name = textBoxFormulaProgramName.Text;
                    formulaProgram.Code = richEditFormulaProgramCode.Text;
                    // NamespacedName is read after Name is assigned, so the reference box shows
                    // the new name.
                    textBoxReferenceName.Text = formulaProgram.NamespacedName;
                    formulaProgram.FullName = textEditDescriptiveName.Text;
                    formulaProgram.Description = memoEditFormulaProgramDesc.Text;
                    tn[1] = formulaProgram.Name;
                }
                else
                {
                    // Is it a space?
                    var formulaSpace = tn.Tag as FormulaSpace;
                    if (formulaSpace != null)
                    {
                        // The imported scripts file keeps its namespace names
                        // and sharing as they are, since other files refer to
                        // them by name.
                        if (!this.EditingImportedScripts)
                        {
                            formulaSpace.Name = textBoxNamespaceName.Text;

                            // (inherit) clears the declaration on an existing
                            // namespace so the file's basename rule returns.
                            formulaSpace.Sharing = SelectedSharingValue();
                        }
                        formulaSpace.Description = memoEditNamespaceDesc.Text;
                        // The information text is rebuilt because its examples contain the
                        // namespace name that may just have changed.
                        memoEditNamespaceInfo.Text = getNamespaceInfoText(formulaSpace);

                        tn[1] = formulaSpace.Name;
                    }
                    else
                    {
                        var formulaParam = tn.Tag as FormulaParam;
                        if (formulaParam != null)
                        {
                            formulaParam.Name = textBoxParamName.Text;
                            formulaParam.MinValue = textBoxMinValue.Text;
                            formulaParam.MaxValue = textBoxMaxValue.Text;
                            formulaParam.DefaultValue = textBoxDefaultValue.Text;

                            // A parameter that has never had a type chosen gets the first enum
                            // name. The index is then cast straight to FormulaParamType; for
                            // example, index 0 becomes the first value.
                            if (comboBoxParamType.Text == "")
                            {
                                comboBoxParamType.SelectedIndex = 0;
                            }
                            formulaParam.ParamType = (FormulaParamType)comboBoxParamType.SelectedIndex;
                            tn[1] = formulaParam.Name;
                        }
                    }
                }
            }
        }

        /// <summary>The selected combo entry as its wire value - null for (inherit)</summary>
        private string SelectedSharingValue()
        {
            // For example, the text "ref - not sent; viewers who own it see their own version"
            // returns "ref", and "(inherit)" returns null.
            string text = comboBoxNamespaceSharing.Text;
            foreach (var (wire, label) in SharingChoices)
            {
                if (string.Equals(label, text, StringComparison.Ordinal))
                {
                    return wire;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects the (inherit) / embed / view / ref / none entry that
        /// corresponds to the given namespace's stored sharing.
        /// </summary>
        private void ShowSharingFor(FormulaSpace formulaSpace)
        {
            labelSharingEffective.Text = getSharingInfoText(formulaSpace);

            // Compare on trimmed, case-insensitive wire values so a stored
            // "Embed" still lands on the right entry. Unknown strings fall
            // through to (inherit).
            string wire = formulaSpace.Sharing;
            string label = SharingInheritLabel;
            foreach (var (choiceWire, choiceLabel) in SharingChoices)
            {
                if (choiceWire == null)
                {
                    continue;
                }
                if (string.Equals(choiceWire, (wire ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    label = choiceLabel;
                    break;
                }
            }
            // The combo's text editor is disabled in InitializeComponent, so this text has to be
            // one of the item labels for the combo to show it.
            comboBoxNamespaceSharing.Text = label;
        }

        /// <summary>
        /// Builds the grey note under the sharing combo. It reports a declaration on this space, or
        /// else one on the nearest ancestor, or else the file's default. For example, with no
        /// declaration here and "view" on the parent, it reads "Inherited from &lt;parent&gt;:
        /// view." followed by the view note when the effective mode parses as view.
        /// </summary>
        private string getSharingInfoText(FormulaSpace formulaSpace)
        {
            string effective = formulaSpace.EffectiveSharing();

            if (!string.IsNullOrWhiteSpace(formulaSpace.Sharing))
            {
                return "Declared here: " + formulaSpace.Sharing.Trim() + "." +
                    viewOverrideNote(effective);
            }

            // Declarations made only of whitespace are skipped, the same way as missing ones, so
            // the walk continues upward past them.
            for (FormulaSpace parent = formulaSpace.Parent; parent != null; parent = parent.Parent)
            {
                if (!string.IsNullOrWhiteSpace(parent.Sharing))
                {
                    return "Inherited from " + parent.Name + ": " +
                        parent.Sharing.Trim() + "." +
                        viewOverrideNote(effective);
                }
            }

            // Nothing declared anywhere above: the file's basename decides.
            // Report the default rule for the file.
            ChartScriptSharingMode defaultMode = ChartScriptSharing.DefaultForFile(Filename);
            string label = ChartScriptSharing.DescribeDefault(Filename);
            // The advice is chosen by the default mode: an embed default suggests restricting it,
            // and any other default suggests embed.
            string advice = defaultMode == ChartScriptSharingMode.Embed
                ? "Choose another option to restrict it."
                : "Choose embed to allow copies.";
            return "Not declared - defaults to " +
                $"{ChartScriptSharing.ToWire(defaultMode)} ({label}). {advice}";
        }

        /// <summary>
        /// Only worth saying where view would bite: whoever shares a chart
        /// that uses this script can still let viewers keep a copy.
        /// </summary>
        private static string viewOverrideNote(string effective)
        {
            // Returns the note only when the effective mode parses as View. Every other mode gets
            // an empty string, so the caller can append the result unconditionally.
            return ChartScriptSharing.Parse(effective, ChartScriptSharingMode.Embed)
                       == ChartScriptSharingMode.View
                ? " Whoever shares a chart using it can still choose to let viewers keep a copy - use ref or none to prevent that."
                : string.Empty;
        }

        /// <summary>
        /// True while the imported scripts file is open. Its namespaces are
        /// locked down in the details pane, because other files refer to them
        /// by name.
        /// </summary>
        private bool EditingImportedScripts =>
            string.Equals(
                Path.GetFileName(this.Filename ?? ""),
                "ImportedScripts.xml",
                StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Chooses the explanation shown above a space's description. The imported scripts file
        /// gets its own text for non-group spaces, a non-group space named "FML" gets the no-prefix
        /// text, any other non-group space gets the root namespace text, and groups get the group
        /// text.
        /// </summary>
        private string getNamespaceInfoText(FormulaSpace formulaSpace)
        {
            string strInfo = string.Empty;
            if (EditingImportedScripts && !formulaSpace.GroupOnly)
            {
                return "Scripts imported from shared charts. Each author or " +
                    "vendor gets their own namespace here, so imports from " +
                    "different people can share a script name without colliding." +
                    Environment.NewLine +
                    "Example: " + textBoxNamespaceName.Text + ".SpecialIndicator" +
                    Environment.NewLine +
                    "JalveVel maintains this file - renaming breaks the " +
                    "references that point at it.";
            }
            if (formulaSpace.GroupOnly == false)
            {
                // string.Compare without an ignore-case flag is case-sensitive, so a space named
                // "fml" gets the root namespace text.
                if (string.Compare(formulaSpace.Name, "FML") == 0)
                {
                    strInfo = "Refer to scripts in this file with no prefix. " +
                        Environment.NewLine + "Example: SpecialIndicator";
                }
                else
                {
                    strInfo = "This is the root namespace. All scripts contained in this file are to be prefixed with " +
                        "the root namespace name when referenced from a template or other script." + Environment.NewLine + "Example: " + textBoxNamespaceName.Text + ".SpecialIndicator";
                }
            }
            else
            {
                strInfo = "This is a Group node. You can use groups to organize your scripts. " +
                    "The group name is for informational purposes only and is not used when referring to scripts from templates";
            }
            return strInfo;
        }

        /// <summary>
        /// Fills the details pane from the node's object and shows only the tab for its type.
        /// Watching is switched off first, so filling the editors does not set Modified through
        /// General_TextChanged.
        /// </summary>
        private void CopyDomainToDetails(TreeListNode node)
        {
            this.isWatchingForTextChanged = false;
            if (node == null)
            {
                return;
            }

            this.xtraTabPageNamespace.PageVisible = node.Tag is FormulaSpace;
            this.xtraTabPageChartScript.PageVisible = node.Tag is FormulaProgram;
            this.xtraTabPageParameter.PageVisible = node.Tag is FormulaParam;
            FormulaSpace formulaSpace = node.Tag as FormulaSpace;
            if (formulaSpace != null)
            {
                this.xtraTabControl1.SelectedTabPage = this.xtraTabPageNamespace;
                // The add-to-chart buttons need a script or parameter to act on, so they are
                // disabled while a space is shown.
                btnAddScriptToMainArea.Enabled = false;
                btnAddScriptToSubArea.Enabled = false;
                textBoxNamespaceName.Text = formulaSpace.Name;
                memoEditNamespaceDesc.Text = formulaSpace.Description;
                ShowSharingFor(formulaSpace);

                // The imported scripts file holds scripts from shared charts.
                // Renaming its namespaces would break the references to them,
                // so it is locked down here.
                bool lockedDown = EditingImportedScripts;
                // In the imported scripts file the namespace name becomes read-only and the
                // sharing combo is disabled. SaveDetailsToDomainAndNode also skips writing both of
                // them there.
                textBoxNamespaceName.Properties.ReadOnly = lockedDown;
                var sharingCombo = comboBoxNamespaceSharing;
                sharingCombo.Enabled = !lockedDown;

                if (formulaSpace.GroupOnly)
                {
                    memoEditNamespaceDesc.Enabled = true;
                    this.xtraTabPageNamespace.Text = "Group";
                    memoEditNamespaceInfo.Text = getNamespaceInfoText(formulaSpace);
                }
                else
                {
                    memoEditNamespaceDesc.Enabled = false;
                    this.xtraTabPageNamespace.Text = EditingImportedScripts
                        ? "Imported From"
                        : "Root Namespace";
                    memoEditNamespaceInfo.Text = getNamespaceInfoText(formulaSpace);
                }
            }
            else
            {
                var formulaProgram = node.Tag as FormulaProgram;
                if (formulaProgram != null)
                {
                    btnAddScriptToMainArea.Enabled = true;
                    btnAddScriptToSubArea.Enabled = true;
                    textBoxFormulaProgramName.Text = formulaProgram.Name;
                    textBoxReferenceName.Text = formulaProgram.NamespacedName;
                    textEditDescriptiveName.Text = formulaProgram.FullName;
                    richEditFormulaProgramCode.Text = formulaProgram.Code;
                    // Line numbering is set up again after the text is replaced.
                    initRichTextLineNumbering(richEditFormulaProgramCode);
                    memoEditFormulaProgramDesc.Text = formulaProgram.Description;
                    this.xtraTabControl1.SelectedTabPage = this.xtraTabPageChartScript;
                }
                else
                {
                    var formulaParam = node.Tag as FormulaParam;
                    if (formulaParam != null)
                    {
                        btnAddScriptToMainArea.Enabled = true;
                        btnAddScriptToSubArea.Enabled = true;
                        textBoxParamName.Text = formulaParam.Name;
                        textBoxMinValue.Text = formulaParam.MinValue;
                        textBoxMaxValue.Text = formulaParam.MaxValue;
                        textBoxDefaultValue.Text = formulaParam.DefaultValue;
                        // This is the reverse of the cast in SaveDetailsToDomainAndNode: the enum
                        // value is used as the combo index.
                        comboBoxParamType.SelectedIndex = (int)formulaParam.ParamType;
                    }
                }
            }
            this.isWatchingForTextChanged = true;
        }

        private void lvErrors_DoubleClick(object sender, EventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView != null)
            {
                // The hit test uses the cursor position converted to list coordinates, because
                // DoubleClick supplies no location.
                ListViewHitTestInfo hitTest = listView.HitTest(listView.PointToClient(Cursor.Position));
                if (hitTest.Item != null)
                {

                    // Column 0 holds the script name AddErrors found. Security rows and the
                    // success row hold fixed labels there, and those navigate only if a script
                    // happens to have that name.
                    var formulaName = hitTest.Item.SubItems[0].Text;
                    if (!string.IsNullOrEmpty(formulaName))
                    {
                        SelectFormulaProgram(formulaName);
                    }
                }
            }
        }

        /// <summary>
        /// Both this and CanAddProgram are true when the focused node is a space or a script, and
        /// false when it is a parameter or nothing is focused.
        /// </summary>
        public bool CanAddNamespace
        {
            get
            {
                return (treeList1.FocusedNode?.Tag is FormulaSpace) || (treeList1.FocusedNode?.Tag is FormulaProgram);
            }
        }

        public bool CanAddProgram
        {
            get
            {
                return (treeList1.FocusedNode?.Tag is FormulaSpace) || (treeList1.FocusedNode?.Tag is FormulaProgram);
            }
        }

        public bool CanAddParameter
        {
            get
            {
                return (treeList1.FocusedNode?.Tag is FormulaProgram);
            }
        }

        /// <summary>
        /// Only non-group spaces are protected. With no focused node this evaluates to true;
        /// DeleteNode() returns early in that case.
        /// </summary>
        public bool CanDeleteNode
        {
            get
            {
                return !(treeList1.FocusedNode?.Tag is FormulaSpace && ((FormulaSpace)treeList1.FocusedNode.Tag).GroupOnly == false);
            }
        }

        /// <summary>
        /// Walks up from the focused node to the nearest non-group space and adds a "New Group"
        /// node directly after that space's last child space. For example, with children [GroupA,
        /// GroupB, Script1], the last space is at index 1 and the new node is moved to index 2.
        /// </summary>
        public void AddNamespace()
        {
            // If the user selected a module, ignore.  If it is a grouping inside of a module, we are good to go
            // Walk up the tree to find the first formulaspace that is not a grouping
            var parentNode = treeList1.FocusedNode;
            while (parentNode != null)
            {
                if (parentNode.Tag is FormulaSpace && ((FormulaSpace)parentNode.Tag).GroupOnly == false)
                {
                    break;
                }
                parentNode = parentNode.ParentNode;
            }
            if (parentNode != null)
            {
                // We found the module
                // Find the last space and insert after it (or insert at 0)
                int insertPosition = 0;
                var childNodes = parentNode.Nodes;
                for (int i = childNodes.Count - 1; i >= 0; i--)
                {
                    var childNode = childNodes[i];
                    if (childNode.Tag is FormulaSpace)
                    {
                        insertPosition = i;
                        break;
                    }
                }
                DevExpress.XtraTreeList.Nodes.TreeListNode newNode = this.treeList1.AppendNode(new object[] { "New Group", "New Group" }, parentNode);
                treeList1.SetNodeIndex(newNode, insertPosition + 1);
                Modified = true;
            }
        }

        /// <summary>
        /// Focuses the right-clicked node first, because the CanAdd and CanDelete properties read
        /// FocusedNode. Each menu item carries that node in its Tag for the click handlers.
        /// </summary>
        private void treeList1_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            if (sender is TreeList tree)
            {
                TreeListHitInfo info = tree.CalcHitInfo(e.Point);
                if (info.Node != null)
                {
                    // Changing focus here runs BeforeFocusNode, so a pending validation error can
                    // keep focus on the old node.
                    treeList1.FocusedNode = info.Node;
                    if (CanAddNamespace)
                    {
                        DXMenuItem menu = new DXMenuItem("Add Group", new EventHandler(AddFormulaSpaceContextClick), dpiAwareImageCollection16x16.GetImage("openhyperlink_16x16.png"));
                        menu.Tag = info.Node;
                        e.Menu.Items.Add(menu);
                    }
                    if (CanAddProgram)
                    {
                        DXMenuItem menu = new DXMenuItem("Add Script", new EventHandler(AddFormulaProgramContextClick), dpiAwareImageCollection16x16.GetImage("addparagraphtotableofcontents_16x16.png"));
                        menu.Tag = info.Node;
                        e.Menu.Items.Add(menu);
                    }
                    if (CanAddParameter)
                    {
                        DXMenuItem menu = new DXMenuItem("Add Parameter", new EventHandler(AddFormulaParamContextClick), dpiAwareImageCollection16x16.GetImage("text_16x16.png"));
                        menu.Tag = info.Node;
                        e.Menu.Items.Add(menu);
                    }
                    if (CanDeleteNode)
                    {
                        DXMenuItem menu = new DXMenuItem("Delete Node", new EventHandler(DeleteNodeContextClick), dpiAwareImageCollection16x16.GetImage("cancel_16x16.png"));
                        menu.Tag = info.Node;
                        e.Menu.Items.Add(menu);
                    }
                }
            }
        }

        public void AddFormulaSpace()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = this.treeList1.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            AddFormulaSpace(focusedNode);
        }

        public void AddFormulaSpaceContextClick(object sender, EventArgs e)
        {
            var menuItem = sender as DXMenuItem;
            if (menuItem == null)
            {
                return;
            }
            var focusedNode = menuItem.Tag as DevExpress.XtraTreeList.Nodes.TreeListNode;
            if (focusedNode == null)
            {
                return;
            }
            AddFormulaSpace(focusedNode);
        }

        /// <summary>
        /// Chooses the container for a new group. A focused space named FML, or one whose parent is
        /// named FML, receives the group as a child; any other space gets it as a sibling under its
        /// parent. A script's parent space receives it, and a parameter adds nothing. For example,
        /// group "Osc" under "Trend" under FML makes the new group a sibling of "Osc" inside
        /// "Trend".
        /// </summary>
        public void AddFormulaSpace(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {
            TreeListNode parentFormulaSpace = null;
            if (parentNode.Tag is FormulaSpace)
            {
                if (string.Compare(((FormulaSpace)parentNode.Tag).Name, "FML", true) == 0 ||
                    string.Compare(((FormulaSpace)parentNode.Tag).Parent.Name, "FML", true) == 0)
                {
                    parentFormulaSpace = parentNode;
                }
                else
                {
                    parentFormulaSpace = parentNode.ParentNode;
                }
            }
            else if (parentNode.Tag is FormulaProgram)
            {
                parentFormulaSpace = parentNode.ParentNode;
            }
            else if (parentNode.Tag is FormulaParam)
            {
                return;
            }
            // The last existing child space is looked up before appending, otherwise the new node
            // would be found as the last space.
            DevExpress.XtraTreeList.Nodes.TreeListNode prevFormulaSpaceNode = getLastFormulaSpaceNode(parentFormulaSpace);
            DevExpress.XtraTreeList.Nodes.TreeListNode newFormulaSpaceNode = this.treeList1.AppendNode(new object[] { "NewGroup", "NewGroup" }, parentFormulaSpace);
            var newFormulaSpace = new JalveVel.Controls.BarChart.FormulaSpace();
            ((FormulaSpace)parentFormulaSpace.Tag).AddFormulaSpace(newFormulaSpace);
            newFormulaSpace.Name = "NewGroup";
            newFormulaSpace.GroupOnly = true;
            newFormulaSpaceNode.Tag = newFormulaSpace;
            newFormulaSpaceNode.StateImageIndex = 0;
            // When there is no existing child space, the new group stays at the end, after any
            // scripts.
            if (prevFormulaSpaceNode != null)
            {
                treeList1.SetNodeIndex(newFormulaSpaceNode, treeList1.GetNodeIndex(prevFormulaSpaceNode) + 1);
            }

            treeList1.FocusedNode = newFormulaSpaceNode;
            Modified = true;
        }

        /// <summary>
        /// Adds the given script object itself, not a copy, under the space that matches the
        /// focused node. A script's parent space or a parameter's grandparent space is used, and
        /// the first top node is used when nothing is focused. The script goes right after a
        /// focused script and at the end of the space otherwise.
        /// </summary>
        public void ImportFormulaProgram(FormulaProgram formulaProgram)
        {
            var focusedNode = treeList1.FocusedNode;
            if (focusedNode == null && treeList1.Nodes.Count > 0)
            {
                // Locate the primary FormulaSpace
                focusedNode = treeList1.Nodes[0];
            }

            if (focusedNode != null)
            {
                TreeListNode parentFormulaSpace = null;
                if (focusedNode.Tag is FormulaSpace)
                {
                    parentFormulaSpace = focusedNode;
                }
                else if (focusedNode.Tag is FormulaProgram)
                {
                    parentFormulaSpace = focusedNode.ParentNode;
                }
                else if (focusedNode.Tag is FormulaParam)
                {
                    parentFormulaSpace = focusedNode.ParentNode?.ParentNode;
                }

                if (parentFormulaSpace != null)
                {
                    if (parentFormulaSpace.Tag is FormulaSpace parent)
                    {
                        parent.AddFormulaProgram(formulaProgram);
                        var newFormulaProgram = LoadToTree(parentFormulaSpace, formulaProgram);
                        if (focusedNode.Tag is FormulaProgram)
                        {
                            treeList1.SetNodeIndex(newFormulaProgram, treeList1.GetNodeIndex(focusedNode) + 1);
                        }
                        parentFormulaSpace.Expand();
                        newFormulaProgram.Expand();
                        treeList1.FocusedNode = newFormulaProgram;
                        Modified = true;
                    }
                }
            }
        }

        public void AddFormulaProgram()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = this.treeList1.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            AddFormulaProgram(focusedNode);
        }

        /// <summary>
        /// Adds a uniquely named script to the first space in tree order and moves keyboard focus
        /// into the code editor.
        /// </summary>
        public void AddNewScriptWithUniqueName()
        {
            // Find a suitable parent namespace (typically "FML" or first namespace found)
            TreeListNode parentFormulaSpace = treeList1.FindNode(delegate (DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Tag is FormulaSpace;
            });

            if (parentFormulaSpace == null)
            {
                return;
            }

            // Generate a unique name
            string baseName = "NewScript";
            string uniqueName = baseName;
            int counter = 1;
            var parentSpace = (FormulaSpace)parentFormulaSpace.Tag;

            // The Programs indexer returns null for a missing name. The loop tries NewScript, then
            // NewScript1, NewScript2 and so on; for example, with NewScript and NewScript1 taken,
            // the new script is NewScript2.
            while (parentSpace.Programs[uniqueName] != null)
            {
                uniqueName = $"{baseName}{counter}";
                counter++;
            }

            // Create the new script
            DevExpress.XtraTreeList.Nodes.TreeListNode newFormulaProgramNode = this.treeList1.AppendNode(new object[] { uniqueName, uniqueName }, parentFormulaSpace);
            var newFormulaProgram = new JalveVel.Controls.BarChart.FormulaProgram();
            parentSpace.AddFormulaProgram(newFormulaProgram);
            newFormulaProgram.Name = uniqueName;
            newFormulaProgramNode.Tag = newFormulaProgram;
            newFormulaProgramNode.StateImageIndex = 1;

            // Select the new script
            treeList1.FocusedNode = newFormulaProgramNode;
            Modified = true;

            // Focus the CodeTextbox - defer if not yet visible
            var form = this.FindForm();
            // BeginInvoke runs the focus call after the current message, once the focus change has
            // filled the details pane. If the form has no handle yet, the call waits for its Shown
            // event instead.
            if (form != null && form.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() => {
                    richEditFormulaProgramCode.Focus();
                }));
            }
            else if (form != null)
            {
                // Form not yet visible, defer until it's shown
                form.Shown += (s, e) => {
                    richEditFormulaProgramCode.Focus();
                };
            }
        }

        public void AddFormulaProgramContextClick(object sender, EventArgs e)
        {
            var menuItem = sender as DXMenuItem;
            if (menuItem == null)
            {
                return;
            }
            var focusedNode = menuItem.Tag as DevExpress.XtraTreeList.Nodes.TreeListNode;
            if (focusedNode == null)
            {
                return;
            }
            AddFormulaProgram(focusedNode);
        }

        /// <summary>
        /// Adds a script named "NEWSCRIPT" with no uniqueness check. It goes into the focused
        /// space, or into a focused script's parent space placed right after that script. A focused
        /// parameter adds nothing.
        /// </summary>
        public void AddFormulaProgram(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {
            TreeListNode parentFormulaSpace = null;
            if (parentNode.Tag is FormulaSpace)
            {
                parentFormulaSpace = parentNode;
            }
            else if (parentNode.Tag is FormulaProgram)
            {
                parentFormulaSpace = parentNode.ParentNode;
            }
            else if (parentNode.Tag is FormulaParam)
            {
                return;
            }

            string newName = "NEWSCRIPT";
            DevExpress.XtraTreeList.Nodes.TreeListNode newFormulaProgramNode = this.treeList1.AppendNode(new object[] { newName, newName }, parentFormulaSpace);
            var newFormulaProgram = new JalveVel.Controls.BarChart.FormulaProgram();
            ((FormulaSpace)parentFormulaSpace.Tag).AddFormulaProgram(newFormulaProgram);
            newFormulaProgram.Name = newName;
            newFormulaProgramNode.Tag = newFormulaProgram;
            newFormulaProgramNode.StateImageIndex = 1;
            if (parentNode.Tag is FormulaProgram)
            {
                treeList1.SetNodeIndex(newFormulaProgramNode, treeList1.GetNodeIndex(parentNode) + 1);
            }

            treeList1.FocusedNode = newFormulaProgramNode;
            Modified = true;
        }

        public void AddFormulaParam()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = this.treeList1.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            AddFormulaParam(focusedNode);
        }

        public void AddFormulaParamContextClick(object sender, EventArgs e)
        {
            var menuItem = sender as DXMenuItem;
            if (menuItem == null)
            {
                return;
            }
            var focusedNode = menuItem.Tag as DevExpress.XtraTreeList.Nodes.TreeListNode;
            if (focusedNode == null)
            {
                return;
            }
            AddFormulaParam(focusedNode);
        }

        /// <summary>
        /// Parameters can only be added to a script node. The new one goes at the end, and the
        /// script is expanded so it is visible; focus does not move to it.
        /// </summary>
        public void AddFormulaParam(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {
            if (!(parentNode.Tag is FormulaProgram))
            {
                return;
            }

            string newName = "NEWPARAM";
            var parentFormulaProgram = (FormulaProgram)parentNode.Tag;

            DevExpress.XtraTreeList.Nodes.TreeListNode newParameterNode = this.treeList1.AppendNode(new object[] { newName, newName }, parentNode);
            var newParameter = new FormulaParam();
            parentFormulaProgram.AddParam(newParameter);
            newParameter.Name = newName;
            newParameterNode.StateImageIndex = 2;
            newParameterNode.Tag = newParameter;
            parentNode.Expand();
            Modified = true;
        }

        public void DeleteNode()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = this.treeList1.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            DeleteNode(focusedNode);
        }

        public void DeleteNodeContextClick(object sender, EventArgs e)
        {
            var menuItem = sender as DXMenuItem;
            if (menuItem == null)
            {
                return;
            }
            var focusedNode = menuItem.Tag as DevExpress.XtraTreeList.Nodes.TreeListNode;
            if (focusedNode == null)
            {
                return;
            }
            DeleteNode(focusedNode);
        }

        /// <summary>
        /// Detaches the object from its domain parent before removing the tree node, so the next
        /// sort and save no longer include it. There is no confirmation.
        /// </summary>
        public void DeleteNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            removeObjectFromDomainTree(node.Tag);

            node.Remove();
            Modified = true;
        }

        /// <summary>
        /// Calls Remove on the object's own type. A Tag of any other type, including null, does
        /// nothing.
        /// </summary>
        private void removeObjectFromDomainTree(object domainObject)
        {
            var programToDelete = domainObject as FormulaProgram;
            if (programToDelete != null)
            {
                programToDelete.Remove();
            }
            else
            {
                var paramToDelete = domainObject as FormulaParam;
                if (paramToDelete != null)
                {
                    paramToDelete.Remove();
                }
                else
                {
                    var formulaSpaceToDelete = domainObject as FormulaSpace;
                    if (formulaSpaceToDelete != null)
                    {
                        formulaSpaceToDelete.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Scans the children from the end and returns the last one that holds a space, or null
        /// when no child does.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode getLastFormulaSpaceNode(DevExpress.XtraTreeList.Nodes.TreeListNode parent)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode lastFormulaSpaceNode = null;
            DevExpress.XtraTreeList.Nodes.TreeListNodes parentNodes = parent.Nodes;
            for (int i = parentNodes.Count - 1; i >= 0; i--)
            {
                if (parentNodes[i].Tag is FormulaSpace)
                {
                    lastFormulaSpaceNode = parentNodes[i];
                    break;
                }
            }
            return lastFormulaSpaceNode;
        }

        /// <summary>
        /// Rebuilds every space's child spaces and scripts, and every script's parameters, in the
        /// order the tree shows them. save runs this before compiling so that the domain order
        /// matches what the user dragged.
        /// </summary>
        public void SortFormulaSpaces(DevExpress.XtraTreeList.TreeList treeControl)
        {
            // Start sorting from root node
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode rootNode in treeControl.Nodes)
            {
                SortChildrenByTreeOrder(rootNode);
            }
        }

        /// <summary>
        /// Children are processed first, then the node itself. Spaces and scripts go into separate
        /// collections, so mixing them in the tree does not survive. For example, children [GroupA,
        /// ScriptB, ScriptA] give Namespaces [GroupA] and Programs [ScriptB, ScriptA].
        /// </summary>
        private void SortChildrenByTreeOrder(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // First process all child nodes recursively
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in node.Nodes)
            {
                SortChildrenByTreeOrder(childNode);
            }

            // Get the FormulaSpace object for this node
            FormulaSpace formulaSpace = node.Tag as FormulaSpace;
            if (formulaSpace != null)
            {
                var programs = new FormulaProgramCollection();
                var formulaSpaces = new FormulaSpaceCollection();

                // Process all child nodes in tree order
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in node.Nodes)
                {
                    if (childNode.Tag is FormulaProgram)
                    {
                        programs.Add((FormulaProgram)childNode.Tag);
                    }
                    else if (childNode.Tag is FormulaSpace)
                    {
                        formulaSpaces.Add((FormulaSpace)childNode.Tag);
                    }
                }

                // Replace old lists with new properly ordered ones
                formulaSpace.Namespaces = formulaSpaces;
                formulaSpace.Programs = programs;
            }
            else
            {
                // Handle FormulaProgram parameters
                var formulaProgram = node.Tag as FormulaProgram;
                if (formulaProgram != null)
                {
                    var parameters = new FormulaParamCollection();

                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in node.Nodes)
                    {
                        if (childNode.Tag is FormulaParam)
                        {
                            parameters.Add((FormulaParam)childNode.Tag);
                        }
                    }

                    // Replacing Params with the tree order is what CheckParameterOrderChanges
                    // later compares against the order from load time.
                    formulaProgram.Params = parameters;
                }
            }
        }

        /// <summary>
        /// Renames the focused script live while the user types: the object, its tree cell and the
        /// reference name are all updated. The name's IDataErrorInfo message sets or clears the
        /// error provider, and BeforeFocusNode uses that provider to block leaving the node. An
        /// empty message clears errors on every control.
        /// </summary>
        private void textBoxFormulaProgramName_TextChanged(object sender, EventArgs e)
        {
            if (isWatchingForTextChanged)
            {
                FormulaProgram formulaProgram = treeList1.FocusedNode.Tag as FormulaProgram;
                if (formulaProgram != null)
                {
                    formulaProgram.Name = textBoxFormulaProgramName.Text;

                    treeList1.FocusedNode[1] = formulaProgram.Name;

                    textBoxReferenceName.Text = formulaProgram.NamespacedName;

                    var name = ((IDataErrorInfo)formulaProgram)["Name"];
                    if (!string.IsNullOrEmpty(name))
                    {
                        dxErrorProvider1.SetError(textBoxFormulaProgramName, name);
                    }
                    else
                    {
                        dxErrorProvider1.ClearErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the script name handler, this one runs while watching is off too, so filling the
        /// pane writes the same name back to the focused parameter.
        /// </summary>
        private void textBoxParamName_TextChanged(object sender, EventArgs e)
        {
            FormulaParam formulaParam = treeList1.FocusedNode.Tag as FormulaParam;
            if (formulaParam != null)
            {
                formulaParam.Name = textBoxParamName.Text;
                treeList1.FocusedNode[1] = formulaParam.Name;

                var name = ((IDataErrorInfo)formulaParam)["Name"];
                if (!string.IsNullOrEmpty(name))
                {
                    dxErrorProvider1.SetError(textBoxParamName, name);
                }
                else
                {
                    dxErrorProvider1.ClearErrors();
                }
            }
        }

        /// <summary>
        /// Also runs while watching is off. In the imported scripts file the box is read-only, so
        /// only code changes it there.
        /// </summary>
        private void textBoxNamespaceName_TextChanged(object sender, EventArgs e)
        {
            FormulaSpace formulaSpace = treeList1.FocusedNode.Tag as FormulaSpace;
            if (formulaSpace != null)
            {
                formulaSpace.Name = textBoxNamespaceName.Text;
                treeList1.FocusedNode[1] = formulaSpace.Name;

                var name = ((IDataErrorInfo)formulaSpace)["Name"];
                if (!string.IsNullOrEmpty(name))
                {
                    dxErrorProvider1.SetError(textBoxNamespaceName, name);
                }
                else
                {
                    dxErrorProvider1.ClearErrors();
                }
            }
        }

        /// <summary>
        /// Shared by the description, descriptive name, parameter value and type editors. Changes
        /// made while watching is off, during loads, do not count as edits.
        /// </summary>
        private void General_TextChanged(object sender, EventArgs e)
        {
            if (isWatchingForTextChanged)
            {
                // Flag the chart script as modified
                Modified = true;
            }
        }

        private void btnAddScriptToSubArea_Click(object sender, ItemClickEventArgs e)
        {
            fireAddScriptToSubAreaClicked();
        }

        private void btnAddScriptToMainArea_Click(object sender, ItemClickEventArgs e)
        {
            fireAddScriptToMainAreaClicked();
        }

        private void btnCompile_Click(object sender, ItemClickEventArgs e)
        {
            this.Compile();
        }

        /// <summary>
        /// A null result from the method picker means nothing is inserted. BeginUpdateDocument and
        /// EndUpdateDocument have to be paired around the insert.
        /// </summary>
        private void btnInsertMethod_ItemClick(object sender, ItemClickEventArgs e)
        {
            var method = BarChartControl.OnSelectMethod(null);
            if (method != null)
            {
                var pos = richEditFormulaProgramCode.Document.CaretPosition;
                var doc = pos.BeginUpdateDocument();
                doc.InsertText(pos, method);
                pos.EndUpdateDocument(doc);
            }
        }

        private void btnInsertScript_ItemClick(object sender, ItemClickEventArgs e)
        {
            var formulaName = BarChartControl.DoSelectFormula(null, null, true);
            if (formulaName != null)
            {
                // The chosen name is wrapped as a script call; for example, "Acme.Slope" becomes
                // "FML('Acme.Slope')".
                formulaName = string.Format("FML('{0}')", formulaName);
                var pos = richEditFormulaProgramCode.Document.CaretPosition;
                var doc = pos.BeginUpdateDocument();
                doc.InsertText(pos, formulaName);
                pos.EndUpdateDocument(doc);
            }
        }

        /// <summary>
        /// Checks all formulas for parameter order changes before saving
        /// </summary>
        /// <param name="formulaSpace">The formula space to check</param>
        private void CheckParameterOrderChanges(FormulaSpace formulaSpace)
        {
            // There are three outcomes. Yes restores the order recorded at load and redraws the
            // tree, No keeps the new order, and Cancel throws so that save stops before writing.
            // With no changes found, the method only writes a log entry.
            List<string> scriptsWithOrderChanges = new List<string>();
            CheckFormulaSpaceParameterOrder(formulaSpace, scriptsWithOrderChanges);
            
            Serilog.Log.Information("Parameter order check completed. Found {ChangedScriptCount} scripts with parameter order changes", scriptsWithOrderChanges.Count);
            
            // If any scripts have parameter order changes, alert the user
            if (scriptsWithOrderChanges.Count > 0)
            {
                // Log detailed information about changed scripts
                foreach (var scriptInfo in scriptsWithOrderChanges)
                {
                    Serilog.Log.Information("Script with parameter order changes: {ScriptInfo}", scriptInfo);
                }
                
                var result = MessageBox.Show(
                    "Parameter order has changed since loading the file for the following scripts:\n\n" +
                    string.Join("\n", scriptsWithOrderChanges) +
                    "\n\nThis may cause templates that reference these scripts to pass parameters in the wrong order.\n\n" +
                    "Do you want to restore the order from when the file was loaded?",
                    "Parameter Order Changed",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);
                
                if (result == DialogResult.Yes)
                {
                    Serilog.Log.Information("User chose to restore parameter order for {ChangedScriptCount} scripts", scriptsWithOrderChanges.Count);
                    
                    // Restore the original order for all scripts
                    RestoreParameterOrderForSpace(formulaSpace);
                    
                    // Refresh the tree view to show the restored order
                    var currentFocusedNode = treeList1.FocusedNode;
                    // The tree still shows the order before the restore and would push it back at
                    // the next sort, so it is rebuilt from the restored objects.
                    LoadFromFormulaSpace(formulaSpace);
                    
                    // Restore focus if possible
                    if (currentFocusedNode != null)
                    {
                        treeList1.FocusedNode = currentFocusedNode;
                    }
                    
                    MessageBox.Show("Parameter order has been restored to the order from when the file was loaded.", "Order Restored", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Serilog.Log.Information("Parameter order successfully restored for all affected scripts");
                }
                else if (result == DialogResult.Cancel)
                {
                    Serilog.Log.Information("User cancelled save operation due to parameter order changes");
                    // Cancel the save operation
                    throw new OperationCanceledException("Save operation cancelled due to parameter order changes.");
                }
                else
                {
                    Serilog.Log.Information("User chose to continue with save keeping the changed parameter order for {ChangedScriptCount} scripts", scriptsWithOrderChanges.Count);
                }
                // If they click No, continue with the save but keep the changed order
            }
            else
            {
                Serilog.Log.Information("No parameter order changes detected in any scripts");
            }
        }

        /// <summary>
        /// Recursively check parameter order for all FormulaPrograms in a FormulaSpace
        /// </summary>
        /// <param name="formulaSpace">The formula space to check</param>
        /// <param name="scriptsWithOrderChanges">List to collect scripts with order changes</param>
        private void CheckFormulaSpaceParameterOrder(FormulaSpace formulaSpace, List<string> scriptsWithOrderChanges)
        {
            // Check all FormulaPrograms in this space
            foreach (FormulaProgram formulaProgram in formulaSpace.Programs)
            {
                var orderChanges = formulaProgram.DetectParameterOrderChanges();
                if (orderChanges.Count > 0)
                {
                    // Each entry is a bullet with the script's reference name, followed by one
                    // indented line per change, joined into the message box text.
                    var scriptInfo = $"• {formulaProgram.NamespacedName}:\n" + 
                                   string.Join("\n", orderChanges.Select(c => $"  - {c}"));
                    scriptsWithOrderChanges.Add(scriptInfo);
                }
            }
            
            // Recursively check child namespaces
            foreach (FormulaSpace childSpace in formulaSpace.Namespaces)
            {
                CheckFormulaSpaceParameterOrder(childSpace, scriptsWithOrderChanges);
            }
        }

        /// <summary>
        /// Recursively restore original parameter order for all FormulaPrograms in a FormulaSpace
        /// </summary>
        /// <param name="formulaSpace">The formula space to restore</param>
        private void RestoreParameterOrderForSpace(FormulaSpace formulaSpace)
        {
            // Restore parameter order for all FormulaPrograms in this space
            foreach (FormulaProgram formulaProgram in formulaSpace.Programs)
            {
                formulaProgram.RestoreOriginalParameterOrder();
            }
            
            // Recursively restore child namespaces
            foreach (FormulaSpace childSpace in formulaSpace.Namespaces)
            {
                RestoreParameterOrderForSpace(childSpace);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposed in Dispose along with everything InitializeComponent attached to it, such as
        /// the image collection, bar manager and error provider.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageNamespace;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit textBoxNamespaceName;
        private DevExpress.XtraEditors.MemoEdit memoEditNamespaceDesc;
        /// <summary>
        /// Its items are filled in InitializeComponent and have to match SharingChoices' labels
        /// exactly.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxNamespaceSharing;
        private DevExpress.XtraEditors.LabelControl labelSharingEffective;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageChartScript;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.TextEdit textBoxFormulaProgramName;
        private DevExpress.XtraEditors.MemoEdit memoEditFormulaProgramDesc;
        private DevExpress.XtraEditors.TextEdit textBoxReferenceName;
        /// <summary>
        /// Column 0 holds a script name or a fixed label, and column 1 holds the message.
        /// lvErrors_DoubleClick navigates using column 0.
        /// </summary>
        private System.Windows.Forms.ListView listViewErrors;
        private System.Windows.Forms.ColumnHeader HeaderName;
        private System.Windows.Forms.ColumnHeader HeaderMessage;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageParameter;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        /// <summary>
        /// A plain WinForms list whose selected index is cast to and from FormulaParamType.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxParamType;
        private DevExpress.XtraEditors.TextEdit textBoxMaxValue;
        private DevExpress.XtraEditors.TextEdit textBoxMinValue;
        private DevExpress.XtraEditors.TextEdit textBoxDefaultValue;
        private DevExpress.XtraEditors.TextEdit textBoxParamName;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        /// <summary>
        /// The order of entries is significant. Indexes 0 to 2 are the tree state images, and the
        /// toolbar uses index 4 for compile, 15 for insert method and 16 for insert script.
        /// </summary>
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection16x16;
        private DevExpress.XtraRichEdit.RichEditControl richEditFormulaProgramCode;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.MemoEdit memoEditNamespaceInfo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNamespaceSharing;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSharingEffective;
        /// <summary>
        /// Errors are set by the name TextChanged handlers. BeforeFocusNode reads HasErrors to keep
        /// focus on a node that has an invalid name.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.TextEdit textEditDescriptiveName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        /// <summary>
        /// This field is public, so code outside the control can reach the tree directly.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarButtonItem btnInsertMethod;
        private DevExpress.XtraBars.BarButtonItem btnInsertScript;
        private DevExpress.XtraBars.BarButtonItem btnAddScriptToSubArea;
        private DevExpress.XtraBars.BarButtonItem btnAddScriptToMainArea;
        private DevExpress.XtraBars.BarButtonItem btnCompile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

        /// <summary>
        /// Also disposes every component registered in the container, not only child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: tree on the left, and on the right a tab per node type above the
        /// compilation message list. The code tab also holds a standalone toolbar. The sharing
        /// combo's items, the image collection's order and the toolbar's image indexes are all
        /// relied on by the code above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSEUserControl));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.dpiAwareImageCollection16x16 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageNamespace = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.memoEditNamespaceInfo = new DevExpress.XtraEditors.MemoEdit();
            this.textBoxNamespaceName = new DevExpress.XtraEditors.TextEdit();
            this.memoEditNamespaceDesc = new DevExpress.XtraEditors.MemoEdit();
            this.comboBoxNamespaceSharing = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSharingEffective = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNamespaceSharing = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSharingEffective = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageChartScript = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.textEditDescriptiveName = new DevExpress.XtraEditors.TextEdit();
            this.richEditFormulaProgramCode = new DevExpress.XtraRichEdit.RichEditControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnCompile = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertMethod = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertScript = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddScriptToSubArea = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddScriptToMainArea = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.textBoxFormulaProgramName = new DevExpress.XtraEditors.TextEdit();
            this.memoEditFormulaProgramDesc = new DevExpress.XtraEditors.MemoEdit();
            this.textBoxReferenceName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageParameter = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.comboBoxParamType = new System.Windows.Forms.ComboBox();
            this.textBoxMaxValue = new DevExpress.XtraEditors.TextEdit();
            this.textBoxMinValue = new DevExpress.XtraEditors.TextEdit();
            this.textBoxDefaultValue = new DevExpress.XtraEditors.TextEdit();
            this.textBoxParamName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.listViewErrors = new System.Windows.Forms.ListView();
            this.HeaderName = new System.Windows.Forms.ColumnHeader();
            this.HeaderMessage = new System.Windows.Forms.ColumnHeader();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageNamespace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNamespaceInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNamespaceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNamespaceDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxNamespaceSharing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNamespaceSharing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSharingEffective)).BeginInit();
            this.xtraTabPageChartScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescriptiveName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFormulaProgramName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditFormulaProgramDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxReferenceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.xtraTabPageParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMaxValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMinValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDefaultValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxParamName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl1.Panel2.Controls.Add(this.layoutControl4);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            this.splitContainerControl1.Size = new System.Drawing.Size(673, 571);
            this.splitContainerControl1.SplitterPosition = 323;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // treeList1
            // 
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.Size = new System.Drawing.Size(319, 567);
            this.treeList1.StateImageList = this.dpiAwareImageCollection16x16;
            this.treeList1.TabIndex = 0;
            this.treeList1.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.treeList1_PopupMenuShowing);
            // 
            // dpiAwareImageCollection16x16
            // 
            this.dpiAwareImageCollection16x16.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("0.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("1.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("2.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("download_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("download_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("convert_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("convert_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("addchartpane_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("addchartpane_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("splinearea_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("splinearea_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("text_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("text_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("add_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("add_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("expandfieldpivottable_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("expandfieldpivottable_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("collapsefieldpivottable_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("collapsefieldpivottable_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("openhyperlink_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("openhyperlink_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("cancel_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("cancel_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("addparagraphtotableofcontents_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("addparagraphtotableofcontents_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("addgroupfooter_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("addgroupfooter_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("insert_method_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("insert_script_16x16.png"))});
            this.dpiAwareImageCollection16x16.Owner = this;
            this.dpiAwareImageCollection16x16.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection16x16.Stream")));
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.xtraTabControl1);
            this.layoutControl4.Controls.Add(this.listViewErrors);
            this.layoutControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl4.Location = new System.Drawing.Point(0, 0);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3212, 704, 650, 400);
            this.layoutControl4.Root = this.Root;
            this.layoutControl4.Size = new System.Drawing.Size(336, 567);
            this.layoutControl4.TabIndex = 9;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.Location = new System.Drawing.Point(2, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageNamespace;
            this.xtraTabControl1.Size = new System.Drawing.Size(332, 427);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageNamespace,
            this.xtraTabPageChartScript,
            this.xtraTabPageParameter});
            // 
            // xtraTabPageNamespace
            // 
            this.xtraTabPageNamespace.Controls.Add(this.layoutControl1);
            this.xtraTabPageNamespace.Name = "xtraTabPageNamespace";
            this.xtraTabPageNamespace.Size = new System.Drawing.Size(330, 404);
            this.xtraTabPageNamespace.Text = "Group";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.memoEditNamespaceInfo);
            this.layoutControl1.Controls.Add(this.textBoxNamespaceName);
            this.layoutControl1.Controls.Add(this.memoEditNamespaceDesc);
            this.layoutControl1.Controls.Add(this.comboBoxNamespaceSharing);
            this.layoutControl1.Controls.Add(this.labelSharingEffective);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3508, 659, 650, 400);
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(330, 404);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // memoEditNamespaceInfo
            // 
            this.memoEditNamespaceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditNamespaceInfo.Location = new System.Drawing.Point(5, 35);
            this.memoEditNamespaceInfo.Name = "memoEditNamespaceInfo";
            this.memoEditNamespaceInfo.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.memoEditNamespaceInfo.Properties.Appearance.Options.UseBackColor = true;
            this.memoEditNamespaceInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEditNamespaceInfo.Properties.Padding = new System.Windows.Forms.Padding(3);
            this.memoEditNamespaceInfo.Properties.ReadOnly = true;
            this.memoEditNamespaceInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEditNamespaceInfo.Size = new System.Drawing.Size(320, 72);
            this.memoEditNamespaceInfo.StyleController = this.layoutControl1;
            this.memoEditNamespaceInfo.TabIndex = 7;
            // 
            // textBoxNamespaceName
            // 
            this.textBoxNamespaceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNamespaceName.Location = new System.Drawing.Point(39, 5);
            this.textBoxNamespaceName.Name = "textBoxNamespaceName";
            this.textBoxNamespaceName.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textBoxNamespaceName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxNamespaceName.Size = new System.Drawing.Size(286, 20);
            this.textBoxNamespaceName.StyleController = this.layoutControl1;
            this.textBoxNamespaceName.TabIndex = 3;
            this.textBoxNamespaceName.TextChanged += new System.EventHandler(this.textBoxNamespaceName_TextChanged);
            // 
            // memoEditNamespaceDesc
            // 
            this.memoEditNamespaceDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditNamespaceDesc.Location = new System.Drawing.Point(5, 135);
            this.memoEditNamespaceDesc.Name = "memoEditNamespaceDesc";
            this.memoEditNamespaceDesc.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.memoEditNamespaceDesc.Properties.Appearance.Options.UseBackColor = true;
            this.memoEditNamespaceDesc.Properties.Padding = new System.Windows.Forms.Padding(3);
            this.memoEditNamespaceDesc.Size = new System.Drawing.Size(320, 264);
            this.memoEditNamespaceDesc.StyleController = this.layoutControl1;
            this.memoEditNamespaceDesc.TabIndex = 5;
            this.memoEditNamespaceDesc.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem13,
            this.layoutControlItemNamespaceSharing,
            this.layoutControlItemSharingEffective});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(330, 404);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.textBoxNamespaceName;
            this.layoutControlItem1.CustomizationFormText = "Name";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem1.Text = "Name";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(29, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.memoEditNamespaceDesc;
            this.layoutControlItem2.CustomizationFormText = "Description";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 178);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(330, 226);
            this.layoutControlItem2.Text = "Description";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(59, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.memoEditNamespaceInfo;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(330, 82);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // comboBoxNamespaceSharing
            // 
            this.comboBoxNamespaceSharing.Location = new System.Drawing.Point(5, 117);
            this.comboBoxNamespaceSharing.Name = "comboBoxNamespaceSharing";
            this.comboBoxNamespaceSharing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxNamespaceSharing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxNamespaceSharing.Properties.Items.AddRange(new object[] {
            "(inherit)",
            "embed - viewers may keep a copy",
            "view - readable; the sharer can still allow copies",
            "ref - not sent; viewers who own it see their own version",
            "none - not sent at all; post becomes an image"});
            this.comboBoxNamespaceSharing.Size = new System.Drawing.Size(320, 20);
            this.comboBoxNamespaceSharing.StyleController = this.layoutControl1;
            this.comboBoxNamespaceSharing.TabIndex = 3;
            this.comboBoxNamespaceSharing.ToolTip = "What may happen to these scripts\' source when someone shares a chart that uses them.";
            // 
            // layoutControlItemNamespaceSharing
            // 
            this.layoutControlItemNamespaceSharing.Control = this.comboBoxNamespaceSharing;
            this.layoutControlItemNamespaceSharing.CustomizationFormText = "Sharing";
            this.layoutControlItemNamespaceSharing.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItemNamespaceSharing.Name = "layoutControlItemNamespaceSharing";
            this.layoutControlItemNamespaceSharing.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItemNamespaceSharing.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemNamespaceSharing.MinSize = new System.Drawing.Size(24, 30);
            this.layoutControlItemNamespaceSharing.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItemNamespaceSharing.Text = "Sharing";
            this.layoutControlItemNamespaceSharing.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemNamespaceSharing.TextSize = new System.Drawing.Size(40, 13);
            this.layoutControlItemNamespaceSharing.TextToControlDistance = 5;
            // 
            // labelSharingEffective
            // 
            this.labelSharingEffective.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelSharingEffective.Appearance.Options.UseForeColor = true;
            this.labelSharingEffective.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelSharingEffective.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelSharingEffective.Location = new System.Drawing.Point(5, 147);
            this.labelSharingEffective.Name = "labelSharingEffective";
            this.labelSharingEffective.Size = new System.Drawing.Size(320, 26);
            this.labelSharingEffective.StyleController = this.layoutControl1;
            this.labelSharingEffective.TabIndex = 4;
            this.labelSharingEffective.Text = "";
            // 
            // layoutControlItemSharingEffective
            // 
            this.layoutControlItemSharingEffective.Control = this.labelSharingEffective;
            this.layoutControlItemSharingEffective.Location = new System.Drawing.Point(0, 142);
            this.layoutControlItemSharingEffective.Name = "layoutControlItemSharingEffective";
            this.layoutControlItemSharingEffective.Size = new System.Drawing.Size(330, 36);
            this.layoutControlItemSharingEffective.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemSharingEffective.MinSize = new System.Drawing.Size(24, 36);
            this.layoutControlItemSharingEffective.MaxSize = new System.Drawing.Size(0, 36);
            this.layoutControlItemSharingEffective.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSharingEffective.TextVisible = false;
            // 
            // xtraTabPageChartScript
            // 
            this.xtraTabPageChartScript.Controls.Add(this.layoutControl2);
            this.xtraTabPageChartScript.Name = "xtraTabPageChartScript";
            this.xtraTabPageChartScript.Size = new System.Drawing.Size(330, 404);
            this.xtraTabPageChartScript.Text = "Chart Script";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.textEditDescriptiveName);
            this.layoutControl2.Controls.Add(this.richEditFormulaProgramCode);
            this.layoutControl2.Controls.Add(this.textBoxFormulaProgramName);
            this.layoutControl2.Controls.Add(this.memoEditFormulaProgramDesc);
            this.layoutControl2.Controls.Add(this.textBoxReferenceName);
            this.layoutControl2.Controls.Add(this.standaloneBarDockControl1);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Images = this.dpiAwareImageCollection16x16;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3838, 257, 650, 573);
            this.layoutControl2.OptionsView.UseSkinIndents = false;
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(330, 404);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // textEditDescriptiveName
            // 
            this.textEditDescriptiveName.Location = new System.Drawing.Point(98, 65);
            this.textEditDescriptiveName.Name = "textEditDescriptiveName";
            this.textEditDescriptiveName.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textEditDescriptiveName.Properties.Appearance.Options.UseBackColor = true;
            this.textEditDescriptiveName.Size = new System.Drawing.Size(227, 20);
            this.textEditDescriptiveName.StyleController = this.layoutControl2;
            toolTipTitleItem1.Text = "Descriptive Name\r\n";
            toolTipItem1.Text = resources.GetString("toolTipItem6.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.textEditDescriptiveName.SuperTip = superToolTip1;
            this.textEditDescriptiveName.TabIndex = 5;
            this.textEditDescriptiveName.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // richEditFormulaProgramCode
            // 
            this.richEditFormulaProgramCode.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditFormulaProgramCode.Appearance.Text.BackColor = System.Drawing.Color.SeaShell;
            this.richEditFormulaProgramCode.Appearance.Text.Options.UseBackColor = true;
            this.richEditFormulaProgramCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.richEditFormulaProgramCode.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditFormulaProgramCode.Location = new System.Drawing.Point(5, 228);
            this.richEditFormulaProgramCode.MenuManager = this.barManager1;
            this.richEditFormulaProgramCode.Name = "richEditFormulaProgramCode";
            this.richEditFormulaProgramCode.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
            this.richEditFormulaProgramCode.Size = new System.Drawing.Size(320, 171);
            this.richEditFormulaProgramCode.TabIndex = 4;
            this.richEditFormulaProgramCode.Views.SimpleView.AllowDisplayLineNumbers = true;
            this.richEditFormulaProgramCode.Views.SimpleView.BackColor = System.Drawing.Color.SeaShell;
            this.richEditFormulaProgramCode.Views.SimpleView.Padding = new DevExpress.Portable.PortablePadding(80, 4, 0, 0);
            this.richEditFormulaProgramCode.Views.SimpleView.WordWrap = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Images = this.dpiAwareImageCollection16x16;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnInsertMethod,
            this.btnInsertScript,
            this.btnAddScriptToSubArea,
            this.btnAddScriptToMainArea,
            this.btnCompile});
            this.barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 4";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(3619, 482);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCompile),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertMethod, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertScript),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddScriptToSubArea, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddScriptToMainArea)});
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Custom 4";
            // 
            // btnCompile
            // 
            this.btnCompile.Caption = "barButtonItem5";
            this.btnCompile.Id = 4;
            this.btnCompile.ImageOptions.ImageIndex = 4;
            this.btnCompile.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCompile.ImageOptions.SvgImage")));
            this.btnCompile.Name = "btnCompile";
            toolTipTitleItem2.Text = "Compile Script";
            toolTipItem2.Text = "Compile the entire script tree. Scripts added to the chart will show the updated output";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnCompile.SuperTip = superToolTip2;
            this.btnCompile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCompile_Click);
            // 
            // btnInsertMethod
            // 
            this.btnInsertMethod.Caption = "barButtonItem1";
            this.btnInsertMethod.Id = 0;
            this.btnInsertMethod.ImageOptions.ImageIndex = 15;
            this.btnInsertMethod.Name = "btnInsertMethod";
            toolTipTitleItem3.Text = "Insert Method";
            toolTipItem3.Text = "Choose from a list of methods to insert into your script";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnInsertMethod.SuperTip = superToolTip3;
            this.btnInsertMethod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertMethod_ItemClick);
            // 
            // btnInsertScript
            // 
            this.btnInsertScript.Caption = "barButtonItem2";
            this.btnInsertScript.Id = 1;
            this.btnInsertScript.ImageOptions.ImageIndex = 16;
            this.btnInsertScript.Name = "btnInsertScript";
            toolTipTitleItem4.Text = "Insert Script";
            toolTipItem4.Text = "Choose from a list of existing scripts to call from your script";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnInsertScript.SuperTip = superToolTip4;
            this.btnInsertScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertScript_ItemClick);
            // 
            // btnAddScriptToSubArea
            // 
            this.btnAddScriptToSubArea.Caption = "barButtonItem3";
            this.btnAddScriptToSubArea.Id = 2;
            this.btnAddScriptToSubArea.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAddScriptToSubArea.ImageOptions.SvgImage")));
            this.btnAddScriptToSubArea.Name = "btnAddScriptToSubArea";
            toolTipTitleItem5.Text = "Add script to new sub area on chart";
            toolTipItem5.Text = "This allows you to see the script output while writing a script";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnAddScriptToSubArea.SuperTip = superToolTip5;
            this.btnAddScriptToSubArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddScriptToSubArea_Click);
            // 
            // btnAddScriptToMainArea
            // 
            this.btnAddScriptToMainArea.Caption = "barButtonItem4";
            this.btnAddScriptToMainArea.Id = 3;
            this.btnAddScriptToMainArea.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAddScriptToMainArea.ImageOptions.SvgImage")));
            this.btnAddScriptToMainArea.Name = "btnAddScriptToMainArea";
            toolTipTitleItem6.Text = "Add script to existing main chart area (overlay)";
            toolTipItem6.Text = "This allows you to see the script output while writing a script";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnAddScriptToMainArea.SuperTip = superToolTip6;
            this.btnAddScriptToMainArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddScriptToMainArea_Click);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(5, 174);
            this.standaloneBarDockControl1.Manager = this.barManager1;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(189, 26);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(673, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 571);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(673, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 571);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(673, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 571);
            // 
            // textBoxFormulaProgramName
            // 
            this.textBoxFormulaProgramName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormulaProgramName.EditValue = "AAPL";
            this.textBoxFormulaProgramName.Location = new System.Drawing.Point(98, 5);
            this.textBoxFormulaProgramName.Name = "textBoxFormulaProgramName";
            this.textBoxFormulaProgramName.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textBoxFormulaProgramName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxFormulaProgramName.Size = new System.Drawing.Size(227, 20);
            this.textBoxFormulaProgramName.StyleController = this.layoutControl2;
            this.textBoxFormulaProgramName.TabIndex = 0;
            this.textBoxFormulaProgramName.TextChanged += new System.EventHandler(this.textBoxFormulaProgramName_TextChanged);
            // 
            // memoEditFormulaProgramDesc
            // 
            this.memoEditFormulaProgramDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditFormulaProgramDesc.EditValue = "";
            this.memoEditFormulaProgramDesc.Location = new System.Drawing.Point(5, 113);
            this.memoEditFormulaProgramDesc.Name = "memoEditFormulaProgramDesc";
            this.memoEditFormulaProgramDesc.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.memoEditFormulaProgramDesc.Properties.Appearance.Options.UseBackColor = true;
            this.memoEditFormulaProgramDesc.Properties.Padding = new System.Windows.Forms.Padding(3);
            this.memoEditFormulaProgramDesc.Size = new System.Drawing.Size(320, 51);
            this.memoEditFormulaProgramDesc.StyleController = this.layoutControl2;
            toolTipTitleItem7.Text = "Description";
            toolTipItem7.Text = "The description allows you to write an entire parapraph of information about this script.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.memoEditFormulaProgramDesc.SuperTip = superToolTip7;
            this.memoEditFormulaProgramDesc.TabIndex = 3;
            this.memoEditFormulaProgramDesc.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // textBoxReferenceName
            // 
            this.textBoxReferenceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReferenceName.Location = new System.Drawing.Point(98, 35);
            this.textBoxReferenceName.Name = "textBoxReferenceName";
            this.textBoxReferenceName.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxReferenceName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxReferenceName.Properties.ReadOnly = true;
            this.textBoxReferenceName.Size = new System.Drawing.Size(227, 20);
            this.textBoxReferenceName.StyleController = this.layoutControl2;
            toolTipTitleItem8.Text = "Reference Name";
            toolTipItem8.Text = "Refer to this script from templates and other scripts using the reference name";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.textBoxReferenceName.SuperTip = superToolTip8;
            this.textBoxReferenceName.TabIndex = 2;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem7,
            this.layoutControlItem9,
            this.layoutControlItem19,
            this.layoutControlItem3});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(330, 404);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.textBoxReferenceName;
            this.layoutControlItem4.CustomizationFormText = "Reference Name";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem4.Text = "Reference Name";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(88, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.textBoxFormulaProgramName;
            this.layoutControlItem5.CustomizationFormText = "Name";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem5.Text = "Name";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(88, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.richEditFormulaProgramCode;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 205);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(110, 48);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(330, 199);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Text = "Code";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(88, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.memoEditFormulaProgramDesc;
            this.layoutControlItem9.CustomizationFormText = "Description";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(0, 79);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(63, 79);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(330, 79);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.Text = "Description";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(88, 13);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.textEditDescriptiveName;
            this.layoutControlItem19.CustomizationFormText = "Descriptive Name";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem19.Text = "Descriptive Name";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(88, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.standaloneBarDockControl1;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 169);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(330, 36);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // xtraTabPageParameter
            // 
            this.xtraTabPageParameter.Controls.Add(this.layoutControl3);
            this.xtraTabPageParameter.Name = "xtraTabPageParameter";
            this.xtraTabPageParameter.Size = new System.Drawing.Size(330, 404);
            this.xtraTabPageParameter.Text = "Parameter";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.comboBoxParamType);
            this.layoutControl3.Controls.Add(this.textBoxMaxValue);
            this.layoutControl3.Controls.Add(this.textBoxMinValue);
            this.layoutControl3.Controls.Add(this.textBoxDefaultValue);
            this.layoutControl3.Controls.Add(this.textBoxParamName);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3758, 278, 650, 400);
            this.layoutControl3.OptionsView.UseSkinIndents = false;
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(330, 404);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // comboBoxParamType
            // 
            this.comboBoxParamType.BackColor = System.Drawing.Color.SeaShell;
            this.comboBoxParamType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParamType.Location = new System.Drawing.Point(59, 125);
            this.comboBoxParamType.Name = "comboBoxParamType";
            this.comboBoxParamType.Size = new System.Drawing.Size(266, 21);
            this.comboBoxParamType.TabIndex = 11;
            this.comboBoxParamType.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // textBoxMaxValue
            // 
            this.textBoxMaxValue.Location = new System.Drawing.Point(59, 95);
            this.textBoxMaxValue.Name = "textBoxMaxValue";
            this.textBoxMaxValue.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textBoxMaxValue.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxMaxValue.Size = new System.Drawing.Size(266, 20);
            this.textBoxMaxValue.StyleController = this.layoutControl3;
            this.textBoxMaxValue.TabIndex = 9;
            this.textBoxMaxValue.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // textBoxMinValue
            // 
            this.textBoxMinValue.Location = new System.Drawing.Point(59, 65);
            this.textBoxMinValue.Name = "textBoxMinValue";
            this.textBoxMinValue.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textBoxMinValue.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxMinValue.Size = new System.Drawing.Size(266, 20);
            this.textBoxMinValue.StyleController = this.layoutControl3;
            this.textBoxMinValue.TabIndex = 9;
            this.textBoxMinValue.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // textBoxDefaultValue
            // 
            this.textBoxDefaultValue.Location = new System.Drawing.Point(59, 35);
            this.textBoxDefaultValue.Name = "textBoxDefaultValue";
            this.textBoxDefaultValue.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textBoxDefaultValue.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxDefaultValue.Size = new System.Drawing.Size(266, 20);
            this.textBoxDefaultValue.StyleController = this.layoutControl3;
            this.textBoxDefaultValue.TabIndex = 9;
            this.textBoxDefaultValue.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // textBoxParamName
            // 
            this.textBoxParamName.Location = new System.Drawing.Point(59, 5);
            this.textBoxParamName.Name = "textBoxParamName";
            this.textBoxParamName.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textBoxParamName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxParamName.Size = new System.Drawing.Size(266, 20);
            this.textBoxParamName.StyleController = this.layoutControl3;
            this.textBoxParamName.TabIndex = 4;
            this.textBoxParamName.TextChanged += new System.EventHandler(this.textBoxParamName_TextChanged);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.emptySpaceItem1});
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(330, 404);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.textBoxParamName;
            this.layoutControlItem14.CustomizationFormText = "Name";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem14.Text = "Name";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.textBoxDefaultValue;
            this.layoutControlItem15.CustomizationFormText = "Default";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem15.Text = "Default";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.textBoxMinValue;
            this.layoutControlItem16.CustomizationFormText = "Minimum";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem16.Text = "Minimum";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.textBoxMaxValue;
            this.layoutControlItem17.CustomizationFormText = "Maximum";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem17.Text = "Maximum";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.comboBoxParamType;
            this.layoutControlItem18.CustomizationFormText = "Type";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(330, 31);
            this.layoutControlItem18.Text = "Type";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(49, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 151);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(330, 253);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // listViewErrors
            // 
            this.listViewErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HeaderName,
            this.HeaderMessage});
            this.listViewErrors.FullRowSelect = true;
            this.listViewErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewErrors.Location = new System.Drawing.Point(5, 467);
            this.listViewErrors.Margin = new System.Windows.Forms.Padding(0);
            this.listViewErrors.Name = "listViewErrors";
            this.listViewErrors.Size = new System.Drawing.Size(326, 95);
            this.listViewErrors.TabIndex = 7;
            this.listViewErrors.UseCompatibleStateImageBehavior = false;
            this.listViewErrors.View = System.Windows.Forms.View.Details;
            this.listViewErrors.DoubleClick += new System.EventHandler(this.lvErrors_DoubleClick);
            // 
            // HeaderName
            // 
            this.HeaderName.Text = "Script Name";
            this.HeaderName.Width = 80;
            // 
            // HeaderMessage
            // 
            this.HeaderMessage.Text = "Message";
            this.HeaderMessage.Width = 230;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlGroup5,
            this.splitterItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(336, 567);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.xtraTabControl1;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(336, 431);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 441);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.Size = new System.Drawing.Size(336, 126);
            this.layoutControlGroup5.Text = "Script Compilation Messages";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.listViewErrors;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(330, 99);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(0, 431);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            this.splitterItem1.Size = new System.Drawing.Size(336, 10);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // FSEUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FSEUserControl";
            this.Size = new System.Drawing.Size(673, 571);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageNamespace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNamespaceInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNamespaceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNamespaceDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxNamespaceSharing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNamespaceSharing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSharingEffective)).EndInit();
            this.xtraTabPageChartScript.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescriptiveName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFormulaProgramName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditFormulaProgramDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxReferenceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.xtraTabPageParameter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMaxValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMinValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDefaultValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxParamName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
