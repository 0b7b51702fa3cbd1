/*
 * Scores where each close sits in a short-term range, and fires when that score rises through its
 * own 3-bar mean. The range comes from the current high and low plus the close ten bars earlier.
 * The position is smoothed by ten WMAs of lengths 5 to 50, each casting a 0 or 1 vote. The votes
 * are scaled into Total, and only Event is returned.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Coffee_10_LANDANIX : FormulaBase
    {

		public HK_Oracle_Bands_Coffee_10_LANDANIX()
        {
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			FormulaData MaxHigh= new FormulaData(FormulaType.TimeSeries);

						 // Including the close from ten bars back stretches the range so it covers
						 // the ten-bar move as well as the current bar.
						 MaxHigh=MAX(REF((CLOSE), 10) , HIGH);
						 MaxHigh.Name="MaxHigh";

			FormulaData MinLow= new FormulaData(FormulaType.TimeSeries);

						 MinLow=MIN(REF((CLOSE), 10) , LOW);
						 MinLow.Name="MinLow";

			FormulaData Range= new FormulaData(FormulaType.TimeSeries);

						 Range=MaxHigh-MinLow;
						 Range.Name="Range";

			FormulaData Divisor= new FormulaData(FormulaType.TimeSeries);

						 // Range is zero only when high, low and the old close are equal, and then
						 // the numerator is zero too. Swapping in .0001 therefore gives Coffee = 0
						 // rather than a division by zero.
						 Divisor=IF(Range==0,.0001,Range);
						 Divisor.Name="Divisor";

			FormulaData Coffee= new FormulaData(FormulaType.TimeSeries);

						 // This equals (2×C − MaxHigh − MinLow)/Range, running from −1 at MinLow
						 // to +1 at MaxHigh. E.g. old close 100, high 104, low 101 and close 103
						 // give (3 − 1)/4 = 0.5.
						 Coffee=((CLOSE-MinLow)-(MaxHigh-CLOSE))/Divisor;
						 Coffee.Name="Coffee";

			FormulaData A5= new FormulaData(FormulaType.TimeSeries);

						 A5=IF(WMA(Coffee,5)>0,1,0);
						 A5.Name="A5";

			FormulaData A10= new FormulaData(FormulaType.TimeSeries);

						 A10=IF(WMA(Coffee,10)>0,1,0);
						 A10.Name="A10";

			FormulaData A15= new FormulaData(FormulaType.TimeSeries);

						 A15=IF(WMA(Coffee,15)>0,1,0);
						 A15.Name="A15";

			FormulaData A20= new FormulaData(FormulaType.TimeSeries);

						 A20=IF(WMA(Coffee,20)>0,1,0);
						 A20.Name="A20";

			FormulaData A25= new FormulaData(FormulaType.TimeSeries);

						 A25=IF(WMA(Coffee,25)>0,1,0);
						 A25.Name="A25";

			FormulaData A30= new FormulaData(FormulaType.TimeSeries);

						 A30=IF(WMA(Coffee,30)>0,1,0);
						 A30.Name="A30";

			FormulaData A35= new FormulaData(FormulaType.TimeSeries);

						 A35=IF(WMA(Coffee,35)>0,1,0);
						 A35.Name="A35";

			FormulaData A40= new FormulaData(FormulaType.TimeSeries);

						 A40=IF(WMA(Coffee,40)>0,1,0);
						 A40.Name="A40";

			FormulaData A45= new FormulaData(FormulaType.TimeSeries);

						 A45=IF(WMA(Coffee,45)>0,1,0);
						 A45.Name="A45";

			FormulaData A50= new FormulaData(FormulaType.TimeSeries);

						 A50=IF(WMA(Coffee,50)>0,1,0);
						 A50.Name="A50";

			FormulaData Total= new FormulaData(FormulaType.TimeSeries);

						 // Ten votes times 10 keep Total between 0 and 100 in steps of 10; six
						 // positive WMAs give 60.
						 Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
						 Total.Name="Total";
						 Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA= new FormulaData(FormulaType.TimeSeries);

						 TotalA=MA(Total,3);
						 TotalA.Name="TotalA";
						 TotalA.SetAttrs("Width2,ColorRed");

			FormulaData Event= new FormulaData(FormulaType.TimeSeries);

						 // Fires when Total moves up through its 3-bar mean. E.g. a jump to 70
						 // after two bars of 40 puts TotalA at 50, below Total.
						 Event=CROSSABOVE(Total,TotalA);
						 Event.Name="Event";
						 Event.SetAttrs("ColorGreen");

			return new FormulaPackage(new [] {Event}, "");
        }

        public override string LongName{get{return "Event";}}
        public override string Description{get{return "";}}
    }
}
