/*
 * Compares the closes of the SPY and SH symbols. Run applies RORPCT with N to each series, then
 * applies MA with N2 to each result. It returns the two RORPCT series and the two MA series; the
 * raw closes are styled but not part of the output.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_SPY_vs_SH : FormulaBase
    {
        /// <summary>
        /// N is the second argument to both RORPCT calls, and N2 is the second argument to both MA
        /// calls. Both fields are doubles, although their parameters are registered as Integer.
        /// </summary>
        public double N;
        public double N2;
        public string SH = "";
        public string SPY = "";

        public HK_SPY_vs_SH()
        {
            AddParam("n", "20", "0", "500", "", FormulaParamType.Integer);
            AddParam("N2", "5", "0", "100", "", FormulaParamType.Integer);
            AddParam("SH", "SH", "0", "0", "", FormulaParamType.SecurityType);
            AddParam("SPY", "SPY", "", "", "", FormulaParamType.SecurityType);
        }

        public override string LongName
        {
            get { return "Plot on Chart"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData SCA1 = FML(SPY, "C");
            SCA1.Name = "SCA1";
            SCA1.SetAttrs("Width2,ColorGreen");
            FormulaData SCA2 = FML(SH, "C");
            SCA2.Name = "SCA2";
            SCA2.SetAttrs("Width2,ColorRed");
            // A1 and A2 take the same N, so changing N moves both series together.
            FormulaData A1 = RORPCT(SCA1, N);
            A1.Name = "A1";
            A1.SetAttrs("Width2,ColorGreen");
            FormulaData A2 = RORPCT(SCA2, N);
            A2.Name = "A2";
            A2.SetAttrs("Width2,ColorRed");
            // MAa1 and MAa2 are built from A1 and A2, not from the closes, so they depend on both
            // N and N2.
            FormulaData MAa1 = MA(A1, N2);
            MAa1.Name = "MAa1";
            MAa1.SetAttrs("Width2,ColorBlack");
            FormulaData MAa2 = MA(A2, N2);
            MAa2.Name = "MAa2";
            MAa2.SetAttrs("Width2,ColorBlue");
            // SCA1 and SCA2 carry styles, but only A1, A2, MAa1 and MAa2 are returned.
            return new FormulaPackage(new FormulaData[] {
                A1,
                A2,
                MAa1,
                MAa2}, "");
        }
    }
}
