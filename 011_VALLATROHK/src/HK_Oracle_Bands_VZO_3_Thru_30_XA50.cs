/*
 * Computes ten signed-volume ratios over short periods from 3 to 30, flags each as 1 when it is
 * non-negative, and sums the flags into a score from 0 to 100. It returns only the series marking
 * where that score crosses above 50, drawn with the ColorGreen attribute.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_VZO_3_Thru_30_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_VZO_3_Thru_30_XA50()
		{
		}
		
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Sets the provider first, since every series below is built from its data.
			DataProvider = DP;

			FormulaData R;
			// A rise in close keeps the bar's volume positive; a fall or an unchanged close makes
			// it negative.
			R = IF( C> REF( C,1), V, -V );
			R.Name = "R";
			
			FormulaData VZO5;
			// Periods here are 3, 6, 9 and so on up to 30, each 3 more than the last.
			VZO5 = 100 * ( EMA(R,3) / EMA(V,3) );
			VZO5.Name = "VZO5";
			
			FormulaData VZO10;
			VZO10 = 100 * ( EMA(R,6) / EMA(V,6) );
			VZO10.Name = "VZO10";
			
			FormulaData VZO15;
			VZO15 = 100 * ( EMA(R,9) / EMA(V,9) );
			VZO15.Name = "VZO15";
			
			FormulaData VZO20;
			VZO20 = 100 * ( EMA(R,12) / EMA(V,12) );
			VZO20.Name = "VZO20";
			
			FormulaData VZO25;
			VZO25 = 100 * ( EMA(R,15) / EMA(V,15) );
			VZO25.Name = "VZO25";
			
			FormulaData VZO30;
			VZO30 = 100 * ( EMA(R,18) / EMA(V,18) );
			VZO30.Name = "VZO30";
			
			FormulaData VZO35;
			VZO35 = 100 * ( EMA(R,21) / EMA(V,21) );
			VZO35.Name = "VZO35";
			
			FormulaData VZO40;
			VZO40 = 100 * ( EMA(R,24) / EMA(V,24) );
			VZO40.Name = "VZO40";
			
			FormulaData VZO45;
			VZO45 = 100 * ( EMA(R,27) / EMA(V,27) );
			VZO45.Name = "VZO45";
			
			FormulaData VZO50;
			VZO50 = 100 * ( EMA(R,30) / EMA(V,30) );
			VZO50.Name = "VZO50";
			
			FormulaData A5;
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
			// Each flag adds 10, so eight non-negative ratios give 80.
			Total = ( A5 + A10 + A15 +A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData TotalA;
			TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			FormulaData B;
			// Since the score moves in steps of 10, crossing above 50 lands it at 60 or more, for
			// example 40 on one bar and 60 on the next.
			B = CROSSABOVE(Total, 50);
			B.Name = "Event";
			B.SetAttrs("ColorGreen");
			
			return new FormulaPackage(new[] {B }, "");
			
		}
	
	
		public override string LongName => "Event";
		public override string Description => "";
		
	}
}
