/*
 * Derives the ten-RSI breadth score on the closing price, using RSI periods 9 to 90 in steps of 9,
 * each flagged 1 at or above 50, with the flags summed and scaled by 10. It returns the bars
 * produced by CROSSBELOW of that score against 50, styled in red. Run sets the data provider,
 * computes the series in dependency order, and packages only Event as its output. It mirrors the
 * XA50 class in every step except the direction of the final test and its colour.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_9_Thru_90_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_RSI_9_Thru_90_XB50()
		{}

		public override FormulaPackage Run(IDataProvider DP)
		{			
			// Assigned ahead of every CLOSE reference in Run.
			DataProvider = DP;

			// The suffix does not match the period: the suffix 5 gives period 9, and 50 gives
			// period 90.
			FormulaData PlotRSI5=RSI(CLOSE, 9);
			PlotRSI5.Name="PlotRSI5";
			
			FormulaData PlotRSI10=RSI(CLOSE, 18);
			PlotRSI10.Name="PlotRSI10";
			
			FormulaData PlotRSI15=RSI(CLOSE, 27);
			PlotRSI15.Name="PlotRSI15";
			
			FormulaData PlotRSI20=RSI(CLOSE, 36);
			PlotRSI20.Name="PlotRSI20";
			
			FormulaData PlotRSI25=RSI(CLOSE, 45);
			PlotRSI25.Name="PlotRSI25";
			
			FormulaData PlotRSI30=RSI(CLOSE, 54);
			PlotRSI30.Name="PlotRSI30";
			
			FormulaData PlotRSI35=RSI(CLOSE, 63);
			PlotRSI35.Name="PlotRSI35";
			
			FormulaData PlotRSI40=RSI(CLOSE, 72);
			PlotRSI40.Name="PlotRSI40";
			
			FormulaData PlotRSI45=RSI(CLOSE, 81);
			PlotRSI45.Name="PlotRSI45";
			
			FormulaData PlotRSI50=RSI(CLOSE, 90);
			PlotRSI50.Name="PlotRSI50";
			
			FormulaData width=11;
			width.Name="width";
			
			FormulaData lowest=0;
			lowest.Name="lowest";
			
			FormulaData highest=110;
			highest.Name="highest";

			// Evaluates to 10, so the eleven bands are 100, 90, … down to 0.
			FormulaData BandWidth=(highest-lowest)/width;
			BandWidth.Name="BandWidth";

			FormulaData band1= (highest-BandWidth);
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			
			FormulaData band2= band1-BandWidth;
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3= band2-BandWidth;
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			
			FormulaData band4= band3-BandWidth;
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			
			FormulaData band5= band4-BandWidth;
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			
			FormulaData band6= band5-BandWidth;
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			
			FormulaData band7= band6-BandWidth;
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			
			FormulaData band8= band7-BandWidth;
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			
			FormulaData band9= band8-BandWidth;
			band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");
			
			FormulaData band10= band9-BandWidth;
			band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");
			
			
			FormulaData band11= band10-BandWidth;
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");
			
			// The comparison includes 50 itself, so a flat RSI reading of 50 still counts.
			FormulaData A5=IF(PlotRSI5>=50,1,0);
			A5.Name="A5";
			
			FormulaData A10=IF(PlotRSI10>=50,1,0);
			A10.Name="A10";
			
			FormulaData A15=IF(PlotRSI15>=50,1,0);
			A15.Name="A15";
			
			FormulaData A20=IF(PlotRSI20>=50,1,0);
			A20.Name="A20";
			
			FormulaData A25=IF(PlotRSI25>=50,1,0);
			A25.Name="A25";
			
			FormulaData A30=IF(PlotRSI30>=50,1,0);
			A30.Name="A30";
			
			FormulaData A35=IF(PlotRSI35>=50,1,0);
			A35.Name="A35";
			
			FormulaData A40=IF(PlotRSI40>=50,1,0);
			A40.Name="A40";
			
			FormulaData A45=IF(PlotRSI45>=50,1,0);			
			A45.Name="A45";
			
			FormulaData A50=IF(PlotRSI50>=50,1,0);						
			A50.Name="A50";
			
			// The sum ranges from 0 to 10 flags, so Total is one of 0, 10, … 100; for example,
			// three flags set gives 30.
			FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData TotalA=FormulaBase.MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
					
		// Uses CROSSBELOW where the XA50 class uses CROSSABOVE, with the same fixed level 50 and
		// red styling in place of green.
		FormulaData Event=FormulaBase.CROSSBELOW(Total, 50);
  		Event.Name="Event";
  		Event.SetAttrs("width2,colorRed");

  		
			// Event is the only series in the package, and the second argument is an empty string.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

  		public override string LongName
		{
			get {return "Event";}
		}
				
		public override string Description
		{
			get {return "";}
		}

	}
}
