/*
 * Lets the user give an optional price range with two spin editors inside a check group box. On
 * load both editors are cleared to null and shown as "Unspecified", and the box is unchecked. Each
 * editor's combo button clears its own value. Prototype turns the editors into a PriceFilter, and
 * Restrict mirrors the box's check state.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JalveVel.Edge.Selectors;

namespace JalveVel.Controls;

internal sealed partial class PricePicker : DevExpress.XtraEditors.XtraUserControl {
  public PricePicker() {
    InitializeComponent();
  }

  protected override void OnLoad(EventArgs e) {
    base.OnLoad(e);
    // Replaces the zero that InitializeComponent gives both editors, so each bound starts empty.
    spinEditFrom.EditValue = null;
    spinEditFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
    spinEditFrom.Properties.NullText = "Unspecified";
    spinEditTo.EditValue = null;
    spinEditTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
    spinEditTo.Properties.NullText = "Unspecified";
    checkGroupBoxRestrict.Checked = false;
  }

  private void spinEditFrom_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
    if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) {
      spinEditFrom.EditValue = null;
    }
  }

  private void spinEdit2_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
    if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) {
      spinEditTo.EditValue = null;
    }
  }

  internal PriceFilter Prototype {
    get {
      PriceFilter prototype = new PriceFilter();
      // A null editor gives a null bound. Otherwise Convert.ToInt32 rounds to a whole number, so
      // 12.5 becomes 12.
      if (spinEditFrom.EditValue == null)
        prototype.From = null;
      else
        prototype.From = Convert.ToInt32(spinEditFrom.EditValue);
      if (spinEditTo.EditValue == null)
        prototype.To = null;
      else
        prototype.To = Convert.ToInt32(spinEditTo.EditValue);
      return prototype;
    }
  }
  public bool Restrict {
    get { return checkGroupBoxRestrict.Checked; }
    set { checkGroupBoxRestrict.Checked = value; }
  }
}
