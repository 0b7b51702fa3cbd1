using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Serilog;

namespace JalveVel.Controls
{
	/// <summary>
	/// DevExpress Layout Control with special scaling methods
	/// </summary>
	internal class CustomLayoutControl : LayoutControl
	{
        /// <summary>
        /// Circumvents common DevExpress layout scaling
        ///	Returns false, so the calling app can adapt all scalings
        /// </summary>
        protected override bool ScaleChildren
        {
            get
            {
                // Returning false turns off the layout control's own scaling of its children. Each
                // query is logged at debug level.
                bool returnscale = false;
                Log.Debug($"CustomLayoutControl ScaleChildren returning {returnscale}");
                return returnscale;
            }
        }
    }
}
