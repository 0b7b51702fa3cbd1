// Stand-in for DevExpress (DevExpress.XtraEditors.DXErrorProvider): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Error texts set on controls, shown with a Windows Forms error icon beside each.</summary>
    public class DXErrorProvider : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private readonly ErrorProvider _provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();

        public DXErrorProvider() { }
        public DXErrorProvider(System.ComponentModel.IContainer container) { container?.Add(this); }
        /// <summary>
        /// Only stored here: errors come solely from SetError, and none are read from the
        /// container's bound data.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ContainerControl { get; set; }
        public bool HasErrors => _errors.Count > 0;
        public DXErrorProvider_GetControlsWithErrorResult GetControlsWithError() => new DXErrorProvider_GetControlsWithErrorResult(_errors.Keys);
        public string GetError(Control control) => control != null && _errors.TryGetValue(control, out string text) ? text : string.Empty;

        /// <summary>Sets the control's error; an empty text clears it.</summary>
        public void SetError(Control control, string text)
        {
            if (string.IsNullOrEmpty(text))
                _errors.Remove(control);
            else
                _errors[control] = text;
            _provider.SetError(control, text ?? string.Empty);
        }

        public void ClearErrors()
        {
            foreach (Control control in _errors.Keys.ToList())
                _provider.SetError(control, string.Empty);
            _errors.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _provider.Dispose();
            base.Dispose(disposing);
        }
    }

}
