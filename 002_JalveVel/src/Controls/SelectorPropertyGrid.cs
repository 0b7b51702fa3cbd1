#region Namespace Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Data;
using DevExpress.XtraVerticalGrid.Rows;

#endregion // Namespace Imports

#nullable enable

namespace JalveVel.Controls;

/// <summary>
/// Like System.Windows.Forms.PropertyGrid except allows setting Browsable attributes. Also, sorts Categories. Also, sorts non-categorized
/// attributes at the end rather than the middle.
/// </summary>
internal sealed class SelectorPropertyGrid : PropertyGridControl
{
    /// <summary>
    /// Set when a rebuild asks for the first editor row to be focused; cleared only once a row has
    /// actually been focused, so a request made before the handle exists is retried from
    /// OnHandleCreated.
    /// </summary>
    private bool focusFirstEditorPending;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SelectorPropertyGrid"/> class.
    /// </summary>
    internal SelectorPropertyGrid()
        : base()
    {
        OptionsView.ShowRootCategories = true;
        // NoSort keeps rows in the order they are built here, so category order is first
        // appearance and uncategorized rows stay last.
        OptionsBehavior.PropertySort = PropertySort.NoSort;
        UseDirectXPaint = DefaultBoolean.False;
    }

    #endregion // Constructor

    #region Public Properties

    /// <summary>
    /// Gets or sets the object for which the grid shows properties.
    /// </summary>
    internal object SelectedObject
    {
        get => base.SelectedObject;
        set
        {
            // Setting the base property alone does not rebuild through the override chain used
            // here, so rows are rebuilt explicitly after every assignment, including null.
            base.SelectedObject = value;
            RetrieveFields();
        }
    }

    #endregion // Public Properties

    #region Protected Methods

    /// <summary>
    /// Rebuilds the rows from the selected object.
    /// </summary>
    public override void RetrieveFields()
    {
        BeginUpdate();
        try
        {
            Rows.Clear();

            // Holds the objects on the current recursion path so a property that points back to an
            // ancestor is not expanded again.
            var objects = new Hashtable();
            RetrieveFields(SelectedObject, Rows, null, true, string.Empty, objects, new DescriptorContext(SelectedObject, null, this));
        }
        finally
        {
            EndUpdate();
        }

        // The flag is set before the attempt so that, if the handle is not yet created, focusing
        // is retried once it is.
        focusFirstEditorPending = true;
        FocusFirstEditorRow();
    }

    /// <summary>
    /// Builds the rows for the properties of an object.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <param name="rows">The rows.</param>
    /// <param name="converter">The converter.</param>
    /// <param name="createCategories">if set to <see langword="true"/> [create categories].</param>
    /// <param name="path">The path.</param>
    /// <param name="objects">The objects.</param>
    /// <param name="context"></param>
    private void RetrieveFields(object? source, VGridRows rows, TypeConverter? converter, bool createCategories, string path, Hashtable objects, ITypeDescriptorContext context)
    {
        if (source == null)
            return;

        // Add throws on a duplicate key; callers skip any object already on the path before
        // recursing, so this only happens if the same root is passed twice.
        objects.Add(source, null!);

        // get the properties of the object using the converter if one exists
        converter ??= TypeDescriptor.GetConverter(source);

        var categories = new List<KeyValuePair<string, List<BaseRow>>>();
        var uncategorizedRows = new ArrayList();

        var attributes = new Attribute[BrowsableAttributes.Count];
        BrowsableAttributes.CopyTo(attributes, 0);

        // A converter may return null from GetProperties; the type descriptor with the same
        // browsable filter is the fallback.
        var properties = converter.GetProperties(context, source, attributes) ?? TypeDescriptor.GetProperties(source, attributes);

        // Shared across iterations and passed by ref so GetPropertyDescriptor can resolve and
        // reuse the target object for each row.
        object? rowTarget = null;
        foreach (PropertyDescriptor property in properties)
        {
            // avoid recursing into types that are defined as series functions
            if (property.PropertyType == typeof(Edge.TechnicalAnalysis.SeriesFunction) || property.PropertyType.IsSubclassOf(typeof(Edge.TechnicalAnalysis.SeriesFunction)))
                continue;

            var row = new EditorRow(path + property.Name);

            // PropertyGrid uses the PropertyDescriptor to resolve the row editor and value editor
            // not the actual attribute values. So if you add a ListItemEditor on the PropertyDescriptor
            // associated with a property, the RepositoryItem created for the row will be a RepositoryItemTextEdit
            // even though the row value would require more.
            //
            // If this method is called without passing a PropertyDescriptor, GetPropertyDescriptor will
            // find the descriptor among the rows parent row PropertyDescriptors. This is when the attribute values
            // work correctly.
            var childProperty = GetPropertyDescriptor(row, ref rowTarget);
            if (childProperty == null)
                continue;

            // Assumes the attribute collection always yields a ParenthesizePropertyNameAttribute
            // for this type; the cast result is not null-checked.
            row.Properties.Caption = ParenthesizeCaption(childProperty.DisplayName, ((ParenthesizePropertyNameAttribute)property.Attributes[typeof(ParenthesizePropertyNameAttribute)]).NeedParenthesis);

            // retrieve child properties
            if (childProperty.Converter.GetPropertiesSupported(new DescriptorContext(source, property, this)))
            {
                var sourceProperty = property.GetValue(source);
                // Skipping objects already on the path stops infinite recursion on cyclic graphs;
                // an object reached twice by different paths is still expanded each time.
                if ((sourceProperty != null) && (!objects.ContainsKey(sourceProperty)))
                {
                    // Child rows get no categories, and their field names carry the parent's name
                    // plus a dot, e.g. "Pen.Color".
                    RetrieveFields(sourceProperty, row.ChildRows, childProperty.Converter, false, row.Properties.FieldName + ".", objects, new DescriptorContext(source, property, this));
                    // Nested rows start collapsed.
                    row.Expanded = false;
                }
            }

            var category = property.Attributes[typeof(CategoryAttribute)] as CategoryAttribute;
            // Only the top level groups by category; the default category and empty names fall
            // through to uncategorized.
            if ((category != null) && (!category.IsDefaultAttribute()) && (!string.IsNullOrEmpty(category.Category)) && createCategories)
            {
                List<BaseRow>? categoryRows = null;
                // Linear search keeps categories in first-seen order, which a dictionary would not
                // promise.
                foreach (var categoryPair in categories)
                {
                    if (categoryPair.Key == category.Category)
                    {
                        categoryRows = categoryPair.Value;
                        break;
                    }
                }

                if (categoryRows == null)
                {
                    categoryRows = new List<BaseRow>();
                    categories.Add(new KeyValuePair<string, List<BaseRow>>(category.Category, categoryRows));
                }
                categoryRows.Add(row);
            }
            else
            {
                uncategorizedRows.Add(row);
            }
        }

        // Uncategorized rows go into an untitled category placed after all named ones, so they
        // sort last; with no categories they are added flat.
        if (categories.Count > 0)
        {
            foreach (var categoryPair in categories)
            {
                var categoryRow = new CategoryRow(categoryPair.Key);
                _ = rows.Add(categoryRow);
                categoryRow.ChildRows.AddRange(categoryPair.Value.ToArray());
            }

            if (uncategorizedRows.Count > 0)
            {
                var categoryRow = new CategoryRow();
                _ = rows.Add(categoryRow);
                categoryRow.ChildRows.AddRange((BaseRow[])uncategorizedRows.ToArray(typeof(BaseRow)));
            }
        }
        else
        {
            rows.AddRange((BaseRow[])uncategorizedRows.ToArray(typeof(BaseRow)));
        }
        // Removed on the way out so only the current path, not every visited object, blocks
        // recursion.
        objects.Remove(source);
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        if (focusFirstEditorPending)
            _ = BeginInvoke(FocusFirstEditorRow);
    }

    private void FocusFirstEditorRow()
    {
        if (!IsHandleCreated)
            return;

        var row = FirstEditorRow(Rows);
        if (row is not null)
        {
            FocusedRow = row;
            focusFirstEditorPending = false;
        }
    }

    /// <summary>
    /// Depth-first: returns the first non-category row, descending into categories and skipping
    /// empty ones; null if none exists.
    /// </summary>
    private static BaseRow? FirstEditorRow(VGridRows rows)
    {
        foreach(BaseRow row in rows)
        {
            if (row is CategoryRow)
            {
                var editorRow = FirstEditorRow(row.ChildRows);
                if (editorRow is null)
                    continue;

                return editorRow;
            }

            return row;
        }

        return null;
    }

    #endregion // Protected Methods

    /// <summary>
    /// Replaces the visible-row collection with one whose Add and Clear act directly on the inner
    /// list.
    /// </summary>
    protected override GridRowReadOnlyCollection CreateVisibleRows() {
        return new CustomGridRowReadOnlyCollection();
    }

    private string ParenthesizeCaption(string caption, bool needParentheses)
    {
        return needParentheses == false ? caption : "(" + caption + ")";
    }
}
