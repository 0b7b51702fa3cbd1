/*
 * Flags bars that close below an exponential average of the close after the high rose above it,
 * mirroring HK_EMA_Touch_Above.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_EMA_Touch_Below : FormulaBase
    {

        public double N;

        public HK_EMA_Touch_Below()
        {


            AddParam("N", "10", "0", "1000", "", FormulaParamType.UNDEFINED);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;


            FormulaData MA1 = EMA(C, N);
            MA1.Name = "MA1";

            // The comparisons are strict, so a high or a close exactly equal to MA1 leaves the bar
            // unflagged.
            FormulaData B = (C < MA1) & (H > MA1);
            B.Name = "Event";
            B.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { B }, "");

        }
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
