/*
 * Builds the same ten flags over EMA lengths 8 to 80 and their 0 to 100 score, Total. It returns
 * only Event, which marks where Total crosses above the fixed level 50 instead of above an
 * average. R signs C by whether it rose from the prior bar, each ratio becomes a 1 or 0 flag, and
 * the flags are summed and multiplied by 10.
 */
using JalveVel.Edge.Scripting;


/// <summary>
/// ORACLE-HK_Oracle_Bands_PZO_8_Thru_80_XA50_
/// </summary>

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PZO_8_Thru_80_XA50 : FormulaBase
	{

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stores the provider first so every series built below is computed with it.
			DataProvider = DP;

	   FormulaData R= IF(C>REF(C,1), C,-C); R.Name="R";
	   FormulaData PZO5	    = 100 * EMA(R,8 )/EMA(C,8 ); PZO5 .Name="PZO5" ;
	   FormulaData PZO10    = 100 * EMA(R,16)/EMA(C,16); PZO10.Name="PZO10";
	   FormulaData PZO15    = 100 * EMA(R,24)/EMA(C,24); PZO15.Name="PZO15";
	   FormulaData PZO20    = 100 * EMA(R,32)/EMA(C,32); PZO20.Name="PZO20";
	   FormulaData PZO25    = 100 * EMA(R,40)/EMA(C,40); PZO25.Name="PZO25";
	   FormulaData PZO30    = 100 * EMA(R,48)/EMA(C,48); PZO30.Name="PZO30";
	   FormulaData PZO35    = 100 * EMA(R,56)/EMA(C,56); PZO35.Name="PZO35";
	   FormulaData PZO40    = 100 * EMA(R,64)/EMA(C,64); PZO40.Name="PZO40";
	   FormulaData PZO45    = 100 * EMA(R,72)/EMA(C,72); PZO45.Name="PZO45";
	   FormulaData PZO50    = 100 * EMA(R,80)/EMA(C,80); PZO50.Name="PZO50";

	   // A ratio of exactly zero still sets its flag, because the test is at or above zero.
	   FormulaData A5	 =  IF(PZO5>=0,  1,0) ; A5 .Name="A5" ;
	   FormulaData A10	 =  IF(PZO10>=0, 1,0) ; A10.Name="A10";
	   FormulaData A15	 =  IF(PZO15>=0, 1,0) ; A15.Name="A15";
	   FormulaData A20	 =  IF(PZO20>=0, 1,0) ; A20.Name="A20";
	   FormulaData A25	 =  IF(PZO25>=0, 1,0) ; A25.Name="A25";
	   FormulaData A30	 =  IF(PZO30>=0, 1,0) ; A30.Name="A30";
	   FormulaData A35	 =  IF(PZO35>=0, 1,0) ; A35.Name="A35";
	   FormulaData A40	 =  IF(PZO40>=0, 1,0) ; A40.Name="A40";
	   FormulaData A45	 =  IF(PZO45>=0, 1,0) ; A45.Name="A45";
	   FormulaData A50	 =  IF(PZO50>=0, 1,0) ; A50.Name="A50";

	   // Total moves only in steps of 10, so being above 50 means a value of 60 or more, which
	   // takes at least six of the ten ratios at zero or above.
	   FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
	   Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");

	   FormulaData TotalA = MA(Total,3);
	   TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
   
	   // Event marks the bars where Total crosses above the constant 50 and is drawn in green.
	   FormulaData Event=CROSSABOVE(Total,50); Event.Name="Event"; Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }


        public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
