/*
 * Builds a chart overlay from one series of price bars: a midline with two pairs of deviation
 * bands, seven volatility stop lines with shaded gaps between them, two short lagged averages, and
 * colour-coded copies of the price bars. Run first scores how the close is ordered against the
 * Tenkan, Kijun and two Senkou lines, with terms from 10 down to -10, and the sign of that score
 * decides whether the stop lines sit below the highs or above the lows. A ladder of two-pole
 * Butterworth filters gives each bar a three-way position code for each adjacent triple of
 * filters. The DALDARA parameter picks one triple, the DD/DD1 pair (21) or the Tenkan/Kijun pair
 * (22) to colour the bars. The constructor registers one parameter for each public field that Run
 * reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Bar count for both the midline average and the deviation of the close, so changing it
		/// moves the midline and all four bands together.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner bands HL and LL; with PZ1 = 1 and a deviation of 2
		/// they sit 2 above and 2 below MID.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Deviation multiplier for the outer bands HL2 and LL2; at the default 2 they sit twice as
		/// far from MID as the inner bands at PZ1 = 1.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Bars by which every Butterworth line is pushed back through REF before the close is
		/// compared with it; at the default 3, each filter value used on a bar is the one from
		/// three bars earlier.
		/// </summary>
		public double DISPLACE;
		/// <summary>
		/// Window for the highest high and lowest low whose midpoint is Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun, and also the shift of both Senkou lines and the Chikou offset;
		/// doubled, it is SenkouB's window, so the default 26 gives 52.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// 0 turns Chikou into NaN on every bar; any other value gives the close KIJUNPERIOD bars
		/// ahead.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the bar colouring: 1 to 20 pick a Butterworth triple, 21 the DD/DD1 pair, 22 the
		/// Tenkan/Kijun pair.
		/// </summary>
		public double DALDARA;
		
		/// <summary>
		/// Each parameter name matches one of the fields above apart from letter case, and Run
		/// reads only the fields.
		/// </summary>
		public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_ICDevStop_BB60_PL_Dots()
		{
			// The parameter values are given as strings in the order default, minimum, maximum.
			// DALDARA allows 0 to 22, but only 1 to 22 select a colouring.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
			// The Pz1 range (.8 to 3) overlaps the Pz2 range (1.8 to 4), so with PZ1 above PZ2 the
			// inner bands lie outside the outer ones.
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
			// A Displace of 0 compares the close with unshifted filter values.
			AddParam("Displace", "3", "0", "100", "", FormulaParamType.Default);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
			// Run checks only whether this equals 0, so 1 is the only other value the range
			// allows.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
AddParam("DALDARA", "1", "0", "22", "", FormulaParamType.Default);
		}

		/// <summary>
		/// Works on whole series instead of looping over bars, so each line derives a new series
		/// from ones built above it. Only the series listed in the returned package are handed
		/// back; the rest serve as steps.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //<== Important assignment.
			// (H+L+C)/3 is the typical price. MA averages it over BBN bars, and REF(...,1) takes
			// the previous bar's average, so the midline on a bar leaves that bar out. With BBN =
			// 3 and typical prices 9, 10 and 11 on the three bars before, MID is 10.
			var MID= REF((MA((H+L+C)/3,BBN)),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The population deviation of the close over BBN bars, scaled by PZ1, is added to MID.
			// The deviation is not lagged, so unlike MID it includes the current bar. With MID
			// 100, deviation 2 and PZ1 1 this gives 102, and LL below gives 98.
			var HL = (MID+(PZ1*STDP(CLOSE,BBN)));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL = (MID-(PZ1*STDP(CLOSE,BBN)));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			// The same deviation scaled by PZ2: with MID 100, deviation 2 and PZ2 2, HL2 is 104
			// and LL2 is 96.
			var HL2 = (MID+(PZ2*STDP(CLOSE,BBN)));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = (MID-(PZ2*STDP(CLOSE,BBN)));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Hiding the value text stops the five band lines from printing numbers on the chart.
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Midpoint of the range over the last TENKANPERIOD bars: a highest high of 110 and a
			// lowest low of 100 give 105. Kijun below is the same over KIJUNPERIOD bars.
			var TENKAN = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			TENKAN.Name = "Tenkan";
			TENKAN.SetAttrs("ColorCyan");
			var KIJUN = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			KIJUN.Name = "Kijun";
			KIJUN.SetAttrs("ColorMagenta");
			// A negative REF offset reads ahead, so each bar carries the close from KIJUNPERIOD
			// bars later. The IF turns the whole series into NaN when the switch is 0.
			var CHIKOU = IF(CHIKOU_PLT==0,NaN,REF(C,-KIJUNPERIOD));
			CHIKOU.Name = "Chikou";
			CHIKOU.SetAttrs("ColorBlack");
			// Average of Tenkan and Kijun taken from KIJUNPERIOD bars earlier: Tenkan 105 and
			// Kijun 103 give 104, which shows up 26 bars later at the default.
			var SENKOUA = REF((TENKAN+KIJUN)/2,KIJUNPERIOD);
			SENKOUA.Name = "SenkouA";
			SENKOUA.SetAttrs("colorBlue");
			// Midpoint of the range over 2*KIJUNPERIOD bars (52 at the default), shifted by the
			// same KIJUNPERIOD as SenkouA.
			var SENKOUB = REF((HHV(H,2*(KIJUNPERIOD))+LLV(L,2*(KIJUNPERIOD)))/2,KIJUNPERIOD);
			SENKOUB.Name = "SenkouB";
			SENKOUB.SetAttrs("Colorred");
			// These are used only for DALDARA 22. BLTK and BRTK split the bars by whether Tenkan is at
			// or above Kijun.
			var MNTK = MIN(TENKAN,KIJUN);
			MNTK.Name = "MnTK";
			var MXTK = MAX(TENKAN,KIJUN);
			MXTK.Name = "MxTK";
			var BLTK = (TENKAN>=KIJUN);
			BLTK.Name = "BLTK";
			var BRTK = (TENKAN<KIJUN);
			BRTK.Name = "BRTK";
			// The five series ranked below, in the order of the fully bullish stack: SMA1 close,
			// SMA2 Tenkan, SMA3 Kijun, SMA4 SenkouA, SMA5 SenkouB.
			var SMA1 = CLOSE;
			SMA1.Name = "SMA1";
			var SMA2 = TENKAN.Clone();
			SMA2.Name = "SMA2";
			var SMA3 = KIJUN.Clone();
			SMA3.Name = "SMA3";
			var SMA4 = SENKOUA.Clone();
			SMA4.Name = "SMA4";
			var SMA5 = SENKOUB.Clone();
			SMA5.Name = "SMA5";
			// Each CON term tests one strict order of all five series as a chain of four > tests,
			// and gives its points or 0. P10 is close > Tenkan > Kijun > SenkouA > SenkouB, so
			// 105, 104, 103, 102 and 101 score 10.
			var P10 = IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA5),10,0);
			P10.Name = "P10";
			// Each 9-point order swaps one adjacent pair of the P10 stack: CON9A swaps SenkouA and
			// SenkouB, CON9B swaps Tenkan and Kijun, CON9C swaps close and Tenkan, and CON9D swaps
			// Kijun and SenkouA.
			var CON9A = IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4),9,0);
			CON9A.Name = "Con9A";
			var CON9B = IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5),9,0);
			CON9B.Name = "Con9B";
			var CON9C = IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5),9,0);
			CON9C.Name = "Con9C";
			var CON9D = IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5),9,0);
			CON9D.Name = "Con9D";
			// The four orders are distinct strict orders, and two of those cannot hold on the same
			// bar, so P9 is either 9 or 0. Each later group adds up in the same way.
			var P9 = CON9A+CON9B+CON9C+CON9D;
			P9.Name = "P9";
			var CON8A = IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4),8,0);
			CON8A.Name = "Con8A";
			var CON8B = IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4),8,0);
			CON8B.Name = "Con8B";
			var CON8C = IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5),8,0);
			CON8C.Name = "Con8C";
			var P8 = CON8A+CON8B+CON8C;
			P8.Name = "P8";
			var CON7A = IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4),7,0);
			CON7A.Name = "Con7A";
			var CON7B = IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5),7,0);
			CON7B.Name = "Con7B";
			var CON7C = IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5),7,0);
			CON7C.Name = "Con7C";
			var CON7D = IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3),7,0);
			CON7D.Name = "Con7D";
			var CON7E = IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5),7,0);
			CON7E.Name = "Con7E";
			var CON7F = IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5),7,0);
			CON7F.Name = "Con7F";
			var P7 = CON7A+CON7B+CON7C+CON7D+CON7E+CON7F;
			P7.Name = "P7";
			var CON6A = IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4),6,0);
			CON6A.Name = "Con6A";
			var CON6B = IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4),6,0);
			CON6B.Name = "Con6B";
			var CON6C = IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4),6,0);
			CON6C.Name = "Con6C";
			var CON6D = IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5),6,0);
			CON6D.Name = "Con6D";
			var CON6E = IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3),6,0);
			CON6E.Name = "Con6E";
			var CON6F = IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5),6,0);
			CON6F.Name = "Con6F";
			var CON6G = IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3),6,0);
			CON6G.Name = "Con6G";
			var P6 = CON6A+CON6B+CON6C+CON6D+CON6E+CON6F+CON6G;
			P6.Name = "P6";
			var CON5A = IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4),5,0);
			CON5A.Name = "Con5A";
			var CON5B = IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4),5,0);
			CON5B.Name = "Con5B";
			var CON5C = IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA3),5,0);
			CON5C.Name = "Con5C";
			var CON5D = IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5),5,0);
			CON5D.Name = "Con5D";
			var CON5E = IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3),5,0);
			CON5E.Name = "Con5E";
			var CON5F = IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA5),5,0);
			CON5F.Name = "Con5F";
			var P5 = CON5A+CON5B+CON5C+CON5D+CON5E+CON5F;
			P5.Name = "P5";
			var CON4A = IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4),4,0);
			CON4A.Name = "Con4A";
			var CON4B = IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2),4,0);
			CON4B.Name = "Con4B";
			var CON4C = IF((SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5),4,0);
			CON4C.Name = "Con4C";
			var CON4D = IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5),4,0);
			CON4D.Name = "Con4D";
			var P4 = CON4A+CON4B+CON4C+CON4D;
			P4.Name = "P4";
			var CON3A = IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4),3,0);
			CON3A.Name = "Con3A";
			var CON3B = IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4),3,0);
			CON3B.Name = "Con3B";
			var CON3C = IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3),3,0);
			CON3C.Name = "Con3C";
			var CON3D = IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2),3,0);
			CON3D.Name = "Con3D";
			var CON3E = IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5),3,0);
			CON3E.Name = "Con3E";
			var CON3F = IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2),3,0);
			CON3F.Name = "Con3F";
			var CON3G = IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3),3,0);
			CON3G.Name = "Con3G";
			var CON3H = IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5),3,0);
			CON3H.Name = "Con3H";
			var CON3I = IF((SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5),3,0);
			CON3I.Name = "Con3I";
			var CON3J = IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5),3,0);
			CON3J.Name = "Con3J";
			var P3 = CON3A+CON3B+CON3C+CON3D+CON3E+CON3F+CON3G+CON3H+CON3I+CON3J;
			P3.Name = "P3";
			var CON2A = IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4),2,0);
			CON2A.Name = "Con2A";
			var CON2B = IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4),2,0);
			CON2B.Name = "Con2B";
			var CON2C = IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2),2,0);
			CON2C.Name = "Con2C";
			var CON2D = IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3),2,0);
			CON2D.Name = "Con2D";
			var CON2E = IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5),2,0);
			CON2E.Name = "Con2E";
			var CON2F = IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3),2,0);
			CON2F.Name = "Con2F";
			var P2 = CON2A+CON2B+CON2C+CON2D+CON2E+CON2F;
			P2.Name = "P2";
			var CON1A = IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4),1,0);
			CON1A.Name = "Con1A";
			var CON1B = IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2),1,0);
			CON1B.Name = "Con1B";
			var CON1C = IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3),1,0);
			CON1C.Name = "Con1C";
			var CON1D = IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2),1,0);
			CON1D.Name = "Con1D";
			var CON1E = IF((SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3),1,0);
			CON1E.Name = "Con1E";
			var CON1F = IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2),1,0);
			CON1F.Name = "Con1F";
			var CON1G = IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5),1,0);
			CON1G.Name = "Con1G";
			var CON1H = IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3),1,0);
			CON1H.Name = "Con1H";
			var CON1I = IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5),1,0);
			CON1I.Name = "Con1I";
			var CON1J = IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5),1,0);
			CON1J.Name = "Con1J";
			var P1 = CON1A+CON1B+CON1C+CON1D+CON1E+CON1F+CON1G+CON1H+CON1I+CON1J;
			P1.Name = "P1";
			// The negative groups mirror the positive ones. Each M9 order is the reverse of a P9
			// order, and M10 reverses P10; CON1A's order reversed is CONM1J's.
			var CONM1A = IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4),-1,0);
			CONM1A.Name = "ConM1A";
			var CONM1B = IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4),-1,0);
			CONM1B.Name = "ConM1B";
			var CONM1C = IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4),-1,0);
			CONM1C.Name = "ConM1C";
			var CONM1D = IF((SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3),-1,0);
			CONM1D.Name = "ConM1D";
			var CONM1E = IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1),-1,0);
			CONM1E.Name = "ConM1E";
			var CONM1F = IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1),-1,0);
			CONM1F.Name = "ConM1F";
			var CONM1G = IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3),-1,0);
			CONM1G.Name = "ConM1G";
			var CONM1H = IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1),-1,0);
			CONM1H.Name = "ConM1H";
			var CONM1I = IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2),-1,0);
			CONM1I.Name = "ConM1I";
			var CONM1J = IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3),-1,0);
			CONM1J.Name = "ConM1J";
			var M1 = CONM1A+CONM1B+CONM1C+CONM1D+CONM1E+CONM1F+CONM1G+CONM1H+CONM1I+CONM1J;
			M1.Name = "M1";
			var CONM2A = IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3),-2,0);
			CONM2A.Name = "ConM2A";
			var CONM2B = IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4),-2,0);
			CONM2B.Name = "ConM2B";
			var CONM2C = IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1),-2,0);
			CONM2C.Name = "ConM2C";
			var CONM2D = IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3),-2,0);
			CONM2D.Name = "ConM2D";
			var CONM2E = IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2),-2,0);
			CONM2E.Name = "ConM2E";
			var CONM2F = IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2),-2,0);
			CONM2F.Name = "ConM2F";
			var M2 = CONM2A+CONM2B+CONM2C+CONM2D+CONM2E+CONM2F;
			M2.Name = "M2";
			var CONM3A = IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4),-3,0);
			CONM3A.Name = "ConM3A";
			var CONM3B = IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4),-3,0);
			CONM3B.Name = "ConM3B";
			var CONM3C = IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2),-3,0);
			CONM3C.Name = "ConM3C";
			var CONM3D = IF((SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1),-3,0);
			CONM3D.Name = "ConM3D";
			var CONM3E = IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2),-3,0);
			CONM3E.Name = "ConM3E";
			var CONM3F = IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3),-3,0);
			CONM3F.Name = "ConM3F";
			var CONM3G = IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1),-3,0);
			CONM3G.Name = "ConM3G";
			var CONM3H = IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1),-3,0);
			CONM3H.Name = "ConM3H";
			var CONM3I = IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3),-3,0);
			CONM3I.Name = "ConM3I";
			var CONM3J = IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1),-3,0);
			CONM3J.Name = "ConM3J";
			var M3 = CONM3A+CONM3B+CONM3C+CONM3D+CONM3E+CONM3F+CONM3G+CONM3H+CONM3I+CONM3J;
			M3.Name = "M3";
			var CONM4A = IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4),-4,0);
			CONM4A.Name = "ConM4A";
			var CONM4B = IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2),-4,0);
			CONM4B.Name = "ConM4B";
			var CONM4C = IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1),-4,0);
			CONM4C.Name = "ConM4C";
			var CONM4D = IF((SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1),-4,0);
			CONM4D.Name = "ConM4D";
			var M4 = CONM4A+CONM4B+CONM4C+CONM4D;
			M4.Name = "M4";
			var CONM5A = IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2),-5,0);
			CONM5A.Name = "ConM5A";
			var CONM5B = IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1),-5,0);
			CONM5B.Name = "ConM5B";
			var CONM5C = IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3),-5,0);
			CONM5C.Name = "ConM5C";
			var CONM5D = IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2),-5,0);
			CONM5D.Name = "ConM5D";
			var CONM5E = IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA3),-5,0);
			CONM5E.Name = "ConM5E";
			var CONM5F = IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA1),-5,0);
			CONM5F.Name = "ConM5F";
			var M5 = CONM5A+CONM5B+CONM5C+CONM5D+CONM5E+CONM5F;
			M5.Name = "M5";
			var CONM6A = IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1),-6,0);
			CONM6A.Name = "ConM6A";
			var CONM6B = IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2),-6,0);
			CONM6B.Name = "ConM6B";
			var CONM6C = IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1),-6,0);
			CONM6C.Name = "ConM6C";
			var CONM6D = IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3),-6,0);
			CONM6D.Name = "ConM6D";
			var CONM6E = IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2),-6,0);
			CONM6E.Name = "ConM6E";
			var CONM6F = IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2),-6,0);
			CONM6F.Name = "ConM6F";
			var CONM6G = IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3),-6,0);
			CONM6G.Name = "ConM6G";
			var M6 = CONM6A+CONM6B+CONM6C+CONM6D+CONM6E+CONM6F+CONM6G;
			M6.Name = "M6";
			var CONM7A = IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1),-7,0);
			CONM7A.Name = "ConM7A";
			var CONM7B = IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1),-7,0);
			CONM7B.Name = "ConM7B";
			var CONM7C = IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1),-7,0);
			CONM7C.Name = "ConM7C";
			var CONM7D = IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2),-7,0);
			CONM7D.Name = "ConM7D";
			var CONM7E = IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3),-7,0);
			CONM7E.Name = "ConM7E";
			var CONM7F = IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1),-7,0);
			CONM7F.Name = "ConM7F";
			var M7 = CONM7A+CONM7B+CONM7C+CONM7D+CONM7E+CONM7F;
			M7.Name = "M7";
			var CONM8A = IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2),-8,0);
			CONM8A.Name = "ConM8A";
			var CONM8B = IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1),-8,0);
			CONM8B.Name = "ConM8B";
			var CONM8C = IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2),-8,0);
			CONM8C.Name = "ConM8C";
			var M8 = CONM8A+CONM8B+CONM8C;
			M8.Name = "M8";
			var CONM9A = IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1),-9,0);
			CONM9A.Name = "ConM9A";
			var CONM9B = IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1),-9,0);
			CONM9B.Name = "ConM9B";
			var CONM9C = IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2),-9,0);
			CONM9C.Name = "ConM9C";
			var CONM9D = IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1),-9,0);
			CONM9D.Name = "ConM9D";
			var M9 = CONM9A+CONM9B+CONM9C+CONM9D;
			M9.Name = "M9";
			var M10 = IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA1),-10,0);
			M10.Name = "M10";
			// Sums all groups. A tie between any two of the five series makes every strict chain
			// fail, and so does an order no condition lists. Either way TOTAL is 0, and the stop
			// lines below take the long side.
			var TOTAL = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
			TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width2,ColorBlack");
			// The previous bar's TOTAL.
			var RT = REF(TOTAL,1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");
			// HHV(H,2)-LLV(L,2) is the range across the current and previous bar: highs 12 and 11
			// with lows 9 and 10 give 3. AVTR averages that range over 20 bars, and SD is its
			// standard deviation over 20 bars.
			var AVTR = MA(HHV(H,2)-LLV(L,2),20);
			AVTR.Name = "AVTR";
			var SD = STD(HHV(H,2)-LLV(L,2),20);
			SD.Name = "SD";
			// Long-side ladder: each bar's high minus AVTR, with an offset running from -3 SD
			// (BLV7) to +3 SD (BLV1), then the highest value over 20 bars. With H 100, AVTR 4 and
			// SD 1, one bar's candidates are 93 for BLV7, 96 for BLV4 and 99 for BLV1.
			var BLV7 = HHV(H-AVTR-(3*SD),20);
			BLV7.Name = "BLV7";
			// Short-side ladder: each bar's low plus AVTR, with offsets from +3 SD (BRV7) down to
			// -3 SD (BRV1), then the lowest value over 20 bars. With L 90, AVTR 4 and SD 1, the
			// candidates run from 97 for BRV7 to 91 for BRV1.
			var BRV7 = LLV(L+AVTR+(3*SD),20);
			BRV7.Name = "BrV7";
			var BLV6 = HHV(H-AVTR-(2*SD),20);
			BLV6.Name = "BLV6";
			var BRV6 = LLV(L+AVTR+(2*SD),20);
			BRV6.Name = "BrV6";
			var BLV5 = HHV(H-AVTR-1*SD,20);
			BLV5.Name = "BLV5";
			var BRV5 = LLV(L+AVTR+1*SD,20);
			BRV5.Name = "BrV5";
			var BLV4 = HHV(H-AVTR,20);
			BLV4.Name = "BLV4";
			var BRV4 = LLV(L+AVTR,20);
			BRV4.Name = "BrV4";
			var BLV3 = HHV(H-AVTR+1*SD,20);
			BLV3.Name = "BLV3";
			var BRV3 = LLV(L+AVTR-1*SD,20);
			BRV3.Name = "BrV3";
			var BLV2 = HHV(H-AVTR+2*(SD),20);
			BLV2.Name = "BLV2";
			var BRV2 = LLV(L+AVTR-2*(SD),20);
			BRV2.Name = "BrV2";
			var BLV1 = HHV(H-AVTR+3*(SD),20);
			BLV1.Name = "BLV1";
			var BRV1 = LLV(L+AVTR-3*(SD),20);
			BRV1.Name = "BrV1";
			// A TOTAL of 0 or more picks the long ladder and a negative TOTAL picks the short
			// ladder. The choice is made per bar, so when the score's sign changes all seven lines
			// jump sides at once.
			var VAL7 = IF((TOTAL>=0),BLV7,BRV7);
			VAL7.Name = "Val7";
			VAL7.SetAttrs("ColorBlack");
			var VAL6 = IF((TOTAL>=0),BLV6,BRV6);
			VAL6.Name = "Val6";
			VAL6.SetAttrs("ColorBlue");
			var VAL5 = IF((TOTAL>=0),BLV5,BRV5);
			VAL5.Name = "Val5";
			VAL5.SetAttrs("ColorCyan");
			var VAL4 = IF((TOTAL>=0),BLV4,BRV4);
			VAL4.Name = "Val4";
			VAL4.SetAttrs("ColorRed");
			var VAL3 = IF((TOTAL>=0),BLV3,BRV3);
			VAL3.Name = "Val3";
			VAL3.SetAttrs("ColorGreen");
			var VAL2 = IF((TOTAL>=0),BLV2,BRV2);
			VAL2.Name = "Val2";
			VAL2.SetAttrs("ColorLime");
			var VAL1 = IF((TOTAL>=0),BLV1,BRV1);
			VAL1.Name = "Val1";
			VAL1.SetAttrs("ColorGold");
			// A condition of 1 fills on every bar. The six regions shade each gap between
			// neighbouring VAL lines, from VAL1-VAL2 (RGN5) down to VAL6-VAL7 (RGN0).
			var RGN5 = FILLRGN(1,VAL1,VAL2);
			RGN5.SetAttrs("Brush#45FFD700");
			var RGN4 = FILLRGN(1,VAL2,VAL3);
			RGN4.SetAttrs("Brush#55ADFF2F");
			var RGN3 = FILLRGN(1,VAL3,VAL4);
			RGN3.SetAttrs("Brush#35008000");
			var RGN2 = FILLRGN(1,VAL4,VAL5);
			RGN2.SetAttrs("Brush#30FF0000");
			var RGN1 = FILLRGN(1,VAL5,VAL6);
			RGN1.SetAttrs("Brush#2000FFFF");
			var RGN0 = FILLRGN(1,VAL6,VAL7);
			RGN0.SetAttrs("Brush#30D3D3D3");
			// Keeps the seven stop lines from printing their values.
			SETTEXTVISIBLE(VAL7,false);
			SETTEXTVISIBLE(VAL6,false);
			SETTEXTVISIBLE(VAL5,false);
			SETTEXTVISIBLE(VAL4,false);
			SETTEXTVISIBLE(VAL3,false);
			SETTEXTVISIBLE(VAL2,false);
			SETTEXTVISIBLE(VAL1,false);
			// The 3-bar typical-price average as of the previous bar. DD1 takes it one bar further
			// back, so on a bar DD1 equals DD on the bar before.
			var DD = REF(MA((H+L+C)/3,3),1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// The 15-bar typical-price average, lagged one bar like DD.
			var WD = REF(MA((H+L+C)/3,15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower edges of the DD/DD1 pair: DD 100 and DD1 98
			// give 100 and 98.
			var PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// RGN6 shades bars where DD is above DD1 and RGN7 bars where it is below. Bars where
			// the two are equal get neither.
			var RGN6 = FILLRGN((DD>DD1),DD,DD1);
			RGN6.SetAttrs("Brush#5000FF00");
			var RGN7 = FILLRGN((DD<DD1),DD,DD1);
			RGN7.SetAttrs("Brush#80008000");
			// Two-pole Butterworth filters of the open/close midpoint, with periods from 3 to 66
			// in steps of 3, each pushed back DISPLACE bars. The variable number is the period,
			// while the Name counts Butt1 to Butt22, so BFn is named Butt(n/3).
			var BF3 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3),DISPLACE);
			BF3.Name = "Butt1";
			var BF6 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6),DISPLACE);
			BF6.Name = "Butt2";
			var BF9 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9),DISPLACE);
			BF9.Name = "Butt3";
			var BF12 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12),DISPLACE);
			BF12.Name = "Butt4";
			var BF15 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15),DISPLACE);
			BF15.Name = "Butt5";
			var BF18 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18),DISPLACE);
			BF18.Name = "Butt6";
			var BF21 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21),DISPLACE);
			BF21.Name = "Butt7";
			var BF24 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24),DISPLACE);
			BF24.Name = "Butt8";
			var BF27 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27),DISPLACE);
			BF27.Name = "Butt9";
			var BF30 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30),DISPLACE);
			BF30.Name = "Butt10";
			var BF33 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33),DISPLACE);
			BF33.Name = "Butt11";
			var BF36 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36),DISPLACE);
			BF36.Name = "Butt12";
			var BF39 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39),DISPLACE);
			BF39.Name = "Butt13";
			var BF42 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42),DISPLACE);
			BF42.Name = "Butt14";
			var BF45 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45),DISPLACE);
			BF45.Name = "Butt15";
			var BF48 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48),DISPLACE);
			BF48.Name = "Butt16";
			var BF51 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51),DISPLACE);
			BF51.Name = "Butt17";
			var BF54 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54),DISPLACE);
			BF54.Name = "Butt18";
			var BF57 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57),DISPLACE);
			BF57.Name = "Butt19";
			var BF60 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60),DISPLACE);
			BF60.Name = "Butt20";
			var BF63 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,63),DISPLACE);
			BF63.Name = "Butt21";
			var BF66 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,66),DISPLACE);
			BF66.Name = "Butt22";
			// Code 1 when the close is at or above all three filters, 3 when it is at or below all
			// three, otherwise 2. With BF3 101, BF6 100 and BF9 99, a close of 102 gives 1, 98
			// gives 3 and 100 gives 2. If all three filters and the close are equal, the first
			// test wins and the code is 1.
			var CP2A = IF(CLOSE>=MAX(BF3,MAX(BF6,BF9)),1,IF(CLOSE<=MIN(BF3,MIN(BF6,BF9)),3,2));
			CP2A.Name = "CP2a";
			// Each later CP2 moves the triple up one filter, so letter n uses periods 3n, 3n+3 and
			// 3n+6: CP2b uses 6, 9 and 12, and CP2t uses 60, 63 and 66.
			var CP2B = IF(CLOSE>=MAX(BF6,MAX(BF9,BF12)),1,IF(CLOSE<=MIN(BF6,MIN(BF9,BF12)),3,2));
			CP2B.Name = "CP2b";
			var CP2C = IF(CLOSE>=MAX(BF9,MAX(BF12,BF15)),1,IF(CLOSE<=MIN(BF9,MIN(BF12,BF15)),3,2));
			CP2C.Name = "CP2c";
			var CP2D = IF(CLOSE>=MAX(BF12,MAX(BF15,BF18)),1,IF(CLOSE<=MIN(BF12,MIN(BF15,BF18)),3,2));
			CP2D.Name = "CP2d";
			var CP2E = IF(CLOSE>=MAX(BF15,MAX(BF18,BF21)),1,IF(CLOSE<=MIN(BF15,MIN(BF18,BF21)),3,2));
			CP2E.Name = "CP2e";
			var CP2F = IF(CLOSE>=MAX(BF18,MAX(BF21,BF24)),1,IF(CLOSE<=MIN(BF18,MIN(BF21,BF24)),3,2));
			CP2F.Name = "CP2f";
			var CP2G = IF(CLOSE>=MAX(BF21,MAX(BF24,BF27)),1,IF(CLOSE<=MIN(BF21,MIN(BF24,BF27)),3,2));
			CP2G.Name = "CP2g";
			var CP2H = IF(CLOSE>=MAX(BF24,MAX(BF27,BF30)),1,IF(CLOSE<=MIN(BF24,MIN(BF27,BF30)),3,2));
			CP2H.Name = "CP2h";
			var CP2I = IF(CLOSE>=MAX(BF27,MAX(BF30,BF33)),1,IF(CLOSE<=MIN(BF27,MIN(BF30,BF33)),3,2));
			CP2I.Name = "CP2i";
			var CP2J = IF(CLOSE>=MAX(BF30,MAX(BF33,BF36)),1,IF(CLOSE<=MIN(BF30,MIN(BF33,BF36)),3,2));
			CP2J.Name = "CP2j";
			var CP2K = IF(CLOSE>=MAX(BF33,MAX(BF36,BF39)),1,IF(CLOSE<=MIN(BF33,MIN(BF36,BF39)),3,2));
			CP2K.Name = "CP2k";
			var CP2L = IF(CLOSE>=MAX(BF36,MAX(BF39,BF42)),1,IF(CLOSE<=MIN(BF36,MIN(BF39,BF42)),3,2));
			CP2L.Name = "CP2l";
			var CP2M = IF(CLOSE>=MAX(BF39,MAX(BF42,BF45)),1,IF(CLOSE<=MIN(BF39,MIN(BF42,BF45)),3,2));
			CP2M.Name = "CP2m";
			var CP2N = IF(CLOSE>=MAX(BF42,MAX(BF45,BF48)),1,IF(CLOSE<=MIN(BF42,MIN(BF45,BF48)),3,2));
			CP2N.Name = "CP2n";
			var CP2O = IF(CLOSE>=MAX(BF45,MAX(BF48,BF51)),1,IF(CLOSE<=MIN(BF45,MIN(BF48,BF51)),3,2));
			CP2O.Name = "CP2o";
			var CP2P = IF(CLOSE>=MAX(BF48,MAX(BF51,BF54)),1,IF(CLOSE<=MIN(BF48,MIN(BF51,BF54)),3,2));
			CP2P.Name = "CP2p";
			var CP2Q = IF(CLOSE>=MAX(BF51,MAX(BF54,BF57)),1,IF(CLOSE<=MIN(BF51,MIN(BF54,BF57)),3,2));
			CP2Q.Name = "CP2q";
			var CP2R = IF(CLOSE>=MAX(BF54,MAX(BF57,BF60)),1,IF(CLOSE<=MIN(BF54,MIN(BF57,BF60)),3,2));
			CP2R.Name = "CP2r";
			var CP2S = IF(CLOSE>=MAX(BF57,MAX(BF60,BF63)),1,IF(CLOSE<=MIN(BF57,MIN(BF60,BF63)),3,2));
			CP2S.Name = "CP2s";
			var CP2T = IF(CLOSE>=MAX(BF60,MAX(BF63,BF66)),1,IF(CLOSE<=MIN(BF60,MIN(BF63,BF66)),3,2));
			CP2T.Name = "CP2t";
			// An unchanged close counts as up. CLOSEDN is the strict opposite test, so the two are
			// never true on the same bar.
			var CLOSEUP = CLOSE>=REF(CLOSE,1);
			CLOSEUP.Name = "Closeup";
			var CLOSEDN = CLOSE<REF(CLOSE,1);
			CLOSEDN.Name = "CloseDn";
			// DALDARA 1 to 20 picks which CP2 triple drives the colouring, from CP2a to CP2t. AA1 to
			// AA6 split each code by up or down close, with hollow (white brush) bars for up
			// closes and filled bars for down closes. Any other DALDARA value, including 0, 21 and 22,
			// makes all six series NaN.
			var AA1 = IF((DALDARA==1)&(CP2A==3)&(CLOSEUP),STOCK,IF((DALDARA==2)&(CP2B==3)&(CLOSEUP),STOCK,IF((DALDARA==3)&(CP2C==3)&(CLOSEUP),STOCK,IF((DALDARA==4)&(CP2D==3)&(CLOSEUP),STOCK,IF((DALDARA==5)&(CP2E==3)&(CLOSEUP),STOCK,IF((DALDARA==6)&(CP2F==3)&(CLOSEUP),STOCK,IF((DALDARA==7)&(CP2G==3)&(CLOSEUP),STOCK,IF((DALDARA==8)&(CP2H==3)&(CLOSEUP),STOCK,IF((DALDARA==9)&(CP2I==3)&(CLOSEUP),STOCK,IF((DALDARA==10)&(CP2J==3)&(CLOSEUP),STOCK,IF((DALDARA==11)&(CP2K==3)&(CLOSEUP),STOCK,IF((DALDARA==12)&(CP2L==3)&(CLOSEUP),STOCK,IF((DALDARA==13)&(CP2M==3)&(CLOSEUP),STOCK,IF((DALDARA==14)&(CP2N==3)&(CLOSEUP),STOCK,IF((DALDARA==15)&(CP2O==3)&(CLOSEUP),STOCK,IF((DALDARA==16)&(CP2P==3)&(CLOSEUP),STOCK,IF((DALDARA==17)&(CP2Q==3)&(CLOSEUP),STOCK,IF((DALDARA==18)&(CP2R==3)&(CLOSEUP),STOCK,IF((DALDARA==19)&(CP2S==3)&(CLOSEUP),STOCK,IF((DALDARA==20)&(CP2T==3)&(CLOSEUP),STOCK,NaN))))))))))))))))))));
			// AA1 takes the bars with code 3 on an up close, drawn as a white body with a dark red
			// outline. Each DALDARA value from 1 to 20 is tested only against its own CP2 letter,
			// so only one branch of the nested IF can match.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Code 3 on a down close, filled dark red. AA1 and AA2 split on CLOSEUP and CLOSEDN,
			// and the code is exactly one of 1, 2 or 3, so at most one of AA1 to AA6 draws any
			// bar.
			var AA2 = IF((DALDARA==1)&(CP2A==3)&(CLOSEDN),STOCK,IF((DALDARA==2)&(CP2B==3)&(CLOSEDN),STOCK,IF((DALDARA==3)&(CP2C==3)&(CLOSEDN),STOCK,IF((DALDARA==4)&(CP2D==3)&(CLOSEDN),STOCK,IF((DALDARA==5)&(CP2E==3)&(CLOSEDN),STOCK,IF((DALDARA==6)&(CP2F==3)&(CLOSEDN),STOCK,IF((DALDARA==7)&(CP2G==3)&(CLOSEDN),STOCK,IF((DALDARA==8)&(CP2H==3)&(CLOSEDN),STOCK,IF((DALDARA==9)&(CP2I==3)&(CLOSEDN),STOCK,IF((DALDARA==10)&(CP2J==3)&(CLOSEDN),STOCK,IF((DALDARA==11)&(CP2K==3)&(CLOSEDN),STOCK,IF((DALDARA==12)&(CP2L==3)&(CLOSEDN),STOCK,IF((DALDARA==13)&(CP2M==3)&(CLOSEDN),STOCK,IF((DALDARA==14)&(CP2N==3)&(CLOSEDN),STOCK,IF((DALDARA==15)&(CP2O==3)&(CLOSEDN),STOCK,IF((DALDARA==16)&(CP2P==3)&(CLOSEDN),STOCK,IF((DALDARA==17)&(CP2Q==3)&(CLOSEDN),STOCK,IF((DALDARA==18)&(CP2R==3)&(CLOSEDN),STOCK,IF((DALDARA==19)&(CP2S==3)&(CLOSEDN),STOCK,IF((DALDARA==20)&(CP2T==3)&(CLOSEDN),STOCK,NaN))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Code 2, with the close inside the triple's spread, in gold: a white body on up
			// closes (AA3) and a filled body on down closes (AA4).
			var AA3 = IF((DALDARA==1)&(CP2A==2)&(CLOSEUP),STOCK,IF((DALDARA==2)&(CP2B==2)&(CLOSEUP),STOCK,IF((DALDARA==3)&(CP2C==2)&(CLOSEUP),STOCK,IF((DALDARA==4)&(CP2D==2)&(CLOSEUP),STOCK,IF((DALDARA==5)&(CP2E==2)&(CLOSEUP),STOCK,IF((DALDARA==6)&(CP2F==2)&(CLOSEUP),STOCK,IF((DALDARA==7)&(CP2G==2)&(CLOSEUP),STOCK,IF((DALDARA==8)&(CP2H==2)&(CLOSEUP),STOCK,IF((DALDARA==9)&(CP2I==2)&(CLOSEUP),STOCK,IF((DALDARA==10)&(CP2J==2)&(CLOSEUP),STOCK,IF((DALDARA==11)&(CP2K==2)&(CLOSEUP),STOCK,IF((DALDARA==12)&(CP2L==2)&(CLOSEUP),STOCK,IF((DALDARA==13)&(CP2M==2)&(CLOSEUP),STOCK,IF((DALDARA==14)&(CP2N==2)&(CLOSEUP),STOCK,IF((DALDARA==15)&(CP2O==2)&(CLOSEUP),STOCK,IF((DALDARA==16)&(CP2P==2)&(CLOSEUP),STOCK,IF((DALDARA==17)&(CP2Q==2)&(CLOSEUP),STOCK,IF((DALDARA==18)&(CP2R==2)&(CLOSEUP),STOCK,IF((DALDARA==19)&(CP2S==2)&(CLOSEUP),STOCK,IF((DALDARA==20)&(CP2T==2)&(CLOSEUP),STOCK,NaN))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA4 = IF((DALDARA==1)&(CP2A==2)&(CLOSEDN),STOCK,IF((DALDARA==2)&(CP2B==2)&(CLOSEDN),STOCK,IF((DALDARA==3)&(CP2C==2)&(CLOSEDN),STOCK,IF((DALDARA==4)&(CP2D==2)&(CLOSEDN),STOCK,IF((DALDARA==5)&(CP2E==2)&(CLOSEDN),STOCK,IF((DALDARA==6)&(CP2F==2)&(CLOSEDN),STOCK,IF((DALDARA==7)&(CP2G==2)&(CLOSEDN),STOCK,IF((DALDARA==8)&(CP2H==2)&(CLOSEDN),STOCK,IF((DALDARA==9)&(CP2I==2)&(CLOSEDN),STOCK,IF((DALDARA==10)&(CP2J==2)&(CLOSEDN),STOCK,IF((DALDARA==11)&(CP2K==2)&(CLOSEDN),STOCK,IF((DALDARA==12)&(CP2L==2)&(CLOSEDN),STOCK,IF((DALDARA==13)&(CP2M==2)&(CLOSEDN),STOCK,IF((DALDARA==14)&(CP2N==2)&(CLOSEDN),STOCK,IF((DALDARA==15)&(CP2O==2)&(CLOSEDN),STOCK,IF((DALDARA==16)&(CP2P==2)&(CLOSEDN),STOCK,IF((DALDARA==17)&(CP2Q==2)&(CLOSEDN),STOCK,IF((DALDARA==18)&(CP2R==2)&(CLOSEDN),STOCK,IF((DALDARA==19)&(CP2S==2)&(CLOSEDN),STOCK,IF((DALDARA==20)&(CP2T==2)&(CLOSEDN),STOCK,NaN))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Code 1, with the close at or above all three filters, in blue: a white body on up
			// closes (AA5) and a filled body on down closes (AA6).
			var AA5 = IF((DALDARA==1)&(CP2A==1)&(CLOSEUP),STOCK,IF((DALDARA==2)&(CP2B==1)&(CLOSEUP),STOCK,IF((DALDARA==3)&(CP2C==1)&(CLOSEUP),STOCK,IF((DALDARA==4)&(CP2D==1)&(CLOSEUP),STOCK,IF((DALDARA==5)&(CP2E==1)&(CLOSEUP),STOCK,IF((DALDARA==6)&(CP2F==1)&(CLOSEUP),STOCK,IF((DALDARA==7)&(CP2G==1)&(CLOSEUP),STOCK,IF((DALDARA==8)&(CP2H==1)&(CLOSEUP),STOCK,IF((DALDARA==9)&(CP2I==1)&(CLOSEUP),STOCK,IF((DALDARA==10)&(CP2J==1)&(CLOSEUP),STOCK,IF((DALDARA==11)&(CP2K==1)&(CLOSEUP),STOCK,IF((DALDARA==12)&(CP2L==1)&(CLOSEUP),STOCK,IF((DALDARA==13)&(CP2M==1)&(CLOSEUP),STOCK,IF((DALDARA==14)&(CP2N==1)&(CLOSEUP),STOCK,IF((DALDARA==15)&(CP2O==1)&(CLOSEUP),STOCK,IF((DALDARA==16)&(CP2P==1)&(CLOSEUP),STOCK,IF((DALDARA==17)&(CP2Q==1)&(CLOSEUP),STOCK,IF((DALDARA==18)&(CP2R==1)&(CLOSEUP),STOCK,IF((DALDARA==19)&(CP2S==1)&(CLOSEUP),STOCK,IF((DALDARA==20)&(CP2T==1)&(CLOSEUP),STOCK,NaN))))))))))))))))))));
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA6 = IF((DALDARA==1)&(CP2A==1)&(CLOSEDN),STOCK,IF((DALDARA==2)&(CP2B==1)&(CLOSEDN),STOCK,IF((DALDARA==3)&(CP2C==1)&(CLOSEDN),STOCK,IF((DALDARA==4)&(CP2D==1)&(CLOSEDN),STOCK,IF((DALDARA==5)&(CP2E==1)&(CLOSEDN),STOCK,IF((DALDARA==6)&(CP2F==1)&(CLOSEDN),STOCK,IF((DALDARA==7)&(CP2G==1)&(CLOSEDN),STOCK,IF((DALDARA==8)&(CP2H==1)&(CLOSEDN),STOCK,IF((DALDARA==9)&(CP2I==1)&(CLOSEDN),STOCK,IF((DALDARA==10)&(CP2J==1)&(CLOSEDN),STOCK,IF((DALDARA==11)&(CP2K==1)&(CLOSEDN),STOCK,IF((DALDARA==12)&(CP2L==1)&(CLOSEDN),STOCK,IF((DALDARA==13)&(CP2M==1)&(CLOSEDN),STOCK,IF((DALDARA==14)&(CP2N==1)&(CLOSEDN),STOCK,IF((DALDARA==15)&(CP2O==1)&(CLOSEDN),STOCK,IF((DALDARA==16)&(CP2P==1)&(CLOSEDN),STOCK,IF((DALDARA==17)&(CP2Q==1)&(CLOSEDN),STOCK,IF((DALDARA==18)&(CP2R==1)&(CLOSEDN),STOCK,IF((DALDARA==19)&(CP2S==1)&(CLOSEDN),STOCK,IF((DALDARA==20)&(CP2T==1)&(CLOSEDN),STOCK,NaN))))))))))))))))))));
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 21 colours the bars against the lagged 3-bar pivot pair DD/DD1. MAX(DD,DD1) is
			// the same value as PLmx.
			var AA7 = IF((DALDARA==21)&(CLOSE<PLmn)&(CLOSEUP),STOCK,NaN);
			// Red for a close below the lower of DD and DD1. With DD 100 and DD1 98, a close of 97
			// goes to AA7 on an up close or to AA8 on a down close.
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA8 = IF((DALDARA==21)&(CLOSE<PLmn)&(CLOSEDN),STOCK,NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Blue for a close at or above the upper edge: with the same pair, a close of exactly
			// 100 is blue.
			var AA9 = IF((DALDARA==21)&(CLOSE>=MAX(DD,DD1))&(CLOSEUP),STOCK,NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA10 = IF((DALDARA==21)&(CLOSE>=MAX(DD,DD1))&(CLOSEDN),STOCK,NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold for a close from PLmn up to just under the upper edge, so both 98 and 99 are
			// gold with that pair. The three ranges cover every close without overlapping.
			var AA11 = IF((DALDARA==21)&(CLOSE>=PLmn)&(CLOSE<MAX(DD,DD1))&(CLOSEUP),STOCK,NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA12 = IF((DALDARA==21)&(CLOSE>=PLmn)&(CLOSE<MAX(DD,DD1))&(CLOSEDN),STOCK,NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 22 colours the bars against the Tenkan/Kijun pair. A close exactly on MNTK,
			// below MXTK, is gold.
			var AA13 = IF((DALDARA==22)&(CLOSE<MNTK)&(CLOSEUP),STOCK,NaN);
			// The same red/blue/gold split against MNTK and MXTK. When Tenkan equals Kijun the
			// gold range is empty, and every close is red or blue.
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA14 = IF((DALDARA==22)&(CLOSE<MNTK)&(CLOSEDN),STOCK,NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Blue for a close at or above the higher of Tenkan and Kijun.
			var AA15 = IF((DALDARA==22)&(CLOSE>=MXTK)&(CLOSEUP),STOCK,NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA16 = IF((DALDARA==22)&(CLOSE>=MXTK)&(CLOSEDN),STOCK,NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold for a close from MNTK up to just under MXTK.
			var AA17 = IF((DALDARA==22)&(CLOSE>=MNTK)&(CLOSE<MXTK)&(CLOSEUP),STOCK,NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA18 = IF((DALDARA==22)&(CLOSE>=MNTK)&(CLOSE<MXTK)&(CLOSEDN),STOCK,NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text of all eighteen bar-colouring series.
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
			SETTEXTVISIBLE(AA17,false);
			SETTEXTVISIBLE(AA18,false);
			// Tenkan, Kijun, Chikou, the Senkou lines, TOTAL, RT, the filters and the CP2 codes
			// are not in this list, so they are not handed back. The list holds the bands, stop
			// lines and regions, DD, DD1, WD and the eighteen AA bar series.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, VAL7, VAL6, VAL5, VAL4, VAL3, VAL2, VAL1, RGN5, RGN4, RGN3, RGN2, RGN1, RGN0, DD, DD1, WD, RGN6, RGN7, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");		//<== When all calculations are completed, use this format to return the value of your formula.
		}

		/// <summary>
		/// A fixed title that has no link to the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; } // Title of the formula when it is shown in a list
		}

		public override string Description
		{
			get { return ""; } // Description of the formula, displayed as a tooltip-popup when the cursor hovers the formula title.
		}
	}
}
