/*
 * Builds a chart overlay from price and volume series in a single Run pass, where each output is a
 * FormulaData series computed bar by bar from H, L, C, VOL and the parameter fields. Run first
 * derives a lagged typical-price average with standard-deviation bands. It then scores the strict
 * ordering of close, Tenkan, Kijun, SenkouA and SenkouB into Total, and the sign of Total picks
 * long or short volatility-stop levels that are filled as stacked zones. A short pivot band from
 * lagged three-bar averages and twenty money-flow windows come next, and the DALDARA parameter
 * selects which of them colours the price bars. Only the series placed in the returned
 * FormulaPackage go back to the caller; every other series is an intermediate input.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
		/// <summary>
		/// Indicator for the "HK" category. It draws deviation bands around a lagged typical-price
		/// average, volatility-stop zones chosen by an ordering score of five series, short pivot
		/// bands, and price bars coloured by the rule picked through DALDARA.
		/// </summary>
		[UserCategory("HK")]
		public class DALDARA_HK_OB20_Chaikin_Money_Flow_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
		{
			/// <summary>
			/// Period for the lagged typical-price average and for the STDP of close behind all
			/// four deviation bands, so it sets both the centre and the width of the band set.
			/// </summary>
			public double BBN;
			/// <summary>
			/// Multiplier of the inner band pair HL and LL around MID.
			/// </summary>
			public double PZ1;
			/// <summary>
			/// Multiplier of the outer band pair HL2 and LL2; with the defaults 1 and 2, the outer
			/// bands sit twice as far from MID as the inner ones.
			/// </summary>
			public double PZ2;
			/// <summary>
			/// Look-back for Tenkan, which is one of the five scored series, part of SenkouA and
			/// one edge of the DALDARA 23 band, so changing it moves all three.
			/// </summary>
			public double TENKANPERIOD;
			/// <summary>
			/// Look-back for Kijun, the lag of both Senkou series and half of SenkouB's window, so
			/// one change shifts several inputs of the ordering score at once.
			/// </summary>
			public double KIJUNPERIOD;
			/// <summary>
			/// Only compared with 0: at 0 every Chikou value is NaN.
			/// </summary>
			public double CHIKOU_PLT;
			/// <summary>
			/// Bar-colour rule selector, compared with == against whole numbers, so a fractional
			/// value such as 2.5 selects no rule.
			/// </summary>
			public double DALDARA;

			/// <summary>
			/// Each parameter is registered as name, default, lower bound, upper bound. DALDARA runs
			/// from 0 to 23: 1 to 21 are money-flow rules, 22 is the pivot-band rule and 23 is the
			/// Tenkan/Kijun rule. Any other value matches no bar-colour series, so no bars are
			/// coloured.
			/// </summary>
			public DALDARA_HK_OB20_Chaikin_Money_Flow_3_Thru_60_ICDevStop_BB60_PL_Dots()
			{
				AddParam("BBN", "60", "10", "100");
				AddParam("Pz1", "1", ".8", "3");
				AddParam("Pz2", "2", "1.8", "4");
				// The lower bound 0 is accepted for both periods, and Run passes them straight to
				// HHV, LLV and REF without checking them.
				AddParam("TenkanPeriod", "9", "0", "100");
				AddParam("KijunPeriod", "26", "0", "100");
				AddParam("Chikou_Plt", "0", "0", "1");
				AddParam("DALDARA", "2", "0", "23");
			}


			/// <summary>
			/// Run writes no state other than DataProvider and only reads the parameter fields, so
			/// each call rebuilds every series from the provider it is given.
			/// </summary>
			public override FormulaPackage Run(IDataProvider DP)
			{
				// Set before anything else so that H, L, C, VOL and every series function called
				// below work on the provider passed to this call.
				this.DataProvider = DP;
				FormulaData Mid;
				// Typical price (H+L+C)/3 averaged over BBN bars and then shifted back one bar by
				// REF, so MID on bar t uses only bars before t. Example with BBN = 3: typical
				// prices 10, 11 and 12 on bars t-3 to t-1 give MID(t) = 11.
				Mid = REF(MA(((H + L) + C) / 3, BBN), 1);
				Mid.Name = "MID";
				Mid.SetAttrs("Width3,ColorBlue");

				FormulaData Hlt;
				// STDP of close is not lagged the way MID is, so the band width includes the
				// current bar while the centre does not. With MID = 100, STDP = 2 and PZ1 = 1, the
				// inner pair is 102 and 98; PZ2 = 2 puts the outer pair at 104 and 96.
				Hlt = (Mid + PZ1 * STDP(CLOSE, BBN));
				Hlt.Name = "HL";
				Hlt.SetAttrs("Width2,ColorBlack");
				FormulaData Llt;
				Llt = (Mid - PZ1 * STDP(CLOSE, BBN));
				Llt.Name = "LL";
				Llt.SetAttrs("Width2,ColorBlack");
				FormulaData Hlt1;
				Hlt1 = (Mid + PZ2 * STDP(CLOSE, BBN));
				Hlt1.Name = "HL2";
				Hlt1.SetAttrs("Width2,ColorBlack");
				FormulaData Llt1;
				Llt1 = (Mid - PZ2 * STDP(CLOSE, BBN));
				Llt1.Name = "LL2";
				Llt1.SetAttrs("Width2,ColorBlack");
				// The five band lines stay in the package but have their text turned off.
				SETTEXTVISIBLE(Mid, false);
				SETTEXTVISIBLE(Hlt, false);
				SETTEXTVISIBLE(Llt, false);
				SETTEXTVISIBLE(Hlt1, false);
				SETTEXTVISIBLE(Llt1, false);
				FormulaData Tenkan;
				// Midpoint of the TENKANPERIOD-bar range: a highest high of 110 and a lowest low
				// of 100 give 105. Kijun below does the same over KIJUNPERIOD bars.
				Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
				Tenkan.Name = "Tenkan";
				Tenkan.SetAttrs("ColorCyan");
				FormulaData Kijun;
				Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
				Kijun.Name = "Kijun";
				Kijun.SetAttrs("ColorMagenta");
				FormulaData Chikou;
				// With CHIKOU_PLT nonzero, this takes REF with a negative KIJUNPERIOD offset.
				// Chikou is not placed in the returned package.
				Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
				Chikou.Name = "Chikou";
				Chikou.SetAttrs("ColorBlack");
				FormulaData SenkouA;
				// SenkouA on a bar is the Tenkan/Kijun average as it stood KIJUNPERIOD bars
				// earlier.
				SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
				SenkouA.Name = "SenkouA";
				SenkouA.SetAttrs("colorBlue");
				FormulaData SenkouB;
				// SenkouB uses a window of twice KIJUNPERIOD, 52 bars with the default 26, and the
				// same KIJUNPERIOD lag as SenkouA.
				SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
				SenkouB.Name = "SenkouB";
				SenkouB.SetAttrs("Colorred");
				FormulaData MnTK;
				// MnTK and MxTK are the lower and upper edges of the band used by the DALDARA 23
				// rule. BLTK and BRTK below are complementary flags for Tenkan at or above Kijun
				// and for Tenkan below Kijun.
				MnTK = MIN(Tenkan, Kijun);
				MnTK.Name = "MnTK";
				FormulaData MxTK;
				MxTK = MAX(Tenkan, Kijun);
				MxTK.Name = "MxTK";
				FormulaData BLTK;
				BLTK = Tenkan >= Kijun;
				BLTK.Name = "BLTK";
				FormulaData BRTK;
				BRTK = Tenkan < Kijun;
				BRTK.Name = "BRTK";
				FormulaData SMA1;
				// SMA1 to SMA5 are the five ranked series: close, Tenkan, Kijun, SenkouA and
				// SenkouB, in that order of index.
				SMA1 = CLOSE;
				SMA1.Name = "SMA1";
				FormulaData SMA2;
				SMA2 = Tenkan.Clone();
				SMA2.Name = "SMA2";
				FormulaData SMA3;
				SMA3 = Kijun.Clone();
				SMA3.Name = "SMA3";
				FormulaData SMA4;
				SMA4 = SenkouA.Clone();
				SMA4.Name = "SMA4";
				FormulaData SMA5;
				SMA5 = SenkouB.Clone();
				SMA5.Name = "SMA5";
				FormulaData P10;
				// Each Con term chains four strict comparisons, so it holds only when the five
				// series stand in exactly that order, and it then yields its weight; otherwise it
				// yields 0. P10 is close > Tenkan > Kijun > SenkouA > SenkouB. Any tie between two
				// series fails every chain, because a strict chain would need one of the tied
				// values to be above the other.
				P10 = IF((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5), 10, 0);
				P10.Name = "P10";
				FormulaData Con9A;
				Con9A = IF((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4), 9, 0);
				Con9A.Name = "Con9A";
				FormulaData Con9B;
				Con9B = IF((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5), 9, 0);
				Con9B.Name = "Con9B";
				FormulaData Con9C;
				Con9C = IF((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5), 9, 0);
				Con9C.Name = "Con9C";
				FormulaData Con9D;
				Con9D = IF((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5), 9, 0);
				Con9D.Name = "Con9D";
				FormulaData P9;
				// The four weight-9 orders are distinct, so at most one of them holds and P9 is
				// either 9 or 0; each P and M group sums the same way.
				P9 = ((((Con9A + Con9B) + Con9C) + Con9D));
				P9.Name = "P9";
				FormulaData Con8A;
				Con8A = IF((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4), 8, 0);
				Con8A.Name = "Con8A";
				FormulaData Con8B;
				Con8B = IF((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4), 8, 0);
				Con8B.Name = "Con8B";
				FormulaData Con8C;
				Con8C = IF((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5), 8, 0);
				Con8C.Name = "Con8C";
				FormulaData P8;
				// P8 is 8 or 0, from three orders that each move close or Tenkan by one or two
				// places relative to the P10 order.
				P8 = ((Con8A + Con8B) + Con8C);
				P8.Name = "P8";
				FormulaData Con7A;
				Con7A = IF((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4), 7, 0);
				Con7A.Name = "Con7A";
				FormulaData Con7B;
				Con7B = IF((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5), 7, 0);
				Con7B.Name = "Con7B";
				FormulaData Con7C;
				Con7C = IF((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5), 7, 0);
				Con7C.Name = "Con7C";
				FormulaData Con7D;
				Con7D = IF((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3), 7, 0);
				Con7D.Name = "Con7D";
				FormulaData Con7E;
				Con7E = IF((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5), 7, 0);
				Con7E.Name = "Con7E";
				FormulaData Con7F;
				Con7F = IF((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5), 7, 0);
				Con7F.Name = "Con7F";
				FormulaData P7;
				P7 = (((((Con7A + Con7B) + Con7C) + Con7D) + Con7E) + Con7F);
				P7.Name = "P7";
				FormulaData Con6A;
				Con6A = IF((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4), 6, 0);
				Con6A.Name = "Con6A";
				FormulaData Con6B;
				Con6B = IF((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4), 6, 0);
				Con6B.Name = "Con6B";
				FormulaData Con6C;
				Con6C = IF((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4), 6, 0);
				Con6C.Name = "Con6C";
				FormulaData Con6D;
				Con6D = IF((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5), 6, 0);
				Con6D.Name = "Con6D";
				FormulaData Con6E;
				Con6E = IF((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3), 6, 0);
				Con6E.Name = "Con6E";
				FormulaData Con6F;
				Con6F = IF((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5), 6, 0);
				Con6F.Name = "Con6F";
				FormulaData Con6G;
				Con6G = IF((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3), 6, 0);
				Con6G.Name = "Con6G";
				FormulaData P6;
				P6 = (((((Con6A + Con6B) + Con6C) + Con6D) + Con6E) + Con6F) + Con6G;
				P6.Name = "P6";
				FormulaData Con5A;
				Con5A = IF((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4), 5, 0);
				Con5A.Name = "Con5A";
				FormulaData Con5B;
				Con5B = IF((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4), 5, 0);
				Con5B.Name = "Con5B";
				FormulaData Con5C;
				Con5C = IF((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3), 5, 0);
				Con5C.Name = "Con5C";
				FormulaData Con5D;
				Con5D = IF((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5), 5, 0);
				Con5D.Name = "Con5D";
				FormulaData Con5E;
				Con5E = IF((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3), 5, 0);
				Con5E.Name = "Con5E";
				FormulaData Con5F;
				Con5F = IF((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5), 5, 0);
				Con5F.Name = "Con5F";
				FormulaData P5;
				P5 = (((((Con5A + Con5B) + Con5C) + Con5D) + Con5E) + Con5F);
				P5.Name = "P5";
				FormulaData Con4A;
				Con4A = IF((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA4), 4, 0);
				Con4A.Name = "Con4A";
				FormulaData Con4B;
				Con4B = IF((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2), 4, 0);
				Con4B.Name = "Con4B";
				FormulaData Con4C;
				Con4C = IF((((SMA2 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5), 4, 0);
				Con4C.Name = "Con4C";
				FormulaData Con4D;
				Con4D = IF((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5), 4, 0);
				Con4D.Name = "Con4D";
				FormulaData P4;
				P4 = ((((Con4A + Con4B) + Con4C) + Con4D));
				P4.Name = "P4";
				FormulaData Con3A;
				Con3A = IF((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4), 3, 0);
				Con3A.Name = "Con3A";
				FormulaData Con3B;
				Con3B = IF((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4), 3, 0);
				Con3B.Name = "Con3B";
				FormulaData Con3C;
				Con3C = IF((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3), 3, 0);
				Con3C.Name = "Con3C";
				FormulaData Con3D;
				Con3D = IF((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2), 3, 0);
				Con3D.Name = "Con3D";
				FormulaData Con3E;
				Con3E = IF((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5), 3, 0);
				Con3E.Name = "Con3E";
				FormulaData Con3F;
				Con3F = IF((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA2), 3, 0);
				Con3F.Name = "Con3F";
				FormulaData Con3G;
				Con3G = IF((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3), 3, 0);
				Con3G.Name = "Con3G";
				FormulaData Con3H;
				Con3H = IF((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5), 3, 0);
				Con3H.Name = "Con3H";
				FormulaData Con3I;
				Con3I = IF((((SMA4 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5), 3, 0);
				Con3I.Name = "Con3I";
				FormulaData Con3J;
				Con3J = IF((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5), 3, 0);
				Con3J.Name = "Con3J";
				FormulaData P3;
				// The ten weight-3 orders are all distinct permutations, so P3 is 3 or 0 and never
				// 6 or more on a single bar.
				P3 = (((((((((Con3A + Con3B) + Con3C) + Con3D) + Con3E) + Con3F) + Con3G) + Con3H) + Con3I) + Con3J);
				P3.Name = "P3";
				FormulaData Con2A;
				Con2A = IF((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4), 2, 0);
				Con2A.Name = "Con2A";
				FormulaData Con2B;
				Con2B = IF((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4), 2, 0);
				Con2B.Name = "Con2B";
				FormulaData Con2C;
				Con2C = IF((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2), 2, 0);
				Con2C.Name = "Con2C";
				FormulaData Con2D;
				Con2D = IF((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3), 2, 0);
				Con2D.Name = "Con2D";
				FormulaData Con2E;
				Con2E = IF((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5), 2, 0);
				Con2E.Name = "Con2E";
				FormulaData Con2F;
				Con2F = IF((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3), 2, 0);
				Con2F.Name = "Con2F";
				FormulaData P2;
				P2 = (((((Con2A + Con2B) + Con2C) + Con2D) + Con2E) + Con2F);
				P2.Name = "P2";
				FormulaData Con1A;
				Con1A = IF((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4), 1, 0);
				Con1A.Name = "Con1A";
				FormulaData Con1B;
				Con1B = IF((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2), 1, 0);
				Con1B.Name = "Con1B";
				FormulaData Con1C;
				Con1C = IF((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3), 1, 0);
				Con1C.Name = "Con1C";
				FormulaData Con1D;
				Con1D = IF((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2), 1, 0);
				Con1D.Name = "Con1D";
				FormulaData Con1E;
				Con1E = IF((((SMA1 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3), 1, 0);
				Con1E.Name = "Con1E";
				FormulaData Con1F;
				Con1F = IF((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2), 1, 0);
				Con1F.Name = "Con1F";
				FormulaData Con1G;
				Con1G = IF((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA5), 1, 0);
				Con1G.Name = "Con1G";
				FormulaData Con1H;
				Con1H = IF((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3), 1, 0);
				Con1H.Name = "Con1H";
				FormulaData Con1I;
				Con1I = IF((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5), 1, 0);
				Con1I.Name = "Con1I";
				FormulaData Con1J;
				Con1J = IF((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5), 1, 0);
				Con1J.Name = "Con1J";
				FormulaData P1;
				P1 = (((((((((Con1A + Con1B) + Con1C) + Con1D) + Con1E) + Con1F) + Con1G) + Con1H) + Con1I) + Con1J);
				P1.Name = "P1";
				FormulaData ConM1A;
				// The M terms carry negative weights. M10 is the P10 order reversed, and each of
				// the four M9 and three M8 orders is the reverse of one P9 or P8 order, so at
				// those levels reversing the ordering flips the sign of the score.
				ConM1A = IF((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4), -1, 0);
				ConM1A.Name = "ConM1A";
				FormulaData ConM1B;
				ConM1B = IF((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4), -1, 0);
				ConM1B.Name = "ConM1B";
				FormulaData ConM1C;
				ConM1C = IF((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4), -1, 0);
				ConM1C.Name = "ConM1C";
				FormulaData ConM1D;
				ConM1D = IF((((SMA5 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3), -1, 0);
				ConM1D.Name = "ConM1D";
				FormulaData ConM1E;
				ConM1E = IF((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1), -1, 0);
				ConM1E.Name = "ConM1E";
				FormulaData ConM1F;
				ConM1F = IF((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA1), -1, 0);
				ConM1F.Name = "ConM1F";
				FormulaData ConM1G;
				ConM1G = IF((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3), -1, 0);
				ConM1G.Name = "ConM1G";
				FormulaData ConM1H;
				ConM1H = IF((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1), -1, 0);
				ConM1H.Name = "ConM1H";
				FormulaData ConM1I;
				ConM1I = IF((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2), -1, 0);
				ConM1I.Name = "ConM1I";
				FormulaData ConM1J;
				ConM1J = IF((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3), -1, 0);
				ConM1J.Name = "ConM1J";
				FormulaData M1;
				M1 = (((((((((ConM1A + ConM1B) + ConM1C) + ConM1D) + ConM1E) + ConM1F) + ConM1G) + ConM1H) + ConM1I) + ConM1J);
				M1.Name = "M1";
				FormulaData ConM2A;
				ConM2A = IF((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3), -2, 0);
				ConM2A.Name = "ConM2A";
				FormulaData ConM2B;
				ConM2B = IF((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4), -2, 0);
				ConM2B.Name = "ConM2B";
				FormulaData ConM2C;
				ConM2C = IF((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1), -2, 0);
				ConM2C.Name = "ConM2C";
				FormulaData ConM2D;
				ConM2D = IF((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3), -2, 0);
				ConM2D.Name = "ConM2D";
				FormulaData ConM2E;
				ConM2E = IF((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2), -2, 0);
				ConM2E.Name = "ConM2E";
				FormulaData ConM2F;
				ConM2F = IF((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2), -2, 0);
				ConM2F.Name = "ConM2F";
				FormulaData M2;
				M2 = (((((ConM2A + ConM2B) + ConM2C) + ConM2D) + ConM2E) + ConM2F);
				M2.Name = "M2";
				FormulaData ConM3A;
				ConM3A = IF((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA4), -3, 0);
				ConM3A.Name = "ConM3A";
				FormulaData ConM3B;
				ConM3B = IF((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4), -3, 0);
				ConM3B.Name = "ConM3B";
				FormulaData ConM3C;
				ConM3C = IF((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2), -3, 0);
				ConM3C.Name = "ConM3C";
				FormulaData ConM3D;
				ConM3D = IF((((SMA2 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1), -3, 0);
				ConM3D.Name = "ConM3D";
				FormulaData ConM3E;
				ConM3E = IF((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2), -3, 0);
				ConM3E.Name = "ConM3E";
				FormulaData ConM3F;
				ConM3F = IF((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3), -3, 0);
				ConM3F.Name = "ConM3F";
				FormulaData ConM3G;
				ConM3G = IF((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1), -3, 0);
				ConM3G.Name = "ConM3G";
				FormulaData ConM3H;
				ConM3H = IF((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1), -3, 0);
				ConM3H.Name = "ConM3H";
				FormulaData ConM3I;
				ConM3I = IF((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3), -3, 0);
				ConM3I.Name = "ConM3I";
				FormulaData ConM3J;
				ConM3J = IF((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1), -3, 0);
				ConM3J.Name = "ConM3J";
				FormulaData M3;
				M3 = (((((((((ConM3A + ConM3B) + ConM3C) + ConM3D) + ConM3E) + ConM3F) + ConM3G) + ConM3H) + ConM3I) + ConM3J);
				M3.Name = "M3";
				FormulaData ConM4A;
				ConM4A = IF((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4), -4, 0);
				ConM4A.Name = "ConM4A";
				FormulaData ConM4B;
				ConM4B = IF((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA2), -4, 0);
				ConM4B.Name = "ConM4B";
				FormulaData ConM4C;
				ConM4C = IF((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1), -4, 0);
				ConM4C.Name = "ConM4C";
				FormulaData ConM4D;
				ConM4D = IF((((SMA4 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1), -4, 0);
				ConM4D.Name = "ConM4D";
				FormulaData M4;
				M4 = ((((ConM4A + ConM4B) + ConM4C) + ConM4D));
				M4.Name = "M4";
				FormulaData ConM5A;
				ConM5A = IF((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2), -5, 0);
				ConM5A.Name = "ConM5A";
				FormulaData ConM5B;
				ConM5B = IF((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1), -5, 0);
				ConM5B.Name = "ConM5B";
				FormulaData ConM5C;
				ConM5C = IF((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3), -5, 0);
				ConM5C.Name = "ConM5C";
				FormulaData ConM5D;
				ConM5D = IF((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2), -5, 0);
				ConM5D.Name = "ConM5D";
				FormulaData ConM5E;
				ConM5E = IF((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3), -5, 0);
				ConM5E.Name = "ConM5E";
				FormulaData ConM5F;
				ConM5F = IF((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1), -5, 0);
				ConM5F.Name = "ConM5F";
				FormulaData M5;
				M5 = (((((ConM5A + ConM5B) + ConM5C) + ConM5D) + ConM5E) + ConM5F);
				M5.Name = "M5";
				FormulaData ConM6A;
				ConM6A = IF((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1), -6, 0);
				ConM6A.Name = "ConM6A";
				FormulaData ConM6B;
				ConM6B = IF((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2), -6, 0);
				ConM6B.Name = "ConM6B";
				FormulaData ConM6C;
				ConM6C = IF((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1), -6, 0);
				ConM6C.Name = "ConM6C";
				FormulaData ConM6D;
				ConM6D = IF((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3), -6, 0);
				ConM6D.Name = "ConM6D";
				FormulaData ConM6E;
				ConM6E = IF((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2), -6, 0);
				ConM6E.Name = "ConM6E";
				FormulaData ConM6F;
				ConM6F = IF((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2), -6, 0);
				ConM6F.Name = "ConM6F";
				FormulaData ConM6G;
				ConM6G = IF((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3), -6, 0);
				ConM6G.Name = "ConM6G";
				FormulaData M6;
				M6 = ((((((ConM6A + ConM6B) + ConM6C) + ConM6D) + ConM6E) + ConM6F) + ConM6G);
				M6.Name = "M6";
				FormulaData ConM7A;
				ConM7A = IF((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1), -7, 0);
				ConM7A.Name = "ConM7A";
				FormulaData ConM7B;
				ConM7B = IF((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1), -7, 0);
				ConM7B.Name = "ConM7B";
				FormulaData ConM7C;
				ConM7C = IF((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1), -7, 0);
				ConM7C.Name = "ConM7C";
				FormulaData ConM7D;
				ConM7D = IF((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2), -7, 0);
				ConM7D.Name = "ConM7D";
				FormulaData ConM7E;
				ConM7E = IF((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3), -7, 0);
				ConM7E.Name = "ConM7E";
				FormulaData ConM7F;
				ConM7F = IF((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1), -7, 0);
				ConM7F.Name = "ConM7F";
				FormulaData M7;
				M7 = (((((ConM7A + ConM7B) + ConM7C) + ConM7D) + ConM7E) + ConM7F);
				M7.Name = "M7";
				FormulaData ConM8A;
				ConM8A = IF((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2), -8, 0);
				ConM8A.Name = "ConM8A";
				FormulaData ConM8B;
				ConM8B = IF((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1), -8, 0);
				ConM8B.Name = "ConM8B";
				FormulaData ConM8C;
				ConM8C = IF((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2), -8, 0);
				ConM8C.Name = "ConM8C";
				FormulaData M8;
				M8 = ((ConM8A + ConM8B) + ConM8C);
				M8.Name = "M8";
				FormulaData ConM9A;
				ConM9A = IF((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1), -9, 0);
				ConM9A.Name = "ConM9A";
				FormulaData ConM9B;
				ConM9B = IF((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1), -9, 0);
				ConM9B.Name = "ConM9B";
				FormulaData ConM9C;
				ConM9C = IF((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2), -9, 0);
				ConM9C.Name = "ConM9C";
				FormulaData ConM9D;
				ConM9D = IF((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1), -9, 0);
				ConM9D.Name = "ConM9D";
				FormulaData M9;
				M9 = (((ConM9A + ConM9B) + ConM9C) + ConM9D);
				M9.Name = "M9";
				FormulaData M10;
				// M10 requires SenkouB > SenkouA > Kijun > Tenkan > close, the fully inverted
				// stack, which scores -10.
				M10 = IF((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1), -10, 0);
				M10.Name = "M10";
				FormulaData Total;
				// All 114 chains above are distinct orders of five values, so at most one holds on
				// a bar and Total is that chain's weight, from -10 to 10, or 0. Ties and six of
				// the 120 possible orders score 0; one of these six is close > SenkouB > SenkouA >
				// Kijun > Tenkan. Example: close 105, Tenkan 103, Kijun 104, SenkouA 101 and
				// SenkouB 100 match Con9B, so Total is 9.
				Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
				FormulaData RT;
				// RT holds Total from one bar earlier; it is not placed in the returned package.
				RT = REF(Total, 1);
				RT.Name = "RT";
				RT.SetAttrs("width2,ColorBlue");
				FormulaData AVTR;
				// AVTR is the 20-bar mean of the two-bar range, the higher of the last two highs
				// minus the lower of the last two lows. SD is the STD of that same range over 20
				// bars.
				AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
				AVTR.Name = "AVTR";
				FormulaData SD;
				SD = STD(HHV(H, 2) - LLV(L, 2), 20);
				SD.Name = "SD";
				FormulaData BLV7;
				// Each long level BLVk is the 20-bar highest of H - AVTR shifted by a multiple of
				// SD, from -3 SD for BLV7 to +3 SD for BLV1. Each short level BrVk is the 20-bar
				// lowest of L + AVTR, shifted the opposite way. SD cannot be negative, so on any
				// bar BLV7 <= BLV6 <= ... <= BLV1 and BrV1 <= BrV2 <= ... <= BrV7. Example with H
				// = 50, AVTR = 2 and SD = 0.5 on every bar: BLV4 = 48, BLV1 = 49.5 and BLV7 =
				// 46.5.
				BLV7 = HHV((H - AVTR) - 3 * SD, 20);
				BLV7.Name = "BLV7";
				FormulaData BrV7;
				BrV7 = LLV((L + AVTR) + 3 * SD, 20);
				BrV7.Name = "BrV7";
				FormulaData BLV6;
				BLV6 = HHV((H - AVTR) - 2 * SD, 20);
				BLV6.Name = "BLV6";
				FormulaData BrV6;
				BrV6 = LLV((L + AVTR) + 2 * SD, 20);
				BrV6.Name = "BrV6";
				FormulaData BLV5;
				BLV5 = HHV((H - AVTR) - SD, 20);
				BLV5.Name = "BLV5";
				FormulaData BrV5;
				BrV5 = LLV((L + AVTR) + SD, 20);
				BrV5.Name = "BrV5";
				FormulaData BLV4;
				// BLV4 and BrV4 carry no SD term, so they are the middle level of each side's
				// seven.
				BLV4 = HHV(H - AVTR, 20);
				BLV4.Name = "BLV4";
				FormulaData BrV4;
				BrV4 = LLV(L + AVTR, 20);
				BrV4.Name = "BrV4";
				FormulaData BLV3;
				BLV3 = HHV((H - AVTR) + SD, 20);
				BLV3.Name = "BLV3";
				FormulaData BrV3;
				BrV3 = LLV((L + AVTR) - SD, 20);
				BrV3.Name = "BrV3";
				FormulaData BLV2;
				BLV2 = HHV((H - AVTR) + 2 * SD, 20);
				BLV2.Name = "BLV2";
				FormulaData BrV2;
				BrV2 = LLV((L + AVTR) - 2 * SD, 20);
				BrV2.Name = "BrV2";
				FormulaData BLV1;
				BLV1 = HHV((H - AVTR) + 3 * SD, 20);
				BLV1.Name = "BLV1";
				FormulaData BrV1;
				BrV1 = LLV((L + AVTR) - 3 * SD, 20);
				BrV1.Name = "BrV1";
				FormulaData Val7;
				// A Total of 0 or more takes the long levels, and that includes bars where no
				// listed order holds. A negative Total takes the short levels. On the long side
				// Val1 is the highest of the seven and Val7 the lowest; on the short side the
				// order is reversed, so the zone stack flips when Total changes sign.
				Val7 = IF(Total >= 0, BLV7, BrV7);
				Val7.Name = "Val7";
				Val7.SetAttrs("ColorBlack");
				FormulaData Val6;
				Val6 = IF(Total >= 0, BLV6, BrV6);
				Val6.Name = "Val6";
				Val6.SetAttrs("ColorBlue");
				FormulaData Val5;
				Val5 = IF(Total >= 0, BLV5, BrV5);
				Val5.Name = "Val5";
				Val5.SetAttrs("ColorCyan");
				FormulaData Val4;
				Val4 = IF(Total >= 0, BLV4, BrV4);
				Val4.Name = "Val4";
				Val4.SetAttrs("ColorRed");
				FormulaData Val3;
				Val3 = IF(Total >= 0, BLV3, BrV3);
				Val3.Name = "Val3";
				Val3.SetAttrs("ColorGreen");
				FormulaData Val2;
				Val2 = IF(Total >= 0, BLV2, BrV2);
				Val2.Name = "Val2";
				Val2.SetAttrs("ColorLime");
				FormulaData Val1;
				Val1 = IF(Total >= 0, BLV1, BrV1);
				Val1.Name = "Val1";
				Val1.SetAttrs("ColorGold");
				FormulaData LimeRGN;
				// A FILLRGN condition of 1 fills on every bar, and the six fills run between
				// adjacent pairs from Val1/Val2 to Val6/Val7, so together they cover the whole
				// span from Val1 to Val7. Each attribute string sets its own fill brush.
				LimeRGN = FILLRGN(1, Val1, Val2);
				LimeRGN.SetAttrs("Brush#45FFD700");
				FormulaData GoldRgn;
				GoldRgn = FILLRGN(1, Val2, Val3);
				GoldRgn.SetAttrs("Brush#55ADFF2F");
				FormulaData LimeRgn;
				LimeRgn = FILLRGN(1, Val3, Val4);
				LimeRgn.SetAttrs("Brush#35008000");
				FormulaData RedRgn;
				RedRgn = FILLRGN(1, Val4, Val5);
				RedRgn.SetAttrs("Brush#30FF0000");
				FormulaData CyanRgn;
				CyanRgn = FILLRGN(1, Val5, Val6);
				CyanRgn.SetAttrs("Brush#2000FFFF");
				FormulaData BlackRgn;
				BlackRgn = FILLRGN(1, Val6, Val7);
				BlackRgn.SetAttrs("Brush#30D3D3D3");
				SETTEXTVISIBLE(Val7, false);
				SETTEXTVISIBLE(Val6, false);
				SETTEXTVISIBLE(Val5, false);
				SETTEXTVISIBLE(Val4, false);
				SETTEXTVISIBLE(Val3, false);
				SETTEXTVISIBLE(Val2, false);
				SETTEXTVISIBLE(Val1, false);
				FormulaData DD;
				// DD is the three-bar typical-price average shifted back one bar, so on bar t it
				// covers bars t-3 to t-1.
				DD = REF(MA(((H + L) + C) / 3, 3), 1);
				DD.Name = "DD";
				DD.SetAttrs("Width2,ColorDarkGreen");
				FormulaData DD1;
				// DD1 is DD one bar further back, so DD against DD1 compares the three-bar
				// averages ending at t-1 and at t-2.
				DD1 = REF(DD, 1);
				DD1.Name = "DD1";
				DD1.SetAttrs("Width2,ColorDarkGreen");
				FormulaData WD;
				// WD is the same lagged typical-price average over 15 bars; it is drawn but feeds
				// no rule.
				WD = REF(MA(((H + L) + C) / 3, 15), 1);
				WD.Name = "WD";
				WD.SetAttrs("Width3,ColorRed");
				FormulaData PLmx;
				// PLmx and PLmn bound the pivot band that the DALDARA 22 rule uses.
				PLmx = MAX(DD, DD1);
				PLmx.Name = "PLmx";
				FormulaData PLmn;
				PLmn = MIN(DD, DD1);
				PLmn.Name = "PLmn";
				SETTEXTVISIBLE(DD, false);
				SETTEXTVISIBLE(DD1, false);
				SETTEXTVISIBLE(WD, false);
				FormulaData Ten_Up;
				// Ten_Up fills between DD and DD1 only on bars where DD is above DD1, and Ten_Down
				// only where DD is below it. On bars where the two are equal, neither fill
				// applies.
				Ten_Up = FILLRGN(DD > DD1, DD, DD1);
				Ten_Up.SetAttrs("Brush#5000FF00");
				FormulaData Ten_Down;
				Ten_Down = FILLRGN(DD < DD1, DD, DD1);
				Ten_Down.SetAttrs("Brush#80008000");
				FormulaData D;
				D = HIGH - LOW;
				D.Name = "D";
				FormulaData AD;
				// AD is the close's location in the bar's range, ((C-L)-(H-C))/(H-L), which runs
				// from -1 at the low to +1 at the high, times volume. Example: H = 10, L = 8 and C
				// = 9.5 give (1.5-0.5)/2 = 0.5 of VOL. A zero range would divide by zero, so such
				// bars get 0.
				AD = IF(D == 0, 0, (((CLOSE - LOW) - (HIGH - CLOSE)) / D) * VOL);
				AD.Name = "AD";
				FormulaData MV1;
				// MV1 to MV20 average volume over 3, 6, and so on up to 60 bars, each window three
				// bars longer than the one before, and each pairs with the AD average of the same
				// length in A1 to A20.
				MV1 = MA(VOL, 3);
				MV1.Name = "MV1";
				FormulaData MV2;
				MV2 = MA(VOL, 6);
				MV2.Name = "MV2";
				FormulaData MV3;
				MV3 = MA(VOL, 9);
				MV3.Name = "MV3";
				FormulaData MV4;
				MV4 = MA(VOL, 12);
				MV4.Name = "MV4";
				FormulaData MV5;
				MV5 = MA(VOL, 15);
				MV5.Name = "MV5";
				FormulaData MV6;
				MV6 = MA(VOL, 18);
				MV6.Name = "MV6";
				FormulaData MV7;
				MV7 = MA(VOL, 21);
				MV7.Name = "MV7";
				FormulaData MV8;
				MV8 = MA(VOL, 24);
				MV8.Name = "MV8";
				FormulaData MV9;
				MV9 = MA(VOL, 27);
				MV9.Name = "MV9";
				FormulaData MV10;
				MV10 = MA(VOL, 30);
				MV10.Name = "MV10";
				FormulaData MV11;
				MV11 = MA(VOL, 33);
				MV11.Name = "MV11";
				FormulaData MV12;
				MV12 = MA(VOL, 36);
				MV12.Name = "MV12";
				FormulaData MV13;
				MV13 = MA(VOL, 39);
				MV13.Name = "MV13";
				FormulaData MV14;
				MV14 = MA(VOL, 42);
				MV14.Name = "MV14";
				FormulaData MV15;
				MV15 = MA(VOL, 45);
				MV15.Name = "MV15";
				FormulaData MV16;
				MV16 = MA(VOL, 48);
				MV16.Name = "MV16";
				FormulaData MV17;
				MV17 = MA(VOL, 51);
				MV17.Name = "MV17";
				FormulaData MV18;
				MV18 = MA(VOL, 54);
				MV18.Name = "MV18";
				FormulaData MV19;
				MV19 = MA(VOL, 57);
				MV19.Name = "MV19";
				FormulaData MV20;
				MV20 = MA(VOL, 60);
				MV20.Name = "MV20";
				FormulaData A1;
				// A_k is 1 when the ratio MA(AD, 3k)/MV_k is zero or positive, and 0 when it is
				// negative. A zero volume average is treated as a ratio of 0, so it counts as 1.
				// Where MV_k is positive, the division cannot change the sign, so A_k follows the
				// sign of the mean AD alone.
				A1 = IF((IF(MV1 == 0, 0, MA(AD, 3) / MV1) >= 0), 1, 0);
				A1.Name = "A1";
				FormulaData A2;
				A2 = IF((IF(MV2 == 0, 0, MA(AD, 6) / MV2) >= 0), 1, 0);
				A2.Name = "A2";
				FormulaData A3;
				A3 = IF((IF(MV3 == 0, 0, MA(AD, 9) / MV3) >= 0), 1, 0);
				A3.Name = "A3";
				FormulaData A4;
				A4 = IF((IF(MV4 == 0, 0, MA(AD, 12) / MV4) >= 0), 1, 0);
				A4.Name = "A4";
				FormulaData A5;
				A5 = IF((IF(MV5 == 0, 0, MA(AD, 15) / MV5) >= 0), 1, 0);
				A5.Name = "A5";
				FormulaData A6;
				A6 = IF((IF(MV6 == 0, 0, MA(AD, 18) / MV6) >= 0), 1, 0);
				A6.Name = "A6";
				FormulaData A7;
				A7 = IF((IF(MV7 == 0, 0, MA(AD, 21) / MV7) >= 0), 1, 0);
				A7.Name = "A7";
				FormulaData A8;
				A8 = IF((IF(MV8 == 0, 0, MA(AD, 24) / MV8) >= 0), 1, 0);
				A8.Name = "A8";
				FormulaData A9;
				A9 = IF((IF(MV9 == 0, 0, MA(AD, 27) / MV9) >= 0), 1, 0);
				A9.Name = "A9";
				FormulaData A10;
				A10 = IF((IF(MV10 == 0, 0, MA(AD, 30) / MV10) >= 0), 1, 0);
				A10.Name = "A10";
				FormulaData A11;
				A11 = IF((IF(MV11 == 0, 0, MA(AD, 33) / MV11) >= 0), 1, 0);
				A11.Name = "A11";
				FormulaData A12;
				A12 = IF((IF(MV12 == 0, 0, MA(AD, 36) / MV12) >= 0), 1, 0);
				A12.Name = "A12";
				FormulaData A13;
				A13 = IF((IF(MV13 == 0, 0, MA(AD, 39) / MV13) >= 0), 1, 0);
				A13.Name = "A13";
				FormulaData A14;
				A14 = IF((IF(MV14 == 0, 0, MA(AD, 42) / MV14) >= 0), 1, 0);
				A14.Name = "A14";
				FormulaData A15;
				A15 = IF((IF(MV15 == 0, 0, MA(AD, 45) / MV15) >= 0), 1, 0);
				A15.Name = "A15";
				FormulaData A16;
				A16 = IF((IF(MV16 == 0, 0, MA(AD, 48) / MV16) >= 0), 1, 0);
				A16.Name = "A16";
				FormulaData A17;
				A17 = IF((IF(MV17 == 0, 0, MA(AD, 51) / MV17) >= 0), 1, 0);
				A17.Name = "A17";
				FormulaData A18;
				A18 = IF((IF(MV18 == 0, 0, MA(AD, 54) / MV18) >= 0), 1, 0);
				A18.Name = "A18";
				FormulaData A19;
				A19 = IF((IF(MV19 == 0, 0, MA(AD, 57) / MV19) >= 0), 1, 0);
				A19.Name = "A19";
				FormulaData A20;
				A20 = IF((IF(MV20 == 0, 0, MA(AD, 60) / MV20) >= 0), 1, 0);
				A20.Name = "A20";
				FormulaData Total1;
				// Total1 counts the windows whose flow is not negative, so it runs from 0 to 20.
				// Example: flow negative only in the 3-bar and 6-bar windows gives A1 = A2 = 0 and
				// Total1 = 18.
				Total1 = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
				Total1.Name = "Total";
				Total1.SetAttrs("Width3,ColorBlack");
				FormulaData TotalA;
				// TotalA, the five-bar mean of Total1, is not placed in the returned package.
				TotalA = MA(Total1, 5);
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width3,ColorRed");
				FormulaData Closeup;
				// An unchanged close counts as up, so Closeup and CloseDn split the bars between
				// them, and each colour rule below has one series for each close direction.
				Closeup = CLOSE >= REF(CLOSE, 1);
				Closeup.Name = "Closeup";
				FormulaData CloseDn;
				CloseDn = CLOSE < REF(CLOSE, 1);
				CloseDn.Name = "CloseDn";
				// Example: DALDARA 5 tests A4, the 12-bar window, so an up-close bar whose 12-bar
				// mean AD is negative gets its price in AA1.
				FormulaData AA1;
				// The nested tests run in DALDARA order: DALDARA 1 uses a fall in Total1 from the previous
				// bar, and DALDARA k from 2 to 21 uses A(k-1). Every unmatched bar gets NaN, which
				// leaves it uncoloured by this series. AA1 and AA2 mark negative flow, and AA3 and
				// AA4 mark positive flow. Up closes use a white brush and down closes a filled
				// one.
				AA1 = IF(((DALDARA == 1) & (Total1 < REF(Total1, 1))) & Closeup, STOCK,
					IF(((DALDARA == 2) & (A1 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 3) & (A2 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 4) & (A3 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 5) & (A4 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 6) & (A5 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 7) & (A6 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 8) & (A7 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 9) & (A8 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 10) & (A9 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 11) & (A10 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 12) & (A11 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 13) & (A12 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 14) & (A13 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 15) & (A14 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 16) & (A15 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 17) & (A16 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 18) & (A17 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 19) & (A18 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 20) & (A19 == 0)) & Closeup, STOCK,
					IF(((DALDARA == 21) & (A20 == 0)) & Closeup, STOCK, double.NaN)))))))))))))))))))));
				AA1.Name = "AA1";
				AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				FormulaData AA2;
				// AA2 repeats AA1's tests with CloseDn in place of Closeup, so the negative-flow
				// bars are split between AA1 and AA2 by close direction.
				AA2 = IF(((DALDARA == 1) & (Total1 < REF(Total1, 1))) & CloseDn, STOCK,
					IF(((DALDARA == 2) & (A1 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 3) & (A2 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 4) & (A3 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 5) & (A4 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 6) & (A5 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 7) & (A6 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 8) & (A7 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 9) & (A8 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 10) & (A9 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 11) & (A10 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 12) & (A11 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 13) & (A12 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 14) & (A13 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 15) & (A14 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 16) & (A15 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 17) & (A16 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 18) & (A17 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 19) & (A18 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 20) & (A19 == 0)) & CloseDn, STOCK,
					IF(((DALDARA == 21) & (A20 == 0)) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
				AA2.Name = "AA2";
				AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				FormulaData AA3;
				// AA3 and AA4 test the complements of AA1 and AA2: for DALDARA 1, Total1 at or
				// above its previous value, and for 2 to 21, A(k-1) equal to 1. Since A values are
				// only 0 or 1, a bar under any DALDARA from 1 to 21 lands in one of AA1 to AA4.
				AA3 = IF(((DALDARA == 1) & (Total1 >= REF(Total1, 1))) & Closeup, STOCK,
					IF(((DALDARA == 2) & (A1 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 3) & (A2 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 4) & (A3 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 5) & (A4 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 6) & (A5 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 7) & (A6 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 8) & (A7 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 9) & (A8 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 10) & (A9 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 11) & (A10 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 12) & (A11 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 13) & (A12 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 14) & (A13 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 15) & (A14 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 16) & (A15 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 17) & (A16 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 18) & (A17 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 19) & (A18 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 20) & (A19 == 1)) & Closeup, STOCK,
					IF(((DALDARA == 21) & (A20 == 1)) & Closeup, STOCK, double.NaN)))))))))))))))))))));
				AA3.Name = "AA3";
				AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA4;
				// AA4 is AA3 with CloseDn in place of Closeup.
				AA4 = IF(((DALDARA == 1) & (Total1 >= REF(Total1, 1))) & CloseDn, STOCK,
					IF(((DALDARA == 2) & (A1 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 3) & (A2 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 4) & (A3 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 5) & (A4 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 6) & (A5 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 7) & (A6 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 8) & (A7 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 9) & (A8 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 10) & (A9 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 11) & (A10 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 12) & (A11 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 13) & (A12 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 14) & (A13 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 15) & (A14 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 16) & (A15 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 17) & (A16 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 18) & (A17 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 19) & (A18 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 20) & (A19 == 1)) & CloseDn, STOCK,
					IF(((DALDARA == 21) & (A20 == 1)) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
				AA4.Name = "AA4";
				AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				FormulaData AA5;
				// For DALDARA 22 the bar colour depends on where the close sits against the pivot
				// band. A close below PLmn is red, at or above PLmx is blue, and inside the band
				// (or on PLmn) is gold.
				AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
				AA5.Name = "AA5";
				AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
				FormulaData AA6;
				// Example: with PLmn 99 and PLmx 101, a close of 98 is red, 100 is gold and 101 is
				// blue, each taking the white or filled brush by close direction.
				AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
				AA6.Name = "AA6";
				AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
				FormulaData AA7;
				AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
				AA7.Name = "AA7";
				AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA8;
				AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
				AA8.Name = "AA8";
				AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				FormulaData AA9;
				// AA9 and AA10 need PLmn <= close < PLmx, which cannot hold when DD equals DD1; on
				// such bars every close lands in AA5 to AA8.
				AA9 = IF((((DALDARA == 22) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & Closeup, STOCK, double.NaN);
				AA9.Name = "AA9";
				AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				FormulaData AA10;
				AA10 = IF((((DALDARA == 22) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & CloseDn, STOCK, double.NaN);
				AA10.Name = "AA10";
				AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
				FormulaData AA11;
				// For DALDARA 23 the same three-way split is used, with the Tenkan/Kijun minimum and
				// maximum as the band.
				AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
				AA11.Name = "AA11";
				AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
				FormulaData AA12;
				AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
				AA12.Name = "AA12";
				AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
				FormulaData AA13;
				// Example: with Tenkan 50 and Kijun 52, a close of 49 is red, 51 is gold and 52 is
				// blue.
				AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
				AA13.Name = "AA13";
				AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA14;
				AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
				AA14.Name = "AA14";
				AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				FormulaData AA15;
				// When Tenkan equals Kijun, MnTK equals MxTK and no close can satisfy the gold
				// test, so AA15 and AA16 stay NaN on those bars.
				AA15 = IF((((DALDARA == 23) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & Closeup, STOCK, double.NaN);
				AA15.Name = "AA15";
				AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				FormulaData AA16;
				AA16 = IF((((DALDARA == 23) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & CloseDn, STOCK, double.NaN);
				AA16.Name = "AA16";
				AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
				// The sixteen bar series keep their bars but have their text turned off.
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
				// The returned series come in this order: the deviation bands, the stop levels and
				// their six fills, the pivot lines and their two fills, then the sixteen bar
				// series. Tenkan, Kijun, Total and Total1 feed these outputs but are not returned
				// themselves.
				return new FormulaPackage(new FormulaData[] { Mid, Hlt, Llt, Hlt1, Llt1, Val7, Val6, Val5, Val4, Val3, Val2, Val1, LimeRGN, GoldRgn, LimeRgn, RedRgn, CyanRgn, BlackRgn, DD, DD1, WD, Ten_Up, Ten_Down, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
			}

			public override string LongName
			{
				get
				{
					// LongName is a fixed string and does not depend on any parameter.
					return "Clouds";
				}
			}
			public override string Description
			{
				get
				{
					return "";
				}
			}
		}
}
