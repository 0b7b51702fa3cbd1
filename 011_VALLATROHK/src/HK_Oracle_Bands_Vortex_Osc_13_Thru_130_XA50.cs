/*
 * Computes ten vortex-style oscillators over windows of 13 to 130 bars and counts how many of them
 * are bullish, scaled to 0–100. It returns a single series, Event, which flags bars where that
 * count crosses above 50. Each oscillator is built the same way: a true-range sum, plus and minus
 * movement ratios over it, and their difference. The fixed band levels and the plotting attributes
 * are built alongside but are not part of the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;


namespace VALLATRO.HK //Please, don't change namespace
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Vortex_Osc_13_Thru_130_XA50 : FormulaBase
    {

        public HK_Oracle_Bands_Vortex_Osc_13_Thru_130_XA50()
        {
        }
        /// <summary>
        /// Builds every series as a lazy FormulaData expression against DP, then returns only
        /// Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			// Stored on the base class before any series expression below is built.
			DataProvider = DP;



			// Sums the one-bar ATR over 13 bars, giving the denominator shared by VtxP5 and VtxM5.
			var trSum5 = SUM(ATR(1.0), 13.0);trSum5.Name =("trSum5");
			// Upward movement is the summed gap between today's high and yesterday's low, divided
			// by the range sum. It falls back to 0 when the sum is zero so the division is never
			// by zero.
			var VtxP5 = IF((trSum5==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),13.0)/trSum5));VtxP5.Name =("VtxP5");VtxP5.SetAttrs("ColorGreen");
			// Downward movement mirrors VtxP5, using today's low against yesterday's high over the
			// same 13-bar window.
			var VtxM5 = IF((trSum5==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),13.0)/trSum5));VtxM5.Name =("VtxM5");VtxM5.SetAttrs("ColorRed");
			// A positive value means upward movement dominated the window and a negative value
			// means downward movement did. With a zero range sum, both ratios are 0, so this is 0.
			var OST5 = (VtxP5-VtxM5);OST5.Name =("OST5");OST5.SetAttrs("Colorstick");
			// Each later group repeats the 13-bar pattern with the window growing by 13, so the
			// suffixes 5 to 50 map to periods 13, 26, and so on up to 130.
			var trSum10 = SUM(ATR(1.0), 26.0);trSum10.Name =("trSum10");
			var VtxP10 = IF((trSum10==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),26.0)/trSum10));VtxP10.Name =("VtxP10");VtxP10.SetAttrs("ColorGreen");
			var VtxM10 = IF((trSum10==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),26.0)/trSum10));VtxM10.Name =("VtxM10");VtxM10.SetAttrs("ColorRed");
			var OST10 = (VtxP10-VtxM10);OST10.Name =("OST10");OST10.SetAttrs("Colorstick");
			var trSum15 = SUM(ATR(1.0), 39.0);trSum15.Name =("trSum15");
			var VtxP15 = IF((trSum15==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),39.0)/trSum15));VtxP15.Name =("VtxP15");VtxP15.SetAttrs("ColorGreen");
			var VtxM15 = IF((trSum15==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),39.0)/trSum15));VtxM15.Name =("VtxM15");VtxM15.SetAttrs("ColorRed");
			var OST15 = (VtxP15-VtxM15);OST15.Name =("OST15");OST15.SetAttrs("Colorstick");
			var trSum20 = SUM(ATR(1.0), 52.0);trSum20.Name =("trSum20");
			var VtxP20 = IF((trSum20==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),52.0)/trSum20));VtxP20.Name =("VtxP20");VtxP20.SetAttrs("ColorGreen");
			var VtxM20 = IF((trSum20==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),52.0)/trSum20));VtxM20.Name =("VtxM20");VtxM20.SetAttrs("ColorRed");
			var OST20 = (VtxP20-VtxM20);OST20.Name =("OST20");OST20.SetAttrs("Colorstick");
			var trSum25 = SUM(ATR(1.0), 65.0);trSum25.Name =("trSum25");
			var VtxP25 = IF((trSum25==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),65.0)/trSum25));VtxP25.Name =("VtxP25");VtxP25.SetAttrs("ColorGreen");
			var VtxM25 = IF((trSum25==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),65.0)/trSum25));VtxM25.Name =("VtxM25");VtxM25.SetAttrs("ColorRed");
			var OST25 = (VtxP25-VtxM25);OST25.Name =("OST25");OST25.SetAttrs("Colorstick");
			var trSum30 = SUM(ATR(1.0), 78.0);trSum30.Name =("trSum30");
			var VtxP30 = IF((trSum30==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),78.0)/trSum30));VtxP30.Name =("VtxP30");VtxP30.SetAttrs("ColorGreen");
			var VtxM30 = IF((trSum30==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),78.0)/trSum30));VtxM30.Name =("VtxM30");VtxM30.SetAttrs("ColorRed");
			var OST30 = (VtxP30-VtxM30);OST30.Name =("OST30");OST30.SetAttrs("Colorstick");
			var trSum35 = SUM(ATR(1.0), 91.0);trSum35.Name =("trSum35");
			var VtxP35 = IF((trSum35==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),91.0)/trSum35));VtxP35.Name =("VtxP35");VtxP35.SetAttrs("ColorGreen");
			var VtxM35 = IF((trSum35==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),91.0)/trSum35));VtxM35.Name =("VtxM35");VtxM35.SetAttrs("ColorRed");
			var OST35 = (VtxP35-VtxM35);OST35.Name =("OST35");OST35.SetAttrs("Colorstick");
			var trSum40 = SUM(ATR(1.0), 104.0);trSum40.Name =("trSum40");
			var VtxP40 = IF((trSum40==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),104.0)/trSum40));VtxP40.Name =("VtxP40");VtxP40.SetAttrs("ColorGreen");
			var VtxM40 = IF((trSum40==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),104.0)/trSum40));VtxM40.Name =("VtxM40");VtxM40.SetAttrs("ColorRed");
			var OST40 = (VtxP40-VtxM40);OST40.Name =("OST40");OST40.SetAttrs("Colorstick");
			var trSum45 = SUM(ATR(1.0), 117.0);trSum45.Name =("trSum45");
			var VtxP45 = IF((trSum45==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),117.0)/trSum45));VtxP45.Name =("VtxP45");VtxP45.SetAttrs("ColorGreen");
			var VtxM45 = IF((trSum45==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),117.0)/trSum45));VtxM45.Name =("VtxM45");VtxM45.SetAttrs("ColorRed");
			var OST45 = (VtxP45-VtxM45);OST45.Name =("OST45");OST45.SetAttrs("Colorstick");
			// The longest window is 130 bars, so this group needs the most history before its sums
			// cover full windows.
			var trSum50 = SUM(ATR(1.0), 130.0);trSum50.Name =("trSum50");
			var VtxP50 = IF((trSum50==0.0),0.0,(SUM(ABS((HIGH-REF(LOW,1.0))),130.0)/trSum50));VtxP50.Name =("VtxP50");VtxP50.SetAttrs("ColorGreen");
			var VtxM50 = IF((trSum50==0.0),0.0,(SUM(ABS((LOW-REF(HIGH,1.0))),130.0)/trSum50));VtxM50.Name =("VtxM50");VtxM50.SetAttrs("ColorRed");
			var OST50 = (VtxP50-VtxM50);OST50.Name =("OST50");OST50.SetAttrs("Colorstick");
			var width = ((FormulaData)11.0);width.Name =("width");
			var lowest = (FormulaData)0.0;lowest.Name =("lowest");
			var highest = (FormulaData)110.0;highest.Name =("highest");
			// (110 − 0) / 11 gives a band spacing of 10.
			var BandWidth = ((highest-lowest)/width);BandWidth.Name =("BandWidth");
			// Each band steps down by BandWidth, so band1 to band11 sit at 100, 90, … 10, 0,
			// matching the 0–100 range of Total.
			var band1 = (highest-BandWidth);band1.Name =("band1");band1.SetAttrs("Width2,ColorBlack");
			var band2 = (band1-BandWidth);band2.Name =("band2");band2.SetAttrs("Width2,ColorBlack");
			var band3 = (band2-BandWidth);band3.Name =("band3");band3.SetAttrs("Width2,ColorBlack");
			var band4 = (band3-BandWidth);band4.Name =("band4");band4.SetAttrs("Width2,ColorBlack");
			var band5 = (band4-BandWidth);band5.Name =("band5");band5.SetAttrs("Width2,ColorBlack");
			var band6 = (band5-BandWidth);band6.Name =("band6");band6.SetAttrs("Width2,ColorBlack");
			var band7 = (band6-BandWidth);band7.Name =("band7");band7.SetAttrs("Width2,ColorBlack");
			var band8 = (band7-BandWidth);band8.Name =("band8");band8.SetAttrs("Width2,ColorBlack");
			var band9 = (band8-BandWidth);band9.Name =("band9");band9.SetAttrs("Width2,ColorBlack");
			var band10 = (band9-BandWidth);band10.Name =("band10");band10.SetAttrs("Width2,ColorBlack");
			var band11 = (band10-BandWidth);band11.Name =("band11");band11.SetAttrs("Width2,ColorBlack");
			// Typical price, the mean of high, low and close.
			var TYP = ((HIGH+LOW+CLOSE)/(FormulaData)3.0);TYP.Name =("TYP");
			// Scores 1 for a nonnegative oscillator. An exact 0, including the zero-range
			// fallback, counts as bullish.
			var A5 = IF((OST5>=0.0),1.0,0.0);A5.Name =("A5");
			var A10 = IF((OST10>=0.0),1.0,0.0);A10.Name =("A10");
			var A15 = IF((OST15>=0.0),1.0,0.0);A15.Name =("A15");
			var A20 = IF((OST20>=0.0),1.0,0.0);A20.Name =("A20");
			var A25 = IF((OST25>=0.0),1.0,0.0);A25.Name =("A25");
			var A30 = IF((OST30>=0.0),1.0,0.0);A30.Name =("A30");
			var A35 = IF((OST35>=0.0),1.0,0.0);A35.Name =("A35");
			var A40 = IF((OST40>=0.0),1.0,0.0);A40.Name =("A40");
			var A45 = IF((OST45>=0.0),1.0,0.0);A45.Name =("A45");
			var A50 = IF((OST50>=0.0),1.0,0.0);A50.Name =("A50");
			// Counts the bullish oscillators and multiplies by 10, so six of ten gives 60 and all
			// ten gives 100.
			var Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*(FormulaData)10.0);Total.Name =("Total");Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total. For example, values 40, 50 and 60 give 50.
			var TotalA = MA(Total, 3.0);TotalA.Name =("TotalA");TotalA.SetAttrs("Width2,ColorRed");
			// Flags bars where Total crosses above 50. For example, Total moving from 50 to 60 as
			// a sixth oscillator turns nonnegative.
			var Event = CROSSABOVE(Total,50.0);Event.Name =("Event");Event.SetAttrs("width2,colorGreen");


			// Event is the only output series, and the package's string argument is empty.
			return new FormulaPackage(new FormulaData[] { Event },"");
		}
        /// <summary>
        /// Name of indicator or strategy that is visible to users.
        /// </summary>
		public override string LongName
		{
			// The user-visible name matches the single returned series.
			get { return "Event"; }
		}
		/// <summary>
		/// Description of indicator or strategy that is visible to users.
		/// </summary>
		public override string Description
		{
			// No description text is supplied to users.
			get { return ""; }
		}
    }
}
