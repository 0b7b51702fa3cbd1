/*
 * Counts how many of ten closing-price RSI series sit at or above 50, and flags bars where that
 * count drops under its own short average. The RSI periods run from 6 to 60 in steps of 6. Each
 * RSI becomes a 0/1 vote, and the votes are summed and scaled to a 0 to 100 score. A 3-bar moving
 * average of the score serves as the reference line. Run builds every series in order from the
 * data provider and hands back only the Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_6_Thru_60_XBS : FormulaBase
	{
		public HK_Oracle_Bands_RSI_6_Thru_60_XBS()
			: base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			FormulaData PlotRSI5;
			FormulaData PlotRSI10;
			FormulaData PlotRSI15;
			FormulaData PlotRSI20;
			FormulaData PlotRSI25;
			FormulaData PlotRSI30;
			FormulaData PlotRSI35;
			FormulaData PlotRSI40;
			FormulaData PlotRSI45;
			FormulaData PlotRSI50;
			FormulaData A5;
			FormulaData A10;
			FormulaData A15;
			FormulaData A20;
			FormulaData A25;
			FormulaData A30;
			FormulaData A35;
			FormulaData A40;
			FormulaData A45;
			FormulaData A50;
			FormulaData Total;
			FormulaData TotalA;
			FormulaData Event;
			
			DataProvider = DP;
			{
				// The variable suffixes do not match the periods. PlotRSI5 holds the 6-period RSI
				// and PlotRSI50 the 60-period one.
				PlotRSI5 = RSI( CLOSE , 6 ); PlotRSI5.Name = "PlotRSI5";

				PlotRSI10 = RSI( CLOSE , 12 ); PlotRSI10.Name = "PlotRSI10";

				PlotRSI15 = RSI( CLOSE , 18 ); PlotRSI15.Name = "PlotRSI15";

				PlotRSI20 = RSI( CLOSE , 24 ); PlotRSI20.Name = "PlotRSI20";

				PlotRSI25 = RSI( CLOSE , 30 ); PlotRSI25.Name = "PlotRSI25";

				PlotRSI30 = RSI( CLOSE , 36 ); PlotRSI30.Name = "PlotRSI30";

				PlotRSI35 = RSI( CLOSE , 42 ); PlotRSI35.Name = "PlotRSI35";

				PlotRSI40 = RSI( CLOSE , 48 ); PlotRSI40.Name = "PlotRSI40";

				PlotRSI45 = RSI( CLOSE , 54 ); PlotRSI45.Name = "PlotRSI45";

				PlotRSI50 = RSI( CLOSE , 60 ); PlotRSI50.Name = "PlotRSI50";

				// A vote is 1 when its RSI is 50 or higher, so an RSI of exactly 50 counts as 1.
				// Otherwise it is 0.
				A5 = IF( PlotRSI5  >= 50 , 1 , 0 ); A5.Name = "A5";

				A10 = IF( PlotRSI10  >= 50 , 1 , 0 ); A10.Name = "A10";

				A15 = IF( PlotRSI15  >= 50 , 1 , 0 ); A15.Name = "A15";

				A20 = IF( PlotRSI20  >= 50 , 1 , 0 ); A20.Name = "A20";

				A25 = IF( PlotRSI25  >= 50 , 1 , 0 ); A25.Name = "A25";

				A30 = IF( PlotRSI30  >= 50 , 1 , 0 ); A30.Name = "A30";

				A35 = IF( PlotRSI35  >= 50 , 1 , 0 ); A35.Name = "A35";

				A40 = IF( PlotRSI40  >= 50 , 1 , 0 ); A40.Name = "A40";

				A45 = IF( PlotRSI45  >= 50 , 1 , 0 ); A45.Name = "A45";

				A50 = IF( PlotRSI50  >= 50 , 1 , 0 ); A50.Name = "A50";

				// Ten votes times 10 give a score from 0 to 100 in steps of 10. For example, seven
				// RSIs at or above 50 give 70.
				Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10; Total.Name = "Total"; Total.SetAttrs( "Width2,ColorBlack" );

				// Three-bar moving average of the score. Scores of 70, 80 and 30 average to 60.
				TotalA = MA( Total , 3 ); TotalA.Name = "TotalA"; TotalA.SetAttrs( "Width2,ColorRed" );

				// Marks bars where the score crosses under its average. An example is a score that
				// was above its average and then drops to 30 against an average of 60.
				Event = CROSSBELOW( Total , TotalA ); Event.Name = "Event"; Event.SetAttrs( "ColorRed" );

			}

			// Only Event goes into the package. Total and TotalA stay inside Run.
			return new FormulaPackage( new [] { Event } , "" );
		}
		
		public override string LongName 
		{ 
			get { return  "Event"; } 
		}
		
		public override string Description 
		{ 
			get { return  ""; } 
		}
	}
}
