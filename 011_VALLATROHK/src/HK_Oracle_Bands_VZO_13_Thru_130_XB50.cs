/*
 * Builds ten volume ratios from signed volume over periods 13 to 130. Each ratio becomes a 0-or-1
 * flag for being non-negative, and the flags are summed into a score from 0 to 100. Run derives
 * every series in one pass, each from ones defined above it. Only the series marking where the
 * score crosses below 50 is returned, although band levels, a typical price and a smoothed score
 * are also computed.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Listed under the HK user category; Run does all the work and LongName labels its output
	/// Event.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_VZO_13_Thru_130_XB50 : FormulaBase
	{
		
		public HK_Oracle_Bands_VZO_13_Thru_130_XB50()
		{
		}
		
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider on the base class before any series below is formed.
			DataProvider = DP;

			FormulaData R;
			// Signed volume: a bar's volume counts as positive when its close is above the
			// previous close and as negative otherwise, so an unchanged close gives -V.
			R = IF( C> REF( C,1), V, -V );
			R.Name = "R";
			
			FormulaData VZO5;
			// Each ratio divides the average of signed volume by the average of raw volume over
			// one period and scales it by 100; periods rise by 13, from 13 here to 130 for VZO50.
			VZO5 = 100 * ( EMA(R,13) / EMA(V,13) );
			VZO5.Name = "VZO5";
			
			FormulaData VZO10;
			VZO10 = 100 * ( EMA(R,26) / EMA(V,26) );
			VZO10.Name = "VZO10";
			
			FormulaData VZO15;
			VZO15 = 100 * ( EMA(R,39) / EMA(V,39) );
			VZO15.Name = "VZO15";
			
			FormulaData VZO20;
			VZO20 = 100 * ( EMA(R,52) / EMA(V,52) );
			VZO20.Name = "VZO20";
			
			FormulaData VZO25;
			VZO25 = 100 * ( EMA(R,65) / EMA(V,65) );
			VZO25.Name = "VZO25";
			
			FormulaData VZO30;
			VZO30 = 100 * ( EMA(R,78) / EMA(V,78) );
			VZO30.Name = "VZO30";
			
			FormulaData VZO35;
			VZO35 = 100 * ( EMA(R,91) / EMA(V,91) );
			VZO35.Name = "VZO35";
			
			FormulaData VZO40;
			VZO40 = 100 * ( EMA(R,104) / EMA(V,104) );
			VZO40.Name = "VZO40";
			
			FormulaData VZO45;
			VZO45 = 100 * ( EMA(R,117) / EMA(V,117) );
			VZO45.Name = "VZO45";
			
			FormulaData VZO50;
			VZO50 = 100 * ( EMA(R,130) / EMA(V,130) );
			VZO50.Name = "VZO50";
			
			FormulaData width;
			width = 11;
			width.Name = "width";
			
			FormulaData lowest;
			lowest = 0;
			lowest.Name = "lowest";
			
			FormulaData highest;
			highest = 110;
			highest.Name = "highest";
			
			FormulaData BandWidth;
			// With highest 110, lowest 0 and width 11 this is 110 / 11 = 10, so band1 is 100 and
			// each later band is 10 lower, reaching 0 at band11.
			BandWidth = ( highest - lowest ) / width;
			BandWidth.Name = "BandWidth";		
			
			FormulaData band1;
			band1 = highest - BandWidth; 
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			
			FormulaData band2;
			band2 = band1 - BandWidth; 
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			
			FormulaData band3;
			band3 = band2 - BandWidth;
			band3.Name = "band3"; 
			band3.SetAttrs("Width2,ColorBlack");
			
			FormulaData band4;
			band4 = band3 - BandWidth;
			band4.Name = "band4"; 
			band4.SetAttrs("Width2,ColorBlack");
			
			FormulaData band5;
			band5 = band4 - BandWidth;	
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			
			FormulaData band6;
			band6 = band5 - BandWidth; 
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			
			FormulaData band7;
			band7 = band6 - BandWidth; 
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			
			FormulaData band8;
			band8 = band7 - BandWidth; 
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			
			FormulaData band9;
			band9 = band8 - BandWidth; 
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			
			FormulaData band10;
			band10 = band9 - BandWidth;
			band10.Name = "band10"; 
			band10.SetAttrs("Width2,ColorBlack");
			
			FormulaData band11;
			band11 = band10 - BandWidth; 
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			

			
			FormulaData TYP;
			TYP = ( HIGH + LOW + CLOSE ) / 3;
			TYP.Name = "TYP";
			
			
			FormulaData A5;
			// A ratio of exactly 0 still sets the flag to 1.
			A5 = IF( VZO5 >= 0, 1, 0 ) ;
			A5.Name = "A5";
			
			FormulaData A10;
			A10 = IF( VZO10 >= 0, 1, 0 ) ;
			A10.Name = "A10";
			
			FormulaData A15;
			A15 = IF( VZO15 >= 0, 1, 0 ) ;
			A15.Name = "A15";
			
			FormulaData A20;
			A20 = IF( VZO20 >= 0, 1, 0 ) ;
			A20.Name = "A20";
			
			FormulaData A25;
			A25 = IF( VZO25 >= 0, 1, 0 ) ;
			A25.Name = "A25";
			
			FormulaData A30;
			A30 = IF( VZO30 >= 0, 1, 0 ) ;
			A30.Name = "A30";
			
			FormulaData A35;
			A35 = IF( VZO35 >= 0, 1, 0 ) ;
			A35.Name = "A35";
			
			FormulaData A40;
			A40 = IF( VZO40 >= 0, 1, 0 ) ;
			A40.Name = "A40";

			FormulaData A45;
			A45 = IF( VZO45 >= 0, 1, 0 ) ;
			A45.Name = "A45";
			
			FormulaData A50;
			A50 = IF( VZO50 >= 0, 1, 0 ) ;
			A50.Name = "A50";
			
			FormulaData Total;
			// Ten flags times 10 gives 0 to 100 in steps of 10; for example, seven non-negative
			// ratios give 70.
			Total = ( A5 + A10 + A15 +A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData TotalA;
			TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			FormulaData B;
			// Because the score moves in steps of 10, a cross below 50 leaves it at 40 or less,
			// for example 60 on one bar and 40 on the next.
			B = CROSSBELOW(Total, 50);
			B.Name = "Event";
			B.SetAttrs("width2,ColorRed");
			
			// The event series is the only one placed in the package.
			return new FormulaPackage(new[] {B }, "");
			
		}
	
	
		public override string LongName => "Event";
		public override string Description => "";
		
	}
}
