/*
 * Scores each bar by how many of ten ratios of EMA of R to EMA of C are zero or above, using
 * lengths 7 to 70 in steps of 7. It then returns a single series, Event, which marks where that
 * score crosses below its own 3-bar average. Each series is built from the ones before it, so the
 * steps must run in this order.
 */
using JalveVel.Edge.Scripting;


/// <summary>
/// ORACLE-HK_Oracle_Bands_PZO_7_Thru_70_XBS_
/// </summary>

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PZO_7_Thru_70_XBS : FormulaBase
	{

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stores the provider before any series is built, so the series below are computed
			// with the provider passed in.
			DataProvider = DP;

	   // R is C with a plus sign when C rose from the prior bar and a minus sign otherwise, so a
	   // bar where C is unchanged counts as a fall.
	   FormulaData R= IF(C>REF(C,1), C,-C); R.Name="R";
	   FormulaData PZO5	  = 100 * EMA(R,7)/EMA(C,7);  PZO5.Name="PZO5";
	   FormulaData PZO10  = 100 * EMA(R,14)/EMA(C,14); PZO10.Name="PZO10";
	   FormulaData PZO15  = 100 * EMA(R,21)/EMA(C,21); PZO15.Name="PZO15";
	   FormulaData PZO20  = 100 * EMA(R,28)/EMA(C,28); PZO20.Name="PZO20";
	   FormulaData PZO25  = 100 * EMA(R,35)/EMA(C,35); PZO25.Name="PZO25";
	   FormulaData PZO30  = 100 * EMA(R,42)/EMA(C,42); PZO30.Name="PZO30";
	   FormulaData PZO35  = 100 * EMA(R,49)/EMA(C,49); PZO35.Name="PZO35";
	   FormulaData PZO40  = 100 * EMA(R,56)/EMA(C,56); PZO40.Name="PZO40";
	   FormulaData PZO45  = 100 * EMA(R,63)/EMA(C,63); PZO45.Name="PZO45";
	   FormulaData PZO50  = 100 * EMA(R,70)/EMA(C,70); PZO50.Name="PZO50";

	   // Each flag is 1 where its ratio is zero or positive and 0 otherwise.
	   FormulaData A5	 =  IF(PZO5>=0,  1,0); A5.Name="A5";
	   FormulaData A10	 =  IF(PZO10>=0, 1,0); A10.Name="A10";
	   FormulaData A15	 =  IF(PZO15>=0, 1,0); A15.Name="A15";
	   FormulaData A20	 =  IF(PZO20>=0, 1,0); A20.Name="A20";
	   FormulaData A25	 =  IF(PZO25>=0, 1,0); A25.Name="A25";
	   FormulaData A30	 =  IF(PZO30>=0, 1,0); A30.Name="A30";
	   FormulaData A35	 =  IF(PZO35>=0, 1,0); A35.Name="A35";
	   FormulaData A40	 =  IF(PZO40>=0, 1,0); A40.Name="A40";
	   FormulaData A45	 =  IF(PZO45>=0, 1,0); A45.Name="A45";
	   FormulaData A50	 =  IF(PZO50>=0, 1,0); A50.Name="A50";

	   // Summing ten 0/1 flags and multiplying by 10 keeps Total between 0 and 100; for example,
	   // seven flags set gives 70.
	   FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
	   Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");

	   FormulaData TotalA = MA(Total,3);
	   TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
   
	   // Event flags the bars where Total crosses below TotalA and is drawn in red.
	   FormulaData Event=CROSSBELOW(Total,TotalA); Event.Name="Event"; Event.SetAttrs("ColorRed");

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
