/*
 * Plots a LENGTH1-bar and a LENGTH2-bar simple average of close, each split into rising and
 * falling series. Copies of each, shifted back by DISPLACE1 and DISPLACE2 bars, are plotted as
 * well. Fills shade the gap between each average and its shifted copy, with separate brushes for
 * the rising and falling halves. Every series is rebuilt from fresh SMA calls inside Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_SMA20_vs_SMA50_Displaced : FormulaBase {
        /// <summary>
        /// Run reads these as the two averaging lengths and the two bar shifts.
        /// </summary>
        public double LENGTH1;
        public double LENGTH2;
        public double DISPLACE1;
        public double DISPLACE2;

        public HK_SMA20_vs_SMA50_Displaced()
        {
            AddParam("Length1", "20", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Length2", "50", "0", "200", "", FormulaParamType.DEFAULT);
            AddParam("Displace1", "2", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Displace2", "5", "0", "100", "", FormulaParamType.DEFAULT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // On each bar, the value goes to AU when the average is at or above its previous bar,
            // and to AD otherwise. The other series gets NaN, so a flat bar counts as rising.
            FormulaData SMA20Up = IF(SMA(CLOSE, LENGTH1) >= REF(SMA(CLOSE, LENGTH1), 1), SMA(CLOSE, LENGTH1), double.NaN);
            SMA20Up.Name = "AU";
            SMA20Up.SetAttrs("ColorCyan,Partline,width2");

            FormulaData SMA20Dn = IF(SMA(CLOSE, LENGTH1) < REF(SMA(CLOSE, LENGTH1), 1), SMA(CLOSE, LENGTH1), double.NaN);
            SMA20Dn.Name = "AD";
            SMA20Dn.SetAttrs("ColorMagenta,Partline,width2");

            // Applies the same split to the average DISPLACE1 bars back, compared with the bar
            // before it. For example, with DISPLACE1 at 2, A1U on bar t shows the average from bar
            // t-2 when it is at or above the one from bar t-3.
            FormulaData SMA20Up1 = IF(REF(SMA(CLOSE, LENGTH1), DISPLACE1) >= REF(REF(SMA(CLOSE, LENGTH1), DISPLACE1), 1), REF(SMA(CLOSE, LENGTH1), DISPLACE1), double.NaN);
            SMA20Up1.Name = "A1U";
            SMA20Up1.SetAttrs("ColorCyan,Partline,width2");

            FormulaData SMA20Dn1 = IF(REF(SMA(CLOSE, LENGTH1), DISPLACE1) < REF(REF(SMA(CLOSE, LENGTH1), DISPLACE1), 1), REF(SMA(CLOSE, LENGTH1), DISPLACE1), double.NaN);
            SMA20Dn1.Name = "A1D";
            SMA20Dn1.SetAttrs("ColorMagenta,Partline,width2");

            FormulaData SMA50Up = IF(SMA(CLOSE, LENGTH2) >= REF(SMA(CLOSE, LENGTH2), 1), SMA(CLOSE, LENGTH2), double.NaN);
            SMA50Up.Name = "BU";
            SMA50Up.SetAttrs("ColorBlue,Partline,width2");

            FormulaData SMA50Dn = IF(SMA(CLOSE, LENGTH2) < REF(SMA(CLOSE, LENGTH2), 1), SMA(CLOSE, LENGTH2), double.NaN);
            SMA50Dn.Name = "BD";
            SMA50Dn.SetAttrs("ColorRed,Partline,width2");

            FormulaData SMA50Up1 = IF(REF(SMA(CLOSE, LENGTH2), DISPLACE2) >= REF(REF(SMA(CLOSE, LENGTH2), DISPLACE2), 1), REF(SMA(CLOSE, LENGTH2), DISPLACE2), double.NaN);
            SMA50Up1.Name = "B1U";
            SMA50Up1.SetAttrs("ColorBlue,Partline,width2");

            FormulaData SMA50Dn1 = IF(REF(SMA(CLOSE, LENGTH2), DISPLACE2) < REF(REF(SMA(CLOSE, LENGTH2), DISPLACE2), 1), REF(SMA(CLOSE, LENGTH2), DISPLACE2), double.NaN);
            SMA50Dn1.Name = "B1D";
            SMA50Dn1.SetAttrs("ColorRed,Partline,width2");

            // RG1 shades between the rising average and its rising shifted copy where the current
            // one is at or above the copy. RG2 shades the falling pair where the current one is
            // below, with the shifted copy passed first.
            FormulaData RG1 = FILLRGN(SMA20Up >= SMA20Up1, SMA20Up, SMA20Up1);
            RG1.SetAttrs("ExtendLR,Brush#5000FFFF");

            FormulaData RG2 = FILLRGN(SMA20Dn < SMA20Dn1, SMA20Dn1, SMA20Dn);
            RG2.SetAttrs("ExtendLR,Brush#50FF00FF");

            // RG3 and RG4 repeat these fills for the LENGTH2 average and its DISPLACE2 copy.
            FormulaData RG3 = FILLRGN(SMA50Up >= SMA50Up1, SMA50Up, SMA50Up1);
            RG3.SetAttrs("ExtendLR,Brush#500000FF");

            FormulaData RG4 = FILLRGN(SMA50Dn < SMA50Dn1, SMA50Dn1, SMA50Dn);
            RG4.SetAttrs("ExtendLR,Brush#50FF0000");

            return new FormulaPackage(new FormulaData[] {SMA20Up, SMA20Dn, SMA20Up1, SMA20Dn1, SMA50Up, SMA50Dn,
				SMA50Up1, SMA50Dn1, RG1, RG2, RG3, RG4}, "");
        }

        public override string LongName {
            get {return "";}
        }

        public override string Description {
            get {return "";}
        }
    }
}
