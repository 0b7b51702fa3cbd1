/*
 * Edits a candle-function selector through two editors: a popup limited to candle functions and an
 * enum combo box for significance. Assigning SelectedObject copies the selector's CandleFunction
 * and Significance into the editors, and reading it writes the editors' current values back into
 * that same stored object before returning it. If nothing was assigned, or the assigned value is
 * not a CandleFunctionSelector, the getter returns null.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalveVel.Controls
{
    internal sealed partial class CandleSelectorControl : PrototypeDesigner
    {
        private JalveVel.Edge.Selectors.CandleFunctionSelector selectedObject;
        public CandleSelectorControl()
        {
            InitializeComponent();
            // Limits the popup to the candle category of designer functions.
            this.popupSeriesFunctionControl1.PopupFunctionCategory = JalveVel.Edge.DesignerCodeCategory.Candles;
        }

        public override Edge.Selector SelectedObject
        {
            get
            {
                if (selectedObject == null)
                    return null;
                selectedObject.CandleFunction = popupSeriesFunctionControl1.SelectedObject as Edge.TechnicalAnalysis.CandleFunction;
                selectedObject.Significance = (JalveVel.Edge.CandleSignificance)enumComboBoxEdit1.SelectedEnum;
                return selectedObject;
            }
            set
            {
                // Any other Selector type stores null here, and the editors keep their previous
                // values.
                selectedObject = value as JalveVel.Edge.Selectors.CandleFunctionSelector;
                if (selectedObject != null)
                {
                    this.popupSeriesFunctionControl1.SelectedObject = selectedObject.CandleFunction;
                    enumComboBoxEdit1.SelectedEnum = selectedObject.Significance;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public override string ToString()
        {
            return selectedObject.ToString();
        }
    }
}
