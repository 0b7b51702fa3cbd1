/*
 * Builds a chart study from each bar's price and volume. It draws a volatility band around a
 * lagged average, seven stop levels whose side depends on an ordering score, two pivot-average
 * fills, and recoloured candles. Run is the only entry point: it stores the data provider, derives
 * every series in one pass, and returns the plotted ones in a FormulaPackage. The ordering score
 * Total, built from the close and four midline series, decides whether the stop levels sit below
 * recent highs or above recent lows. DALDARA selects one of 23 candle-colouring modes, and each
 * mode reads a different signal computed earlier in Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	//https://www.gocharting.com/docs/scripting/indicators/clouds
	[UserCategory("HK")]
	public class DALDARA_HK_Buy_Sell_Volume_Pressure_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Lookback for Tenkan. Run takes the highest high and lowest low over this many bars and
		/// averages the two.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used three ways: as the Kijun lookback, doubled as the SenkouB lookback, and as the bar
		/// shift applied to both Senkou series.
		/// </summary>
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// Window length for both the band average MID and the population deviation that sets the
		/// band width.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner band pair HL and LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Deviation multiplier for the outer band pair HL2 and LL2.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Candle mode selector. Values 1 to 23 each enable one group of AA series, and any other
		/// value leaves every AA series NaN.
		/// </summary>
		public double DALDARA;
		public double BL;
		public double INC;
		public double LB;
		/// <summary>
		/// Registers the tunable inputs by name, each followed by three numeric strings. The first
		/// string of each entry matches the value the calculations below use by default, for
		/// example BBN 60 and DALDARA 2.
		/// </summary>
		public DALDARA_HK_Buy_Sell_Volume_Pressure_ICDevStop_BB60_PL_Dots()
		{
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "200", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			AddParam("BBN", "60", "20", "100", "");
			AddParam("Pz1", "1", ".8", "2", "");
			AddParam("Pz2", "2", "1.8", "3", "");
			AddParam("DALDARA", "2", "1", "23", "");
			AddParam("BL", "3", "2", "100", "");
			AddParam("Inc", "3", "2", "100", "");
			AddParam("LB", "0", "0", "100", "");
		}

		/// <summary>
		/// Computes every series from the provider in one pass. Later steps read earlier results,
		/// so the declaration order inside this method has to stay as it is.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series expression is built, because the price
			// series used below are read through it.
			DataProvider = DP;

			// MID is the BBN-bar average of typical price (H+L+C)/3, shifted back one bar, so the
			// current bar does not move its own centre line.
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The width term uses the current BBN-bar deviation of CLOSE while MID lags one bar.
			// For example, MID 100, deviation 2 and PZ1 1 give HL 102 and LL 98.
			var HL = MID + PZ1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - PZ1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			// Outer pair on the same centre. With the defaults PZ1 1 and PZ2 2, the deviation 2
			// from the example puts HL2 at 104 and LL2 at 96, twice as far out as the inner pair.
			var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Midpoint of the range. If the highest high over TENKANPERIOD is 110 and the lowest
			// low is 100, Tenkan is 105.
			var Tenkan = ((HHV(H, TENKANPERIOD)) + (LLV(L, TENKANPERIOD)))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			// Same midpoint rule over KIJUNPERIOD bars. With the defaults 9 and 26, Kijun reacts
			// more slowly than Tenkan.
			var Kijun = ((HHV(H, KIJUNPERIOD)) + (LLV(L, KIJUNPERIOD)))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Average of Tenkan and Kijun as it was KIJUNPERIOD bars earlier. With default 26,
			// today's SenkouA uses the values from 26 bars back.
			var SenkouA = REF(((Tenkan) + (Kijun))/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint over twice KIJUNPERIOD, which is 52 bars by default, also taken from
			// KIJUNPERIOD bars earlier. It therefore needs about three KIJUNPERIOD lengths of
			// history before it has values.
			var SenkouB = REF(((HHV(H, 2*KIJUNPERIOD)) + (LLV(L, 2*KIJUNPERIOD)))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			var BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			var BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB. The ordering tests
			// below use these five names.
			var SMA1 = CLOSE;
			SMA1.Name = "SMA1";
			var SMA2 = Tenkan.Clone();
			SMA2.Name = "SMA2";
			var SMA3 = Kijun.Clone();
			SMA3.Name = "SMA3";
			var SMA4 = SenkouA.Clone();
			SMA4.Name = "SMA4";
			var SMA5 = SenkouB.Clone();
			SMA5.Name = "SMA5";
			// Each Con term is a strict chain of four comparisons. It scores only when the five
			// series sit in exactly that descending order. P10 requires close > Tenkan > Kijun >
			// SenkouA > SenkouB, for example 105 > 104 > 103 > 102 > 101.
			var P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), +10, 0);
			P10.Name = "P10";
			// Terms in one group share a weight and are summed, so each group adds its weight for
			// any of its orderings that holds. If any two of the five series are equal, no strict
			// chain can hold, and every term on that bar is 0.
			var Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), +9, 0);
			Con9A.Name = "Con9A";
			var Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), +9, 0);
			Con9B.Name = "Con9B";
			var Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), +9, 0);
			Con9C.Name = "Con9C";
			var Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), +9, 0);
			Con9D.Name = "Con9D";
			// Each P group sums its Con terms. From P10 down to P1 the weight drops as the order
			// moves away from close-on-top, fully descending.
			var P9 = Con9A+Con9B+Con9C+Con9D;
			P9.Name = "P9";
			var Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), +8, 0);
			Con8A.Name = "Con8A";
			var Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), +8, 0);
			Con8B.Name = "Con8B";
			var Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), +8, 0);
			Con8C.Name = "Con8C";
			var P8 = Con8A+Con8B+Con8C;
			P8.Name = "P8";
			var Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), +7, 0);
			Con7A.Name = "Con7A";
			var Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), +7, 0);
			Con7B.Name = "Con7B";
			var Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), +7, 0);
			Con7C.Name = "Con7C";
			var Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), +7, 0);
			Con7D.Name = "Con7D";
			var Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), +7, 0);
			Con7E.Name = "Con7E";
			var Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), +7, 0);
			Con7F.Name = "Con7F";
			var P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
			P7.Name = "P7";
			var Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), +6, 0);
			Con6A.Name = "Con6A";
			var Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), +6, 0);
			Con6B.Name = "Con6B";
			var Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), +6, 0);
			Con6C.Name = "Con6C";
			var Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), +6, 0);
			Con6D.Name = "Con6D";
			var Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), +6, 0);
			Con6E.Name = "Con6E";
			var Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), +6, 0);
			Con6F.Name = "Con6F";
			var Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), +6, 0);
			Con6G.Name = "Con6G";
			var P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
			P6.Name = "P6";
			var Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), +5, 0);
			Con5A.Name = "Con5A";
			var Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), +5, 0);
			Con5B.Name = "Con5B";
			var Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), +5, 0);
			Con5C.Name = "Con5C";
			var Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), +5, 0);
			Con5D.Name = "Con5D";
			var Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), +5, 0);
			Con5E.Name = "Con5E";
			var Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), +5, 0);
			Con5F.Name = "Con5F";
			var P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
			P5.Name = "P5";
			var Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), +4, 0);
			Con4A.Name = "Con4A";
			var Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), +4, 0);
			Con4B.Name = "Con4B";
			var Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), +4, 0);
			Con4C.Name = "Con4C";
			var Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), +4, 0);
			Con4D.Name = "Con4D";
			var P4 = Con4A+Con4B+Con4C+Con4D;
			P4.Name = "P4";
			var Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), +3, 0);
			Con3A.Name = "Con3A";
			var Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), +3, 0);
			Con3B.Name = "Con3B";
			var Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), +3, 0);
			Con3C.Name = "Con3C";
			var Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), +3, 0);
			Con3D.Name = "Con3D";
			var Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), +3, 0);
			Con3E.Name = "Con3E";
			var Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), +3, 0);
			Con3F.Name = "Con3F";
			var Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), +3, 0);
			Con3G.Name = "Con3G";
			var Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), +3, 0);
			Con3H.Name = "Con3H";
			var Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), +3, 0);
			Con3I.Name = "Con3I";
			var Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), +3, 0);
			Con3J.Name = "Con3J";
			var P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;
			P3.Name = "P3";
			var Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), +2, 0);
			Con2A.Name = "Con2A";
			var Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), +2, 0);
			Con2B.Name = "Con2B";
			var Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), +2, 0);
			Con2C.Name = "Con2C";
			var Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), +2, 0);
			Con2D.Name = "Con2D";
			var Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), +2, 0);
			Con2E.Name = "Con2E";
			var Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), +2, 0);
			Con2F.Name = "Con2F";
			var P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
			P2.Name = "P2";
			var Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), +1, 0);
			Con1A.Name = "Con1A";
			var Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), +1, 0);
			Con1B.Name = "Con1B";
			var Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), +1, 0);
			Con1C.Name = "Con1C";
			var Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), +1, 0);
			Con1D.Name = "Con1D";
			var Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), +1, 0);
			Con1E.Name = "Con1E";
			var Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), +1, 0);
			Con1F.Name = "Con1F";
			var Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), +1, 0);
			Con1G.Name = "Con1G";
			var Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), +1, 0);
			Con1H.Name = "Con1H";
			var Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), +1, 0);
			Con1I.Name = "Con1I";
			var Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), +1, 0);
			Con1J.Name = "Con1J";
			var P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
			P1.Name = "P1";
			// The negative groups use weights of -1 to -10. As far as the pairs shown go, each one
			// mirrors a positive ordering read in reverse, for example ConM9D, SMA4 > SMA5 > SMA3
			// > SMA2 > SMA1, reverses Con9A.
			var ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -(+1), 0);
			ConM1A.Name = "ConM1A";
			var ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -(+1), 0);
			ConM1B.Name = "ConM1B";
			var ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -(+1), 0);
			ConM1C.Name = "ConM1C";
			var ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -(+1), 0);
			ConM1D.Name = "ConM1D";
			var ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -(+1), 0);
			ConM1E.Name = "ConM1E";
			var ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -(+1), 0);
			ConM1F.Name = "ConM1F";
			var ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -(+1), 0);
			ConM1G.Name = "ConM1G";
			var ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -(+1), 0);
			ConM1H.Name = "ConM1H";
			var ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -(+1), 0);
			ConM1I.Name = "ConM1I";
			var ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -(+1), 0);
			ConM1J.Name = "ConM1J";
			var M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
			M1.Name = "M1";
			var ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -(+2), 0);
			ConM2A.Name = "ConM2A";
			var ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -(+2), 0);
			ConM2B.Name = "ConM2B";
			var ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -(+2), 0);
			ConM2C.Name = "ConM2C";
			var ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -(+2), 0);
			ConM2D.Name = "ConM2D";
			var ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -(+2), 0);
			ConM2E.Name = "ConM2E";
			var ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -(+2), 0);
			ConM2F.Name = "ConM2F";
			var M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
			M2.Name = "M2";
			var ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -(+3), 0);
			ConM3A.Name = "ConM3A";
			var ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -(+3), 0);
			ConM3B.Name = "ConM3B";
			var ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -(+3), 0);
			ConM3C.Name = "ConM3C";
			var ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -(+3), 0);
			ConM3D.Name = "ConM3D";
			var ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -(+3), 0);
			ConM3E.Name = "ConM3E";
			var ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -(+3), 0);
			ConM3F.Name = "ConM3F";
			var ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -(+3), 0);
			ConM3G.Name = "ConM3G";
			var ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -(+3), 0);
			ConM3H.Name = "ConM3H";
			var ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -(+3), 0);
			ConM3I.Name = "ConM3I";
			var ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -(+3), 0);
			ConM3J.Name = "ConM3J";
			var M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
			M3.Name = "M3";
			var ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -(+4), 0);
			ConM4A.Name = "ConM4A";
			var ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -(+4), 0);
			ConM4B.Name = "ConM4B";
			var ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -(+4), 0);
			ConM4C.Name = "ConM4C";
			var ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -(+4), 0);
			ConM4D.Name = "ConM4D";
			var M4 = ConM4A+ConM4B+ConM4C+ConM4D;
			M4.Name = "M4";
			var ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -(+5), 0);
			ConM5A.Name = "ConM5A";
			var ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -(+5), 0);
			ConM5B.Name = "ConM5B";
			var ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -(+5), 0);
			ConM5C.Name = "ConM5C";
			var ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -(+5), 0);
			ConM5D.Name = "ConM5D";
			var ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -(+5), 0);
			ConM5E.Name = "ConM5E";
			var ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -(+5), 0);
			ConM5F.Name = "ConM5F";
			var M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
			M5.Name = "M5";
			var ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -(+6), 0);
			ConM6A.Name = "ConM6A";
			var ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -(+6), 0);
			ConM6B.Name = "ConM6B";
			var ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -(+6), 0);
			ConM6C.Name = "ConM6C";
			var ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -(+6), 0);
			ConM6D.Name = "ConM6D";
			var ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -(+6), 0);
			ConM6E.Name = "ConM6E";
			var ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -(+6), 0);
			ConM6F.Name = "ConM6F";
			var ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -(+6), 0);
			ConM6G.Name = "ConM6G";
			var M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;
			M6.Name = "M6";
			var ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -(+7), 0);
			ConM7A.Name = "ConM7A";
			var ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -(+7), 0);
			ConM7B.Name = "ConM7B";
			var ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -(+7), 0);
			ConM7C.Name = "ConM7C";
			var ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -(+7), 0);
			ConM7D.Name = "ConM7D";
			var ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -(+7), 0);
			ConM7E.Name = "ConM7E";
			var ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -(+7), 0);
			ConM7F.Name = "ConM7F";
			var M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
			M7.Name = "M7";
			var ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -(+8), 0);
			ConM8A.Name = "ConM8A";
			var ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -(+8), 0);
			ConM8B.Name = "ConM8B";
			var ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -(+8), 0);
			ConM8C.Name = "ConM8C";
			var M8 = ConM8A+ConM8B+ConM8C;
			M8.Name = "M8";
			var ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -(+9), 0);
			ConM9A.Name = "ConM9A";
			var ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -(+9), 0);
			ConM9B.Name = "ConM9B";
			var ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -(+9), 0);
			ConM9C.Name = "ConM9C";
			var ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -(+9), 0);
			ConM9D.Name = "ConM9D";
			var M9 = ConM9A+ConM9B+ConM9C+ConM9D;
			M9.Name = "M9";
			// M10 is P10 fully reversed, SenkouB > SenkouA > Kijun > Tenkan > close, and scores
			// -10.
			var M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -(+10), 0);
			M10.Name = "M10";
			// Total adds all twenty weighted groups. A bar in the P10 order gets 10 from P10. When
			// no chain holds, for example on any tie, Total is 0, and the stop levels below then
			// treat the bar as the long side.
			var Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var RT = REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");
			// AVTR is the 20-bar average of the two-bar range. For a bar, HHV(H,2) minus LLV(L,2)
			// spans the current and previous bar, for example 52 - 49 = 3.
			var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			// SD is the 20-bar standard deviation of the same two-bar range. It is never negative,
			// which keeps the seven levels below in a fixed order.
			var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// Long-side levels take the highest value over 20 bars of the high minus AVTR plus or
			// minus multiples of SD. Example with H 50, AVTR 2, SD 0.5: one bar gives 46.5 for
			// BLV7, 48 for BLV4 and 49.5 for BLV1. Because SD is not negative, BLV7 ≤ BLV6 ≤ … ≤
			// BLV1 on every bar.
			var BLV7 = HHV(H - AVTR - 3 * SD, 20);
			BLV7.Name = "BLV7";
			// Short-side levels mirror the long side: the lowest value over 20 bars of the low
			// plus AVTR plus or minus multiples of SD. BrV7 ≥ BrV6 ≥ … ≥ BrV1, so the 7 level is
			// always the one farthest from price on either side.
			var BrV7 = LLV(L + AVTR + 3 * SD, 20);
			BrV7.Name = "BrV7";
			var BLV6 = HHV(H - AVTR - 2 * SD, 20);
			BLV6.Name = "BLV6";
			var BrV6 = LLV(L + AVTR + 2 * SD, 20);
			BrV6.Name = "BrV6";
			var BLV5 = HHV(H - AVTR - SD, 20);
			BLV5.Name = "BLV5";
			var BrV5 = LLV(L + AVTR + SD, 20);
			BrV5.Name = "BrV5";
			var BLV4 = HHV(H - AVTR, 20);
			BLV4.Name = "BLV4";
			var BrV4 = LLV(L + AVTR, 20);
			BrV4.Name = "BrV4";
			var BLV3 = HHV(H - AVTR + SD, 20);
			BLV3.Name = "BLV3";
			var BrV3 = LLV(L + AVTR - SD, 20);
			BrV3.Name = "BrV3";
			var BLV2 = HHV(H - AVTR + 2 * SD, 20);
			BLV2.Name = "BLV2";
			var BrV2 = LLV(L + AVTR - 2 * SD, 20);
			BrV2.Name = "BrV2";
			var BLV1 = HHV(H - AVTR + 3 * SD, 20);
			BLV1.Name = "BLV1";
			var BrV1 = LLV(L + AVTR - 3 * SD, 20);
			BrV1.Name = "BrV1";
			// Total picks the side on each bar: 0 or more uses the levels under the highs, and a
			// negative value uses the levels over the lows. Val7 to Val1 can therefore jump when
			// Total changes sign.
			var Val7 = IF((Total >= 0), BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			var Val6 = IF((Total >= 0), BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			var Val5 = IF((Total >= 0), BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			var Val4 = IF((Total >= 0), BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			var Val3 = IF((Total >= 0), BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			var Val2 = IF((Total >= 0), BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			var Val1 = IF((Total >= 0), BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");
			// Six translucent fills, each between two neighbouring Val levels. The constant
			// condition 1 passed to FILLRGN applies the fill on every bar.
			var V1 = FILLRGN(1, Val1, Val2);
			V1.SetAttrs("Brush#45FFD700");
			var V2 = FILLRGN(1, Val2, Val3);
			V2.SetAttrs("Brush#55ADFF2F");
			var V3 = FILLRGN(1, Val3, Val4);
			V3.SetAttrs("Brush#35008000");
			var V4 = FILLRGN(1, Val4, Val5);
			V4.SetAttrs("Brush#30FF0000");
			var V5 = FILLRGN(1, Val5, Val6);
			V5.SetAttrs("Brush#2000FFFF");
			var V6 = FILLRGN(1, Val6, Val7);
			V6.SetAttrs("Brush#30D3D3D3");
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);
			// DD is the 3-bar average of typical price shifted back one bar, and DD1 is DD shifted
			// back a further bar. Both therefore describe completed bars only.
			var DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is the same lagged typical-price average over 15 bars. It is plotted but not used
			// by any colouring test.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower of DD and DD1. Mode 22 compares the close
			// against them. When DD equals DD1, the two values are equal.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// PLMB fills between DD and DD1 when DD is rising over DD1, and PLMR fills when it is
			// falling. On bars where the two are equal, neither fill applies.
			var PLMB = FILLRGN((DD > DD1), DD, DD1);
			PLMB.SetAttrs("Brush#5000FF00");
			var PLMR = FILLRGN((DD < DD1), DD, DD1);
			PLMR.SetAttrs("Brush#80008000");
			// This splits the bar's volume by where the open and close sit in the range. Take O
			// 10, H 12, L 9, C 11: buyvol is ((2)+(2))/2/3 = 0.667 of volume and sellvol is
			// ((-1)+(-1))/2/3 = -0.333 of volume. Whenever H > L, buyvol minus sellvol equals
			// VOLUME exactly. A bar with H equal to L has no range, so its volume is split evenly
			// between the two sides.
			var buyvol = IF((HIGH - LOW) == 0, VOLUME / 2, ((HIGH - OPEN) + (CLOSE - LOW))/ 2 / (HIGH - LOW) * VOLUME);
			buyvol.Name = "buyvol";
			// sellvol is zero or negative by construction: it is the buyvol fraction minus 1,
			// times VOLUME, or minus half the volume on a zero-range bar. The averages below
			// therefore take ABS(sellvol) so both sides compare as magnitudes.
			var sellvol = IF((HIGH - LOW) == 0, VOLUME / -2, ((LOW - OPEN) + (CLOSE - HIGH)) / 2 / (HIGH - LOW) * VOLUME);
			sellvol.Name = "sellvol";
			// Twenty EMA lengths from 3 to 60 in steps of 3, paired for buy and absolute sell
			// volume. Suffix a is length 3 and suffix t is length 60.
			var BVAa = EMA(buyvol, 3);
			BVAa.Name = "BVAa";
			var SVAa = EMA(ABS(sellvol), 3);
			SVAa.Name = "SVAa";
			var BVAb = EMA(buyvol, 6);
			BVAb.Name = "BVAb";
			var SVAb = EMA(ABS(sellvol), 6);
			SVAb.Name = "SVAb";
			var BVAc = EMA(buyvol, 9);
			BVAc.Name = "BVAc";
			var SVAc = EMA(ABS(sellvol), 9);
			SVAc.Name = "SVAc";
			var BVAd = EMA(buyvol, 12);
			BVAd.Name = "BVAd";
			var SVAd = EMA(ABS(sellvol), 12);
			SVAd.Name = "SVAd";
			var BVAe = EMA(buyvol, 15);
			BVAe.Name = "BVAe";
			var SVAe = EMA(ABS(sellvol), 15);
			SVAe.Name = "SVAe";
			var BVAf = EMA(buyvol, 18);
			BVAf.Name = "BVAf";
			var SVAf = EMA(ABS(sellvol), 18);
			SVAf.Name = "SVAf";
			var BVAg = EMA(buyvol, 21);
			BVAg.Name = "BVAg";
			var SVAg = EMA(ABS(sellvol), 21);
			SVAg.Name = "SVAg";
			var BVAh = EMA(buyvol, 24);
			BVAh.Name = "BVAh";
			var SVAh = EMA(ABS(sellvol), 24);
			SVAh.Name = "SVAh";
			var BVAi = EMA(buyvol, 27);
			BVAi.Name = "BVAi";
			var SVAi = EMA(ABS(sellvol), 27);
			SVAi.Name = "SVAi";
			var BVAj = EMA(buyvol, 30);
			BVAj.Name = "BVAj";
			var SVAj = EMA(ABS(sellvol), 30);
			SVAj.Name = "SVAj";
			var BVAk = EMA(buyvol, 33);
			BVAk.Name = "BVAk";
			var SVAk = EMA(ABS(sellvol), 33);
			SVAk.Name = "SVAk";
			var BVAl = EMA(buyvol, 36);
			BVAl.Name = "BVAl";
			var SVAl = EMA(ABS(sellvol), 36);
			SVAl.Name = "SVAl";
			var BVAm = EMA(buyvol, 39);
			BVAm.Name = "BVAm";
			var SVAm = EMA(ABS(sellvol), 39);
			SVAm.Name = "SVAm";
			var BVAn = EMA(buyvol, 42);
			BVAn.Name = "BVAn";
			var SVAn = EMA(ABS(sellvol), 42);
			SVAn.Name = "SVAn";
			var BVAo = EMA(buyvol, 45);
			BVAo.Name = "BVAo";
			var SVAo = EMA(ABS(sellvol), 45);
			SVAo.Name = "SVAo";
			var BVAp = EMA(buyvol, 48);
			BVAp.Name = "BVAp";
			var SVAp = EMA(ABS(sellvol), 48);
			SVAp.Name = "SVAp";
			var BVAq = EMA(buyvol, 51);
			BVAq.Name = "BVAq";
			var SVAq = EMA(ABS(sellvol), 51);
			SVAq.Name = "SVAq";
			var BVAr = EMA(buyvol, 54);
			BVAr.Name = "BVAr";
			var SVAr = EMA(ABS(sellvol), 54);
			SVAr.Name = "SVAr";
			var BVAs = EMA(buyvol, 57);
			BVAs.Name = "BVAs";
			var SVAs = EMA(ABS(sellvol), 57);
			SVAs.Name = "SVAs";
			var BVAt = EMA(buyvol, 60);
			BVAt.Name = "BVAt";
			var SVAt = EMA(ABS(sellvol), 60);
			SVAt.Name = "SVAt";
			// BT and ST are the plain means of the twenty buy and twenty sell averages, so every
			// length carries a weight of 1/20.
			var BT = (BVAa + BVAb + BVAc + BVAd + BVAe + BVAf + BVAg + BVAh + BVAi + BVAj + BVAk + BVAl + BVAm + BVAn + BVAo + BVAp + BVAq + BVAr + BVAs + BVAt)/20;
			BT.Name = "BT";
			var ST = (SVAa + SVAb + SVAc + SVAd + SVAe + SVAf + SVAg + SVAh + SVAi + SVAj + SVAk + SVAl + SVAm + SVAn + SVAo + SVAp + SVAq + SVAr + SVAs + SVAt)/20;
			ST.Name = "ST";
			// Each BSP flag is 0 only when the buy average is strictly below the sell average.
			// Ties count as buying and give 1.
			var BSPa = IF((BVAa < SVAa), 0, 1);
			BSPa.Name = "BSPa";
			var BSPb = IF((BVAb < SVAb), 0, 1);
			BSPb.Name = "BSPb";
			var BSPc = IF((BVAc < SVAc), 0, 1);
			BSPc.Name = "BSPc";
			var BSPd = IF((BVAd < SVAd), 0, 1);
			BSPd.Name = "BSPd";
			var BSPe = IF((BVAe < SVAe), 0, 1);
			BSPe.Name = "BSPe";
			var BSPf = IF((BVAf < SVAf), 0, 1);
			BSPf.Name = "BSPf";
			var BSPg = IF((BVAg < SVAg), 0, 1);
			BSPg.Name = "BSPg";
			var BSPh = IF((BVAh < SVAh), 0, 1);
			BSPh.Name = "BSPh";
			var BSPi = IF((BVAi < SVAi), 0, 1);
			BSPi.Name = "BSPi";
			var BSPj = IF((BVAj < SVAj), 0, 1);
			BSPj.Name = "BSPj";
			var BSPk = IF((BVAk < SVAk), 0, 1);
			BSPk.Name = "BSPk";
			var BSPl = IF((BVAl < SVAl), 0, 1);
			BSPl.Name = "BSPl";
			var BSPm = IF((BVAm < SVAm), 0, 1);
			BSPm.Name = "BSPm";
			var BSPn = IF((BVAn < SVAn), 0, 1);
			BSPn.Name = "BSPn";
			var BSPo = IF((BVAo < SVAo), 0, 1);
			BSPo.Name = "BSPo";
			var BSPp = IF((BVAp < SVAp), 0, 1);
			BSPp.Name = "BSPp";
			var BSPq = IF((BVAq < SVAq), 0, 1);
			BSPq.Name = "BSPq";
			var BSPr = IF((BVAr < SVAr), 0, 1);
			BSPr.Name = "BSPr";
			var BSPs = IF((BVAs < SVAs), 0, 1);
			BSPs.Name = "BSPs";
			var BSPt = IF((BVAt < SVAt), 0, 1);
			BSPt.Name = "BSPt";
			// BSTotal applies the same rule to the averages across all twenty lengths. It is the
			// flag used by DALDARA mode 1.
			var BSTotal = IF((BT < ST), 0, 1);
			BSTotal.Name = "BSTotal";
			// Closeup includes an unchanged close, and CloseDn needs a strictly lower close. Once
			// a previous close exists, exactly one of the two holds on each bar, which is why
			// every mode has a matching up and down candle.
			var Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// DALDARA selects a single colouring mode; every AA series is NaN unless its mode is
			// active. Mode 1 colours dark red for selling and green for buying, and it uses
			// BSTotal.
			var AA1 = IF((DALDARA == 1) & (BSTotal == 0) & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA2 = IF((DALDARA == 1) & (BSTotal == 0) & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA3 = IF((DALDARA == 1) & (BSTotal == 1) & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			var AA4 = IF((DALDARA == 1) & (BSTotal == 1) & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			// Modes 2 to 21 each use a single EMA length: DALDARA n reads the BSP flag for length
			// 3*(n-1). DALDARA 2 uses length 3 (BSPa) and DALDARA 21 uses length 60 (BSPt). Red means
			// selling and blue means buying. Only one DALDARA value can match, so the order of the
			// nested IFs does not change the result.
			var AA5 = IF((DALDARA == 2) & (BSPa == 0) & Closeup, STOCK, IF((DALDARA == 3) & (BSPb == 0) & Closeup, STOCK, IF((DALDARA == 4) & (BSPc == 0) & Closeup, STOCK, IF((DALDARA == 5) & (BSPd == 0) & Closeup, STOCK, IF((DALDARA == 6) & (BSPe == 0) & Closeup, STOCK, IF((DALDARA == 7) & (BSPf == 0) & Closeup, STOCK, IF((DALDARA == 8) & (BSPg == 0) & Closeup, STOCK, IF((DALDARA == 9) & (BSPh == 0) & Closeup, STOCK, IF((DALDARA == 10) & (BSPi == 0) & Closeup, STOCK, IF((DALDARA == 11) & (BSPj == 0) & Closeup, STOCK, IF((DALDARA == 12) & (BSPk == 0) & Closeup, STOCK, IF((DALDARA == 13) & (BSPl == 0) & Closeup, STOCK, IF((DALDARA == 14) & (BSPm == 0) & Closeup, STOCK, IF((DALDARA == 15) & (BSPn == 0) & Closeup, STOCK, IF((DALDARA == 16) & (BSPo == 0) & Closeup, STOCK, IF((DALDARA == 17) & (BSPp == 0) & Closeup, STOCK, IF((DALDARA == 18) & (BSPq == 0) & Closeup, STOCK, IF((DALDARA == 19) & (BSPr == 0) & Closeup, STOCK, IF((DALDARA == 20) & (BSPs == 0) & Closeup, STOCK, IF((DALDARA == 21) & (BSPt == 0) & Closeup, STOCK, double.NaN))))))))))))))))))));
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF((DALDARA == 2) & (BSPa == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (BSPb == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (BSPc == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (BSPd == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (BSPe == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (BSPf == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (BSPg == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (BSPh == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (BSPi == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (BSPj == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (BSPk == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (BSPl == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (BSPm == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (BSPn == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (BSPo == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (BSPp == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (BSPq == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (BSPr == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (BSPs == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (BSPt == 0) & CloseDn, STOCK, double.NaN))))))))))))))))))));
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 = IF((DALDARA == 2) & (BSPa == 1) & Closeup, STOCK, IF((DALDARA == 3) & (BSPb == 1) & Closeup, STOCK, IF((DALDARA == 4) & (BSPc == 1) & Closeup, STOCK, IF((DALDARA == 5) & (BSPd == 1) & Closeup, STOCK, IF((DALDARA == 6) & (BSPe == 1) & Closeup, STOCK, IF((DALDARA == 7) & (BSPf == 1) & Closeup, STOCK, IF((DALDARA == 8) & (BSPg == 1) & Closeup, STOCK, IF((DALDARA == 9) & (BSPh == 1) & Closeup, STOCK, IF((DALDARA == 10) & (BSPi == 1) & Closeup, STOCK, IF((DALDARA == 11) & (BSPj == 1) & Closeup, STOCK, IF((DALDARA == 12) & (BSPk == 1) & Closeup, STOCK, IF((DALDARA == 13) & (BSPl == 1) & Closeup, STOCK, IF((DALDARA == 14) & (BSPm == 1) & Closeup, STOCK, IF((DALDARA == 15) & (BSPn == 1) & Closeup, STOCK, IF((DALDARA == 16) & (BSPo == 1) & Closeup, STOCK, IF((DALDARA == 17) & (BSPp == 1) & Closeup, STOCK, IF((DALDARA == 18) & (BSPq == 1) & Closeup, STOCK, IF((DALDARA == 19) & (BSPr == 1) & Closeup, STOCK, IF((DALDARA == 20) & (BSPs == 1) & Closeup, STOCK, IF((DALDARA == 21) & (BSPt == 1) & Closeup, STOCK, double.NaN))))))))))))))))))));
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF((DALDARA == 2) & (BSPa == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (BSPb == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (BSPc == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (BSPd == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (BSPe == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (BSPf == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (BSPg == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (BSPh == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (BSPi == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (BSPj == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (BSPk == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (BSPl == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (BSPm == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (BSPn == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (BSPo == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (BSPp == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (BSPq == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (BSPr == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (BSPs == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (BSPt == 1) & CloseDn, STOCK, double.NaN))))))))))))))))))));
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 colours by where the close sits against the short pivot pair. Below PLmn is
			// red, at or above PLmx is blue, and strictly between the two is gold. Up closes get a
			// white body and down closes a filled body.
			var AA9 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA10 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA11 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA12 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The gold case needs CLOSE strictly between PLmn and PLmx, so it never fires on bars
			// where DD equals DD1.
			var AA13 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA14 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 follows the same colour scheme as mode 22, but tests the close against the
			// lower and upper of Tenkan and Kijun, MnTK and MxTK.
			var AA15 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA16 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA17 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA18 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA19 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA20 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// The text display flag is switched off for every candle series, as it is for the
			// bands and pivot lines above.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            // Only the series listed here are returned for plotting, in this order. Intermediate
            // series such as Total, BT and the BSP flags affect the chart only through the bands,
            // fills and candles built from them.
            return new FormulaPackage(new[] {
				MID, HL, LL, HL2, LL2,
				Val7, Val6, Val5, Val4, Val3, Val2, Val1, 
                V1, V2, V3, V4, V5, V6,
				DD, DD1, WD,
				PLMB,PLMR,
				AA1, 
				AA2, 
				AA3, 
				AA4, 
				AA5, 
				AA6, 
				AA7, 
				AA8, 
				AA9, 
				AA10, 
				AA11,
				AA12,
				AA13,
				AA14,
				AA15,
				AA16,
				AA17,
				AA18,
				AA19,
				AA20
            }, "");
		}
        /// <summary>
        /// Fixed display name returned to the platform.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Returns fixed help text describing the cloud charting method.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
