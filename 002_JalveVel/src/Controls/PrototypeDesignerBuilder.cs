/*
 * Maps a library item's category to a designer control, builds an instance of the item's
 * CreateType by reflection and places it in that control. Chart and user-script items get a chart
 * script designer titled with the script's DisplayName. Candle items wrap a candle function in a
 * CandleFunctionSelector. Basic and Advanced items use a SelectorControl titled with the item's
 * DisplayName. Any other category returns null.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.Drawing.Helpers;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Selectors;
using JalveVel.Edge.TechnicalAnalysis;

namespace JalveVel.Controls;
internal sealed class PrototypeDesignerBuilder {
  public static PrototypeDesigner BuildPrototypeDesigner(DesignerCodeLibraryItem li) {
    PrototypeDesigner designer = null;
    // A user script (My Scripts, a pasted script) is a chart script too.
    if (li.Category == DesignerCodeCategory.Chart || li.Category == DesignerCodeCategory.UserScript) {
      ChartScriptSelectorDesigner c = new ChartScriptSelectorDesigner() { Dock = DockStyle.Fill };
      // CreateInstance needs a public parameterless constructor, and the cast throws if CreateType
      // is not a FormulaBase.
      var s = (FormulaBase)System.Activator.CreateInstance(li.CreateType);
      c.Title = s.DisplayName;
      c.SetChartScript(s);
      c.LibraryItem = li;
      designer = c;
    } else if (li.Category == DesignerCodeCategory.Candle) {
      var c = new CandleSelectorControl() {Dock = DockStyle.Fill};
      var s = new CandleFunctionSelector();
      var cdl = (CandleFunction)System.Activator.CreateInstance(li.CreateType);
      s.CandleFunction = cdl;
      c.SelectedObject = s;
      c.LibraryItem = li;
      c.Title = "Candle Pattern Selector";
      designer = c;
    } else if (li.Category == DesignerCodeCategory.Basic || li.Category == DesignerCodeCategory.Advanced) {
      SelectorControl c = new SelectorControl() { Dock = DockStyle.Fill };
      Selector s = (Selector)System.Activator.CreateInstance(li.CreateType);
      c.SelectedObject = s;
      c.LibraryItem = li;
      c.Title = li.DisplayName;
      designer = c;
    }
    
    return designer;
  }

}
