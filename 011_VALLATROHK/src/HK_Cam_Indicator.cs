/*
 * Sorts each bar into one of four states by whether a 10-period ADX and the MACD line rose or fell
 * against the previous bar, and shades each state as a band. Each state series is 1 where its test
 * holds and NaN elsewhere, so only matching bars draw. The data provider is assigned before any
 * series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cam_Indicator : FormulaBase
    {
        public HK_Cam_Indicator()
        {

        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData A = ADX(HIGH, LOW, CLOSE, 10);
            A.Name = "A";
            
            FormulaData B = FML(DP, "MACD(12,26,9)[MACD]");
            B.Name = "B";

            // When A equals its previous value, both >= and <= hold, so one bar can mark two
            // states; when B is unchanged, no state marks it.
            FormulaData up = IF(A >= REF(A, 1) & B > REF(B, 1), 1, double.NaN);
            up.Name = "CAM_UP";
            up.SetAttrs("Width2,ColorGreen");
            FormulaData pb = IF(A <= REF(A, 1) & B < REF(B, 1), 1, double.NaN);
            pb.Name = "CAM_PB";
            pb.SetAttrs("Width2,ColorYellow");
            FormulaData dn = IF(A >= REF(A, 1) & B < REF(B, 1), 1, double.NaN);
            dn.Name = "CAM_DN";
            dn.SetAttrs("Width2,ColorRed");
            FormulaData ct = IF(A <= REF(A, 1) & B > REF(B, 1), 1, double.NaN);
            ct.Name = "CAM_CT";
            ct.SetAttrs("Width2,ColorBlue");
            // Each fill spans 0 to 1 only on bars where its state series equals 1.
            var red = this.FILLRGN(ct == 1, 1, 0);
            red.SetAttrs("ExtendLR,Brush#9500FFFF");
            var yellow = this.FILLRGN(pb == 1, 1, 0);
            yellow.SetAttrs("ExtendLR,Brush#95FFFF00");
            var green = this.FILLRGN(up == 1, 1, 0);
            green.SetAttrs("ExtendLR,Brush#9500FF00");
            var pink = this.FILLRGN(dn == 1, 1, 0);
            pink.SetAttrs("ExtendLR,Brush#95FF0000");


            return new FormulaPackage(new FormulaData[] { up, pb, dn, ct, red, yellow, green, pink }, "");
        }

        public override string LongName => "Binary";

        public override string Description => "";
    }
}
