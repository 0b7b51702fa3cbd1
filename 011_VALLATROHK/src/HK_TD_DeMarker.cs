/*
 * Builds an oscillator from the average rises in the high against the average falls in the low,
 * scaled from 0 to 100. It adds a signal line, a band around its 30-bar average and fixed levels
 * at 80 and 20. Shaded fills mark where the oscillator is above or below the signal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TD_DeMarker : FormulaBase
    {
        /// <summary>
        /// PER1 is the averaging length for A and B inside D, and PER2 is the length of the signal
        /// line Sig.
        /// </summary>
        public double PER1;
        public double PER2;
        public HK_TD_DeMarker()
        {
            this.AddParam("Per1", "15", "1", "100", "", FormulaParamType.Default);
            this.AddParam("Per2", "3", "1", "100", "", FormulaParamType.Default);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A keeps only rises in the high and B keeps only falls in the low, each 0 otherwise,
            // so neither is ever negative.
            FormulaData A = IF((H > REF(H, 1)), (H - REF(H, 1)), 0);
            A.Name = "A";
            FormulaData B = IF((L > REF(L, 1)), 0, (REF(L, 1) - L));
            B.Name = "B";
            // D is the share of upward movement: with MA(A)=3 and MA(B)=1 it is 100*3/4 = 75, and
            // since both inputs are non-negative it stays between 0 and 100.
            FormulaData D = ((100 * (MA(A, PER1) / (MA(A, PER1) + MA(B, PER1)))));
            D.Name = "D";
            D.SetAttrs("width2,ColorGreen");
            STD(D, 30).Name = "SD";
            FormulaData A1 = MA(D, 30);
            A1.Name = "A1";
            FormulaData Sig = MA(D, PER2);
            Sig.Name = "Sig";
            Sig.SetAttrs("width2,ColorRed");
            // The band is centered on a 34-bar average of A1, a 30-bar smoothing of D, and extends
            // 1.3185 standard deviations of A1 to each side.
            FormulaData UZ = (MA(A1, 34) + (1.3185 * STD(A1, 34)));
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = (MA(A1, 34) - (1.3185 * STD(A1, 34)));
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");
            FormulaData Eighty = (80);
            Eighty.Name = "Eighty";
            Eighty.SetAttrs("ColorBlack");
            FormulaData Twenty = (20);
            Twenty.Name = "Twenty";
            Twenty.SetAttrs("ColorBlack");
            // The two fills shade the gap between D and Sig, one where D is above Sig and one
            // where it is below, each with its own brush.
            FormulaData RGB1 = (FILLRGN(((D > Sig)), D, Sig));
            RGB1.SetAttrs("Brush#60008000");
            FormulaData RGB2 = (FILLRGN(((D < Sig)), D, Sig));
            RGB2.SetAttrs("Brush#60FF0000");
            return new FormulaPackage(new FormulaData[]{ D, Sig, UZ, LZ, Eighty, Twenty, RGB1, RGB2 }, "");
        }
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
