/*
 * Computes the same smoothed-close oscillator B, its 34-bar bands UZ and LZ and its 5-bar Signal.
 * Event comes from CROSS(B, LZ), which ties the result to B meeting the lower band, and Event is
 * the only series returned.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Rainbow_Osc_XALZ : FormulaBase
    {
        public HK_Rainbow_Osc_XALZ() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
    DataProvider = DP;
    // The numerator compares the close with the average of ten nested 2-bar MA stages. The
    // denominator is HHV(C, 10) minus LLV(C, 10), so a 10-bar window where every close is equal
    // divides by zero.
    FormulaData B = (100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10)) / (HHV(C, 10) - LLV(C, 10));
	B.Name="B";
	B.SetAttrs("Colorstick");

	FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
	UZ.Name="UZ";
	UZ.SetAttrs("width2,ColorViolet");

	// With a mean of 0 and a standard deviation of 10 over 34 bars, LZ = 0 - 13.185 = -13.185.
	FormulaData LZ = MA(B, 34) - 1.3185 * STD(B, 34);
	LZ.Name="LZ";
	LZ.SetAttrs("width2,ColorViolet");

	FormulaData Signal = MA(B, 5);
	Signal.Name="Signal";
	Signal.SetAttrs("ColorBlue");

	// B comes first here, the reverse of the order used when LZ is the first argument.
	FormulaData main_result = CROSS(B, LZ);
	main_result.Name="Event";

    return new FormulaPackage(new FormulaData[] { main_result },"");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
