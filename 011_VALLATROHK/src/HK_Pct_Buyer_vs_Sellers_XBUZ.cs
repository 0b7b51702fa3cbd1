/*
 * Scores each bar by where its open and close sit in its range and smooths that score into BPer.
 * It then builds a 30-bar upper band, UZ, from BPer's mean and standard deviation. Only Event is
 * returned, computed as CROSS(UZ, BPer), so the trigger level widens and narrows with BPer's
 * recent spread.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XBUZ : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_Pct_Buyer_vs_Sellers_XBUZ()
        {
            AddParam("N1", "5", "3", "100", "");
            AddParam("N2", "5", "2", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // For example, H=10, L=8, O=9, C=9.5 gives (1+1.5)/2/2*100 = 62.5. A zero range takes
            // 50. The score is then smoothed over N1, 2 and 2 bars.
            FormulaData BPer = MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), N1), 2), 2);
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");

            FormulaData BPerAvg = MA(BPer, N2);
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");

            // The upper band is the 30-bar mean of BPer plus 1.3185 times its 30-bar standard
            // deviation. Event depends on this band.
            FormulaData UZ = MA(BPer, 30) + 1.3185 * STD(BPer, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ = MA(BPer, 30) - 1.3185 * STD(BPer, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");


            // UZ comes first, so the argument order decides the crossing direction.
            FormulaData Event = CROSS(UZ, BPer);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
