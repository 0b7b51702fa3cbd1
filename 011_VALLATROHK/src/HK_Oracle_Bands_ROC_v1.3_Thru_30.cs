/*
 * Builds a chart study from closing prices. Ten rate-of-change series, with lags from 3 to 30
 * bars, are each reduced to an up or down flag. The flags are summed into a score from 0 to 100,
 * and a 3-bar average of that score is taken. Each flag also gets its own horizontal strip on a
 * fixed 0 to 100 scale, filled with one brush when the flag is 1 and another when it is 0. All the
 * work happens in Run, which assigns the data provider before building any series and returns the
 * score, its average, and every strip's edges and fills in one package.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v1_3_Thru_30 : FormulaBase
	{
		public HK_Oracle_Bands_ROC_v1_3_Thru_30()
		{
		}

		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Builds the series in dependency order: ROC values, then band levels, then flags, then
		/// the score and the strips. Each step reads only values built above it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any expression so that CLOSE and REF below read the data passed in.
			this.DataProvider = DP;

			// Each ROC is the percent change of the close against the close a fixed number of bars
			// back. ROC5 looks back 3 bars, and each following series adds 3 more, up to 30 for
			// ROC50. Example: a close of 105 now and 100 three bars ago gives (105-100)/100*100 =
			// 5.
			FormulaData ROC5=(CLOSE-REF(CLOSE,3))/REF(CLOSE,3)*100;ROC5.Name="ROC5";
			FormulaData ROC10=(CLOSE-REF(CLOSE,6))/REF(CLOSE,6)*100;ROC10.Name="ROC10";
			FormulaData ROC15=(CLOSE-REF(CLOSE,9))/REF(CLOSE,9)*100;ROC15.Name="ROC15";
			FormulaData ROC20=(CLOSE-REF(CLOSE,12))/REF(CLOSE,12)*100;ROC20.Name="ROC20";

			FormulaData ROC25=(CLOSE-REF(CLOSE,15))/REF(CLOSE,15)*100;ROC25.Name="ROC25";
			FormulaData ROC30=(CLOSE-REF(CLOSE,18))/REF(CLOSE,18)*100;ROC30.Name="ROC30";
			FormulaData ROC35=(CLOSE-REF(CLOSE,21))/REF(CLOSE,21)*100;ROC35.Name="ROC35";
			FormulaData ROC40=(CLOSE-REF(CLOSE,24))/REF(CLOSE,24)*100;ROC40.Name="ROC40";

			FormulaData ROC45=(CLOSE-REF(CLOSE,27))/REF(CLOSE,27)*100;ROC45.Name="ROC45";
			FormulaData ROC50=(CLOSE-REF(CLOSE,30))/REF(CLOSE,30)*100;ROC50.Name="ROC50";

			// The strip grid is fixed rather than price-based: BandWidth = (110-0)/11 = 10.
			FormulaData width=11; width.Name="width";
			FormulaData lowest=0; lowest.Name="lowest";
			FormulaData highest=110; highest.Name="highest";
			FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";

			// Levels step down by BandWidth from highest: band1 = 100, band2 = 90, and so on to
			// band11 = 0, which equals lowest. Each adjacent pair bounds one strip below.
			FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4=band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5=band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10=band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11=band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");

			// A flag is 1 when its ROC is zero or positive, so an unchanged close counts as up.
			FormulaData A5=IF(ROC5>=0,1,0); A5.Name="A5";
			FormulaData A10=IF(ROC10>=0,1,0); A10.Name="A10";
			FormulaData A15=IF(ROC15>=0,1,0); A15.Name="A15";
			FormulaData A20=IF(ROC20>=0,1,0); A20.Name="A20";

			FormulaData A25=IF(ROC25>=0,1,0); A25.Name="A25";
			FormulaData A30=IF(ROC30>=0,1,0); A30.Name="A30";
			FormulaData A35=IF(ROC35>=0,1,0); A35.Name="A35";
			FormulaData A40=IF(ROC40>=0,1,0); A40.Name="A40";

			FormulaData A45=IF(ROC45>=0,1,0); A45.Name="A45";
			FormulaData A50=IF(ROC50>=0,1,0); A50.Name="A50";

			// The score is the number of up flags times 10, so it runs from 0 to 100 in steps of
			// 10. Seven up flags give 70, which is band4's level on the same scale.
			FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple moving average of the score. Scores of 70, 80 and 90 over the last
			// three bars give 80.
			FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// The longest lag (A50, 30 bars) takes the top strip, between band1 (100) and band2
			// (90). Each following group moves one strip down. When the flag is 1, track1 is the
			// upper edge; when it is 0 the two tracks swap, so the strip spans the same two levels
			// in both states.
			FormulaData track1_AR50=IF(A50==1,band1,band2); track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50=IF(A50==1,band2,band1); track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
			// Buy covers bars where A50 is 1 and Sell covers bars where it is 0. Because A50 comes
			// only from IF(...,1,0), each bar falls into exactly one of the two fills.
			FormulaData AR50Buy=FILLRGN(A50==1,track1_AR50,track2_AR50); AR50Buy.SetAttrs("Brush#70008000"); 
			FormulaData AR50Sell=FILLRGN(A50==0,track1_AR50,track2_AR50); AR50Sell.SetAttrs("Brush#70800000");

			// Same pattern one strip lower, between band2 (90) and band3 (80), driven by the
			// 27-bar flag.
			FormulaData track1_AR45=IF(A45==1,band2,band3); track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45=IF(A45==1,band3,band2); track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45Buy=FILLRGN(A45==1,track1_AR45,track2_AR45); AR45Buy.SetAttrs("Brush#70008000");
			FormulaData AR45Sell=FILLRGN(A45==0,track1_AR45,track2_AR45); AR45Sell.SetAttrs("Brush#70800000");

			FormulaData track1_AR40=IF(A40==1,band3,band4); track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40=IF(A40==1,band4,band3); track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40Buy=FILLRGN(A40==1,track1_AR40,track2_AR40); AR40Buy.SetAttrs("Brush#70008000");
			FormulaData AR40Sell=FILLRGN(A40==0,track1_AR40,track2_AR40); AR40Sell.SetAttrs("Brush#70800000");

			FormulaData track1_AR35=IF(A35==1,band4,band5); track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35=IF(A35==1,band5,band4); track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35Buy=FILLRGN(A35==1,track1_AR35,track2_AR35); AR35Buy.SetAttrs("Brush#70008000");
			FormulaData AR35Sell=FILLRGN(A35==0,track1_AR35,track2_AR35); AR35Sell.SetAttrs("Brush#70800000");

			FormulaData track1_AR30=IF(A30==1,band5,band6); track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30=IF(A30==1,band6,band5); track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30Buy=FILLRGN(A30==1,track1_AR30,track2_AR30); AR30Buy.SetAttrs("Brush#70008000");
			FormulaData AR30Sell=FILLRGN(A30==0,track1_AR30,track2_AR30); AR30Sell.SetAttrs("Brush#70800000");

			FormulaData track1_AR25=IF(A25==1,band6,band7); track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25=IF(A25==1,band7,band6); track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25Buy=FILLRGN(A25==1,track1_AR25,track2_AR25); AR25Buy.SetAttrs("Brush#70008000");
			FormulaData AR25Sell=FILLRGN(A25==0,track1_AR25,track2_AR25); AR25Sell.SetAttrs("Brush#70800000");

			FormulaData track1_AR20=IF(A20==1,band7,band8); track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20=IF(A20==1,band8,band7); track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20Buy=FILLRGN(A20==1,track1_AR20,track2_AR20); AR20Buy.SetAttrs("Brush#70008000");
			FormulaData AR20Sell=FILLRGN(A20==0,track1_AR20,track2_AR20); AR20Sell.SetAttrs("Brush#70800000");

			FormulaData track1_AR15=IF(A15==1,band8,band9); track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15=IF(A15==1,band9,band8); track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack"); 
			FormulaData AR15Buy=FILLRGN(A15==1,track1_AR15,track2_AR15); AR15Buy.SetAttrs("Brush#70008000");
			FormulaData AR15Sell=FILLRGN(A15==0,track1_AR15,track2_AR15);AR15Sell.SetAttrs("Brush#70800000");

			FormulaData track1_AR10=IF(A10==1,band9,band10); track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10=IF(A10==1,band10,band9); track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10Buy=FILLRGN(A10==1,track1_AR10,track2_AR10); AR10Buy.SetAttrs("Brush#70008000");
			FormulaData AR10Sell=FILLRGN(A10==0,track1_AR10,track2_AR10); AR10Sell.SetAttrs("Brush#70800000");

			// Bottom strip for the 3-bar flag, between band10 (10) and band11 (0). Its lower edge
			// is the floor of the scale.
			FormulaData track1_AR5=IF(A5==1,band10,band11); track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5=IF(A5==1,band11,band10); track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5Buy=FILLRGN(A5==1,track1_AR5,track2_AR5); AR5Buy.SetAttrs("Brush#70008000");
			FormulaData AR5Sell=FILLRGN(A5==0,track1_AR5,track2_AR5); AR5Sell.SetAttrs("Brush#70800000");

			// Turns off text display for every track series, two per strip across ten strips.
			// Total, TotalA and the fills are not passed here.
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR25,false);
			SETTEXTVISIBLE(track2_AR25,false);
			SETTEXTVISIBLE(track1_AR30,false);
			SETTEXTVISIBLE(track2_AR30,false);
			SETTEXTVISIBLE(track1_AR35,false);
			SETTEXTVISIBLE(track2_AR35,false);
			SETTEXTVISIBLE(track1_AR40,false);
			SETTEXTVISIBLE(track2_AR40,false);
			SETTEXTVISIBLE(track1_AR45,false);
			SETTEXTVISIBLE(track2_AR45,false);
			SETTEXTVISIBLE(track1_AR50,false);
			SETTEXTVISIBLE(track2_AR50,false);


			// The package order sets what is returned. The score and its average come first. Then,
			// for each strip from top (A50) to bottom (A5), come its two tracks followed by its up
			// fill and down fill. Band levels, ROC values and flags are not returned; they only
			// feed the returned series.
			return new FormulaPackage(
				new FormulaData[]
					{
						Total,
						TotalA,
						track1_AR50,
						track2_AR50,
						AR50Buy,
						AR50Sell,
						track1_AR45,
						track2_AR45,
						AR45Buy,
						AR45Sell,
						track1_AR40,
						track2_AR40,
						AR40Buy,
						AR40Sell,
						track1_AR35,
						track2_AR35,
						AR35Buy,
						AR35Sell,
						track1_AR30,
						track2_AR30,
						AR30Buy,
						AR30Sell,
						track1_AR25,
						track2_AR25,
						AR25Buy,
						AR25Sell,
						track1_AR20,
						track2_AR20,
						AR20Buy,
						AR20Sell,
						track1_AR15,
						track2_AR15,
						AR15Buy,
						AR15Sell,
						track1_AR10,
						track2_AR10,
						AR10Buy,
						AR10Sell,
						track1_AR5,
						track2_AR5,
						AR5Buy,
						AR5Sell,
					},""
				);
		}
	}
}
