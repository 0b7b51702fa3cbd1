/*
 * Builds a cycle oscillator from close, high and low prices and reports the bars where its lower
 * band crosses it. For windows of 3, 6, 12, 24 and 48 bars, the close is placed within that
 * window's range and smoothed, then rescaled again within the same window. The five results are
 * mixed with weights rising toward longer windows, smoothed twice and scaled by 100 into OST. The
 * returned package holds only Event.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
	namespace VALLATRO.HK{
	[UserCategoryAttribute("HK")]
	public class HK_Cycles_3_6_12_24_48_XBLZ : FormulaBase
		{
		#region IScript 成员
		public HK_Cycles_3_6_12_24_48_XBLZ()
			{
			}
			public override string LongName
			{
				get { return "Event"; }
			}

			public override string Description
			{
				get { return ""; }
			}

			public override FormulaPackage Run(IDataProvider DP)
			{
				base.DataProvider = DP;

				// Stochastic-style position of the close in the 3-bar range, 0 for the low and 1
				// for the high; a flat range makes the divisor zero, so 1 is used instead.
				FormulaData P0 = EMA((C-LLV(L,3))/IF(HHV(H,3)>LLV(L,3),HHV(H,3)-LLV(L,3),(FormulaData)1), 3);
				P0.Name = "P0";
				FormulaData P1 = EMA((C-LLV(L,6))/IF(HHV(H,6)>LLV(L,6),HHV(H,6)-LLV(L,6),(FormulaData)1), 3);
				P1.Name = "P1";
				FormulaData P2 = EMA((C-LLV(L,12))/IF(HHV(H,12)>LLV(L,12),HHV(H,12)-LLV(L,12),(FormulaData)1), 3);
				P2.Name = "P2";
				FormulaData P3 = EMA((C-LLV(L,24))/IF(HHV(H,24)>LLV(L,24),HHV(H,24)-LLV(L,24),(FormulaData)1), 3);
				P3.Name = "P3";
				FormulaData P4 = EMA((C-LLV(L,48))/IF(HHV(H,48)>LLV(L,48),HHV(H,48)-LLV(L,48),(FormulaData)1), 3);
				P4.Name = "P4";
				// Each A rescales its P between that P series' own low and high over the same
				// window length as the P, then applies a 3-bar EMA.
				FormulaData A0 = EMA((P0-LLV(P0,3))/(HHV(P0,3)-LLV(P0,3)), 3);
				A0.Name = "A0";
				FormulaData A1 = EMA((P1-LLV(P1,6))/(HHV(P1,6)-LLV(P1,6)), 3);
				A1.Name = "A1";
				FormulaData A2 = EMA((P2-LLV(P2,12))/(HHV(P2,12)-LLV(P2,12)), 3);
				A2.Name = "A2";
				FormulaData A3 = EMA((P3-LLV(P3,24))/(HHV(P3,24)-LLV(P3,24)), 3);
				A3.Name = "A3";
				FormulaData A4 = EMA((P4-LLV(P4,48))/(HHV(P4,48)-LLV(P4,48)), 3);
				A4.Name = "A4";							
				// The weights 1 to 5 sum to 15, so the mix stays within the range of its inputs.
				// If every A is 0.6, the weighted sum is 9, and dividing by 15 gives back 0.6; two
				// 2-bar averages of a steady 0.6 stay 0.6, and scaling by 100 gives an OST of 60.
				FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15.0,2),2)*100;
				OST.Name = "OST";
				FormulaData Con1 = OST>=50;
				Con1.Name = "Con1";
				FormulaData Con2 = OST<50;
				Con2.Name = "Con2";
				FormulaData Con3 = OST>REF(OST,1);
				Con3.Name = "Con3";
				FormulaData Con4 = OST<REF(OST,1);
				Con4.Name = "Con4";
				FormulaData BullRise = IF(Con1 & Con3, OST, 50);
				BullRise.Name = "BullRise";
				BullRise.SetAttrs("ColorLime");
				FormulaData BullFall = IF(Con1 & Con4, OST, 50);
				BullFall.Name = "BullFall";
				BullFall.SetAttrs("ColorGreen");
				FormulaData BearFall = IF(Con2 & Con4, OST, 50);
				BearFall.Name = "BearFall";
				BearFall.SetAttrs("ColorRed");
				FormulaData BearRise = IF(Con2 & Con3, OST, 50);
				BearRise.Name = "BearRise";
				BearRise.SetAttrs("ColorDarkRed");
				FormulaData Signal = MA(OST,2);
				Signal.Name = "Signal";
				Signal.SetAttrs("width2,ColorBlue");
				FormulaData UZ = MA(OST,34) + STD(OST, 34)* 1.3185;
				UZ.Name = "UZ";
				UZ.SetAttrs("width2,ColorViolet");
				FormulaData LZ = MA(OST,34) - STD(OST, 34)* 1.3185;
				LZ.Name = "LZ";
				LZ.SetAttrs("width2,ColorViolet");
				// Event is CROSS with the lower band LZ as the first argument and OST as the
				// second.
				FormulaData Event = CROSS(LZ, OST);
				Event.Name = "Event";
				return new FormulaPackage(new FormulaData[] { Event }, "");
			}
			#endregion
		}
	}
