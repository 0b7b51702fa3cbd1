/*
 * Computes oscillator B, its 34-bar bands and its 5-bar moving average Signal. It returns Event
 * from CROSS(Signal, B) as the single packaged series, while the other series are only named and
 * styled.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Rainbow_Osc_XBS : FormulaBase
    {
        public HK_Rainbow_Osc_XBS() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
    DataProvider = DP;
    // Ten nested 2-bar averages of the close are averaged, subtracted from the close and scaled by
    // 100 over the 10-bar close range. For example, 100*(20-21)/(24-19) = -20. Equal highs and
    // lows make the divisor zero.
    FormulaData B = (100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10)) / (HHV(C, 10) - LLV(C, 10));
	B.Name="B";
	B.SetAttrs("Colorstick");

	FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
	UZ.Name="UZ";
	UZ.SetAttrs("width2,ColorViolet");

	FormulaData LZ = MA(B, 34) - 1.3185 * STD(B, 34);
	LZ.Name="LZ";
	LZ.SetAttrs("width2,ColorViolet");

	// Signal is the plain mean of the last 5 values of B. For example, values 10, 20, 30, 40 and
	// 50 give 30.
	FormulaData Signal = MA(B, 5);
	Signal.Name="Signal";
	Signal.SetAttrs("ColorBlue");

	// Signal is the first argument, the reverse of CROSS(B, Signal), so the result follows Signal
	// crossing B.
	FormulaData main_result = CROSS(Signal, B);
	main_result.Name="Event";

    return new FormulaPackage(new FormulaData[] { main_result },"");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
