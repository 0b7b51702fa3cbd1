/*
 * Computes oscillator B, its 34-bar bands and a 5-bar signal line. It returns only Event, built
 * from CROSS(LZ, B), so the lower band is the first argument and B the second.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Rainbow_Osc_XBLZ : FormulaBase
    {
        public HK_Rainbow_Osc_XBLZ() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
    DataProvider = DP;
    // Ten chained 2-bar moving averages of the close are averaged and subtracted from the close,
    // then scaled by 100 over the 10-bar close range. For example, 100*(50-48)/(55-45) = 20.
    FormulaData B = (100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10)) / (HHV(C, 10) - LLV(C, 10));
	B.Name="B";
	B.SetAttrs("Colorstick");

	FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
	UZ.Name="UZ";
	UZ.SetAttrs("width2,ColorViolet");

	// LZ uses the same MA and STD over 34 bars as UZ, subtracting 1.3185 deviations instead of
	// adding them.
	FormulaData LZ = MA(B, 34) - 1.3185 * STD(B, 34);
	LZ.Name="LZ";
	LZ.SetAttrs("width2,ColorViolet");

	FormulaData Signal = MA(B, 5);
	Signal.Name="Signal";
	Signal.SetAttrs("ColorBlue");

	// The argument order is swapped relative to CROSS(B, LZ), so LZ is the line that moves across
	// B.
	FormulaData main_result = CROSS(LZ, B);
	main_result.Name="Event";

    return new FormulaPackage(new FormulaData[] { main_result },"");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
