/*
 * Base control for editing a Selector, where the virtual SelectedObject and EditSelector default
 * to returning null and doing nothing. Prototype returns a clone of the selected object or null.
 * Setting Title also passes it to the nearest enclosing SelectorDesigner.
 */
using System;
using System.Windows.Forms;
using JalveVel.Edge;

namespace JalveVel.Controls;
internal partial class PrototypeDesigner : DevExpress.XtraEditors.XtraUserControl {
  private string title;
  private DesignerCodeLibraryItem libraryItem;
  public event EventHandler<EventArgs> SettingsChanged;

  public PrototypeDesigner() {
    InitializeComponent();
  }

  protected void RaiseSettingsChanged(object sender, EventArgs e) {
    // Falls back to this control and EventArgs.Empty, so handlers never get a null sender or null
    // args.
    SettingsChanged?.Invoke(sender ?? this, e ?? EventArgs.Empty);
  }

  public virtual Selector SelectedObject {
    get { return null; }
    set { return; }
  }

  public virtual void EditSelector() {
    return;
  }

  public Selector Prototype {
    get {
      Selector clone = SelectedObject;
      if (clone != null) 
        clone = clone.Clone() as Selector;
      return clone;
    }
  }

  public SelectorDesigner GetDesignerHost() {
    var parent = Parent;
    // Walks up the Parent chain and yields null when no ancestor is a SelectorDesigner.
    while (parent != null) {
      if (parent is SelectorDesigner) 
        break;
      parent = parent.Parent;  
    }
    return parent as SelectorDesigner;    
  }

  public string Title {
    get { return title; }
    set {
      title = value;
      var designHost = GetDesignerHost();
      if (designHost != null) {
        designHost.Title = title;
      }
    }
  }

  public DesignerCodeLibraryItem LibraryItem {
    get { return libraryItem; }
    set { libraryItem = value; }
  }

}
