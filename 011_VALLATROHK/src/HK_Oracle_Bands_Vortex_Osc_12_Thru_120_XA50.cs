/*
 * Builds a vortex-style oscillator at ten window lengths, 12 to 120 bars in steps of 12, and turns
 * them into one breadth count. For each length, the summed up-move and down-move distances are
 * each divided by the summed one-bar ATR, and their difference OST shows which side leads. Each
 * OST at or above zero adds 10 to Total, so Total runs from 0 to 100, and Event marks where Total
 * crosses above 50. Fixed bands from 0 to 100 and a 3-bar average of Total are also built as named
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_12_Thru_120_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_12_Thru_120_XA50()
        {

        }

        /// <summary>
        /// DP is stored on the base class first, ahead of every series call below. The body then
        /// builds the series in dependency order, because each one uses series declared above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //Vortex Start
            
                       var trSum5 = SUM(ATR(1), 12); trSum5.Name="trSum5";

		// The IF guards the whole ratio. When trSum5 is zero the result is 0, so flat
		// stretches read 0. The same holds for every length below.
		var VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 12) / trSum5);
      // VtxP sums, over 12 bars, the distance from each high to the previous bar's low. For
      // example, a sum of 9 over a trSum5 of 6 reads 1.5.
      VtxP5.Name="VtxP5";
      VtxP5.SetAttrs("ColorGreen");
      
		// VtxM mirrors VtxP, measuring each low against the previous bar's high over the same 12
		// bars and dividing by the same trSum5.
		var VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),12) / trSum5);
      VtxM5.Name="VtxM5";
      VtxM5.SetAttrs("ColorRed");

                // OST is positive when the up-move distance outweighs the down-move distance over
                // the window, so VtxP5 of 1.5 and VtxM5 of 0.9 give 0.6. On a zero-range window
                // both sides are 0, so OST is exactly 0.
                var OST5 = VtxP5-VtxM5;
      OST5.Name="OST5";
      OST5.SetAttrs("Colorstick");


                       // Each further block repeats the 12-bar computation with a longer window.
                       // The window is the suffix times 2.4, so suffix 10 uses 24 bars and suffix
                       // 50 uses 120.
                       var trSum10 = SUM(ATR(1), 24); trSum10.Name="trSum10";

		var VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 24) / trSum10);
      VtxP10.Name="VtxP10";
      VtxP10.SetAttrs("ColorGreen");
      
		var VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),24) / trSum10);
      VtxM10.Name="VtxM10";
      VtxM10.SetAttrs("ColorRed");

                var OST10 = VtxP10-VtxM10;
      OST10.Name="OST10";
      OST10.SetAttrs("Colorstick");





                       var trSum15 = SUM(ATR(1), 36); trSum15.Name="trSum15";

		var VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 36) / trSum15);
      VtxP15.Name="VtxP15";
      VtxP15.SetAttrs("ColorGreen");
      
		var VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),36) / trSum15);
      VtxM15.Name="VtxM15";
      VtxM15.SetAttrs("ColorRed");

                var OST15 = VtxP15-VtxM15;
      OST15.Name="OST15";
      OST15.SetAttrs("Colorstick");




                       var trSum20 = SUM(ATR(1), 48); trSum20.Name="trSum20";

		var VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 48) / trSum20);
      VtxP20.Name="VtxP20";
      VtxP20.SetAttrs("ColorGreen");
      
		var VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),48) / trSum20);
      VtxM20.Name="VtxM20";
      VtxM20.SetAttrs("ColorRed");

                var OST20 = VtxP20-VtxM20;
      OST20.Name="OST20";
      OST20.SetAttrs("Colorstick");



                       var trSum25 = SUM(ATR(1), 60); trSum25.Name="trSum25";

		var VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 60) / trSum25);
      VtxP25.Name="VtxP25";
      VtxP25.SetAttrs("ColorGreen");
      
		var VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),60) / trSum25);
      VtxM25.Name="VtxM25";
      VtxM25.SetAttrs("ColorRed");

                var OST25 = VtxP25-VtxM25;
      OST25.Name="OST25";
      OST25.SetAttrs("Colorstick");




                       var trSum30 = SUM(ATR(1), 72); trSum30.Name="trSum30";

		var VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 72) / trSum30);
      VtxP30.Name="VtxP30";
      VtxP30.SetAttrs("ColorGreen");
      
		var VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),72) / trSum30);
      VtxM30.Name="VtxM30";
      VtxM30.SetAttrs("ColorRed");

                var OST30 = VtxP30-VtxM30;
      OST30.Name="OST30";
      OST30.SetAttrs("Colorstick");



                       var trSum35 = SUM(ATR(1), 84); trSum35.Name="trSum35";

		var VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 84) / trSum35);
      VtxP35.Name="VtxP35";
      VtxP35.SetAttrs("ColorGreen");
      
		var VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),84) / trSum35);
      VtxM35.Name="VtxM35";
      VtxM35.SetAttrs("ColorRed");

                var OST35 = VtxP35-VtxM35;
      OST35.Name="OST35";
      OST35.SetAttrs("Colorstick");




                       var trSum40 = SUM(ATR(1), 96); trSum40.Name="trSum40";

		var VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 96) / trSum40);
      VtxP40.Name="VtxP40";
      VtxP40.SetAttrs("ColorGreen");
      
		var VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),96) / trSum40);
      VtxM40.Name="VtxM40";
      VtxM40.SetAttrs("ColorRed");

                var OST40 = VtxP40-VtxM40;
      OST40.Name="OST40";
      OST40.SetAttrs("Colorstick");


                       var trSum45 = SUM(ATR(1), 108); trSum45.Name="trSum45";

		var VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 108) / trSum45);
      VtxP45.Name="VtxP45";
      VtxP45.SetAttrs("ColorGreen");
      
		var VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),108) / trSum45);
      VtxM45.Name="VtxM45";
      VtxM45.SetAttrs("ColorRed");

                var OST45 = VtxP45-VtxM45;
      OST45.Name="OST45";
      OST45.SetAttrs("Colorstick");



                       var trSum50 = SUM(ATR(1), 120); trSum50.Name="trSum50";

		var VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH-REF(LOW,1)), 120) / trSum50);
      VtxP50.Name="VtxP50";
      VtxP50.SetAttrs("ColorGreen");
      
		var VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW-REF(HIGH,1)),120) / trSum50);
      VtxM50.Name="VtxM50";
      VtxM50.SetAttrs("ColorRed");

                var OST50 = VtxP50-VtxM50;
      OST50.Name="OST50";
      OST50.SetAttrs("Colorstick");


//Bands

FormulaData width = 11; width.Name="width";
// The band grid divides the span from lowest to highest into width steps, which matches Total's
// scale of 0 to 100 in tens.
FormulaData lowest = 0; lowest.Name="lowest";
FormulaData highest = 110; highest.Name="highest";

// (110 - 0) / 11 gives a step of 10.
var BandWidth = (highest-lowest)/width;
 BandWidth.Name="BandWidth";

// Each band steps down by BandWidth from highest, so band1 is 100, band2 is 90 and band11 lands on
// 0.
var band1 = highest-BandWidth;
 band1.Name="band1";
 band1.SetAttrs("Width2,ColorBlack");

var band2 = band1-BandWidth;
 band2.Name="band2";
 band2.SetAttrs("Width2,ColorBlack");

var band3 = band2-BandWidth;
 band3.Name="band3";
 band3.SetAttrs("Width2,ColorBlack");

var band4 = band3-BandWidth;
 band4.Name="band4";
 band4.SetAttrs("Width2,ColorBlack");

var band5 = band4-BandWidth;
 band5.Name="band5";
 band5.SetAttrs("Width2,ColorBlack");

var band6 = band5-BandWidth;
 band6.Name="band6";
 band6.SetAttrs("Width2,ColorBlack");

var band7 = band6-BandWidth;
 band7.Name="band7";
 band7.SetAttrs("Width2,ColorBlack");

var band8 = band7-BandWidth;
 band8.Name="band8";
 band8.SetAttrs("Width2,ColorBlack");

var band9 = band8-BandWidth;
 band9.Name="band9";
 band9.SetAttrs("Width2,ColorBlack");

var band10 = band9-BandWidth;
 band10.Name="band10";
 band10.SetAttrs("Width2,ColorBlack");

var band11 = band10-BandWidth;
 band11.Name="band11";
 band11.SetAttrs("Width2,ColorBlack");



var TYP=(HIGH + LOW + CLOSE)/3;
TYP.Name="TYP";



//Total A


var A5 = IF((OST5 >= 0 ), (1), (0));A5.Name="A5";
// Each flag is 1 when its OST is at or above zero. Because the zero guard makes OST 0 on a flat
// window, a flat window counts as 1, not 0.
var A10= IF((OST10 >= 0 ), (1), (0));A10.Name="A10";
var A15 = IF((OST15 >= 0 ), (1), (0));A15.Name="A15";
var A20 = IF((OST20 >= 0 ), (1), (0));A20.Name="A20";
var A25 = IF((OST25 >= 0 ), (1), (0));A25.Name="A25";
var A30 = IF((OST30 >= 0 ), (1), (0));A30.Name="A30";
var A35 = IF((OST35 >= 0 ), (1), (0));A35.Name="A35";
var A40 = IF((OST40 >= 0 ), (1), (0));A40.Name="A40";
var A45 = IF((OST45 >= 0 ), (1), (0));A45.Name="A45";
var A50 = IF((OST50 >= 0 ), (1), (0));A50.Name="A50";


// The ten 0-or-1 flags are summed and multiplied by 10, giving 0 to 100. For example, seven
// non-negative OST values give 70.
var Total =(A5 +A10 +A15 +A20 +A25 +A30 +A35 +A40 +A45 +A50)*10; Total.Name="Total";
Total.SetAttrs("Width2,ColorBlack");


// TotalA smooths Total over 3 bars and is drawn in red.
var TotalA = MA(Total,3);TotalA.Name="TotalA";
TotalA.SetAttrs("Width2,ColorRed");

// Total only takes multiples of 10, so a value above 50 means at least 60. That is, six or more of
// the ten lengths have OST at or above zero.
var Event = CROSSABOVE(Total, 50);Event.Name="Event";
Event.SetAttrs("width2,colorGreen");



                
                // Only Event is placed in the returned package. The OST series reach it through
                // the A flags and Total.
                return new FormulaPackage(new[] { Event },"");
        }


        /// <summary>
        /// LongName returns "Event", the same name as the one series in the returned package.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
