/*
 * Builds a per-bar value A from the change of C against the prior bar. The change is divided by
 * the span HHV(H, 2) minus LLV(L, 2) and weighted by the mean of V and the prior V. EMA over N
 * smooths A into A1. Run plots A1, UZ and LZ zones from MA and STD of A1 over 34 bars, and fills
 * A1 against 0 on each side.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Weltara : FormulaBase
    {
        public double N;
        public HK_Weltara()
        {

            AddParam("N", "10", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A zero span selects 0 instead of the quotient. Example: C 101 after 100, a span of
            // 4, and V 1000 after 3000 give (1 / 4) * 2000 = 500.
            FormulaData a = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * ((V + REF(V, 1)) / 2));
            a.Name = "A";

            FormulaData a1 = EMA(a, N);
            a1.Name = "A1";
            a1.SetAttrs("Width2,ColorBlue");

            // Example: MA 100 and STD 200 of A1 give UZ 363.7 and LZ -163.7.
            FormulaData uz = MA(a1, 34) + 1.3185 * STD(a1, 34);
            uz.Name = "UZ";
            uz.SetAttrs("width2,ColorViolet");
            FormulaData lz = MA(a1, 34) - 1.3185 * STD(a1, 34);
            lz.Name = "LZ";
            lz.SetAttrs("width2,ColorViolet");

            // A bar where A1 is exactly 0 matches neither this fill nor the next.
            FormulaData colorFill1 = FILLRGN((a1 > 0), a1, 0);
            colorFill1.SetAttrs("Brush#300000FF");

            FormulaData colorFill2 = FILLRGN((a1 < 0), a1, 0);
            colorFill2.SetAttrs("Brush#30FF0000");

            return new FormulaPackage(new FormulaData[] 
            {
                a1,uz,lz,
                colorFill1,colorFill2
            });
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
