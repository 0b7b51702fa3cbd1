/*
 * Builds ten vortex-style oscillators from one bar series, with windows of 8, 16, 24 and so on up
 * to 80 bars. For each window, it sums the absolute high-to-low moves taken one bar apart in both
 * directions and divides each sum by the same window's sum of ATR(1). It then subtracts the
 * downward ratio from the upward ratio. Each difference becomes a 0/1 flag, and the flags are
 * summed and scaled into Total1. Total1 is compared with MA(Total1, 3) to produce Event, which is
 * the only series Run hands back.
 */
#define _OPT
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using IQ_Number = System.Double;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category string groups this formula under "HK"; the class has no fields, so all of its
    /// state lives in the local series built inside Run.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Vortex_Osc_8_Thru_80_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Vortex_Osc_8_Thru_80_XBS()
		{
		}

		/// <summary>
		/// Run builds all of its series as one expression graph and returns just the crossing
		/// signal. The named series colored green, red or as sticks are intermediates, and none of
		/// them reaches the returned package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// DP is stored in the inherited DataProvider before any series call below, so this
			// assignment must stay first in Run.
			DataProvider = DP;

			// trSum5:=sum(ATR(1),8);
			var trSum5 = SUM(ATR(1), 8); trSum5.Name = "trSum5";

			//VtxP5:=if(trSum5==0,0,sum(abs(HIGH-Ref(LOW,-1)),8))/trSum5;
			var VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 8) / trSum5); VtxP5.Name = "VtxP5"; VtxP5.SetAttrs("ColorGreen");

			//VtxM5:=if(trSum5==0,0,sum(abs(LOW-Ref(HIGH,-1)),8))/trSum5;
			var VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 8) / trSum5); VtxM5.Name = "VtxM5"; VtxM5.SetAttrs("ColorRed");

			//OST5:=VtxP5-VtxM5;
			var OST5 = VtxP5 - VtxM5; OST5.Name = "OST5"; OST5.SetAttrs("Colorstick");
			//trSum10:=sum(ATR(1),16);
			var trSum10 = SUM(ATR(1), 16); trSum10.Name = "trSum10";

			//VtxP10:=if(trSum10==0,0,sum(abs(HIGH-Ref(LOW,-1)),16))/trSum10;
			var VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 16) / trSum10); VtxP10.Name = "VtxP10"; VtxP10.SetAttrs("ColorGreen");

			//VtxM10:=if(trSum10==0,0,sum(abs(LOW-Ref(HIGH,-1)),16))/trSum10;
			var VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 16) / trSum10); VtxM10.Name = "VtxM10"; VtxM10.SetAttrs("ColorRed");

			//OST10:=VtxP10-VtxM10;
			var OST10 = VtxP10 - VtxM10; OST10.Name = "OST10"; OST10.SetAttrs("Colorstick");

			//trSum15:=sum(ATR(1),24);
			var trSum15 = SUM(ATR(1), 24); trSum15.Name = "trSum15";

			//VtxP15:=if(trSum15==0,0,sum(abs(HIGH-Ref(LOW,-1)),24))/trSum15;
			var VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum15); VtxP15.Name = "VtxP15"; VtxP15.SetAttrs("ColorGreen");

			//VtxM15:=if(trSum15==0,0,sum(abs(LOW-Ref(HIGH,-1)),24))/trSum15;
			var VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum15); VtxM15.Name = "VtxM15"; VtxM15.SetAttrs("ColorRed");

			//OST15:=VtxP15-VtxM15;
			var OST15 = VtxP15 - VtxM15; OST15.Name = "OST15"; OST15.SetAttrs("Colorstick");

			//trSum20:=sum(ATR(1),32);
			var trSum20 = SUM(ATR(1), 32); trSum20.Name = "trSum20";

			//VtxP20:=if(trSum20==0,0,sum(abs(HIGH-Ref(LOW,-1)),32))/trSum20;
			var VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 32) / trSum20); VtxP20.Name = "VtxP20"; VtxP20.SetAttrs("ColorGreen");

			//VtxM20:=if(trSum20==0,0,sum(abs(LOW-Ref(HIGH,-1)),32))/trSum20;
			var VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 32) / trSum20); VtxM20.Name = "VtxM20"; VtxM20.SetAttrs("ColorRed");

			//OST20:=VtxP20-VtxM20;
			var OST20 = VtxP20 - VtxM20; OST20.Name = "OST20"; OST20.SetAttrs("Colorstick");

			//trSum25:=sum(ATR(1),40);
			var trSum25 = SUM(ATR(1), 40); trSum25.Name = "trSum25";

			//VtxP25:=if(trSum25==0,0,sum(abs(HIGH-Ref(LOW,-1)),40))/trSum25;
			var VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / trSum25); VtxP25.Name = "VtxP25"; VtxP25.SetAttrs("ColorGreen");

			//VtxM25:=if(trSum25==0,0,sum(abs(LOW-Ref(HIGH,-1)),40))/trSum25;
			var VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / trSum25); VtxM25.Name = "VtxM25"; VtxM25.SetAttrs("ColorRed");

			//OST25:=VtxP25-VtxM25;
			var OST25 = VtxP25 - VtxM25; OST25.Name = "OST25"; OST25.SetAttrs("Colorstick");

			//trSum30:=sum(ATR(1),48);
			var trSum30 = SUM(ATR(1), 48); trSum30.Name = "trSum30";

			//VtxP30:=if(trSum30==0,0,sum(abs(HIGH-Ref(LOW,-1)),48))/trSum30;
			var VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum30); VtxP30.Name = "VtxP30"; VtxP30.SetAttrs("ColorGreen");

			//VtxM30:=if(trSum30==0,0,sum(abs(LOW-Ref(HIGH,-1)),48))/trSum30;
			var VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum30); VtxM30.Name = "VtxM30"; VtxM30.SetAttrs("ColorRed");

			//OST30:=VtxP30-VtxM30;
			var OST30 = VtxP30 - VtxM30; OST30.Name = "OST30"; OST30.SetAttrs("Colorstick");

			//trSum35:=sum(ATR(1),56);
			var trSum35 = SUM(ATR(1), 56); trSum35.Name = "trSum35";

			//VtxP35:=if(trSum35==0,0,sum(abs(HIGH-Ref(LOW,-1)),56))/trSum35;
			var VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / trSum35); VtxP35.Name = "VtxP35"; VtxP35.SetAttrs("ColorGreen");

			//VtxM35:=if(trSum35==0,0,sum(abs(LOW-Ref(HIGH,-1)),56))/trSum35;
			var VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / trSum35); VtxM35.Name = "VtxM35"; VtxM35.SetAttrs("ColorRed");

			//OST35:=VtxP35-VtxM35;
			var OST35 = VtxP35 - VtxM35; OST35.Name = "OST35"; OST35.SetAttrs("Colorstick");

			//trSum40:=sum(ATR(1),64);
			var trSum40 = SUM(ATR(1), 64); trSum40.Name = "trSum40";

			//VtxP40:=if(trSum40==0,0,sum(abs(HIGH-Ref(LOW,-1)),64))/trSum40;
			var VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 64) / trSum40); VtxP40.Name = "VtxP40"; VtxP40.SetAttrs("ColorGreen");

			//VtxM40:=if(trSum40==0,0,sum(abs(LOW-Ref(HIGH,-1)),64))/trSum40;
			var VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 64) / trSum40); VtxM40.Name = "VtxM40"; VtxM40.SetAttrs("ColorRed");

			//OST40:=VtxP40-VtxM40;
			var OST40 = VtxP40 - VtxM40; OST40.Name = "OST40"; OST40.SetAttrs("Colorstick");

			//trSum45:=sum(ATR(1),72);
			var trSum45 = SUM(ATR(1), 72); trSum45.Name = "trSum45";

			//VtxP45:=if(trSum45==0,0,sum(abs(HIGH-Ref(LOW,-1)),72))/trSum45;
			var VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum45); VtxP45.Name = "VtxP45"; VtxP45.SetAttrs("ColorGreen");

			//VtxM45:=if(trSum45==0,0,sum(abs(LOW-Ref(HIGH,-1)),72))/trSum45;
			var VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum45); VtxM45.Name = "VtxM45"; VtxM45.SetAttrs("ColorRed");

			//OST45:=VtxP45-VtxM45;
			var OST45 = VtxP45 - VtxM45; OST45.Name = "OST45"; OST45.SetAttrs("Colorstick");

			//trSum50:=sum(ATR(1),80);
			var trSum50 = SUM(ATR(1), 80); trSum50.Name = "trSum50";
			//VtxP50:=if(trSum50==0,0,sum(abs(HIGH-Ref(LOW,-1)),80))/trSum50;
			var VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 80) / trSum50); VtxP50.Name = "VtxP50"; VtxP50.SetAttrs("ColorGreen");

			//VtxM50:=if(trSum50==0,0,sum(abs(LOW-Ref(HIGH,-1)),80))/trSum50;
			var VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 80) / trSum50); VtxM50.Name = "VtxM50"; VtxM50.SetAttrs("ColorRed");

			//OST50:=VtxP50-VtxM50;
			var OST50 = VtxP50 - VtxM50; OST50.Name = "OST50"; OST50.SetAttrs("Colorstick");

			/*
			A5:=if(OST5>=0,1,0);
			A10:=if(OST10>=0,1,0);
			A15:=if(OST15>=0,1,0);
			A20:=if(OST20>=0,1,0);
			A25:=if(OST25>=0,1,0);
			A30:=if(OST30>=0,1,0);
			A35:=if(OST35>=0,1,0);
			A40:=if(OST40>=0,1,0);
			A45:=if(OST45>=0,1,0);
			A50:=if(OST50>=0,1,0);
			*/
			var A5 = IF(OST5 >= 0, 1, 0); A5.Name = "A5";
			// The numeric suffix on each name does not equal its window length. The suffix times
			// 1.6 gives the bars summed, so OST5 uses 8 bars and OST50 uses 80. Because the test
			// is >= 0, a window whose up and down ratios are exactly equal still counts as 1. When
			// trSum is zero, the branch yields 0 for both ratios, so that window's OST is also 0
			// and its flag is 1.
			var A10 = IF(OST10 >= 0, 1, 0); A10.Name = "A10";
			var A15 = IF(OST15 >= 0, 1, 0); A15.Name = "A15";
			var A20 = IF(OST20 >= 0, 1, 0); A20.Name = "A20";
			// A25 comes from the 40-bar window; A30 through A50 continue the same pattern in steps
			// of 8 bars.
			var A25 = IF(OST25 >= 0, 1, 0); A25.Name = "A25";
			var A30 = IF(OST30 >= 0, 1, 0); A30.Name = "A30";
			var A35 = IF(OST35 >= 0, 1, 0); A35.Name = "A35";
			var A40 = IF(OST40 >= 0, 1, 0); A40.Name = "A40";
			var A45 = IF(OST45 >= 0, 1, 0); A45.Name = "A45";
			// The flags are summed in the next statement, and its assigned Name is "Total" rather
			// than "Total1". Code looking a series up by name must use "Total".
			var A50 = IF(OST50 >= 0, 1, 0); A50.Name = "A50";

			/*
			Total1:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			TotalA:=MA(Total1,3);
			Event:=CROSSBELOW(Total1,TotalA);
			*/

			var Total1 = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total1.Name = "Total"; Total1.SetAttrs("Width2,ColorBlack");
			// Total1 moves in steps of 10 between 0 and 100. For example, if the 8- to 56-bar
			// windows are non-negative and the 64-, 72- and 80-bar windows are negative, the sum
			// is 7 flags × 10 = 70. TotalA is MA(Total1, 3) applied to that stepped series.
			var TotalA = MA(Total1, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Per the commented formula, Event is the crossing of Total1 below TotalA. It is the
			// single entry in the FormulaData array returned next, so changing which series
			// reaches callers means editing that array, not the SetAttrs calls.
			var Event = CROSSBELOW(Total1, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");



			// The package's second argument is an empty string. Only Event is listed, so callers
			// receive no oscillator or total series.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		/// <summary>
		/// LongName returns the same text as the Name given to the returned series; if one is
		/// renamed, the other no longer matches.
		/// </summary>
		public override string LongName
			{ get { return "Event"; } }
		/// <summary>
		/// Description is an empty string, matching the empty text passed to the FormulaPackage in
		/// Run.
		/// </summary>
		public override string Description
			{ get { return "" ; } }

	}


}
