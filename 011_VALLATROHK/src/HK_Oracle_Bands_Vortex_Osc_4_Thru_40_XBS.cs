/*
 * Computes ten directional oscillators over windows of 4, 8, 12 and so on up to 40 bars, each the
 * difference of two range sums divided by a sum of ATR(1) values. Each oscillator's sign becomes a
 * 0/1 vote, and the ten votes are scaled into a 0–100 score. That score is compared with its 3-bar
 * MA, and only the CROSSBELOW signal between them is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    //Formula ID: HK_Oracle_Bands_Vortex_Osc_4_Thru_40_XBS
    
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_4_Thru_40_XBS : FormulaBase
    {
        
		public HK_Oracle_Bands_Vortex_Osc_4_Thru_40_XBS()
		{
		}
        
		/// <summary>
		/// Builds every series in a fixed dependency order, because each block uses the ones before
		/// it: sums, then ratios, then differences, then votes, then the score. Only the final
		/// Event series leaves the method.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// The window here is 4 bars, not the 5 in the name; the later blocks use 8, 12 and so
			// on up to 40, one step of 4 for each block.
			var trSum5 = SUM(ATR(1), 4);
			trSum5.Name = "trSum5";
			// When the ATR sum is 0, the result is 0 rather than a division by zero. Example: an
			// ATR sum of 10 and a sum of |HIGH − previous LOW| of 12 gives 1.2.
			var VtxP5 = IF((trSum5 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 4) / trSum5);
			VtxP5.Name = "VtxP5";
			VtxP5.SetAttrs("ColorGreen");
			// Mirrors VtxP5 with LOW minus the previous HIGH, so both ratios share the same
			// denominator and can be compared directly.
			var VtxM5 = IF((trSum5 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 4) / trSum5);
			VtxM5.Name = "VtxM5";
			VtxM5.SetAttrs("ColorRed");
			// A positive value means the VtxP sum is larger than the VtxM sum over the window.
			// Only the sign matters further down, in A5.
			var OST5 = VtxP5 - VtxM5;
			OST5.Name = "OST5";
			OST5.SetAttrs("Colorstick");
			// Each following block repeats the 4-bar block with a window 4 bars longer, keeping
			// the same zero-sum guard and colours.
			var trSum10 = SUM(ATR(1), 8);
			trSum10.Name = "trSum10";
			var VtxP10 = IF((trSum10 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 8) / trSum10);
			VtxP10.Name = "VtxP10";
			VtxP10.SetAttrs("ColorGreen");
			var VtxM10 = IF((trSum10 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 8) / trSum10);
			VtxM10.Name = "VtxM10";
			VtxM10.SetAttrs("ColorRed");
			var OST10 = VtxP10 - VtxM10;
			OST10.Name = "OST10";
			OST10.SetAttrs("Colorstick");
			var trSum15 = SUM(ATR(1), 12);
			trSum15.Name = "trSum15";
			var VtxP15 = IF((trSum15 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 12) / trSum15);
			VtxP15.Name = "VtxP15";
			VtxP15.SetAttrs("ColorGreen");
			var VtxM15 = IF((trSum15 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 12) / trSum15);
			VtxM15.Name = "VtxM15";
			VtxM15.SetAttrs("ColorRed");
			var OST15 = VtxP15 - VtxM15;
			OST15.Name = "OST15";
			OST15.SetAttrs("Colorstick");
			var trSum20 = SUM(ATR(1), 16);
			trSum20.Name = "trSum20";
			var VtxP20 = IF((trSum20 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 16) / trSum20);
			VtxP20.Name = "VtxP20";
			VtxP20.SetAttrs("ColorGreen");
			var VtxM20 = IF((trSum20 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 16) / trSum20);
			VtxM20.Name = "VtxM20";
			VtxM20.SetAttrs("ColorRed");
			var OST20 = VtxP20 - VtxM20;
			OST20.Name = "OST20";
			OST20.SetAttrs("Colorstick");
			var trSum25 = SUM(ATR(1), 20);
			trSum25.Name = "trSum25";
			var VtxP25 = IF((trSum25 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 20) / trSum25);
			VtxP25.Name = "VtxP25";
			VtxP25.SetAttrs("ColorGreen");
			var VtxM25 = IF((trSum25 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 20) / trSum25);
			VtxM25.Name = "VtxM25";
			VtxM25.SetAttrs("ColorRed");
			var OST25 = VtxP25 - VtxM25;
			OST25.Name = "OST25";
			OST25.SetAttrs("Colorstick");
			var trSum30 = SUM(ATR(1), 24);
			trSum30.Name = "trSum30";
			var VtxP30 = IF((trSum30 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 24) / trSum30);
			VtxP30.Name = "VtxP30";
			VtxP30.SetAttrs("ColorGreen");
			var VtxM30 = IF((trSum30 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 24) / trSum30);
			VtxM30.Name = "VtxM30";
			VtxM30.SetAttrs("ColorRed");
			var OST30 = VtxP30 - VtxM30;
			OST30.Name = "OST30";
			OST30.SetAttrs("Colorstick");
			var trSum35 = SUM(ATR(1), 28);
			trSum35.Name = "trSum35";
			var VtxP35 = IF((trSum35 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 28) / trSum35);
			VtxP35.Name = "VtxP35";
			VtxP35.SetAttrs("ColorGreen");
			var VtxM35 = IF((trSum35 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 28) / trSum35);
			VtxM35.Name = "VtxM35";
			VtxM35.SetAttrs("ColorRed");
			var OST35 = VtxP35 - VtxM35;
			OST35.Name = "OST35";
			OST35.SetAttrs("Colorstick");
			var trSum40 = SUM(ATR(1), 32);
			trSum40.Name = "trSum40";
			var VtxP40 = IF((trSum40 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 32) / trSum40);
			VtxP40.Name = "VtxP40";
			VtxP40.SetAttrs("ColorGreen");
			var VtxM40 = IF((trSum40 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 32) / trSum40);
			VtxM40.Name = "VtxM40";
			VtxM40.SetAttrs("ColorRed");
			var OST40 = VtxP40 - VtxM40;
			OST40.Name = "OST40";
			OST40.SetAttrs("Colorstick");
			var trSum45 = SUM(ATR(1), 36);
			trSum45.Name = "trSum45";
			var VtxP45 = IF((trSum45 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 36) / trSum45);
			VtxP45.Name = "VtxP45";
			VtxP45.SetAttrs("ColorGreen");
			var VtxM45 = IF((trSum45 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 36) / trSum45);
			VtxM45.Name = "VtxM45";
			VtxM45.SetAttrs("ColorRed");
			var OST45 = VtxP45 - VtxM45;
			OST45.Name = "OST45";
			OST45.SetAttrs("Colorstick");
			var trSum50 = SUM(ATR(1), 40);
			trSum50.Name = "trSum50";
			var VtxP50 = IF((trSum50 == 0), 0, SUM(ABS((HIGH -  REF(LOW, 1))), 40) / trSum50);
			VtxP50.Name = "VtxP50";
			VtxP50.SetAttrs("ColorGreen");
			var VtxM50 = IF((trSum50 == 0), 0, SUM(ABS((LOW -  REF(HIGH, 1))), 40) / trSum50);
			VtxM50.Name = "VtxM50";
			VtxM50.SetAttrs("ColorRed");
			var OST50 = VtxP50 - VtxM50;
			OST50.Name = "OST50";
			OST50.SetAttrs("Colorstick");
			// A tie, where OST is exactly 0 (including both guarded ratios being 0), counts as a 1
			// vote, not a 0.
			var A5 = IF((OST5 >= 0), 1, 0);
			A5.Name = "A5";
			var A10 = IF((OST10 >= 0), 1, 0);
			A10.Name = "A10";
			var A15 = IF((OST15 >= 0), 1, 0);
			A15.Name = "A15";
			var A20 = IF((OST20 >= 0), 1, 0);
			A20.Name = "A20";
			var A25 = IF((OST25 >= 0), 1, 0);
			A25.Name = "A25";
			var A30 = IF((OST30 >= 0), 1, 0);
			A30.Name = "A30";
			var A35 = IF((OST35 >= 0), 1, 0);
			A35.Name = "A35";
			var A40 = IF((OST40 >= 0), 1, 0);
			A40.Name = "A40";
			var A45 = IF((OST45 >= 0), 1, 0);
			A45.Name = "A45";
			var A50 = IF((OST50 >= 0), 1, 0);
			A50.Name = "A50";
			// The score runs from 0 to 100 in steps of 10. Example: if 7 of the ten OST series are
			// ≥ 0, the score is (7) × 10 = 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Smooths the score over 3 bars, which gives the reference line for the crossing test.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Fires from Total crossing TotalA as the library's CROSSBELOW defines it. Because
			// Total moves in steps of 10, a drop of a single vote can be enough to trigger it.
			var Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			// Only Event is packaged. The other named and coloured series are intermediate and are
			// not returned.
			return new FormulaPackage(new [] { Event }, "");
        }
        public override string LongName
        {
            // This display name matches the name of the single returned series.
            get { return "Event"; }
        }
        
        public override string Description
        {
            get { return ""; }
        }
    }
}
