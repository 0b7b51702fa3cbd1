/*
 * Plots the difference between two weighted closing-price series, by default TQQQ minus SQQQ, with
 * an EMA of that difference as a signal line. Fills show which of the two lines is higher and
 * whether both sit on the same side of zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Spread_Bull_M_Bear : FormulaBase
    {
        public double AN;
        public string SYM1 = "";
        public string SYM2 = "";
        public double WEIGHT1;
        public double WEIGHT2;

        public HK_Spread_Bull_M_Bear()
        {
            AddParam("AN", "5", "2", "100", "", FormulaParamType.Number);
            AddParam("Sym1", "TQQQ", "", "", "", FormulaParamType.SymbolType);
            AddParam("Sym2", "SQQQ", "", "", "", FormulaParamType.SymbolType);
            AddParam("Weight1", "1", "0", "100", "", FormulaParamType.Number);
            AddParam("Weight2", "1", "0", "100", "", FormulaParamType.Number);
        }

        public override string LongName => "Osc";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData FD_BULL = (FML(SYM1, "C") * (FormulaData)(WEIGHT1));
            FD_BULL.Name = "Bull";
            FormulaData FD_BEAR = (FML(SYM2, "C") * (FormulaData)(WEIGHT2));
            FD_BEAR.Name = "Bear";
            // Uses a difference rather than a ratio, so A can go negative, and zero marks equal
            // weighted closes.
            FormulaData FD_A = (FD_BULL - FD_BEAR);
            FD_A.Name = "A";
            FD_A.SetAttrs("Width2,ColorBlue");
            // Signal line: the EMA of A over AN bars.
            FormulaData FD_AA = EMA(FD_A, AN);
            FD_AA.Name = "AA";
            FD_AA.SetAttrs("Width2,ColorRed");
            FormulaData FD_Z = (FormulaData)(0.0);
            FD_Z.Name = "Z";
            FD_Z.SetAttrs("ColorBlack");
            // MX1 and MN1 are the upper and lower of A and AA on each bar. They decide the
            // zero-side fills.
            FormulaData FD_MX1 = MAX(new FormulaData[] { FD_A, FD_AA });
            FD_MX1.Name = "MX1";
            FormulaData FD_MN1 = MIN(new FormulaData[] { FD_A, FD_AA });
            FD_MN1.Name = "MN1";
            // Crossover fills between A and AA, with one brush for each line being on top.
            FormulaData FD_PLOT1 = (FILLRGN((FD_A > FD_AA), FD_A, FD_AA));
            FD_PLOT1.SetAttrs("Brush#650000FF");
            FormulaData FD_PLOT2 = (FILLRGN((FD_A < FD_AA), FD_A, FD_AA));
            FD_PLOT2.SetAttrs("Brush#65FF0000");
            // When both lines are above zero, the fill runs from the lower line down to 0. For
            // example, A=3 and AA=2 give MN1=2 and a 0..2 band, while A=3 and AA=-1 give no band.
            FormulaData FD_PLOT3 = (FILLRGN((FD_MN1 > (FormulaData)(0.0)), FD_MN1, (FormulaData)(0.0)));
            FD_PLOT3.SetAttrs("Brush#3000BFFF");
            // When both lines are below zero, the fill runs from the higher line up to 0.
            FormulaData FD_PLOT4 = (FILLRGN((FD_MX1 < (FormulaData)(0.0)), FD_MX1, (FormulaData)(0.0)));
            FD_PLOT4.SetAttrs("Brush#30FFB6C1");
            // Returns A, AA, the zero line and the four fills. MX1 and MN1 only feed the fills.
            return new FormulaPackage(new FormulaData[] { FD_A, FD_AA, FD_Z, FD_PLOT1, FD_PLOT2, FD_PLOT3, FD_PLOT4 }, "");
        }
    }
}
