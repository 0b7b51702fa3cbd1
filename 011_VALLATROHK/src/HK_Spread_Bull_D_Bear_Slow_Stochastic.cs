/*
 * Plots a slow stochastic of the ratio between two weighted closing-price series, by default TQQQ
 * over SQQQ. Run builds the ratio, places it within its LB-bar range on a 0–100 scale, and smooths
 * the result twice with moving averages. It then shades where the two smoothed lines cross and
 * where D leaves the 20–80 band.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Spread_Bull_D_Bear_Slow_Stochastic : FormulaBase
    {
        public double LB;
        public double N1;
        public double N2;
        public string SYM1 = "";
        public string SYM2 = "";
        public double WEIGHT1;
        public double WEIGHT2;

        public HK_Spread_Bull_D_Bear_Slow_Stochastic()
        {
            AddParam("LB", "10", "0", "200", "", FormulaParamType.Number);
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Number);
            AddParam("N2", "3", "0", "100", "", FormulaParamType.Number);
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
            // Divides weighted Bull by weighted Bear. WEIGHT2 may be set to 0, which leaves the
            // ratio with a zero divisor.
            FormulaData FD_A = (FD_BULL / FD_BEAR);
            FD_A.Name = "A";
            FD_A.SetAttrs("Width2,ColorBlue");
            // Places A within its lowest-to-highest range over LB bars, scaled to 0–100. For
            // example, A=1.2 with a low of 1.0 and a high of 1.5 gives 0.2 / 0.5 * 100 = 40. A
            // flat window makes the divisor zero.
            FormulaData FD_K = ((((FD_A - LLV(FD_A, LB)) / (HHV(FD_A, LB) - LLV(FD_A, LB))) * (FormulaData)(100.0)));
            FD_K.Name = "K";
            FD_K.SetAttrs("Width2,ColorBlue");
            // D smooths K over N1 bars, and DS smooths D again over N2 bars, so DS lags D.
            FormulaData FD_D = MA(FD_K, N1);
            FD_D.Name = "D";
            FD_D.SetAttrs("Width2,ColorBlue");
            FormulaData FD_DS = MA(FD_D, N2);
            FD_DS.Name = "DS";
            FD_DS.SetAttrs("Width2,ColorRed");
            FormulaData FD_L80 = (FormulaData)(80.0);
            FD_L80.Name = "L80";
            FD_L80.SetAttrs("Width2,ColorBlack");
            FormulaData FD_L20 = (FormulaData)(20.0);
            FD_L20.Name = "L20";
            FD_L20.SetAttrs("Width2,ColorBlack");
            // Fills between D and DS, in one brush where D is above and another where it is below.
            // Bars where the two are equal fill neither.
            FormulaData FD_PLOT1 = (FILLRGN((FD_D > FD_DS), FD_D, FD_DS));
            FD_PLOT1.SetAttrs("Brush#3000FFFF");
            FormulaData FD_PLOT2 = (FILLRGN((FD_D < FD_DS), FD_D, FD_DS));
            FD_PLOT2.SetAttrs("Brush#30FF4500");
            // D alone decides the zone fills: between D and 80 when D is above 80, and between D
            // and 20 when D is below 20.
            FormulaData FD_PLOT3 = (FILLRGN((FD_D > (FormulaData)(80.0)), FD_D, (FormulaData)(80.0)));
            FD_PLOT3.SetAttrs("Brush#70FF0000");
            FormulaData FD_PLOT4 = (FILLRGN((FD_D < (FormulaData)(20.0)), FD_D, (FormulaData)(20.0)));
            FD_PLOT4.SetAttrs("Brush#7000FF00");
            // Returns D, DS, the 80 and 20 level lines and the four fills. A and K only feed them.
            return new FormulaPackage(new FormulaData[] { FD_D, FD_DS, FD_L80, FD_L20, FD_PLOT1, FD_PLOT2, FD_PLOT3, FD_PLOT4 }, "");
        }
    }
}
