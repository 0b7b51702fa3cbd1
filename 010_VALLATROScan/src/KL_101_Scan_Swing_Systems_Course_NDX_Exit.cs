/*
 * Flags a swing exit when the close sits high in the range of the preceding SMA10_P bars. It uses
 * the same NDX10 measure as the entry scan and returns that condition as the event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Scan
{
    [UserCategory("Alex Mercer")]
    public class KL_101_Scan_Swing_Systems_Course_NDX_Exit : FormulaBase
    {
        public double SMA10_P;
        public double NDX_EXIT_LEVEL;
        public KL_101_Scan_Swing_Systems_Course_NDX_Exit()
        {
            AddParam("SMA10_P", "10", "1", "10000", "", FormulaParamType.DOUBLE);
            AddParam("NDX_EXIT_level", "70", "1", "10000", "", FormulaParamType.DOUBLE);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The range excludes today, so NDX10 can go above 100. With a prior low of 90, a prior
            // high of 110 and a close of 106, NDX10 is 80, which exceeds the default level of 70
            // and signals an exit.
            FormulaData NDX10 = (FormulaData)100.00 * (C - LLV(REF(L, 1), SMA10_P)) / (HHV(REF(H, 1), SMA10_P) - LLV(REF(L, 1), SMA10_P));NDX10.Name = "NDX10"; FormulaData Swing_Exit = NDX10 > (FormulaData)NDX_EXIT_LEVEL;Swing_Exit.Name = "Swing_Exit";
            FormulaData Event = Swing_Exit.Clone();Event.Name ="Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return "NDX exit"; }
        }

 

    }
}
