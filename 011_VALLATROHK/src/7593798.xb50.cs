/*
 * Computes the Commodity Channel Index of the typical price over ten lookbacks, 11 to 110 bars in
 * steps of 11, and turns each one into a flag: 1 when it is zero or above, 0 otherwise. The ten
 * flags are summed and scaled into a score from 0 to 100, named Total. Run returns only Event, the
 * downward crossing of Total through 50, as the formula's output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_11_Thru_110_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_CCI_11_Thru_110_XB50()
		{
		}

		override public FormulaPackage Run(IDataProvider DP)
		{

			// The provider is stored before any price series below is read, so this must stay the
			// first step of Run.
			DataProvider = DP;

FormulaData width = 11; width.Name = "width";
FormulaData lowest = 0; lowest.Name = "lowest";
FormulaData highest = 110; highest.Name = "highest";
var BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
var band1 = (highest-BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
var band2 = (band1-BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
var band3 = (band2-BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
var band4 = (band3-BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
var band5 = (band4-BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
var band6 = (band5-BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
var band7 = (band6-BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
var band8 = (band7-BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
var band9 = (band8-BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
var band10 = (band9-BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
var band11 = (band10-BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
var TYP = (HIGH+LOW+CLOSE)/3; TYP.Name = "TYP";
// The sign of the CCI matches the sign of TYP minus its average while the mean deviation is
// positive, so each flag is 1 when the typical price is at or above its n-bar mean.
var A5 = IF((TYP-MA(TYP,11))/(0.015*AVEDEV(TYP,11))>=0,1,0); A5.Name = "A5";
var A10 = IF((TYP-MA(TYP,22))/(.015*AVEDEV(TYP,22))>=0,1,0); A10.Name = "A10";
var A15 = IF((TYP-MA(TYP,33))/(.015*AVEDEV(TYP,33))>=0,1,0); A15.Name = "A15";
var A20 = IF((TYP-MA(TYP,44))/(.015*AVEDEV(TYP,44))>=0,1,0); A20.Name = "A20";
var A25 = IF((TYP-MA(TYP,55))/(.015*AVEDEV(TYP,55))>=0,1,0); A25.Name = "A25";
var A30 = IF((TYP-MA(TYP,66))/(.015*AVEDEV(TYP,66))>=0,1,0); A30.Name = "A30";
var A35 = IF((TYP-MA(TYP,77))/(.015*AVEDEV(TYP,77))>=0,1,0); A35.Name = "A35";
var A40 = IF((TYP-MA(TYP,88))/(.015*AVEDEV(TYP,88))>=0,1,0); A40.Name = "A40";
var A45 = IF((TYP-MA(TYP,99))/(.015*AVEDEV(TYP,99))>=0,1,0); A45.Name = "A45";
var A50 = IF((TYP-MA(TYP,110))/(.015*AVEDEV(TYP,110))>=0,1,0); A50.Name = "A50";
// Ten flags times 10 give a score in steps of 10; for example, seven positive lookbacks give 70.
var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Marks bars where Total falls through 50, for example from 60 on one bar to 40 on the next.
var Event = CROSSBELOW(Total,50); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");return new FormulaPackage
				(
					new[]
					{
						Event
					},""
				);
		}

		override public string LongName { get { return "Event"; } }

        override public string Description { get { return ""; } }

    }
}
