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

        /// <summary>As DevExpress, the form runs on a thread of its own, so it is drawn while the caller's thread is busy;
        /// the call returns once the form is shown.</summary>
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut)
        {
            CloseForm(false);
            SplashScreenManager manager = new SplashScreenManager();
            Default = manager;
            using (System.Threading.ManualResetEventSlim shown = new System.Threading.ManualResetEventSlim())
            {
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    Form form = (Form)Activator.CreateInstance(type);
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ShowInTaskbar = false;
                    form.Shown += (s, e) => shown.Set();
                    manager._form = form;
                    Application.Run(form);
                }) { IsBackground = true, Name = "Splash" };
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                shown.Wait();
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
                form.Invoke(new Action(form.Close));
            else
                form.Close();
        }
    }
}
