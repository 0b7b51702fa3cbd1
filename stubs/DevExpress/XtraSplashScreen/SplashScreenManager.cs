// Stand-in for DevExpress (DevExpress.XtraSplashScreen): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows one splash or wait form at a time, made from its type, until it is closed.</summary>
    public class SplashScreenManager : System.ComponentModel.Component
    {
        private Form _form;

        /// <summary>The manager of the form shown now (null when none).</summary>
        public static SplashScreenManager Default { get; private set; }

        public bool IsSplashFormVisible => _form != null && !_form.IsDisposed && _form.Visible;

        public static void ShowForm(Type type) => ShowForm(null, type, true, true);

        public static void ShowForm(Form parentForm, Type type) => ShowForm(parentForm, type, true, true);

        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut)
        {
            CloseForm(false);
            Form form = (Form)Activator.CreateInstance(type);
            form.StartPosition = parentForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            form.ShowInTaskbar = false;
            SplashScreenManager manager = new SplashScreenManager { _form = form };
            Default = manager;
            if (parentForm != null && parentForm.Visible)
                form.Show(parentForm);
            else
                form.Show();
            // DevExpress draws the form on a thread of its own, so it shows while the caller's thread is busy; here its
            // window is given a moment to come up and draw before the caller goes on.
            System.Diagnostics.Stopwatch showing = System.Diagnostics.Stopwatch.StartNew();
            while (showing.ElapsedMilliseconds < 100)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static void CloseForm() => CloseForm(false);

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            SplashScreenManager manager = Default;
            if (manager?._form == null || manager._form.IsDisposed)
            {
                if (throwExceptionIfAlreadyClosed)
                    throw new InvalidOperationException("Splash form was closed already");
                Default = null;
                return;
            }
            Form form = manager._form;
            manager._form = null;
            Default = null;
            if (form.InvokeRequired)
                form.BeginInvoke(new Action(form.Close));
            else
                form.Close();
        }
    }
}
