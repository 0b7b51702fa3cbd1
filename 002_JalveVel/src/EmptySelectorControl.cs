/*
 * Shows a single grey, centred hint that fills the designer, with its text chosen by Purpose for
 * the series, event or rank selector case.
 */
using JalveVel.Controls;

namespace JalveVel
{
    /// <summary>
    /// What a selector designer shows while it holds no selector: a note saying what belongs
    /// there and how to put it there.
    /// </summary>
    internal sealed class EmptySelectorControl : PrototypeDesigner
    {
        private readonly Label labelHint = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
        private DesignerPurpose purpose;

        public EmptySelectorControl()
        {
            Controls.Add(labelHint);
            // Assigning the property rather than the field makes the label show the series hint
            // before anyone sets Purpose.
            Purpose = DesignerPurpose.SeriesSelectorDesigner;
        }

        public DesignerPurpose Purpose
        {
            get { return purpose; }
            set
            {
                purpose = value;
                // The setter rewrites the text on every assignment, even of the same value; any
                // purpose other than the two named ones gets the rank-selector hint.
                switch (purpose)
                {
                    case DesignerPurpose.SeriesSelectorDesigner:
                        labelHint.Text = "No chart script. Double-click a chart script in the script library to use its events here.";
                        break;
                    case DesignerPurpose.EventSelectorDesigner:
                        labelHint.Text = "No event selector: every event is kept. Double-click a selector in the library to pick among each day's events.";
                        break;
                    default:
                        labelHint.Text = "No rank selector. Double-click a rank selector in the library to rank each day's events.";
                        break;
                }
            }
        }
    }
}
