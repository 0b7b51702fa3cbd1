/*
 * Flags a long exit when the close crosses above the upper band of a Keltner-style channel. The
 * channel centre is an exponential average of the close over Length bars, and each band is shifted
 * from it by Factor times the average true range over the same length.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Scan
{
    [UserCategory("Alex Mercer")]
    public class KL_101_Scan_Swing_Systems_Course_Keltner_Exit : FormulaBase
    {
        public double LENGTH;
        public double FACTOR;
        public KL_101_Scan_Swing_Systems_Course_Keltner_Exit()
        {
            AddParam("Length", "20", "1", "100", "", FormulaParamType.DOUBLE);
            AddParam("Factor", "1.5", "0", "100", "", FormulaParamType.DOUBLE);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Shift = (FormulaData)FACTOR * ATR(LENGTH);Shift.Name = "Shift";
            FormulaData Avg = EMA(C, LENGTH);Avg.Name = "Avg"; FormulaData Upper = Avg + Shift;Upper.Name = "Upper";
            // CROSS marks the bar where the close moves from below Upper to above it. For example,
            // an Avg of 100 with an ATR of 2 and a Factor of 1.5 puts Upper at 103.
            FormulaData Lower = Avg - Shift;Lower.Name = "Lower"; FormulaData LongExit = CROSS(CLOSE, Upper);LongExit.Name = "LongExit";
            FormulaData Event = LongExit.Clone();Event.Name ="Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            get { return "Keltner channel"; }
        }

        public override string Description
        {
            get { return ""; }
        }

 

    }
}
