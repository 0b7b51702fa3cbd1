/*
 * Computes ten vortex-style oscillators with windows of 7, 14, up to 70 bars. Each oscillator
 * becomes a 0/1 vote on whether its upward part is at least its downward part, and the votes add
 * up to a score from 0 to 100. The score is smoothed with a 3-bar moving average, and the formula
 * returns one series, Event, which is CROSSABOVE of the score against that average. The
 * intermediate series get names and colour attributes, but none of them is part of the returned
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_7_Thru_70_LANDANIX() : base()
        { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider is assigned before any HIGH, LOW or ATR expression is built. The ten
            // blocks that follow repeat one pattern, and each block's window is 7 bars longer than
            // the one before it.
            base.DataProvider = DP;
            // Denominator for the first block: the sum of ATR(1) over 7 bars. The numeric suffix
            // is not the window length. The block with suffix 5 uses 7 bars, and each later block
            // adds 5 to the suffix and 7 to the window, ending at suffix 50 with 70 bars.
            var trSum5 = SUM(ATR(1), 7);
            trSum5.Name = "trSum5";
            // Upward part: the sum over 7 bars of the absolute value of HIGH minus the previous
            // bar's LOW, divided by trSum5. When trSum5 is 0, the IF yields 0 instead of dividing
            // by zero.
            var VtxP5 = IF( trSum5 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 7)  / trSum5);
            VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            // Downward part. It mirrors VtxP5, using the absolute value of LOW minus the previous
            // bar's HIGH, with the same window and the same zero guard.
            var VtxM5 = IF( trSum5 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 7)  / trSum5);
            VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            // Positive when the upward part is larger. For example, VtxP5 = 1.1 and VtxM5 = 0.9
            // give OST5 = 0.2. If trSum5 is 0, both parts are 0, so OST5 is 0.
            var OST5 = VtxP5 - VtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");
            var trSum10 = SUM(ATR(1), 14);
            trSum10.Name = "trSum10";
            var VtxP10 = IF( trSum10 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 14)  / trSum10);
            VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            var VtxM10 = IF( trSum10 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 14)  / trSum10);
            VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            var OST10 = VtxP10 - VtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");
            var trSum15 = SUM(ATR(1), 21);
            trSum15.Name = "trSum15";
            var VtxP15 = IF( trSum15 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 21)  / trSum15);
            VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            var VtxM15 = IF( trSum15 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 21)  / trSum15);
            VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            var OST15 = VtxP15 - VtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");
            var trSum20 = SUM(ATR(1), 28);
            trSum20.Name = "trSum20";
            var VtxP20 = IF( trSum20 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 28)  / trSum20);
            VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            var VtxM20 = IF( trSum20 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 28)  / trSum20);
            VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            var OST20 = VtxP20 - VtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");
            var trSum25 = SUM(ATR(1), 35);
            trSum25.Name = "trSum25";
            var VtxP25 = IF( trSum25 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 35)  / trSum25);
            VtxP25.Name = "VtxP25";
            VtxP25.SetAttrs("ColorGreen");
            var VtxM25 = IF( trSum25 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 35)  / trSum25);
            VtxM25.Name = "VtxM25";
            VtxM25.SetAttrs("ColorRed");
            var OST25 = VtxP25 - VtxM25;
            OST25.Name = "OST25";
            OST25.SetAttrs("Colorstick");
            var trSum30 = SUM(ATR(1), 42);
            trSum30.Name = "trSum30";
            var VtxP30 = IF( trSum30 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 42)  / trSum30);
            VtxP30.Name = "VtxP30";
            VtxP30.SetAttrs("ColorGreen");
            var VtxM30 = IF( trSum30 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 42)  / trSum30);
            VtxM30.Name = "VtxM30";
            VtxM30.SetAttrs("ColorRed");
            var OST30 = VtxP30 - VtxM30;
            OST30.Name = "OST30";
            OST30.SetAttrs("Colorstick");
            var trSum35 = SUM(ATR(1), 49);
            trSum35.Name = "trSum35";
            var VtxP35 = IF( trSum35 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 49)  / trSum35);
            VtxP35.Name = "VtxP35";
            VtxP35.SetAttrs("ColorGreen");
            var VtxM35 = IF( trSum35 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 49)  / trSum35);
            VtxM35.Name = "VtxM35";
            VtxM35.SetAttrs("ColorRed");
            var OST35 = VtxP35 - VtxM35;
            OST35.Name = "OST35";
            OST35.SetAttrs("Colorstick");
            var trSum40 = SUM(ATR(1), 56);
            trSum40.Name = "trSum40";
            var VtxP40 = IF( trSum40 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 56)  / trSum40);
            VtxP40.Name = "VtxP40";
            VtxP40.SetAttrs("ColorGreen");
            var VtxM40 = IF( trSum40 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 56)  / trSum40);
            VtxM40.Name = "VtxM40";
            VtxM40.SetAttrs("ColorRed");
            var OST40 = VtxP40 - VtxM40;
            OST40.Name = "OST40";
            OST40.SetAttrs("Colorstick");
            var trSum45 = SUM(ATR(1), 63);
            trSum45.Name = "trSum45";
            var VtxP45 = IF( trSum45 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 63)  / trSum45);
            VtxP45.Name = "VtxP45";
            VtxP45.SetAttrs("ColorGreen");
            var VtxM45 = IF( trSum45 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 63)  / trSum45);
            VtxM45.Name = "VtxM45";
            VtxM45.SetAttrs("ColorRed");
            var OST45 = VtxP45 - VtxM45;
            OST45.Name = "OST45";
            OST45.SetAttrs("Colorstick");
            // Last and longest block, 70 bars. In every block the denominator and both numerators
            // use the same window length, so a change to one window must be made to all three SUM
            // calls in that block.
            var trSum50 = SUM(ATR(1), 70);
            trSum50.Name = "trSum50";
            var VtxP50 = IF( trSum50 == 0 , 0 , SUM(ABS(HIGH - REF(LOW,  1 )), 70)  / trSum50);
            VtxP50.Name = "VtxP50";
            VtxP50.SetAttrs("ColorGreen");
            var VtxM50 = IF( trSum50 == 0 , 0 , SUM(ABS(LOW - REF(HIGH,  1 )), 70)  / trSum50);
            VtxM50.Name = "VtxM50";
            VtxM50.SetAttrs("ColorRed");
            var OST50 = VtxP50 - VtxM50;
            OST50.Name = "OST50";
            OST50.SetAttrs("Colorstick");
            // Each A is 1 when its oscillator is zero or above, and 0 otherwise. A zero produced
            // by the trSum guard therefore also counts as 1.
            var A5 = IF( ( (OST5 ) >=  0 ), 1 , 0 );
            A5.Name = "A5";
            var A10 = IF( ( (OST10 ) >=  0 ), 1 , 0 );
            A10.Name = "A10";
            var A15 = IF( ( (OST15 ) >=  0 ), 1 , 0 );
            A15.Name = "A15";
            var A20 = IF( ( (OST20 ) >=  0 ), 1 , 0 );
            A20.Name = "A20";
            var A25 = IF( ( (OST25 ) >=  0 ), 1 , 0 );
            A25.Name = "A25";
            var A30 = IF( ( (OST30 ) >=  0 ), 1 , 0 );
            A30.Name = "A30";
            var A35 = IF( ( (OST35 ) >=  0 ), 1 , 0 );
            A35.Name = "A35";
            var A40 = IF( ( (OST40 ) >=  0 ), 1 , 0 );
            A40.Name = "A40";
            var A45 = IF( ( (OST45 ) >=  0 ), 1 , 0 );
            A45.Name = "A45";
            var A50 = IF( ( (OST50 ) >=  0 ), 1 , 0 );
            A50.Name = "A50";
            // Ten 0/1 votes multiplied by 10 give a score from 0 to 100 in steps of 10. For
            // example, seven non-negative oscillators give a score of 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score. For example, scores of 50, 50 and 80 average
            // to 60, which leaves the newest score of 80 above its average.
            var TotalA = MA(Total,  3 );
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event is CROSSABOVE with the score as the first argument and the score's own 3-bar
            // average as the second argument.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event goes into the package, and the second constructor argument is an empty
            // string.
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }
		/// <summary>
		/// The long name matches the name of the one returned series, Event; the Description on the
		/// next line is empty.
		/// </summary>
		public override string LongName { get { return "Event"; } }
		public override string Description { get {return "";} }
    }
}
