/*
 * Scores how many of ten Connors-style composite oscillators on the closing price are at or above
 * 50, and returns only the bars where that score crosses above its own 3-bar average. Each
 * composite averages an RSI of the close, an RSI of STREAK of the close, and a percent rank of the
 * one-bar percent change. That percent rank is shared by all ten composites.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Connors_RSI_7_Thru_70_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Connors_RSI_7_Thru_70_LANDANIX() { }

		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Close RSI periods run from 7 to 70 in steps of 7, so the number in each name is not
			// the period: RSI5 uses 7 and RSI50 uses 70.
			FormulaData RSI5 = RSI ( C, 7 );
			RSI5.Name= "RSI5";
			// STREAK RSI periods run 3, then 7 to 63 in steps of 7, so each one pairs with the
			// close RSI one step longer; for example, RSISTREAK5 (period 7) joins RSI10 (period
			// 14).
			FormulaData RSISTREAK3 = RSI ( STREAK ( C ), 3 );
			RSISTREAK3.Name= "RSISTREAK3";
			FormulaData RSI10 = RSI ( C, 14 );
			RSI10.Name= "RSI10";
			FormulaData RSISTREAK5 = RSI ( STREAK ( C ), 7 );
			RSISTREAK5.Name= "RSISTREAK5";
			FormulaData RSI15 = RSI ( C, 21 );
			RSI15.Name= "RSI15";
			FormulaData RSISTREAK10 = RSI ( STREAK ( C ), 14 );
			RSISTREAK10.Name= "RSISTREAK10";
			FormulaData RSI20 = RSI ( C, 28 );
			RSI20.Name= "RSI20";
			FormulaData RSISTREAK15 = RSI ( STREAK ( C ), 21 );
			RSISTREAK15.Name= "RSISTREAK15";
			FormulaData RSI25 = RSI ( C, 35 );
			RSI25.Name= "RSI25";
			FormulaData RSISTREAK20 = RSI ( STREAK ( C ), 28 );
			RSISTREAK20.Name= "RSISTREAK20";
			FormulaData RSI30 = RSI ( C, 42 );
			RSI30.Name= "RSI30";
			FormulaData RSISTREAK25 = RSI ( STREAK ( C ), 35 );
			RSISTREAK25.Name= "RSISTREAK25";
			FormulaData RSI35 = RSI ( C, 49 );
			RSI35.Name= "RSI35";
			FormulaData RSISTREAK30 = RSI ( STREAK ( C ), 42 );
			RSISTREAK30.Name= "RSISTREAK30";
			FormulaData RSI40 = RSI ( C, 56 );
			RSI40.Name= "RSI40";
			FormulaData RSISTREAK35 = RSI ( STREAK ( C ), 49 );
			RSISTREAK35.Name= "RSISTREAK35";
			FormulaData RSI45 = RSI ( C, 63 );
			RSI45.Name= "RSI45";
			FormulaData RSISTREAK40 = RSI ( STREAK ( C ), 56 );
			RSISTREAK40.Name= "RSISTREAK40";
			FormulaData RSI50 = RSI ( C, 70 );
			RSI50.Name= "RSI50";
			FormulaData RSISTREAK45 = RSI ( STREAK ( C ), 63 );
			RSISTREAK45.Name= "RSISTREAK45";
			// One-bar percent change of the close: a move from 100 to 103 gives 100*3/100 = 3.
			FormulaData PCTCHG = 100 * ( C - REF ( C, 1 ) ) / REF ( C, 1 );
			PCTCHG.Name= "PCTCHG";
			// Ranks the latest change against the last 100 bars of changes.
			FormulaData PRANK = PCTRANK ( PCTCHG, 100 );
			PRANK.Name= "PRANK";
			// An equal-weight mean of three parts: RSI 60, streak RSI 45 and rank 48 give 153/3 =
			// 51.
			FormulaData CONNORSRSI5 = ( RSI5 + RSISTREAK3 + PRANK ) / 3;
			CONNORSRSI5.Name= "CONNORSRSI5";
			FormulaData CONNORSRSI10 = ( RSI10 + RSISTREAK5 + PRANK ) / 3;
			CONNORSRSI10.Name= "CONNORSRSI10";
			FormulaData CONNORSRSI15 = ( RSI15 + RSISTREAK10 + PRANK ) / 3;
			CONNORSRSI15.Name= "CONNORSRSI15";
			FormulaData CONNORSRSI20 = ( RSI20 + RSISTREAK15 + PRANK ) / 3;
			CONNORSRSI20.Name= "CONNORSRSI20";
			FormulaData CONNORSRSI25 = ( RSI25 + RSISTREAK20 + PRANK ) / 3;
			CONNORSRSI25.Name= "CONNORSRSI25";
			FormulaData CONNORSRSI30 = ( RSI30 + RSISTREAK25 + PRANK ) / 3;
			CONNORSRSI30.Name= "CONNORSRSI30";
			FormulaData CONNORSRSI35 = ( RSI35 + RSISTREAK30 + PRANK ) / 3;
			CONNORSRSI35.Name= "CONNORSRSI35";
			FormulaData CONNORSRSI40 = ( RSI40 + RSISTREAK35 + PRANK ) / 3;
			CONNORSRSI40.Name= "CONNORSRSI40";
			FormulaData CONNORSRSI45 = ( RSI45 + RSISTREAK40 + PRANK ) / 3;
			CONNORSRSI45.Name= "CONNORSRSI45";
			FormulaData CONNORSRSI50 = ( RSI50 + RSISTREAK45 + PRANK ) / 3;
			CONNORSRSI50.Name= "CONNORSRSI50";
			// The test is inclusive, so a composite of exactly 50 sets its flag to 1, while 49.9
			// gives 0.
			FormulaData A5 = IF ( CONNORSRSI5 >= 50, 1, 0 );
			A5.Name= "A5";
			FormulaData A10 = IF ( CONNORSRSI10 >= 50, 1, 0 );
			A10.Name= "A10";
			FormulaData A15 = IF ( CONNORSRSI15 >= 50, 1, 0 );
			A15.Name= "A15";
			FormulaData A20 = IF ( CONNORSRSI20 >= 50, 1, 0 );
			A20.Name= "A20";
			FormulaData A25 = IF ( CONNORSRSI25 >= 50, 1, 0 );
			A25.Name= "A25";
			FormulaData A30 = IF ( CONNORSRSI30 >= 50, 1, 0 );
			A30.Name= "A30";
			FormulaData A35 = IF ( CONNORSRSI35 >= 50, 1, 0 );
			A35.Name= "A35";
			FormulaData A40 = IF ( CONNORSRSI40 >= 50, 1, 0 );
			A40.Name= "A40";
			FormulaData A45 = IF ( CONNORSRSI45 >= 50, 1, 0 );
			A45.Name= "A45";
			FormulaData A50 = IF ( CONNORSRSI50 >= 50, 1, 0 );
			A50.Name= "A50";
			// Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; seven flags set
			// gives 70.
			FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
			Total.Name= "Total";
			Total.SetAttrs( "width2,ColorBlack" );
			// The average is taken over the last 3 bars of Total, so values of 40, 40 and 70 give
			// 50.
			FormulaData TotalA = MA ( Total, 3 );
			TotalA.Name= "TotalA";
			TotalA.SetAttrs( "Width2,ColorRed" );
			// This crossing is the only series returned. If the prior bar has Total 40 against an
			// average of 40, a jump to 70 against 50 puts Total above its average.
			FormulaData Event = CROSSABOVE ( Total, TotalA );
			Event.Name= "Event";
			Event.SetAttrs( "ColorGreen" );

			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		override public string LongName { get { return "Event"; } }
		override public string Description { get { return ""; } }
	}
}
