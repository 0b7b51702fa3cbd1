using System.Windows.Forms;

namespace JalveVel.UI.Services
{
    /// <summary>Placing the program's windows.</summary>
    public static class FormExtensions
    {
        /// <summary>
        /// Places the form in the middle of the parent window (of the screen when there is no
        /// parent), kept inside the parent's screen.
        /// </summary>
        public static void CenterForm(this Form form, Form parent)
        {
            Rectangle area = parent != null && parent.WindowState != FormWindowState.Minimized
                ? parent.Bounds
                : Screen.PrimaryScreen.WorkingArea;
            Rectangle screen = Screen.FromRectangle(area).WorkingArea;
            int x = area.Left + (area.Width - form.Width) / 2;
            int y = area.Top + (area.Height - form.Height) / 2;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(Math.Max(screen.Left, Math.Min(x, screen.Right - form.Width)),
                Math.Max(screen.Top, Math.Min(y, screen.Bottom - form.Height)));
        }
    }
}
