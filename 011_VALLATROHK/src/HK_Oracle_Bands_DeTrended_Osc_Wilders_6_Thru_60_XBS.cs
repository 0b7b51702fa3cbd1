/*
 * Scores trend breadth on the close and returns one series, Event, that marks where that score
 * drops under its own short average. Run sets the provider, then draws eleven bands, then builds
 * ten 0/1 flags from weighted moving averages of the close at lengths 6 to 72. It sums the flags
 * into a 0 to 100 Total, smooths Total over 3 bars and compares the two. Each series depends only
 * on those built before it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{   
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DeTrended_Osc_Wilders_6_Thru_60_XBS:FormulaBase
	{
		
		public HK_Oracle_Bands_DeTrended_Osc_Wilders_6_Thru_60_XBS()
		
		{
			
		}
		
	  public override FormulaPackage Run(IDataProvider DP)
	  {
	    DataProvider=DP;
		
		   FormulaData width = 11;width.Name="width";
		   FormulaData lowest = 0;lowest.Name="lowest";
		   FormulaData highest = 110;highest.Name="highest";
		
		
	   // BandWidth works out to (110 - 0) / 11 = 10, which puts band1 at 100 and band11 at 0.
	   FormulaData BandWidth = (highest - lowest) / width;BandWidth.Name="BandWidth";
		
		FormulaData band1=highest-BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
		FormulaData band2=band1-BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
		FormulaData band3=band2-BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
		FormulaData band4=band3-BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
		FormulaData band5=band4-BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
		FormulaData band6=band5-BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
		FormulaData band7=band6-BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
		FormulaData band8=band7-BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
		FormulaData band9=band8-BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
		FormulaData band10=band9-BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
		FormulaData band11=band10-BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
		
		// A flag is 1 when close minus WMA over n, n+6 and n+12 bars, weighted 1, 2 and 3, is not
		// negative, and 0 otherwise. The / 6 cannot flip the sign. Lengths start at 6, 12, 18 for
		// A5 and grow by 6 per flag up to 60, 66, 72 for A50.
		FormulaData A5 = IF((C-WMA(C,6)+2*(C-WMA(C,12))+3*(C-WMA(C,18)))/6>=0,1,0);A5.Name="A5";
		
		FormulaData A10 = IF((C-WMA(C,12)+2*(C-WMA(C,18))+3*(C-WMA(C,24)))/6>=0,1,0);A10.Name="A10";
		
		FormulaData A15 = IF((C-WMA(C,18)+2*(C-WMA(C,24))+3*(C-WMA(C,30)))/6>=0,1,0);A15.Name="A15";
		
		FormulaData A20 = IF((C-WMA(C,24)+2*(C-WMA(C,30))+3*(C-WMA(C,36)))/6>=0,1,0);A20.Name="A20";
		
		FormulaData A25 = IF((C-WMA(C,30)+2*(C-WMA(C,36))+3*(C-WMA(C,42)))/6>=0,1,0);A25.Name="A25";
		
		FormulaData A30 = IF((C-WMA(C,36)+2*(C-WMA(C,42))+3*(C-WMA(C,48)))/6>=0,1,0);A30.Name="A30";
		
		FormulaData A35 = IF((C-WMA(C,42)+2*(C-WMA(C,48))+3*(C-WMA(C,54)))/6>=0,1,0);A35.Name="A35";
		
		FormulaData A40 = IF((C-WMA(C,48)+2*(C-WMA(C,54))+3*(C-WMA(C,60)))/6>=0,1,0);A40.Name="A40";
		
		FormulaData A45 = IF((C-WMA(C,54)+2*(C-WMA(C,60))+3*(C-WMA(C,66)))/6>=0,1,0);A45.Name="A45";
		
		FormulaData A50 = IF((C-WMA(C,60)+2*(C-WMA(C,66))+3*(C-WMA(C,72)))/6>=0,1,0);A50.Name="A50";
		
		// Summing ten flags and scaling by 10 bounds Total to 0 to 100 in tens. For example, four
		// non-negative flags give 40.
		FormulaData A5_10_15_20_25_30_35_40_45_50 = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
		A5_10_15_20_25_30_35_40_45_50.Name="Total";
		A5_10_15_20_25_30_35_40_45_50.SetAttrs("Width2,ColorBlack");
		
		// TotalA is the 3-bar simple average of Total. For example, Totals of 80, 60 and 40
		// average to 60.
		FormulaData MA = FormulaBase.MA(A5_10_15_20_25_30_35_40_45_50,3);
		MA.Name="TotalA";
		MA.SetAttrs("Width2,ColorRed");
		
		// Event compares Total against TotalA rather than against a fixed level. With the numbers
		// above, the latest Total of 40 sits under the average of 60.
		FormulaData Event = CROSSBELOW(A5_10_15_20_25_30_35_40_45_50,MA);Event.Name="Event";Event.SetAttrs("Width2,ColorRed");
		
		 
		
		 	 // Only Event is packaged and returned to the caller.
		 	 return new FormulaPackage(new[] {Event},"");
	   }

		/// <summary>
		///Event
		///</summary>
		public override string LongName    { get { return  "Event"; }}


		public override string Description    { get { return ""; }}
	}
	
	
}
