/*
 * Builds a set of twelve smoothed ratio series from the bar-to-bar change of C, then derives
 * further outputs from each one and returns them all in one FormulaPackage. The path runs in four
 * stages. First, rise and fall parts of the change are floored at their own STD over 100. Next,
 * they are summed over windows of 5 to 60 in steps of 5 and turned into a scaled
 * difference-over-total ratio. That ratio is then passed twice through MA with 2. Finally, each
 * result gets a signal line, a band from MA and STD over 34, four exclusive state flags with their
 * total and its two previous values, and a code for the first crossing found on the bar. Nothing
 * is stored between calls, and the data provider is assigned before any expression is built.
 */
namespace VALLATRO.HK
{
/// <summary>
/// Tags the class with the user category "HK".
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Chande_Momentum_Osc_Filtered_Template : JalveVel.Edge.Scripting.FormulaBase
{
	/// <summary>
	/// Takes no settings: every window, level and multiplier is a literal inside Run, so changing a
	/// period means editing Run itself.
	/// </summary>
	public HK_Chande_Momentum_Osc_Filtered_Template() : base()
	{
	}

	/// <summary>
	/// Builds every series as an expression over the provider given in DP and returns them
	/// together. The intermediate series live only as locals of this call.
	/// </summary>
	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		// Stored on the base before any expression is built. Every later expression in Run is
		// created after this assignment, so it should stay the first step.
		base.DataProvider = DP;

		// Positive part of the change from the previous C. With C at 10 and the previous value at
		// 8 it is 2; with C at 8 and the previous at 10 it is 0.0. An unchanged value gives 0.0
		// here and in dec1.
		var inc1 = IF((C > REF((C ), 1)), (C - REF((C ), 1)), 0.0);
		inc1.Name = "inc";

		// Mirror of inc1 for falls: with C at 8 and the previous value at 10 it is 2. On any bar
		// at most one of inc1 and dec1 is above zero.
		var dec1 = IF((REF((C ), 1) > C), (REF((C ), 1) - C), 0.0);
		dec1.Name = "dec";

		// A1 and A21 are the STD of the rise part and the fall part with window 100. They serve
		// only as floors for Mup1 and Mdn1 below. A21 carries the name "A2".
		var A1 = STD(inc1, 100);
		A1.Name = "A1";

		var A21 = STD(dec1, 100);
		A21.Name = "A2";

		// Uses the raw difference rather than inc1 and keeps the larger of it and A1. With a
		// difference of 3 and A1 at 1.5, Mup1 is 3; with a difference of -2 it is 1.5. Falling
		// bars therefore still add A1 to the up side.
		var Mup1 = IF(((C - REF((C ), 1)) > A1), (C - REF((C ), 1)), A1);
		Mup1.Name = "Mup";

		// Same rule for falls, with A21 as the floor. On small moves both Mup1 and Mdn1 take their
		// floor values, so neither side of the ratio built from them is ever left at zero by such
		// bars.
		var Mdn1 = IF(((REF((C ), 1) - C) > A21), (REF((C ), 1) - C), A21);
		Mdn1.Name = "Mdn";

		// Scaled ratio of the up and down SUMs with window 5, then passed through MA with 2 twice.
		// Example: with SUM(Mup1, 5) at 30 and SUM(Mdn1, 5) at 10, the inner value is 100 * (20 /
		// 40) = 50. If both SUMs are nonnegative, the inner value stays within -100 to 100.
		var BA1 = MA((MA((100 * (((SUM(Mup1, 5) - SUM(Mdn1, 5)) / (SUM(Mup1, 5) + SUM(Mdn1, 5))))), 2)), 2);
		BA1.Name = "BA";

		// Same construction with window 10. BC1 to BL1 repeat it with windows 15 to 60 in steps of
		// 5. The letter suffix A to L ties each one to its Signal, Con, state, band, Total and MS
		// series further down.
		var BB1 = MA((MA((100 * (((SUM(Mup1, 10) - SUM(Mdn1, 10)) / (SUM(Mup1, 10) + SUM(Mdn1, 10))))), 2)), 2);
		BB1.Name = "BB";

		var BC1 = MA((MA((100 * (((SUM(Mup1, 15) - SUM(Mdn1, 15)) / (SUM(Mup1, 15) + SUM(Mdn1, 15))))), 2)), 2);
		BC1.Name = "BC";

		var BD1 = MA((MA((100 * (((SUM(Mup1, 20) - SUM(Mdn1, 20)) / (SUM(Mup1, 20) + SUM(Mdn1, 20))))), 2)), 2);
		BD1.Name = "BD";

		var BE1 = MA((MA((100 * (((SUM(Mup1, 25) - SUM(Mdn1, 25)) / (SUM(Mup1, 25) + SUM(Mdn1, 25))))), 2)), 2);
		BE1.Name = "BE";

		var BF1 = MA((MA((100 * (((SUM(Mup1, 30) - SUM(Mdn1, 30)) / (SUM(Mup1, 30) + SUM(Mdn1, 30))))), 2)), 2);
		BF1.Name = "BF";

		var BG1 = MA((MA((100 * (((SUM(Mup1, 35) - SUM(Mdn1, 35)) / (SUM(Mup1, 35) + SUM(Mdn1, 35))))), 2)), 2);
		BG1.Name = "BG";

		var BH1 = MA((MA((100 * (((SUM(Mup1, 40) - SUM(Mdn1, 40)) / (SUM(Mup1, 40) + SUM(Mdn1, 40))))), 2)), 2);
		BH1.Name = "BH";

		var BI1 = MA((MA((100 * (((SUM(Mup1, 45) - SUM(Mdn1, 45)) / (SUM(Mup1, 45) + SUM(Mdn1, 45))))), 2)), 2);
		BI1.Name = "BI";

		var BJ1 = MA((MA((100 * (((SUM(Mup1, 50) - SUM(Mdn1, 50)) / (SUM(Mup1, 50) + SUM(Mdn1, 50))))), 2)), 2);
		BJ1.Name = "BJ";

		var BK1 = MA((MA((100 * (((SUM(Mup1, 55) - SUM(Mdn1, 55)) / (SUM(Mup1, 55) + SUM(Mdn1, 55))))), 2)), 2);
		BK1.Name = "BK";

		// Longest window of the twelve. Adding another window would also need its own Signal, Con,
		// state, band, Total and MS lines and an entry in the returned array.
		var BL1 = MA((MA((100 * (((SUM(Mup1, 60) - SUM(Mdn1, 60)) / (SUM(Mup1, 60) + SUM(Mdn1, 60))))), 2)), 2);
		BL1.Name = "BL";

		// Each signal is MA of its B series with 5. It is the reference that codes 4 and -4 of the
		// matching MS series test against. All twelve receive the same "ColorBlue" attribute
		// string.
		var SignalA = MA(BA1, 5);
		SignalA.Name = "SignalA";
		SignalA.SetAttrs("ColorBlue");

		var SignalB = MA(BB1, 5);
		SignalB.Name = "SignalB";
		SignalB.SetAttrs("ColorBlue");

		var SignalC = MA(BC1, 5);
		SignalC.Name = "SignalC";
		SignalC.SetAttrs("ColorBlue");

		var SignalD = MA(BD1, 5);
		SignalD.Name = "SignalD";
		SignalD.SetAttrs("ColorBlue");

		var SignalE = MA(BE1, 5);
		SignalE.Name = "SignalE";
		SignalE.SetAttrs("ColorBlue");

		var SignalF = MA(BF1, 5);
		SignalF.Name = "SignalF";
		SignalF.SetAttrs("ColorBlue");

		var SignalG = MA(BG1, 5);
		SignalG.Name = "SignalG";
		SignalG.SetAttrs("ColorBlue");

		var SignalH = MA(BH1, 5);
		SignalH.Name = "SignalH";
		SignalH.SetAttrs("ColorBlue");

		var SignalI = MA(BI1, 5);
		SignalI.Name = "SignalI";
		SignalI.SetAttrs("ColorBlue");

		var SignalJ = MA(BJ1, 5);
		SignalJ.Name = "SignalJ";
		SignalJ.SetAttrs("ColorBlue");

		var SignalK = MA(BK1, 5);
		SignalK.Name = "SignalK";
		SignalK.SetAttrs("ColorBlue");

		var SignalL = MA(BL1, 5);
		SignalL.Name = "SignalL";
		SignalL.SetAttrs("ColorBlue");

		// Con1 and Con2 split each bar by sign, with zero counted in Con1. Con3 and Con4 compare
		// with the previous bar, and an unchanged value falls in neither. Together they leave at
		// most one sign-and-direction pair true on a bar.
		var Con1A = BA1 >= 0;
		Con1A.Name = "Con1A";

		var Con2A = BA1 < 0;
		Con2A.Name = "Con2A";

		var Con3A = BA1 > REF((BA1 ), 1);
		Con3A.Name = "Con3A";

		var Con4A = BA1 < REF((BA1 ), 1);
		Con4A.Name = "Con4A";

		// The same four tests repeat for BB1 through BL1 with only the suffix changed, and each is
		// compared with its own previous value, not with BA1.
		var Con1B = BB1 >= 0;
		Con1B.Name = "Con1B";

		var Con2B = BB1 < 0;
		Con2B.Name = "Con2B";

		var Con3B = BB1 > REF((BB1 ), 1);
		Con3B.Name = "Con3B";

		var Con4B = BB1 < REF((BB1 ), 1);
		Con4B.Name = "Con4B";

		var Con1C = BC1 >= 0;
		Con1C.Name = "Con1C";

		var Con2C = BC1 < 0;
		Con2C.Name = "Con2C";

		var Con3C = BC1 > REF((BC1 ), 1);
		Con3C.Name = "Con3C";

		var Con4C = BC1 < REF((BC1 ), 1);
		Con4C.Name = "Con4C";

		var Con1D = BD1 >= 0;
		Con1D.Name = "Con1D";

		var Con2D = BD1 < 0;
		Con2D.Name = "Con2D";

		var Con3D = BD1 > REF((BD1 ), 1);
		Con3D.Name = "Con3D";

		var Con4D = BD1 < REF((BD1 ), 1);
		Con4D.Name = "Con4D";

		var Con1E = BE1 >= 0;
		Con1E.Name = "Con1E";

		var Con2E = BE1 < 0;
		Con2E.Name = "Con2E";

		var Con3E = BE1 > REF((BE1 ), 1);
		Con3E.Name = "Con3E";

		var Con4E = BE1 < REF((BE1 ), 1);
		Con4E.Name = "Con4E";

		var Con1F = BF1 >= 0;
		Con1F.Name = "Con1F";

		var Con2F = BF1 < 0;
		Con2F.Name = "Con2F";

		var Con3F = BF1 > REF((BF1 ), 1);
		Con3F.Name = "Con3F";

		var Con4F = BF1 < REF((BF1 ), 1);
		Con4F.Name = "Con4F";

		var Con1G = BG1 >= 0;
		Con1G.Name = "Con1G";

		var Con2G = BG1 < 0;
		Con2G.Name = "Con2G";

		var Con3G = BG1 > REF((BG1 ), 1);
		Con3G.Name = "Con3G";

		var Con4G = BG1 < REF((BG1 ), 1);
		Con4G.Name = "Con4G";

		var Con1H = BH1 >= 0;
		Con1H.Name = "Con1H";

		var Con2H = BH1 < 0;
		Con2H.Name = "Con2H";

		var Con3H = BH1 > REF((BH1 ), 1);
		Con3H.Name = "Con3H";

		var Con4H = BH1 < REF((BH1 ), 1);
		Con4H.Name = "Con4H";

		var Con1I = BI1 >= 0;
		Con1I.Name = "Con1I";

		var Con2I = BI1 < 0;
		Con2I.Name = "Con2I";

		var Con3I = BI1 > REF((BI1 ), 1);
		Con3I.Name = "Con3I";

		var Con4I = BI1 < REF((BI1 ), 1);
		Con4I.Name = "Con4I";

		var Con1J = BJ1 >= 0;
		Con1J.Name = "Con1J";

		var Con2J = BJ1 < 0;
		Con2J.Name = "Con2J";

		var Con3J = BJ1 > REF((BJ1 ), 1);
		Con3J.Name = "Con3J";

		var Con4J = BJ1 < REF((BJ1 ), 1);
		Con4J.Name = "Con4J";

		var Con1K = BK1 >= 0;
		Con1K.Name = "Con1K";

		var Con2K = BK1 < 0;
		Con2K.Name = "Con2K";

		var Con3K = BK1 > REF((BK1 ), 1);
		Con3K.Name = "Con3K";

		var Con4K = BK1 < REF((BK1 ), 1);
		Con4K.Name = "Con4K";

		var Con1L = BL1 >= 0;
		Con1L.Name = "Con1L";

		var Con2L = BL1 < 0;
		Con2L.Name = "Con2L";

		var Con3L = BL1 > REF((BL1 ), 1);
		Con3L.Name = "Con3L";

		var Con4L = BL1 < REF((BL1 ), 1);
		Con4L.Name = "Con4L";

		// State values are 2 for non-negative and rising, 1 for non-negative and falling, -2 for
		// negative and falling, and -1 for negative and rising. Because the Con tests exclude each
		// other, at most one of the four is nonzero on a bar.
		var BullRiseA = IF((Con1A & Con3A), 2, 0);
		BullRiseA.Name = "BullRiseA";
		BullRiseA.SetAttrs("ColorLime");

		var BullFallA = IF((Con1A & Con4A), 1, 0);
		BullFallA.Name = "BullFallA";
		BullFallA.SetAttrs("ColorGreen");

		// BearFall and BearRise only ever hold -2 or -1 when set, never a positive value. For that
		// reason the MS chains rebuild them as 0/1 flags before testing a cross above 0.5.
		var BearFallA = IF((Con2A & Con4A), -2, 0);
		BearFallA.Name = "BearFallA";
		BearFallA.SetAttrs("ColorDarkRed");

		var BearRiseA = IF((Con2A & Con3A), -1, 0);
		BearRiseA.Name = "BearRiseA";
		BearRiseA.SetAttrs("ColorRed");

		// Blocks B through L repeat the A assignments, values and attribute strings, differing
		// only in suffix.
		var BullRiseB = IF((Con1B & Con3B), 2, 0);
		BullRiseB.Name = "BullRiseB";
		BullRiseB.SetAttrs("ColorLime");

		var BullFallB = IF((Con1B & Con4B), 1, 0);
		BullFallB.Name = "BullFallB";
		BullFallB.SetAttrs("ColorGreen");

		var BearFallB = IF((Con2B & Con4B), -2, 0);
		BearFallB.Name = "BearFallB";
		BearFallB.SetAttrs("ColorDarkRed");

		var BearRiseB = IF((Con2B & Con3B), -1, 0);
		BearRiseB.Name = "BearRiseB";
		BearRiseB.SetAttrs("ColorRed");

		var BullRiseC = IF((Con1C & Con3C), 2, 0);
		BullRiseC.Name = "BullRiseC";
		BullRiseC.SetAttrs("ColorLime");

		var BullFallC = IF((Con1C & Con4C), 1, 0);
		BullFallC.Name = "BullFallC";
		BullFallC.SetAttrs("ColorGreen");

		var BearFallC = IF((Con2C & Con4C), -2, 0);
		BearFallC.Name = "BearFallC";
		BearFallC.SetAttrs("ColorDarkRed");

		var BearRiseC = IF((Con2C & Con3C), -1, 0);
		BearRiseC.Name = "BearRiseC";
		BearRiseC.SetAttrs("ColorRed");

		var BullRiseD = IF((Con1D & Con3D), 2, 0);
		BullRiseD.Name = "BullRiseD";
		BullRiseD.SetAttrs("ColorLime");

		var BullFallD = IF((Con1D & Con4D), 1, 0);
		BullFallD.Name = "BullFallD";
		BullFallD.SetAttrs("ColorGreen");

		var BearFallD = IF((Con2D & Con4D), -2, 0);
		BearFallD.Name = "BearFallD";
		BearFallD.SetAttrs("ColorDarkRed");

		var BearRiseD = IF((Con2D & Con3D), -1, 0);
		BearRiseD.Name = "BearRiseD";
		BearRiseD.SetAttrs("ColorRed");

		var BullRiseE = IF((Con1E & Con3E), 2, 0);
		BullRiseE.Name = "BullRiseE";
		BullRiseE.SetAttrs("ColorLime");

		var BullFallE = IF((Con1E & Con4E), 1, 0);
		BullFallE.Name = "BullFallE";
		BullFallE.SetAttrs("ColorGreen");

		var BearFallE = IF((Con2E & Con4E), -2, 0);
		BearFallE.Name = "BearFallE";
		BearFallE.SetAttrs("ColorDarkRed");

		var BearRiseE = IF((Con2E & Con3E), -1, 0);
		BearRiseE.Name = "BearRiseE";
		BearRiseE.SetAttrs("ColorRed");

		var BullRiseF = IF((Con1F & Con3F), 2, 0);
		BullRiseF.Name = "BullRiseF";
		BullRiseF.SetAttrs("ColorLime");

		var BullFallF = IF((Con1F & Con4F), 1, 0);
		BullFallF.Name = "BullFallF";
		BullFallF.SetAttrs("ColorGreen");

		var BearFallF = IF((Con2F & Con4F), -2, 0);
		BearFallF.Name = "BearFallF";
		BearFallF.SetAttrs("ColorDarkRed");

		var BearRiseF = IF((Con2F & Con3F), -1, 0);
		BearRiseF.Name = "BearRiseF";
		BearRiseF.SetAttrs("ColorRed");

		var BullRiseG = IF((Con1G & Con3G), 2, 0);
		BullRiseG.Name = "BullRiseG";
		BullRiseG.SetAttrs("ColorLime");

		var BullFallG = IF((Con1G & Con4G), 1, 0);
		BullFallG.Name = "BullFallG";
		BullFallG.SetAttrs("ColorGreen");

		var BearFallG = IF((Con2G & Con4G), -2, 0);
		BearFallG.Name = "BearFallG";
		BearFallG.SetAttrs("ColorDarkRed");

		var BearRiseG = IF((Con2G & Con3G), -1, 0);
		BearRiseG.Name = "BearRiseG";
		BearRiseG.SetAttrs("ColorRed");

		var BullRiseH = IF((Con1H & Con3H), 2, 0);
		BullRiseH.Name = "BullRiseH";
		BullRiseH.SetAttrs("ColorLime");

		var BullFallH = IF((Con1H & Con4H), 1, 0);
		BullFallH.Name = "BullFallH";
		BullFallH.SetAttrs("ColorGreen");

		var BearFallH = IF((Con2H & Con4H), -2, 0);
		BearFallH.Name = "BearFallH";
		BearFallH.SetAttrs("ColorDarkRed");

		var BearRiseH = IF((Con2H & Con3H), -1, 0);
		BearRiseH.Name = "BearRiseH";
		BearRiseH.SetAttrs("ColorRed");

		var BullRiseI = IF((Con1I & Con3I), 2, 0);
		BullRiseI.Name = "BullRiseI";
		BullRiseI.SetAttrs("ColorLime");

		var BullFallI = IF((Con1I & Con4I), 1, 0);
		BullFallI.Name = "BullFallI";
		BullFallI.SetAttrs("ColorGreen");

		var BearFallI = IF((Con2I & Con4I), -2, 0);
		BearFallI.Name = "BearFallI";
		BearFallI.SetAttrs("ColorDarkRed");

		var BearRiseI = IF((Con2I & Con3I), -1, 0);
		BearRiseI.Name = "BearRiseI";
		BearRiseI.SetAttrs("ColorRed");

		var BullRiseJ = IF((Con1J & Con3J), 2, 0);
		BullRiseJ.Name = "BullRiseJ";
		BullRiseJ.SetAttrs("ColorLime");

		var BullFallJ = IF((Con1J & Con4J), 1, 0);
		BullFallJ.Name = "BullFallJ";
		BullFallJ.SetAttrs("ColorGreen");

		var BearFallJ = IF((Con2J & Con4J), -2, 0);
		BearFallJ.Name = "BearFallJ";
		BearFallJ.SetAttrs("ColorDarkRed");

		var BearRiseJ = IF((Con2J & Con3J), -1, 0);
		BearRiseJ.Name = "BearRiseJ";
		BearRiseJ.SetAttrs("ColorRed");

		var BullRiseK = IF((Con1K & Con3K), 2, 0);
		BullRiseK.Name = "BullRiseK";
		BullRiseK.SetAttrs("ColorLime");

		var BullFallK = IF((Con1K & Con4K), 1, 0);
		BullFallK.Name = "BullFallK";
		BullFallK.SetAttrs("ColorGreen");

		var BearFallK = IF((Con2K & Con4K), -2, 0);
		BearFallK.Name = "BearFallK";
		BearFallK.SetAttrs("ColorDarkRed");

		var BearRiseK = IF((Con2K & Con3K), -1, 0);
		BearRiseK.Name = "BearRiseK";
		BearRiseK.SetAttrs("ColorRed");

		var BullRiseL = IF((Con1L & Con3L), 2, 0);
		BullRiseL.Name = "BullRiseL";
		BullRiseL.SetAttrs("ColorLime");

		var BullFallL = IF((Con1L & Con4L), 1, 0);
		BullFallL.Name = "BullFallL";
		BullFallL.SetAttrs("ColorGreen");

		var BearFallL = IF((Con2L & Con4L), -2, 0);
		BearFallL.Name = "BearFallL";
		BearFallL.SetAttrs("ColorDarkRed");

		var BearRiseL = IF((Con2L & Con3L), -1, 0);
		BearRiseL.Name = "BearRiseL";
		BearRiseL.SetAttrs("ColorRed");

		// Constant series at 50, 0 and -50, made by casting numbers to FormulaData. The MS chains
		// test the same levels with their own literals, so changing these three constants does not
		// move any crossing code.
		var Fifty = (JalveVel.Edge.Scripting.FormulaData)(50);
		Fifty.Name = "Fifty";
		Fifty.SetAttrs("ColorBlack");

		var ZeroLine = (JalveVel.Edge.Scripting.FormulaData)(0);
		ZeroLine.Name = "ZeroLine";
		ZeroLine.SetAttrs("ColorBlack");

		var NFifty = (JalveVel.Edge.Scripting.FormulaData)(-50);
		NFifty.Name = "NFifty";
		NFifty.SetAttrs("ColorBlack");

		// Upper and lower bands around MA of BA1 with 34, offset by 1.3185 times STD of BA1 with
		// 34. Each pair below repeats the literal multiplier and window, so changing one pair
		// leaves the others as they were.
		var UZA = (MA((BA1 ), 34) + (1.3185 * STD((BA1 ), 34)));
		UZA.Name = "UZA";
		UZA.SetAttrs("Width2,ColorViolet");

		var LZA = (MA((BA1 ), 34) - (1.3185 * STD((BA1 ), 34)));
		LZA.Name = "LZA";
		LZA.SetAttrs("Width2,ColorViolet");

		// Bands for BB1 through BL1, built the same way from their own B series. Each MS chain
		// uses only the pair with its own suffix.
		var UZB = (MA((BB1 ), 34) + (1.3185 * STD((BB1 ), 34)));
		UZB.Name = "UZB";
		UZB.SetAttrs("Width2,ColorViolet");

		var LZB = (MA((BB1 ), 34) - (1.3185 * STD((BB1 ), 34)));
		LZB.Name = "LZB";
		LZB.SetAttrs("Width2,ColorViolet");

		var UZC = (MA((BC1 ), 34) + (1.3185 * STD((BC1 ), 34)));
		UZC.Name = "UZC";
		UZC.SetAttrs("Width2,ColorViolet");

		var LZC = (MA((BC1 ), 34) - (1.3185 * STD((BC1 ), 34)));
		LZC.Name = "LZC";
		LZC.SetAttrs("Width2,ColorViolet");

		var UZD = (MA((BD1 ), 34) + (1.3185 * STD((BD1 ), 34)));
		UZD.Name = "UZD";
		UZD.SetAttrs("Width2,ColorViolet");

		var LZD = (MA((BD1 ), 34) - (1.3185 * STD((BD1 ), 34)));
		LZD.Name = "LZD";
		LZD.SetAttrs("Width2,ColorViolet");

		var UZE = (MA((BE1 ), 34) + (1.3185 * STD((BE1 ), 34)));
		UZE.Name = "UZE";
		UZE.SetAttrs("Width2,ColorViolet");

		var LZE = (MA((BE1 ), 34) - (1.3185 * STD((BE1 ), 34)));
		LZE.Name = "LZE";
		LZE.SetAttrs("Width2,ColorViolet");

		var UZF = (MA((BF1 ), 34) + (1.3185 * STD((BF1 ), 34)));
		UZF.Name = "UZF";
		UZF.SetAttrs("Width2,ColorViolet");

		var LZF = (MA((BF1 ), 34) - (1.3185 * STD((BF1 ), 34)));
		LZF.Name = "LZF";
		LZF.SetAttrs("Width2,ColorViolet");

		var UZG = (MA((BG1 ), 34) + (1.3185 * STD((BG1 ), 34)));
		UZG.Name = "UZG";
		UZG.SetAttrs("Width2,ColorViolet");

		var LZG = (MA((BG1 ), 34) - (1.3185 * STD((BG1 ), 34)));
		LZG.Name = "LZG";
		LZG.SetAttrs("Width2,ColorViolet");

		var UZH = (MA((BH1 ), 34) + (1.3185 * STD((BH1 ), 34)));
		UZH.Name = "UZH";
		UZH.SetAttrs("Width2,ColorViolet");

		var LZH = (MA((BH1 ), 34) - (1.3185 * STD((BH1 ), 34)));
		LZH.Name = "LZH";
		LZH.SetAttrs("Width2,ColorViolet");

		var UZI = (MA((BI1 ), 34) + (1.3185 * STD((BI1 ), 34)));
		UZI.Name = "UZI";
		UZI.SetAttrs("Width2,ColorViolet");

		var LZI = (MA((BI1 ), 34) - (1.3185 * STD((BI1 ), 34)));
		LZI.Name = "LZI";
		LZI.SetAttrs("Width2,ColorViolet");

		var UZJ = (MA((BJ1 ), 34) + (1.3185 * STD((BJ1 ), 34)));
		UZJ.Name = "UZJ";
		UZJ.SetAttrs("Width2,ColorViolet");

		var LZJ = (MA((BJ1 ), 34) - (1.3185 * STD((BJ1 ), 34)));
		LZJ.Name = "LZJ";
		LZJ.SetAttrs("Width2,ColorViolet");

		var UZK = (MA((BK1 ), 34) + (1.3185 * STD((BK1 ), 34)));
		UZK.Name = "UZK";
		UZK.SetAttrs("Width2,ColorViolet");

		var LZK = (MA((BK1 ), 34) - (1.3185 * STD((BK1 ), 34)));
		LZK.Name = "LZK";
		LZK.SetAttrs("Width2,ColorViolet");

		var UZL = (MA((BL1 ), 34) + (1.3185 * STD((BL1 ), 34)));
		UZL.Name = "UZL";
		UZL.SetAttrs("Width2,ColorViolet");

		var LZL = (MA((BL1 ), 34) - (1.3185 * STD((BL1 ), 34)));
		LZL.Name = "LZL";
		LZL.SetAttrs("Width2,ColorViolet");

		// Since at most one term is nonzero, each Total is one of 2, 1, 0, -1 or -2. For example,
		// BA1 going from 5 to 7 gives 2, and from -3 to -4 gives -2. The value is 0 when the B
		// value equals the previous one.
		var TotalA = (BearFallA + BearRiseA + BullRiseA + BullFallA);
		TotalA.Name = "TotalA";

		var TotalB = (BearFallB + BearRiseB + BullRiseB + BullFallB);
		TotalB.Name = "TotalB";

		var TotalC = (BearFallC + BearRiseC + BullRiseC + BullFallC);
		TotalC.Name = "TotalC";

		var TotalD = (BearFallD + BearRiseD + BullRiseD + BullFallD);
		TotalD.Name = "TotalD";

		var TotalE = (BearFallE + BearRiseE + BullRiseE + BullFallE);
		TotalE.Name = "TotalE";

		var TotalF = (BearFallF + BearRiseF + BullRiseF + BullFallF);
		TotalF.Name = "TotalF";

		var TotalG = (BearFallG + BearRiseG + BullRiseG + BullFallG);
		TotalG.Name = "TotalG";

		var TotalH = (BearFallH + BearRiseH + BullRiseH + BullFallH);
		TotalH.Name = "TotalH";

		var TotalI = (BearFallI + BearRiseI + BullRiseI + BullFallI);
		TotalI.Name = "TotalI";

		var TotalJ = (BearFallJ + BearRiseJ + BullRiseJ + BullFallJ);
		TotalJ.Name = "TotalJ";

		var TotalK = (BearFallK + BearRiseK + BullRiseK + BullFallK);
		TotalK.Name = "TotalK";

		var TotalL = (BearFallL + BearRiseL + BullRiseL + BullFallL);
		TotalL.Name = "TotalL";

		// Totals one and two bars back, exported beside the current Total so the last three states
		// can be read together. In every pair and in the returned array, R2 comes before R1.
		var R2TotalA = REF((TotalA ), 2);
		R2TotalA.Name = "R2TotalA";

		var R1TotalA = REF((TotalA ), 1);
		R1TotalA.Name = "R1TotalA";

		var R2TotalB = REF((TotalB ), 2);
		R2TotalB.Name = "R2TotalB";

		var R1TotalB = REF((TotalB ), 1);
		R1TotalB.Name = "R1TotalB";

		var R2TotalC = REF((TotalC ), 2);
		R2TotalC.Name = "R2TotalC";

		var R1TotalC = REF((TotalC ), 1);
		R1TotalC.Name = "R1TotalC";

		var R2TotalD = REF((TotalD ), 2);
		R2TotalD.Name = "R2TotalD";

		var R1TotalD = REF((TotalD ), 1);
		R1TotalD.Name = "R1TotalD";

		var R2TotalE = REF((TotalE ), 2);
		R2TotalE.Name = "R2TotalE";

		var R1TotalE = REF((TotalE ), 1);
		R1TotalE.Name = "R1TotalE";

		var R2TotalF = REF((TotalF ), 2);
		R2TotalF.Name = "R2TotalF";

		var R1TotalF = REF((TotalF ), 1);
		R1TotalF.Name = "R1TotalF";

		var R2TotalG = REF((TotalG ), 2);
		R2TotalG.Name = "R2TotalG";

		var R1TotalG = REF((TotalG ), 1);
		R1TotalG.Name = "R1TotalG";

		var R2TotalH = REF((TotalH ), 2);
		R2TotalH.Name = "R2TotalH";

		var R1TotalH = REF((TotalH ), 1);
		R1TotalH.Name = "R1TotalH";

		var R2TotalI = REF((TotalI ), 2);
		R2TotalI.Name = "R2TotalI";

		var R1TotalI = REF((TotalI ), 1);
		R1TotalI.Name = "R1TotalI";

		var R2TotalJ = REF((TotalJ ), 2);
		R2TotalJ.Name = "R2TotalJ";

		var R1TotalJ = REF((TotalJ ), 1);
		R1TotalJ.Name = "R1TotalJ";

		var R2TotalK = REF((TotalK ), 2);
		R2TotalK.Name = "R2TotalK";

		var R1TotalK = REF((TotalK ), 1);
		R1TotalK.Name = "R1TotalK";

		var R2TotalL = REF((TotalL ), 2);
		R2TotalL.Name = "R2TotalL";

		var R1TotalL = REF((TotalL ), 1);
		R1TotalL.Name = "R1TotalL";

		// One code per bar, taken from the first true test in this order. Up-crosses of -50, 0,
		// 50, SignalA, LZA and UZA give 1 to 6, and down-crosses of the same give -1 to -6.
		// Negative-rising, positive-rising, positive-falling and negative-falling states switching
		// on give 7, 8, -7 and -8. If nothing matches, the code is 0. A bar where BA1 crosses both
		// 0 and SignalA reports 2, so reordering the chain changes which event wins.
		var MSA = (IF((CROSSABOVE(BA1 , (-50))), 1, (IF((CROSSABOVE(BA1 , 0)), 2, (IF((CROSSABOVE(BA1 , 50)), 3, (IF((CROSSABOVE(BA1 , SignalA)), 4, (IF((CROSSABOVE(BA1 , LZA)), 5, (IF((CROSSABOVE(BA1 , UZA)), 6, (IF((CROSSBELOW(BA1 , (-50))), -1, (IF((CROSSBELOW(BA1 , 0)), -2, (IF((CROSSBELOW(BA1 , 50)), -3, (IF((CROSSBELOW(BA1 , SignalA)), -4, (IF((CROSSBELOW(BA1 , LZA)), -5, (IF((CROSSBELOW(BA1 , UZA)), -6, (IF((CROSSABOVE(IF((Con2A & Con3A), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseA , 0.5)), 8, (IF((CROSSABOVE(BullFallA , 0.5)), -7, (IF((CROSSABOVE(IF((Con2A & Con4A), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSA.Name = "MSA";

		// Same chain for BB1 with its own signal, band and state flags. MSC through MSL follow
		// with only the suffix changed.
		var MSB = (IF((CROSSABOVE(BB1 , (-50))), 1, (IF((CROSSABOVE(BB1 , 0)), 2, (IF((CROSSABOVE(BB1 , 50)), 3, (IF((CROSSABOVE(BB1 , SignalB)), 4, (IF((CROSSABOVE(BB1 , LZB)), 5, (IF((CROSSABOVE(BB1 , UZB)), 6, (IF((CROSSBELOW(BB1 , (-50))), -1, (IF((CROSSBELOW(BB1 , 0)), -2, (IF((CROSSBELOW(BB1 , 50)), -3, (IF((CROSSBELOW(BB1 , SignalB)), -4, (IF((CROSSBELOW(BB1 , LZB)), -5, (IF((CROSSBELOW(BB1 , UZB)), -6, (IF((CROSSABOVE(IF((Con2B & Con3B), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseB , 0.5)), 8, (IF((CROSSABOVE(BullFallB , 0.5)), -7, (IF((CROSSABOVE(IF((Con2B & Con4B), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSB.Name = "MSB";

		var MSC = (IF((CROSSABOVE(BC1 , (-50))), 1, (IF((CROSSABOVE(BC1 , 0)), 2, (IF((CROSSABOVE(BC1 , 50)), 3, (IF((CROSSABOVE(BC1 , SignalC)), 4, (IF((CROSSABOVE(BC1 , LZC)), 5, (IF((CROSSABOVE(BC1 , UZC)), 6, (IF((CROSSBELOW(BC1 , (-50))), -1, (IF((CROSSBELOW(BC1 , 0)), -2, (IF((CROSSBELOW(BC1 , 50)), -3, (IF((CROSSBELOW(BC1 , SignalC)), -4, (IF((CROSSBELOW(BC1 , LZC)), -5, (IF((CROSSBELOW(BC1 , UZC)), -6, (IF((CROSSABOVE(IF((Con2C & Con3C), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseC , 0.5)), 8, (IF((CROSSABOVE(BullFallC , 0.5)), -7, (IF((CROSSABOVE(IF((Con2C & Con4C), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSC.Name = "MSC";

		var MSD = (IF((CROSSABOVE(BD1 , (-50))), 1, (IF((CROSSABOVE(BD1 , 0)), 2, (IF((CROSSABOVE(BD1 , 50)), 3, (IF((CROSSABOVE(BD1 , SignalD)), 4, (IF((CROSSABOVE(BD1 , LZD)), 5, (IF((CROSSABOVE(BD1 , UZD)), 6, (IF((CROSSBELOW(BD1 , (-50))), -1, (IF((CROSSBELOW(BD1 , 0)), -2, (IF((CROSSBELOW(BD1 , 50)), -3, (IF((CROSSBELOW(BD1 , SignalD)), -4, (IF((CROSSBELOW(BD1 , LZD)), -5, (IF((CROSSBELOW(BD1 , UZD)), -6, (IF((CROSSABOVE(IF((Con2D & Con3D), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseD , 0.5)), 8, (IF((CROSSABOVE(BullFallD , 0.5)), -7, (IF((CROSSABOVE(IF((Con2D & Con4D), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSD.Name = "MSD";

		var MSE = (IF((CROSSABOVE(BE1 , (-50))), 1, (IF((CROSSABOVE(BE1 , 0)), 2, (IF((CROSSABOVE(BE1 , 50)), 3, (IF((CROSSABOVE(BE1 , SignalE)), 4, (IF((CROSSABOVE(BE1 , LZE)), 5, (IF((CROSSABOVE(BE1 , UZE)), 6, (IF((CROSSBELOW(BE1 , (-50))), -1, (IF((CROSSBELOW(BE1 , 0)), -2, (IF((CROSSBELOW(BE1 , 50)), -3, (IF((CROSSBELOW(BE1 , SignalE)), -4, (IF((CROSSBELOW(BE1 , LZE)), -5, (IF((CROSSBELOW(BE1 , UZE)), -6, (IF((CROSSABOVE(IF((Con2E & Con3E), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseE , 0.5)), 8, (IF((CROSSABOVE(BullFallE , 0.5)), -7, (IF((CROSSABOVE(IF((Con2E & Con4E), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSE.Name = "MSE";

		var MSF = (IF((CROSSABOVE(BF1 , (-50))), 1, (IF((CROSSABOVE(BF1 , 0)), 2, (IF((CROSSABOVE(BF1 , 50)), 3, (IF((CROSSABOVE(BF1 , SignalF)), 4, (IF((CROSSABOVE(BF1 , LZF)), 5, (IF((CROSSABOVE(BF1 , UZF)), 6, (IF((CROSSBELOW(BF1 , (-50))), -1, (IF((CROSSBELOW(BF1 , 0)), -2, (IF((CROSSBELOW(BF1 , 50)), -3, (IF((CROSSBELOW(BF1 , SignalF)), -4, (IF((CROSSBELOW(BF1 , LZF)), -5, (IF((CROSSBELOW(BF1 , UZF)), -6, (IF((CROSSABOVE(IF((Con2F & Con3F), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseF , 0.5)), 8, (IF((CROSSABOVE(BullFallF , 0.5)), -7, (IF((CROSSABOVE(IF((Con2F & Con4F), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSF.Name = "MSF";

		var MSG = (IF((CROSSABOVE(BG1 , (-50))), 1, (IF((CROSSABOVE(BG1 , 0)), 2, (IF((CROSSABOVE(BG1 , 50)), 3, (IF((CROSSABOVE(BG1 , SignalG)), 4, (IF((CROSSABOVE(BG1 , LZG)), 5, (IF((CROSSABOVE(BG1 , UZG)), 6, (IF((CROSSBELOW(BG1 , (-50))), -1, (IF((CROSSBELOW(BG1 , 0)), -2, (IF((CROSSBELOW(BG1 , 50)), -3, (IF((CROSSBELOW(BG1 , SignalG)), -4, (IF((CROSSBELOW(BG1 , LZG)), -5, (IF((CROSSBELOW(BG1 , UZG)), -6, (IF((CROSSABOVE(IF((Con2G & Con3G), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseG , 0.5)), 8, (IF((CROSSABOVE(BullFallG , 0.5)), -7, (IF((CROSSABOVE(IF((Con2G & Con4G), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSG.Name = "MSG";

		var MSH = (IF((CROSSABOVE(BH1 , (-50))), 1, (IF((CROSSABOVE(BH1 , 0)), 2, (IF((CROSSABOVE(BH1 , 50)), 3, (IF((CROSSABOVE(BH1 , SignalH)), 4, (IF((CROSSABOVE(BH1 , LZH)), 5, (IF((CROSSABOVE(BH1 , UZH)), 6, (IF((CROSSBELOW(BH1 , (-50))), -1, (IF((CROSSBELOW(BH1 , 0)), -2, (IF((CROSSBELOW(BH1 , 50)), -3, (IF((CROSSBELOW(BH1 , SignalH)), -4, (IF((CROSSBELOW(BH1 , LZH)), -5, (IF((CROSSBELOW(BH1 , UZH)), -6, (IF((CROSSABOVE(IF((Con2H & Con3H), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseH , 0.5)), 8, (IF((CROSSABOVE(BullFallH , 0.5)), -7, (IF((CROSSABOVE(IF((Con2H & Con4H), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSH.Name = "MSH";

		var MSI = (IF((CROSSABOVE(BI1 , (-50))), 1, (IF((CROSSABOVE(BI1 , 0)), 2, (IF((CROSSABOVE(BI1 , 50)), 3, (IF((CROSSABOVE(BI1 , SignalI)), 4, (IF((CROSSABOVE(BI1 , LZI)), 5, (IF((CROSSABOVE(BI1 , UZI)), 6, (IF((CROSSBELOW(BI1 , (-50))), -1, (IF((CROSSBELOW(BI1 , 0)), -2, (IF((CROSSBELOW(BI1 , 50)), -3, (IF((CROSSBELOW(BI1 , SignalI)), -4, (IF((CROSSBELOW(BI1 , LZI)), -5, (IF((CROSSBELOW(BI1 , UZI)), -6, (IF((CROSSABOVE(IF((Con2I & Con3I), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseI , 0.5)), 8, (IF((CROSSABOVE(BullFallI , 0.5)), -7, (IF((CROSSABOVE(IF((Con2I & Con4I), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSI.Name = "MSI";

		var MSJ = (IF((CROSSABOVE(BJ1 , (-50))), 1, (IF((CROSSABOVE(BJ1 , 0)), 2, (IF((CROSSABOVE(BJ1 , 50)), 3, (IF((CROSSABOVE(BJ1 , SignalJ)), 4, (IF((CROSSABOVE(BJ1 , LZJ)), 5, (IF((CROSSABOVE(BJ1 , UZJ)), 6, (IF((CROSSBELOW(BJ1 , (-50))), -1, (IF((CROSSBELOW(BJ1 , 0)), -2, (IF((CROSSBELOW(BJ1 , 50)), -3, (IF((CROSSBELOW(BJ1 , SignalJ)), -4, (IF((CROSSBELOW(BJ1 , LZJ)), -5, (IF((CROSSBELOW(BJ1 , UZJ)), -6, (IF((CROSSABOVE(IF((Con2J & Con3J), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseJ , 0.5)), 8, (IF((CROSSABOVE(BullFallJ , 0.5)), -7, (IF((CROSSABOVE(IF((Con2J & Con4J), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSJ.Name = "MSJ";

		var MSK = (IF((CROSSABOVE(BK1 , (-50))), 1, (IF((CROSSABOVE(BK1 , 0)), 2, (IF((CROSSABOVE(BK1 , 50)), 3, (IF((CROSSABOVE(BK1 , SignalK)), 4, (IF((CROSSABOVE(BK1 , LZK)), 5, (IF((CROSSABOVE(BK1 , UZK)), 6, (IF((CROSSBELOW(BK1 , (-50))), -1, (IF((CROSSBELOW(BK1 , 0)), -2, (IF((CROSSBELOW(BK1 , 50)), -3, (IF((CROSSBELOW(BK1 , SignalK)), -4, (IF((CROSSBELOW(BK1 , LZK)), -5, (IF((CROSSBELOW(BK1 , UZK)), -6, (IF((CROSSABOVE(IF((Con2K & Con3K), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseK , 0.5)), 8, (IF((CROSSABOVE(BullFallK , 0.5)), -7, (IF((CROSSABOVE(IF((Con2K & Con4K), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSK.Name = "MSK";

		var MSL = (IF((CROSSABOVE(BL1 , (-50))), 1, (IF((CROSSABOVE(BL1 , 0)), 2, (IF((CROSSABOVE(BL1 , 50)), 3, (IF((CROSSABOVE(BL1 , SignalL)), 4, (IF((CROSSABOVE(BL1 , LZL)), 5, (IF((CROSSABOVE(BL1 , UZL)), 6, (IF((CROSSBELOW(BL1 , (-50))), -1, (IF((CROSSBELOW(BL1 , 0)), -2, (IF((CROSSBELOW(BL1 , 50)), -3, (IF((CROSSBELOW(BL1 , SignalL)), -4, (IF((CROSSBELOW(BL1 , LZL)), -5, (IF((CROSSBELOW(BL1 , UZL)), -6, (IF((CROSSABOVE(IF((Con2L & Con3L), 1, 0) , 0.5)), 7, (IF((CROSSABOVE(BullRiseL , 0.5)), 8, (IF((CROSSABOVE(BullFallL , 0.5)), -7, (IF((CROSSABOVE(IF((Con2L & Con4L), 1, 0) , 0.5)), -8, (0)))))))))))))))))))))))))))))))));
		MSL.Name = "MSL";

		// Returns 147 series in this fixed order: B series, signals, state flags, constants, band
		// pairs, Totals, previous Totals and MS codes. inc1, dec1, A1, A21, Mup1, Mdn1 and all Con
		// flags are left out and exist only as inputs to the listed series. The second argument is
		// an empty string.
		return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{ BA1, BB1, BC1, BD1, BE1, BF1, BG1, BH1, BI1, BJ1, BK1, BL1, SignalA, SignalB, SignalC, SignalD, SignalE, SignalF, SignalG, SignalH, SignalI, SignalJ, SignalK, SignalL, BullRiseA, BullFallA, BearFallA, BearRiseA, BullRiseB, BullFallB, BearFallB, BearRiseB, BullRiseC, BullFallC, BearFallC, BearRiseC, BullRiseD, BullFallD, BearFallD, BearRiseD, BullRiseE, BullFallE, BearFallE, BearRiseE, BullRiseF, BullFallF, BearFallF, BearRiseF, BullRiseG, BullFallG, BearFallG, BearRiseG, BullRiseH, BullFallH, BearFallH, BearRiseH, BullRiseI, BullFallI, BearFallI, BearRiseI, BullRiseJ, BullFallJ, BearFallJ, BearRiseJ, BullRiseK, BullFallK, BearFallK, BearRiseK, BullRiseL, BullFallL, BearFallL, BearRiseL, Fifty, ZeroLine, NFifty, UZA, LZA, UZB, LZB, UZC, LZC, UZD, LZD, UZE, LZE, UZF, LZF, UZG, LZG, UZH, LZH, UZI, LZI, UZJ, LZJ, UZK, LZK, UZL, LZL, TotalA, TotalB, TotalC, TotalD, TotalE, TotalF, TotalG, TotalH, TotalI, TotalJ, TotalK, TotalL, R2TotalA, R1TotalA, R2TotalB, R1TotalB, R2TotalC, R1TotalC, R2TotalD, R1TotalD, R2TotalE, R1TotalE, R2TotalF, R1TotalF, R2TotalG, R1TotalG, R2TotalH, R1TotalH, R2TotalI, R1TotalI, R2TotalJ, R1TotalJ, R2TotalK, R1TotalK, R2TotalL, R1TotalL, MSA, MSB, MSC, MSD, MSE, MSF, MSG, MSH, MSI, MSJ, MSK, MSL }, "");
	}

	/// <summary>
	/// Returns the literal "TEMPLATE" rather than anything taken from the class name.
	/// </summary>
	public override string LongName => "TEMPLATE";

	/// <summary>
	/// Empty string, matching the empty second argument given to the returned package.
	/// </summary>
	public override string Description => "";
}
}
