/*
 * Lets the user pick a series function or candle pattern from a grid lookup on the right, then
 * edit that function's parameters in a property grid shown in a popup on the left. The constructor
 * builds the popup and the lookup's columns. OnLoad fills the lookup according to
 * PopupFunctionCategory, so that property has to be set before the control loads. Closing the
 * lookup on a different item creates an instance of its type and assigns it through
 * SelectedObject, which puts it in the property grid and sets the popup text to its ToString.
 * ParameterValidator checks each edited parameter in the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JalveVel.Business;
using JalveVel.Edge;
using JalveVel.Edge.TechnicalAnalysis;
using JalveVel.Utils;
using DevExpress.XtraVerticalGrid;

namespace JalveVel.Controls
{
    internal sealed partial class PopupSeriesFunctionControl : UserControl
    {
        /// <summary>
        /// Becomes the popup's content and hosts selectorControl, which fills it.
        /// </summary>
        private PopupContainerControl containerControl;
        private SelectorPropertyGrid selectorControl;
        private Image candleIcon;
        private Image seriesFunctionIcon;
        /// <summary>
        /// Defaults to SeriesFunction. OnLoad reads it to choose the list and caption, and the icon
        /// handler reads it to choose each row's image.
        /// </summary>
        private DesignerCodeCategory popupFunctionCategory = DesignerCodeCategory.SeriesFunction;
        public PopupSeriesFunctionControl()
        {
            this.InitializeComponent();

            // The image order in the resource stream decides which icon is which: index 1 is used
            // for candles and index 0 for series functions.
            this.candleIcon = this.imageCollection16x16.Images[1];
            this.seriesFunctionIcon = this.imageCollection16x16.Images[0];

            this.selectorControl = new SelectorPropertyGrid();
            this.selectorControl.Dock = DockStyle.Fill;

            this.containerControl = new PopupContainerControl();
            this.containerControl.Controls.Add(this.selectorControl);

            // Clicking outside leaves the popup open, so edits are not lost to a stray click; the
            // close button enabled below closes it.
            this.popupContainerEdit1.Properties.CloseOnOuterMouseClick = false;
            this.popupContainerEdit1.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.popupContainerEdit1.Properties.PopupControl = this.containerControl;
            this.containerControl.PopupContainerProperties.ShowPopupCloseButton = true;
            this.popupContainerEdit1.CloseUp += this.popupContainerEdit1_CloseUp;

            this.popupContainerEdit1.QueryDisplayText += this.popupContainerEdit1_QueryDisplayText;
            this.popupContainerEdit1.QueryResultValue += this.popupContainerEdit1_QueryResultValue;

            this.gridLookupFunctions.Properties.View.OptionsBehavior.AutoPopulateColumns = false;
            this.gridLookupFunctions.Properties.View.OptionsBehavior.Editable = false;
            this.gridLookupFunctions.Properties.View.OptionsView.ShowIndicator = false;
            this.gridLookupFunctions.Properties.PopupFormWidth = 300;
            // The icon column is unbound, so the list items need no Icon member;
            // View_CustomUnboundColumnData supplies its values.
            GridColumn colIcon = this.gridLookupFunctions.Properties.View.Columns.AddField("Icon");
            colIcon.Caption = "";
            colIcon.ColumnEdit = this.repositoryItemPictureEdit1;
            colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            colIcon.OptionsColumn.AllowEdit = false;
            colIcon.OptionsColumn.ReadOnly = true;
            colIcon.OptionsColumn.FixedWidth = true;
            colIcon.Width = 50;
            colIcon.View.CustomUnboundColumnData += this.View_CustomUnboundColumnData;
            colIcon.Name = "gridColumn2";
            colIcon.Visible = true;
            colIcon.VisibleIndex = 0;

            // Sorting on display text with SortIndex 0 shows the functions in alphabetical order
            // of DisplayName.
            GridColumn colDisplayName = this.gridLookupFunctions.Properties.View.Columns.AddField("DisplayName");
            colDisplayName.VisibleIndex = 1;
            colDisplayName.SortIndex = 0;
            colDisplayName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;

            // No ValueMember is set, so EditValue holds the selected row object itself, which is
            // what gridLookupSeriesFunctions_Closed tests for.
            this.gridLookupFunctions.Properties.DisplayMember = "DisplayName";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Subscribed here rather than in the constructor, so parameter validation starts only
            // once the control has loaded.
            this.selectorControl.ValidatingEditor += this.selectorControl_ValidatingEditor;

            GridColumn colDisplayName = this.gridLookupFunctions.Properties.View.Columns.ColumnByFieldName("DisplayName");

            if (colDisplayName != null)
            {
                List<DesignerCodeLibraryItem> userCodeCollection;

                // Example: with the category set to Candles or CandlePatternFunction, the full
                // library is filtered down to the CandlePatternFunction items, and the column
                // caption reads "Candle Pattern".
                if (this.popupFunctionCategory == DesignerCodeCategory.SeriesFunction)
                {
                    colDisplayName.Caption = "Series Function";
                    userCodeCollection = DesignerCodeLibrary.GetExecutingAssemblySeriesFunctions();
                }
                else if (this.popupFunctionCategory == DesignerCodeCategory.Candles || this.popupFunctionCategory == DesignerCodeCategory.CandlePatternFunction)
                {
                    colDisplayName.Caption = "Candle Pattern";
                    userCodeCollection = DesignerCodeLibrary.GetExecutingAssemblySeriesFunctions().FindAll(i => i.Category == DesignerCodeCategory.CandlePatternFunction);
                }
                else
                {
                    // Only the series-function and candle categories can fill the list.
                    throw new NotSupportedException();
                }

                this.gridLookupFunctions.Properties.DataSource = userCodeCollection;
            }
        }

        private void View_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only get requests are answered. Every row gets the same icon, picked by the
            // control's category rather than by the row's own item. With Candles no branch
            // matches, so Value stays unset.
            if (e.IsGetData)
            {
                if (this.popupFunctionCategory == DesignerCodeCategory.CandlePatternFunction)
                {
                    e.Value = this.candleIcon;
                }
                else if (this.popupFunctionCategory == DesignerCodeCategory.SeriesFunction)
                {
                    e.Value = this.seriesFunctionIcon;
                }
            }
        }

        internal DesignerCodeCategory PopupFunctionCategory
        {
            get
            {
                return this.popupFunctionCategory;
            }
            set
            {
                this.popupFunctionCategory = value;
            }
        }

        /// <summary>
        /// A value is accepted only when an object is selected; the value is that object's
        /// ToString, the same text QueryDisplayText shows.
        /// </summary>
        private void popupContainerEdit1_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (this.selectorControl.SelectedObject != null)
            {
                e.Value = this.selectorControl.SelectedObject.ToString();
                e.AcceptValue = true;
            }
        }

        /// <summary>
        /// Keeps the editor's value equal to the selected object's ToString, so parameter edits
        /// made in the grid carry through.
        /// </summary>
        private void popupContainerEdit1_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            if (this.selectorControl.SelectedObject != null)
            {
                e.Value = this.selectorControl.SelectedObject.ToString();
            }
        }

        private void popupContainerEdit1_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
            if (this.selectorControl.SelectedObject != null)
            {
                e.DisplayText = this.selectorControl.SelectedObject.ToString();
            }
        }

        private void selectorControl_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            string errorMessage;

            // Drops the first three characters of the focused row's name to get the parameter
            // name, e.g. "rowPeriod" gives "Period". A name shorter than three characters throws
            // ArgumentOutOfRangeException.
            string paramName = this.selectorControl.FocusedRow.Name.Substring(3);

            // When the check fails, the grid marks the entry invalid and shows the validator's
            // message.
            if (!ParameterValidator.ValidateParam(this.selectorControl.SelectedObject, paramName, e.Value, out errorMessage))
            {
                e.Valid = false;
                e.ErrorText = errorMessage;
            }
        }

        public Object SelectedObject
        {
            get
            {
                return this.selectorControl.SelectedObject;
            }
            set
            {
                // Assigning null clears the grid but leaves the earlier text in the editor.
                this.selectorControl.SelectedObject = value;

                if (this.selectorControl.SelectedObject != null)
                {
                    this.popupContainerEdit1.Text = this.selectorControl.SelectedObject.ToString();
                }
            }
        }

        private void gridLookupSeriesFunctions_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Picking the function that is already selected keeps the existing instance and its
            // edited parameters.
            if (this.gridLookupFunctions.EditValue is DesignerCodeLibraryItem libraryItem
                && (this.SelectedObject == null || this.SelectedObject.GetType() != libraryItem.CreateType))
            {
                // Each pick of a different function creates a fresh instance, so parameters edited on the
                // previous function are discarded; the cast throws if the item's type is not a
                // SeriesFunction.
                SeriesFunction instance = (SeriesFunction)Activator.CreateInstance(libraryItem.CreateType);
                // Assigned through the property rather than the grid, so the popup text is updated
                // too.
                this.SelectedObject = instance;
            }
        }
    }
}
