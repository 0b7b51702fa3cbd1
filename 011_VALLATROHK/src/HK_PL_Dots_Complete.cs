/*
 * Plots four moving averages of the typical price, (high + low + close) / 3, over 60, 15, 3 and 4
 * bars, each shifted one bar back. Each average is split into a rising series and a falling
 * series. Shaded regions show how the two short averages sit against each other, against the
 * 15-bar average, and against the 60-bar average. The lengths are fixed in code, and the class
 * takes no parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots_Complete : FormulaBase {
        public HK_PL_Dots_Complete()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The one-bar REF means the dot on a bar uses only earlier bars. For the 3-bar dot on
            // bar t, that is the typical prices of bars t-3, t-2 and t-1.
            FormulaData MDDot = REF(MA((H + L + C) / 3, 60), 1);
            MDDot.Name = "MD";
            MDDot.SetAttrs("width2,ColorBlue");

            FormulaData WDDot = REF(MA((H + L + C) / 3, 15), 1);
            WDDot.Name = "WD";
            WDDot.SetAttrs("Width2,ColorBlue");

            FormulaData DDDot = REF(MA((H + L + C) / 3, 3), 1);
            DDDot.Name = "DD";
            DDDot.SetAttrs("Width2,ColorBlue");

            FormulaData DDDot4 = REF(MA((H + L + C) / 3, 4), 1);
            DDDot4.Name = "DD4";
            DDDot4.SetAttrs("Width2,ColorBlue");

            // These one-bar-back copies get names and colours but are left out of the returned
            // package.
            FormulaData DDDot1 = REF(DDDot, 1);
            DDDot1.Name = "DD1";
            DDDot1.SetAttrs("Width2,ColorOrange");

            FormulaData WDDot1 = REF(WDDot, 1);
            WDDot1.Name = "WD1";
            WDDot1.SetAttrs("Width2,ColorOrange");

            FormulaData MDDot1 = REF(MDDot, 1);
            MDDot1.Name = "MD1";
            MDDot1.SetAttrs("Width2,ColorOrange");

            // A bar goes to the up series when the dot is at or above its previous value, and to
            // the down series otherwise. The other series holds NaN on that bar, so each dot line
            // splits into two colours, and a flat bar counts as rising.
            FormulaData MDUp = IF((MDDot >= REF(MDDot, 1)), MDDot, double.NaN);
            MDUp.Name = "MDup";
            MDUp.SetAttrs("colorCyan,partline,width3");

            FormulaData MDDn = IF((MDDot < REF(MDDot, 1)), MDDot, double.NaN);
            MDDn.Name = "MDdn";
            MDDn.SetAttrs("colorBlue,partline,width3");

            FormulaData WDUp = IF((WDDot >= REF(WDDot, 1)), WDDot, double.NaN);
            WDUp.Name = "WDup";
            WDUp.SetAttrs("colorred,partline,width3");

            FormulaData WDDn = IF((WDDot < REF(WDDot, 1)), WDDot, double.NaN);
            WDDn.Name = "WDdn";
            WDDn.SetAttrs("colorDarkRed,partline,width3");

            FormulaData DDUp = IF((DDDot >= REF(DDDot, 1)), DDDot, double.NaN);
            DDUp.Name = "DDup";
            DDUp.SetAttrs("colorLime,partline,width3");

            FormulaData DDDn = IF((DDDot < REF(DDDot, 1)), DDDot, double.NaN);
            DDDn.Name = "DDdn";
            DDDn.SetAttrs("colorDarkGreen,partline,width3");

            FormulaData DDUp4 = IF((DDDot4 >= REF(DDDot4, 1)), DDDot4, double.NaN);
            DDUp4.Name = "DD5up";
            DDUp4.SetAttrs("colorLime,partline,width3");

            FormulaData DDDn4 = IF((DDDot4 < REF(DDDot4, 1)), DDDot4, double.NaN);
            DDDn4.Name = "DD5dn";
            DDDn4.SetAttrs("colorDarkGreen,partline,width3");

            // Mx and Mn order the 3-bar and 15-bar dots, and DDMx and DDMn order the 3-bar and
            // 4-bar dots. They only feed the fills.
            FormulaData Mx = MAX(new FormulaData[] { DDDot, WDDot });
            Mx.Name = "Mx";

            FormulaData Mn = MIN(new FormulaData[] { DDDot, WDDot });
            Mn.Name = "Mn";

            FormulaData DDMx = MAX(new FormulaData[] { DDDot, DDDot4 });
            DDMx.Name = "DDmx";

            FormulaData DDMn = MIN(new FormulaData[] { DDDot, DDDot4 });
            DDMn.Name = "DDmn";

            // Two shades fill the band between the 3-bar and 4-bar dots, chosen by which is
            // higher. Ties go to DDRG1.
            FormulaData DDRG1 = FILLRGN(DDDot >= DDDot4, DDDot, DDDot4);
            DDRG1.SetAttrs("Brush#5000FF00");

            FormulaData DDRG2 = FILLRGN(DDDot < DDDot4, DDDot, DDDot4);
            DDRG2.SetAttrs("Brush#50008000");

            // RG3 fills when both short dots are at or above the 15-bar dot, from the lower of
            // them down to it. RG4 fills when both are below it, from the higher of them up to it.
            // For example, DD at 101, DD4 at 100 and WD at 98 give DDMn 100 and a fill from 98 to
            // 100.
            FormulaData RG3 = FILLRGN(DDMn >= WDDot, DDMn, WDDot);
            RG3.SetAttrs("Brush#15FF0000");

            FormulaData RG4 = FILLRGN(DDMx < WDDot, DDMx, WDDot);
            RG4.SetAttrs("Brush#50FF0000");

            // Applies the same test against the 60-bar dot, using the 3-bar and 15-bar pair
            // instead. Where the pair straddles MDDot, or touches it, neither RG5 nor RG6 fills.
            FormulaData RG5 = FILLRGN(Mn > MDDot, Mn, MDDot);
            RG5.SetAttrs("Brush#150000FF");

            FormulaData RG6 = FILLRGN(Mx < MDDot, Mx, MDDot);
            RG6.SetAttrs("Brush#500000FF");

            return new FormulaPackage(new FormulaData[] {MDUp, MDDn, WDUp, WDDn, DDUp, DDDn, DDUp4, DDDn4,
				DDRG1, DDRG2, RG3, RG4, RG5, RG6}, "");
        }

        public override string LongName {
            get {return "PL_Dots";}
        }

        public override string Description {
            get {return "";}
        }
    }
}
