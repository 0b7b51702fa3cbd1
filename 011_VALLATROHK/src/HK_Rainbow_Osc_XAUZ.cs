/*
 * Computes oscillator B from closes and its upper band UZ, then returns Event, the result of
 * CROSS(B, UZ), as the only series. This variant builds neither LZ nor Signal.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Rainbow_Osc_XAUZ : FormulaBase
    {
        public HK_Rainbow_Osc_XAUZ() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
    DataProvider = DP;
    // The close's distance from an average of ten progressively 2-bar-smoothed closes, times 100,
    // over the 10-bar close range. A zero range leaves nothing to divide by.
    FormulaData B = (100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10)) / (HHV(C, 10) - LLV(C, 10));
	B.Name="B";
	B.SetAttrs("Colorstick");

	// The band sits 1.3185 standard deviations above B's 34-bar mean. A mean of 2 and a standard
	// deviation of 4 give 2 + 5.274 = 7.274.
	FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
	UZ.Name="UZ";
	UZ.SetAttrs("width2,ColorViolet");

	FormulaData main_result = CROSS(B, UZ);
	main_result.Name="Event";

    return new FormulaPackage(new FormulaData[] { main_result },"");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
