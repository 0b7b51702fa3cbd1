/*
 * Scores each bar by where its open and close sit in its range, smooths that score into BPer, and
 * derives an N2-bar average and 30-bar bands from it. Only Event is returned: CROSS taken with the
 * constant 50 first and BPer second.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XB50 : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_Pct_Buyer_vs_Sellers_XB50()
        {
            AddParam("N1", "5", "3", "100", "");
            AddParam("N2", "5", "2", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any price series below is read.
            DataProvider = DP;

            // The raw score is ((H-O)+(C-L))/(H-L)/2*100, which lies between 0 and 100 when the
            // open and close fall inside the bar. For example, H=10, L=8, O=9, C=9.5 gives
            // 2.5/2/2*100 = 62.5. A bar with zero range scores 50. The score is then smoothed over
            // N1 bars and twice more over 2 bars.
            FormulaData BPer = MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), N1), 2), 2);
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");

            FormulaData BPerAvg = MA(BPer, N2);
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");

            FormulaData UZ = MA(BPer, 30) + 1.3185 * STD(BPer, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ = MA(BPer, 30) - 1.3185 * STD(BPer, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");


            // The argument order sets which direction of crossing is reported.
            FormulaData Event = CROSS(50, BPer);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
