using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Edge;
using JalveVel.Edge.Selectors;
using JalveVel.Reports;

namespace JalveVel.Controls;

/// <summary>
/// The range of one bar component (the low for the page's global price filter, the volume for its
/// volume filter) that a symbol's bars must lie in: a From and a To bound, each "Unspecified"
/// (open) when left empty. Kept in the settings as the filter's selector text.
/// </summary>
internal sealed class BarComponentRangePicker : XtraUserControl {
  private readonly Label labelCaption = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
  private readonly SpinEdit spinEditFrom = new SpinEdit { Dock = DockStyle.Top };
  private readonly SpinEdit spinEditTo = new SpinEdit { Dock = DockStyle.Top };
  private BarComponent barComponent = BarComponent.Close;

  public BarComponentRangePicker() {
    foreach (SpinEdit spinEdit in new[] { spinEditFrom, spinEditTo }) {
      spinEdit.EditValue = null;
      spinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      spinEdit.Properties.NullText = "Unspecified";
    }
    // Docked to the top in reverse order: caption, From, To.
    Controls.Add(spinEditTo);
    Controls.Add(new Label { Dock = DockStyle.Top, Height = 18, Text = "To:" });
    Controls.Add(spinEditFrom);
    Controls.Add(new Label { Dock = DockStyle.Top, Height = 18, Text = "From:" });
    Controls.Add(labelCaption);
    updateCaption();
  }

  /// <summary>
  /// The bar component whose range is picked.
  /// </summary>
  public BarComponent BarComponent {
    get { return barComponent; }
    set {
      barComponent = value;
      updateCaption();
    }
  }

  /// <summary>
  /// A new filter on the bar component with the bounds shown; an empty bound is open.
  /// </summary>
  internal PriceFilter Prototype {
    get {
      return new PriceFilter {
        BarComponent = barComponent,
        From = toBound(spinEditFrom.EditValue),
        To = toBound(spinEditTo.EditValue)
      };
    }
  }

  /// <summary>
  /// The bounds as the filter's selector text.
  /// </summary>
  public string Serialize() {
    return RankSelectorSerializer.Serialize(Prototype);
  }

  /// <summary>
  /// Shows the bounds of a filter text written by Serialize; empty or unreadable text leaves both
  /// bounds unspecified.
  /// </summary>
  public void Deserialize(string text) {
    PriceFilter filter = RankSelectorSerializer.DeserializeSelector(text) as PriceFilter;
    spinEditFrom.EditValue = filter?.From == null ? null : (object)Convert.ToDecimal(filter.From.Value);
    spinEditTo.EditValue = filter?.To == null ? null : (object)Convert.ToDecimal(filter.To.Value);
  }

  private static double? toBound(object editValue) {
    if (editValue == null || editValue is DBNull)
      return null;
    return Convert.ToDouble(editValue);
  }

  private void updateCaption() {
    labelCaption.Text = (barComponent == BarComponent.Volume ? "Volume" : barComponent + " price") + " between:";
  }
}
