/*
 * Builds an oscillator B from closing prices, places 34-bar bands around it and a 5-bar signal
 * line on it, and returns one series, Event, from CROSS(B, Signal). B, UZ, LZ and Signal get names
 * and draw attributes, but only Event goes into the returned package.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Rainbow_Osc_LANDANIX : FormulaBase
    {
        public HK_Rainbow_Osc_LANDANIX() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
    DataProvider = DP;
    // The close minus the mean of ten successively 2-bar-smoothed closes, divided by the 10-bar
    // close range. For example, a close of 110, a mean of 105, a high of 120 and a low of 100 give
    // 100*5/20 = 25. A flat 10-bar range makes the divisor zero.
    FormulaData B = (100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10)) / (HHV(C, 10) - LLV(C, 10));
	B.Name="B";
	B.SetAttrs("Colorstick");

	FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
	UZ.Name="UZ";
	UZ.SetAttrs("width2,ColorViolet");

	FormulaData LZ = MA(B, 34) - 1.3185 * STD(B, 34);
	LZ.Name="LZ";
	LZ.SetAttrs("width2,ColorViolet");

	FormulaData Signal = MA(B, 5);
	Signal.Name="Signal";
	Signal.SetAttrs("ColorBlue");

	// B is the first argument, so Signal is the line B crosses.
	FormulaData main_result = CROSS(B, Signal);
	main_result.Name="Event";

    return new FormulaPackage(new FormulaData[] { main_result },"");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
