/*
 * Shows the selectors from DesignerCodeLibrary.GetExecutingAssemblySelectors in a details list,
 * grouped by category, and turns user actions into two events that carry the selected item.
 * Double-click, Enter and the context menu's Use all raise DoubleClickLibraryItem, and the menu's
 * Edit raises EditLibraryItem. The list is filled once, in the constructor. Every event goes
 * through raise, which does nothing while no item is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using JalveVel.Edge;

namespace JalveVel.Controls;

/// <summary>
/// The Entries and Exits page's library of rank selectors (the event selectors of the program),
/// grouped by category. Double-clicking one puts it in the selected designer.
/// </summary>
internal sealed class CodeSelectorPicker : XtraUserControl
{
    /// <summary>
    /// Single selection keeps SelectedLibraryItem to one item, and with HideSelection off the
    /// choice stays highlighted when the list loses focus.
    /// </summary>
    private readonly ListView listSelectors = new ListView
    {
        Dock = DockStyle.Fill,
        View = View.Details,
        FullRowSelect = true,
        HideSelection = false,
        MultiSelect = false,
        ShowItemToolTips = true,
        HeaderStyle = ColumnHeaderStyle.Nonclickable
    };
    private readonly ToolStripMenuItem menuUse = new ToolStripMenuItem("Use");
    private readonly ToolStripMenuItem menuEdit = new ToolStripMenuItem("Edit");

    public event EventHandler<LibraryItemEventArgs> EditLibraryItem;
    public event EventHandler<LibraryItemEventArgs> DoubleClickLibraryItem;

    public CodeSelectorPicker()
    {
        listSelectors.Columns.Add("Selector", 250);
        listSelectors.DoubleClick += (s, e) => raise(DoubleClickLibraryItem);
        listSelectors.KeyDown += listSelectors_KeyDown;

        ContextMenuStrip menu = new ContextMenuStrip();
        menu.Items.AddRange(new ToolStripItem[] { menuUse, menuEdit });
        menu.Opening += (s, e) =>
        {
            DesignerCodeLibraryItem item = SelectedLibraryItem;
            // The menu does not open without a selection, and Edit is greyed out for selectors
            // whose code cannot be edited.
            e.Cancel = item == null;
            menuEdit.Enabled = item != null && item.IsCodeEditable;
        };
        menuUse.Click += (s, e) => raise(DoubleClickLibraryItem);
        menuEdit.Click += (s, e) => raise(EditLibraryItem);
        listSelectors.ContextMenuStrip = menu;

        Controls.Add(listSelectors);
        fill(DesignerCodeLibrary.GetExecutingAssemblySelectors());
    }

    /// <summary>
    /// The selector selected in the list; null when there is none.
    /// </summary>
    public DesignerCodeLibraryItem SelectedLibraryItem => listSelectors.SelectedItems.Count == 0 ? null : listSelectors.SelectedItems[0].Tag as DesignerCodeLibraryItem;

    private void fill(IEnumerable<DesignerCodeLibraryItem> items)
    {
        listSelectors.BeginUpdate();
        listSelectors.Items.Clear();
        listSelectors.Groups.Clear();
        // Sorting comes before grouping: GroupBy keeps the order of each key's first item, so
        // groups follow DisplayCategorySortOrder and items inside a group follow DisplayName. A
        // null category falls into a group keyed by the empty string.
        foreach (IGrouping<string, DesignerCodeLibraryItem> category in items
            .OrderBy(i => i.DisplayCategorySortOrder).ThenBy(i => i.DisplayCategory).ThenBy(i => i.DisplayName)
            .GroupBy(i => i.DisplayCategory ?? string.Empty))
        {
            ListViewGroup group = new ListViewGroup(category.Key, category.Key);
            listSelectors.Groups.Add(group);
            foreach (DesignerCodeLibraryItem item in category)
                listSelectors.Items.Add(new ListViewItem(item.ToString(), group) { Tag = item, ToolTipText = item.Description });
        }
        listSelectors.EndUpdate();
    }

    private void listSelectors_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            raise(DoubleClickLibraryItem);
            // Marking the key handled stops the list from processing Enter any further.
            e.Handled = true;
        }
    }

    private void raise(EventHandler<LibraryItemEventArgs> handler)
    {
        DesignerCodeLibraryItem item = SelectedLibraryItem;
        // With nothing selected no event is raised, so handlers never get a null LibraryItem.
        if (item != null)
            handler?.Invoke(this, new LibraryItemEventArgs { LibraryItem = item });
    }
}
