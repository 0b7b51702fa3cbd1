/*
 * Defines chart formulas for the HK category. Each is a FormulaBase subclass whose Run takes a
 * data provider, builds series from bar prices with functions such as REF, HHV, LLV, IF and
 * BARSSINCE, names and styles them, and returns chosen series in a FormulaPackage. The range
 * switch and the fade formulas compare the close with recent highs and lows. The 252-bar range
 * formula draws eighth-levels between that period's extremes. The Aroon formulas sum the signs of
 * three Aroon oscillators, and the event variants turn that sum into a crossing signal, which the
 * weekly classes look up by a name string.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using obj=System.Object;
using dbl=System.Double;
using wflt=System.Single;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Tracks a long or short state from stop levels whose lookback widens from 2 to 5 bars the
	/// further the close breaks out.
	/// </summary>
	[UserCategory("HK")]
	public class HK_2_Thru_5_Range_Switch : FormulaBase
	{
		public HK_2_Thru_5_Range_Switch()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so the series below draw on this provider's
			// bars.
			DataProvider = DP;

			// The IF chain tests the deepest breakout first. REF(...,1) shifts each MAX window
			// back one bar, so the current high is excluded. A close above the prior five-bar high
			// sets the level to the lowest low of this and the four prior bars; otherwise four
			// bars, then three, and finally the low of this and the previous bar. Example: a close
			// above the prior three-bar high but not the four-bar high gives MIN(L, L1, L2).
			var LHB = IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),
				IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),REF(H,3)))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),REF(L,3)))),
				IF(C>REF(MAX(H,MAX(REF(H,1),REF(H,2))),1),MIN(L,MIN(REF(L,1),REF(L,2))),MIN(L,REF(L,1)))));
			LHB.Name = "LS";
			// Mirror of LHB: a close below the prior N-bar low, with N from 5 down to 3, sets the
			// level to the N-bar highest high; otherwise it is the higher of this bar's and the
			// previous bar's high.
			var SLB = IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),
				IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),REF(L,3)))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),REF(H,3)))),
				IF(C<REF(MIN(L,MIN(REF(L,1),REF(L,2))),1),MAX(H,MAX(REF(H,1),REF(H,2))),MAX(H,REF(H,1)))));
			SLB.Name = "SS";

			// LE fires when the close reaches the short-side level and SE when it falls to the
			// long-side level, so each side is triggered by the opposite side's stop.
			var LBARS = C >= SLB;
			LBARS.Name = "LE";
			var SBARS = C <= LHB;
			SBARS.Name = "SE";
			// Long holds while the latest LE bar is more recent than the latest SE bar. Example:
			// LE 2 bars ago and SE 5 bars ago gives 2 < 5, so Long is 1 and Short is 0. If both
			// trigger on the same bar, both counts are 0 and neither strict comparison holds, so
			// both states are 0 there.
			var LBAR = BARSSINCE(LBARS) < BARSSINCE(SBARS);
			LBAR.Name = "Long";
			LBAR.SetAttrs("ColorGreen");
			var SBAR = BARSSINCE(SBARS) < BARSSINCE(LBARS);
			SBAR.Name = "Short";
			SBAR.SetAttrs("ColorRed");
			// Shades between 0 and the 0/1 state only on bars where that state is 1.
			var GB = FILLRGN(LBAR>0,0,LBAR);
			GB.SetAttrs("ExtendLR,Brush#50008000");
			var RB = FILLRGN(SBAR>0,0,SBAR);
			RB.SetAttrs("ExtendLR,Brush#50800000");

			// LS, SS, LE and SE are intermediate steps; only the two states and their fills are
			// plotted.
			return new FormulaPackage(new FormulaData[]{LBAR,SBAR,GB,RB},"");
		}

		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
	}

	[UserCategory("HK")]
	public class HK_20_Day_Fade_Binary : FormulaBase
	{
		public HK_20_Day_Fade_Binary()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var Range = H - L;
			Range.Name = "Range";
			
			// REF(LLV(L,20),1) is the lowest low of the 20 bars before this one, so Con1 means a
			// new 20-bar low. Example: H=10 and L=8 give Range 2, so Con2 needs C >= 9.5 and Con4
			// needs C <= 8.5.
			var Con1 = L<REF(LLV(L,20),1);
			Con1.Name = "Con1";
			var Con2 = C >= (L + Range * 0.75);
			Con2.Name = "Con2";
			var Con3 = H > REF(HHV(H,20),1);
			Con3.Name = "Con3";
			var Con4 = C <= (H-Range*0.75);
			Con4.Name = "Con4";
			
			// Comparisons yield 0/1 series, so a sum of 2 means both conditions hold. The long
			// pair is tested first and wins if both pairs hold, giving +1, -1 or 0.
			var Signal = IF(Con1+Con2 == 2,1,IF(Con3+Con4 == 2,-1,0));
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlack");
			// Fills between the signal and zero only on signal bars: above zero for long fades,
			// below it for short fades.
			var FADE_BOTTOM = FILLRGN(Signal > 0,Signal,0);
			FADE_BOTTOM.SetAttrs("Brush#850000FF");
			var FADE_TOP = FILLRGN(Signal < 0,Signal,0);
			FADE_TOP.SetAttrs("Brush#90FF0000");
			
			return new FormulaPackage(new FormulaData[]{Signal,FADE_BOTTOM,FADE_TOP},"");
		}
		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
	
		[UserCategory("HK")]
	public class HK_20_Day_Fade_Long : FormulaBase
	{
		public HK_20_Day_Fade_Long()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var Range = H - L;
			Range.Name = "Range";
			
			// Same test as the long half of the binary formula, returned alone as a 0/1 event.
			var Con1 = L<REF(LLV(L,20),1);
			Con1.Name = "Con1";
			var Con2 = C >= (L + Range * 0.75);
			Con2.Name = "Con2";

			var LONGFADE = Con1+Con2 == 2;
			LONGFADE.Name = "Event";
			LONGFADE.SetAttrs("Width2,ColorGreen");
			
			return new FormulaPackage(new FormulaData[]{LONGFADE},"");
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
	
	[UserCategory("HK")]
	public class HK_20_Day_Fade_Short : FormulaBase
	{
		public HK_20_Day_Fade_Short()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var Range = H - L;
			Range.Name = "Range";
			
			// Short half of the fade test; the output names Con1 and Con2 here correspond to Con3
			// and Con4 in the binary formula.
			var Con3 = H > REF(HHV(H,20),1);
			Con3.Name = "Con1";
			var Con4 = C <= (H-Range*0.75);
			Con4.Name = "Con2";

			var SHORTFADE = Con3+Con4 == 2;
			SHORTFADE.Name = "Event";
			SHORTFADE.SetAttrs("Width2,ColorRed");
			
			return new FormulaPackage(new FormulaData[]{SHORTFADE},"");
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
	
	[UserCategory("HK")]
	public class HK_240_Range : FormulaBase
	{
		public HK_240_Range()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Extremes of the last 252 bars. Example: LT=100 and HT=180 give M8=170, M7=160,
			// M6=150, M5=140, M3=130, M2=120 and M1=110.
			var LT = LLV(LOW,252);
			LT.Name = "A";
			LT.SetAttrs("Width2,ColorBlack");
			var HT = HHV(HIGH,252);
			HT.Name = "B";
			HT.SetAttrs("Width2,ColorBlack");

			var M8 = LT+(HT-LT)*0.875;
			M8.Name = "M8";
			M8.SetAttrs("Width1,ColorYellow");
			var M7 = LT+(HT-LT)*0.75;
			M7.Name = "M7";
			M7.SetAttrs("Width1,colorRed");
			var M6 = LT+(HT-LT)*0.625;
			M6.Name = "M6";
			M6.SetAttrs("width1,colorGreen");
			var M5 = LT+(HT-LT)*0.5;
			M5.Name = "M5";
			M5.SetAttrs("Width1,ColorBlue");
			var M3 = LT+(HT-LT)*0.375;
			M3.Name = "M3";
			M3.SetAttrs("width1,colorGreen");
			var M2 = LT+(HT-LT)*0.25;
			M2.Name = "M2";
			M2.SetAttrs("width1,Color,Red");
			var M1 = LT+(HT-LT)*0.125;
			M1.Name = "M1";
			M1.SetAttrs("width1,ColorYellow");
			
			// Condition 1 fills on every bar. The seven bands cover LT to HT, with B4 spanning M6
			// to M3 across the midline. Brushes pair up around it: B1 with B7, B2 with B6, and B3
			// with B5.
			var B1 = FILLRGN(1,HT,M8);
			B1.SetAttrs("Brush#30FFFF00");
			var B2 = FILLRGN(1,M8,M7);
			B2.SetAttrs("Brush#20FF0000");
			var B3 = FILLRGN(1,M7,M6);
			B3.SetAttrs("Brush#3090EE90");
			var B4 = FILLRGN(1,M6,M3);
			B4.SetAttrs("Brush#3000FFFF");
			var B5 = FILLRGN(1,M2,M3);
			B5.SetAttrs("Brush#3090EE90");
			var B6 = FILLRGN(1,M1,M2);
			B6.SetAttrs("Brush#20FF0000");
			var B7 = FILLRGN(1,LT,M1);
			B7.SetAttrs("Brush#30FFFF00");

			return new FormulaPackage(new FormulaData[]{
				LT,
				HT,
				M8,M7,M6,M5,M3,M2,M1,
				B1,B2,B3,B4,B5,B6,B7
				},"");
		}
		public override string LongName { get { return "Plot Price"; } }
		public override string Description { get { return ""; } }
	}
	
	[UserCategory("HK")]
	public class HK_3_Aroon_Osc_System : FormulaBase
	{
		public dbl N1;
		public dbl N2;
		public dbl N3;
		public HK_3_Aroon_Osc_System()
		{
			// Lookbacks for the three oscillators; the FML strings below name these parameters.
			AddParam("N1","3","2","100","",FormulaParamType.Double);
			AddParam("N2","8","4","100","",FormulaParamType.Double);
			AddParam("N3","13","6","100","",FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Each oscillator is Aroon up minus Aroon down for one lookback.
			var O1 = FML("Aroon(N1)[UP]") - FML("Aroon(N1)[DOWN]");
			O1.Name = "Osc1";
			var O2 = FML("Aroon(N2)[UP]") - FML("Aroon(N2)[DOWN]");
			O2.Name = "Osc2";
			var O3 = FML("Aroon(N3)[UP]") - FML("Aroon(N3)[DOWN]");
			O3.Name = "Osc3";

			// Each sign maps to +1 or -1, with zero counting as -1, so Total is -3, -1, 1 or 3.
			// Example: oscillators of 20, -10 and 0 give 1 - 1 - 1 = -1.
			var C1 = IF(O1>0,1,-1);
			C1.Name = "Con1";
			var C2 = IF(O2>0,1,-1);
			C2.Name = "Con2";
			var C3 = IF(O3>0,1,-1);
			C3.Name = "Con3";
			
			var OT = C1+C2+C3;
			OT.Name = "Total";
			OT.SetAttrs("Colorstick");

			return new FormulaPackage(new FormulaData[]{OT},"");
		}
		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
	}
	
	[UserCategory("HK")]
	public class HK_3_Aroon_Osc_XA25 : FormulaBase
	{
		public dbl N1;
		public dbl N2;
		public dbl N3;
		public HK_3_Aroon_Osc_XA25()
		{
			AddParam("N1","3","2","100","",FormulaParamType.Double);
			AddParam("N2","8","4","100","",FormulaParamType.Double);
			AddParam("N3","13","6","100","",FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var O1 = FML("Aroon(N1)[UP]") - FML("Aroon(N1)[DOWN]");
			O1.Name = "Osc1";
			var O2 = FML("Aroon(N2)[UP]") - FML("Aroon(N2)[DOWN]");
			O2.Name = "Osc2";
			var O3 = FML("Aroon(N3)[UP]") - FML("Aroon(N3)[DOWN]");
			O3.Name = "Osc3";

			var C1 = IF(O1>0,1,-1);
			C1.Name = "Con1";
			var C2 = IF(O2>0,1,-1);
			C2.Name = "Con2";
			var C3 = IF(O3>0,1,-1);
			C3.Name = "Con3";
			
			var OT = C1+C2+C3;
			OT.Name = "Total";
			OT.SetAttrs("Colorstick");

			// Total never equals 2.5, so a cross above it means Total reaching 3 from 1 or lower,
			// with all three oscillators positive.
			var SIG = CROSS(OT, 2.5);
			SIG.Name = "Event";
			
			return new FormulaPackage(new FormulaData[]{SIG},"");
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
 
	[UserCategory("HK")]
	public class HK_3_Aroon_Osc_XA25_WKLY : FormulaBase
	{
		public HK_3_Aroon_Osc_XA25_WKLY()
		{
		}
 
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
 
			// Finds the XA25 formula by its HK-qualified class name with a WEEK1 suffix, so this
			// string must follow any rename of that class.
			var SIG = FML("HK.HK_3_Aroon_Osc_XA25#WEEK1");
			SIG.Name = "Event";
			
			return new FormulaPackage(new FormulaData[]{SIG},"");
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
	
	[UserCategory("HK")]
	public class HK_3_Aroon_Osc_XAZ : FormulaBase
	{
		public dbl N1;
		public dbl N2;
		public dbl N3;
		public HK_3_Aroon_Osc_XAZ()
		{
			AddParam("N1","3","2","100","",FormulaParamType.Double);
			AddParam("N2","8","4","100","",FormulaParamType.Double);
			AddParam("N3","13","6","100","",FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var O1 = FML("Aroon(N1)[UP]") - FML("Aroon(N1)[DOWN]");
			O1.Name = "Osc1";
			var O2 = FML("Aroon(N2)[UP]") - FML("Aroon(N2)[DOWN]");
			O2.Name = "Osc2";
			var O3 = FML("Aroon(N3)[UP]") - FML("Aroon(N3)[DOWN]");
			O3.Name = "Osc3";

			var C1 = IF(O1>0,1,-1);
			C1.Name = "Con1";
			var C2 = IF(O2>0,1,-1);
			C2.Name = "Con2";
			var C3 = IF(O3>0,1,-1);
			C3.Name = "Con3";
			
			var OT = C1+C2+C3;
			OT.Name = "Total";
			OT.SetAttrs("Colorstick");

			// Because Total is always odd, crossing 0 means moving from -1 or -3 to 1 or 3, with
			// most of the oscillators turning positive.
			var SIG = CROSS(OT, 0);
			SIG.Name = "Event";
			
			return new FormulaPackage(new FormulaData[]{SIG},"");
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
 
	[UserCategory("HK")]
	public class HK_3_Aroon_Osc_XAZ_WKLY : FormulaBase
	{
		public HK_3_Aroon_Osc_XAZ_WKLY()
		{
		}
 
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
 
			// Same name lookup as the XA25 weekly class, here for the zero-cross formula.
			var SIG = FML("HK.HK_3_Aroon_Osc_XAZ#WEEK1");
			SIG.Name = "Event";
			
			return new FormulaPackage(new FormulaData[]{SIG},"");
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
