/*
 * Plots a volume-weighted price oscillator A with its moving average A1, shaded according to which
 * of the two is higher. It also draws upper and lower bands around a 30-bar average of A and a
 * zero line. Each output is derived from A, so N1 changes every line, while N2 changes only A1 and
 * the two shaded regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Smooth_Acc_Dist : FormulaBase
    {
        
        public double N1;
        public double N2;
        public HK_Smooth_Acc_Dist()
        {
            AddParam("N1", "20", "2", "100", "", FormulaParamType.FormulaDefault);
            AddParam("N2", "10", "2", "100", "", FormulaParamType.FormulaDefault);
            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Each bar's raw value is 4*close plus this bar's high+low plus the previous bar's
            // high+low, all times volume. For example, close 10, high 11, low 9, previous high+low
            // 19 and volume 1000 give (40+20+19)*1000 = 79000 before the EMA over N1.
            FormulaData A= EMA((4 * C + (H + L) + REF(H + L, 1)) * V, N1);
            A.Name = "A";
            A.SetAttrs("ColorBlue");
            
            FormulaData A1 = MA(A, N2);
            A1.Name = "A1";
            A1.SetAttrs("ColorRed");

            // RibUp3 and RibDn3 use opposite conditions on the same pair, so a bar is shaded by at
            // most one of them. Bars where A equals A1 get neither.
            FormulaData RibUp3 = FILLRGN((A > A1), A,A1);
            RibUp3.Name = "RibUp3";
            RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");

            FormulaData RibDn3 = FILLRGN((A < A1), A, A1);
            RibDn3.Name = "RibDn3";
            RibDn3.SetAttrs("ExtendLR,Brush#504169E1");

            // The bands use a fixed 30-bar window that is independent of N1 and N2. UZ and LZ are
            // symmetric about MA(A,30).
            FormulaData UZ = MA(A, 30) + 1.3185 * STD(A, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ = MA(A, 30) - 1.3185 * STD(A, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData Z = 0;
            Z.SetAttrs("HighSpeed,ColorBlack");

            return new FormulaPackage(new FormulaData[] { A, A1, RibUp3, RibDn3, UZ, LZ, Z }, "");


        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
