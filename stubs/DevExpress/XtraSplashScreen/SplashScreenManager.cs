// Stand-in for DevExpress (DevExpress.XtraSplashScreen): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : System.ComponentModel.Component
    {
        public static void ShowForm(Type p0) { }
        public static SplashScreenManager Default { get; set; }
        public bool IsSplashFormVisible { get; set; }
        public static void CloseForm() { }
        public static void ShowForm(Form p0, Type p1, bool p2, bool p3) { }
        public static void CloseForm(bool p0) { }
    }

}
