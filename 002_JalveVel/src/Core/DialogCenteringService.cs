using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JalveVel.Core
{
    /// <summary>
    /// While in scope (using), every window that opens, message boxes included, is centred on the
    /// owner. Windows already open when the scope starts stay where they are.
    /// </summary>
    public sealed class DialogCenteringService : IDisposable
    {
        private readonly IWin32Window owner;
        private readonly HashSet<Form> seen = new HashSet<Form>();

        public DialogCenteringService(IWin32Window owner)
        {
            this.owner = owner;
            seen.UnionWith(Application.OpenForms.Cast<Form>());
            // Idle also comes from the message loop of a modal window, once it has opened.
            Application.Idle += Application_Idle;
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            Control ownerControl = Control.FromHandle(owner.Handle);
            if (ownerControl == null)
                return;

            Rectangle bounds = ownerControl.RectangleToScreen(ownerControl.ClientRectangle);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (seen.Add(form))
                {
                    form.Location = new Point(bounds.Left + (bounds.Width - form.Width) / 2, bounds.Top + (bounds.Height - form.Height) / 2);
                }
            }
        }

        public void Dispose()
        {
            Application.Idle -= Application_Idle;
        }
    }
}
