/*
 * Event arguments that carry only a public, writable Name field.
 */
using System;

namespace JalveVel.Controls;
internal class SaveLayoutEventArgs : EventArgs {
  public string Name;
}
