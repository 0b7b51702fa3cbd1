/*
 * Plots four smoothed lines and two price channels over the chart. Each line runs the open/close
 * midpoint through six chained EMAs of one period (N1 to N4), then takes a fixed weighted sum of
 * the last four passes. Shaded fills between the lines show which pair sits above the other. Two
 * channels track the highest high and lowest low over PER and PER2 prior bars, with fractional
 * levels and filled bands between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Tilson_4_MA_w_Donchain_Channels : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double PER;
		public double PER2;

		public HK_Tilson_4_MA_w_Donchain_Channels()
		{
			base.AddParam("N1", "3", "0", "100");
			base.AddParam("N2", "4", "0", "200");
			base.AddParam("N3", "15", "0", "300");
			base.AddParam("N4", "20", "0", "400");
			base.AddParam("Per", "21", "0", "500");
			base.AddParam("Per2", "105", "0", "1000");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// A1 is the only input to all four smoothers. In each block below, every EMA feeds the
			// next with the same period, so E3 to E6 are the third through sixth passes.
			FormulaData A1 = (O + C) / 2;
			A1.Name = "A1";
			FormulaData E1 = EMA(A1, N1);
			E1.Name = "e1";
			FormulaData E2 = EMA(E1, N1);
			E2.Name = "e2";
			FormulaData E3 = EMA(E2, N1);
			E3.Name = "e3";
			FormulaData E4 = EMA(E3, N1);
			E4.Name = "e4";
			FormulaData E5 = EMA(E4, N1);
			E5.Name = "e5";
			FormulaData E6 = EMA(E5, N1);
			E6.Name = "e6";
			FormulaData E1a = EMA(A1, N2);
			E1a.Name = "e1a";
			FormulaData E2a = EMA(E1a, N2);
			E2a.Name = "e2a";
			FormulaData E3a = EMA(E2a, N2);
			E3a.Name = "e3a";
			FormulaData E4a = EMA(E3a, N2);
			E4a.Name = "e4a";
			FormulaData E5a = EMA(E4a, N2);
			E5a.Name = "e5a";
			FormulaData E6a = EMA(E5a, N2);
			E6a.Name = "e6a";
			FormulaData E1b = EMA(A1, N3);
			E1b.Name = "e1b";
			FormulaData E2b = EMA(E1b, N3);
			E2b.Name = "e2b";
			FormulaData E3b = EMA(E2b, N3);
			E3b.Name = "e3b";
			FormulaData E4b = EMA(E3b, N3);
			E4b.Name = "e4b";
			FormulaData E5b = EMA(E4b, N3);
			E5b.Name = "e5b";
			FormulaData E6b = EMA(E5b, N3);
			E6b.Name = "e6b";
			FormulaData E1c = EMA(A1, N4);
			E1c.Name = "e1c";
			FormulaData E2c = EMA(E1c, N4);
			E2c.Name = "e2c";
			FormulaData E3c = EMA(E2c, N4);
			E3c.Name = "e3c";
			FormulaData E4c = EMA(E3c, N4);
			E4c.Name = "e4c";
			FormulaData E5c = EMA(E4c, N4);
			E5c.Name = "e5c";
			FormulaData E6c = EMA(E5c, N4);
			E6c.Name = "e6c";
			// The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
			// 4.235801032 = 1.0), so a flat A1 gives a T line equal to that flat value.
			FormulaData C1 = -0.236029032;
			C1.Name = "c1";
			FormulaData C2 = 1.853859096;
			C2.Name = "c2";
			FormulaData C3 = -4.853631096;
			C3.Name = "c3";
			FormulaData C4 = 4.235801032;
			C4.Name = "c4";
			FormulaData T4 = C1 * E6c + C2 * E5c + C3 * E4c + C4 * E3c;
			T4.Name = "T4";
			T4.SetAttrs("Width2,ColorBlue");
			FormulaData T3 = C1 * E6b + C2 * E5b + C3 * E4b + C4 * E3b;
			T3.Name = "T3";
			T3.SetAttrs("Width2,ColorCyan");
			FormulaData T2 = C1 * E6a + C2 * E5a + C3 * E4a + C4 * E3a;
			T2.Name = "T2";
			T2.SetAttrs("Width2,ColorRed");
			FormulaData T1 = C1 * E6 + C2 * E5 + C3 * E4 + C4 * E3;
			T1.Name = "T1";
			T1.SetAttrs("Width2,ColorGreen");
			// The comparison tests pick which fill draws on a given bar. On bars where T1 equals
			// T2, neither U1 nor D1 draws.
			FormulaData U1 = FILLRGN(T1 > T2, T1, T2);
			U1.SetAttrs("ExtendLR,Brush#450000FF");
			FormulaData D1 = FILLRGN(T1 < T2, T2, T1);
			D1.SetAttrs("ExtendLR,Brush#45FF0000");
			FormulaData U2 = FILLRGN(T3 > T4, T3, T4);
			U2.SetAttrs("ExtendLR,Brush#950000FF");
			FormulaData D2 = FILLRGN(T3 < T4, T4, T3);
			D2.SetAttrs("ExtendLR,Brush#95FF0000");
			// K1 shades only where both T1 and T2 lie above both T3 and T4, and K2 only in the
			// reverse case. Bars where the pairs overlap get neither fill.
			FormulaData K1 = FILLRGN(MIN(T1, T2) > MAX(T3, T4), MIN(T1, T2), MAX(T3, T4));
			K1.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData K2 = FILLRGN(MAX(T1, T2) < MIN(T3, T4), MAX(T1, T2), MIN(T3, T4));
			K2.SetAttrs("ExtendLR,Brush#654169E1");
			// REF(HIGH, 1) shifts the series back one bar, so the channel over PER bars leaves out
			// the current bar's own high and low.
			FormulaData HL = HHV(REF(HIGH, 1), PER);
			HL.Name = "hl";
			HL.SetAttrs("Width2,ColorBlue");
			FormulaData LL = LLV(REF(LOW, 1), PER);
			LL.Name = "ll";
			LL.SetAttrs("Width2,ColorBlue");
			FormulaData Dist = HL - LL;
			Dist.Name = "dist";
			// Levels are measured down from HL as fractions of the width. For example, HL=110 and
			// LL=100 give Dist=10, hf=107.64, cfh=106.18, Mid=105, cfl=103.82 and lf=102.36.
			FormulaData HF = HL - Dist * 0.236;
			HF.Name = "hf";
			FormulaData CFH = HL - Dist * 0.382;
			CFH.Name = "cfh";
			FormulaData MidClr = HL - Dist * 0.5;
			MidClr.Name = "Mid";
			MidClr.SetAttrs("Crossdot,ColorBlue");
			FormulaData CFL = HL - Dist * 0.618;
			CFL.Name = "cfl";
			FormulaData LF = HL - Dist * 0.764;
			LF.Name = "lf";
			// A constant condition of 1 fills on every bar. The three fills give a top band from
			// hl to hf, a middle band around Mid, and a bottom band from ll to lf.
			FormulaData DD1 = FILLRGN(1, HL, HF);
			DD1.SetAttrs("ExtendLR,Brush#30FFA500");
			FormulaData DD2 = FILLRGN(1, CFH, CFL);
			DD2.SetAttrs("ExtendLR,Brush#40B0C4DE");
			FormulaData DD3 = FILLRGN(1, LL, LF);
			DD3.SetAttrs("ExtendLR,Brush#30FFA500");
			// Builds the same channel, levels and bands as above, but over PER2 bars instead of
			// PER.
			FormulaData HL2 = HHV(REF(HIGH, 1), PER2);
			HL2.Name = "hl2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = LLV(REF(LOW, 1), PER2);
			LL2.Name = "ll2";
			LL2.SetAttrs("Width2,ColorBlack");
			FormulaData Dist2 = HL2 - LL2;
			Dist2.Name = "dist2";
			FormulaData HF2 = HL2 - Dist2 * 0.236;
			HF2.Name = "hf2";
			FormulaData CFH2 = HL2 - Dist2 * 0.382;
			CFH2.Name = "cfh2";
			FormulaData MidClr2 = HL2 - Dist2 * 0.5;
			MidClr2.Name = "Mid2";
			MidClr2.SetAttrs("Crossdot,ColorBlack");
			FormulaData CFL2 = HL2 - Dist2 * 0.618;
			CFL2.Name = "cfl2";
			FormulaData LF2 = HL2 - Dist2 * 0.764;
			LF2.Name = "lf2";
			FormulaData D2_1 = FILLRGN(1, HL2, HF2);
			D2_1.SetAttrs("ExtendLR,Brush#30FFA500");
			FormulaData D2_2 = FILLRGN(1, CFH2, CFL2);
			D2_2.SetAttrs("ExtendLR,Brush#40B0C4DE");
			FormulaData D2_3 = FILLRGN(1, LL2, LF2);
			D2_3.SetAttrs("ExtendLR,Brush#30FFA500");
			// Only these series are returned. The EMA chains, dist, and the hf, cfh, cfl and lf
			// lines appear only through the fills built from them.
			return new FormulaPackage(new FormulaData[]
			{
				T4, T3, T2, T1, U1, D1, U2, D2, K1, K2,
				HL, LL, MidClr, DD1, DD2, DD3,
				HL2, LL2, MidClr2, D2_1, D2_2, D2_3
			}, "");
		}

		public override string Description => "";

		public override string LongName => "Price Plot";
	}
}
