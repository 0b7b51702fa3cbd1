/*
 * Scores each bar by how many of ten lookback windows, 5 to 50 bars in steps of 5, have the close
 * above the midpoint of that window's high-low range, then flags bars where the score crosses
 * above its own 3-bar average. Run binds the data provider, builds ten range-position series,
 * turns each into a 0/1 flag, sums the flags into a 0 to 100 score and smooths it. Only the
 * crossing series is returned as the formula's output.
 */
namespace VALLATRO.HK
{
   using  JalveVel.Edge.Scripting ;
   using  JalveVel.Edge.Scripting.DataProvider ;
   using  JalveVel.Edge ;

   [UserCategory("HK")]
   public class HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50_LANDANIX : FormulaBase
   {
      public HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50_LANDANIX ()
      { }

      public override FormulaPackage Run(IDataProvider DP)
      {
         // Set first so the price series read below come from the supplied provider.
         this.DataProvider = DP ;
         
         // Places the close within the 5-bar high-low range, scaled so the midpoint is 0: with a
         // high of 110, a low of 90 and a close of 105, (210 - 110 - 90) / 20 * 100 = 50.
         FormulaData B5 = 100.0 * ( (2.0 * C - HHV(H, 5.0) - LLV(L, 5.0)) / (HHV(H, 5.0) - LLV(L, 5.0)) );
		B5.Name = "B5" ; B5.SetAttrs ("ColorGreen");
		
		FormulaData B10 = 100.0 * ( (2.0 * C - HHV(H, 10.0) - LLV(L, 10.0)) / (HHV(H, 10.0) - LLV(L, 10.0)) );
		B10.Name = "B10" ; B10.SetAttrs ("ColorGreen");
		
		FormulaData B15 = 100.0 * ( (2.0 * C - HHV(H, 15.0) - LLV(L, 15.0)) / (HHV(H, 15.0) - LLV(L, 15.0)) );
		B15.Name = "B15" ; B15.SetAttrs ("ColorGreen");
		
		FormulaData B20 = 100.0 * ( (2.0 * C - HHV(H, 20.0) - LLV(L, 20.0)) / (HHV(H, 20.0) - LLV(L, 20.0)) );
		B20.Name = "B20" ; B20.SetAttrs ("ColorGreen");
		
		FormulaData B25 = 100.0 * ( (2.0 * C - HHV(H, 25.0) - LLV(L, 25.0)) / (HHV(H, 25.0) - LLV(L, 25.0)) );
		B25.Name = "B25" ; B25.SetAttrs ("ColorGreen");
		
		FormulaData B30 = 100.0 * ( (2.0 * C - HHV(H, 30.0) - LLV(L, 30.0)) / (HHV(H, 30.0) - LLV(L, 30.0)) );
		B30.Name = "B30" ; B30.SetAttrs ("ColorGreen");
		
		FormulaData B35 = 100.0 * ( (2.0 * C - HHV(H, 35.0) - LLV(L, 35.0)) / (HHV(H, 35.0) - LLV(L, 35.0)) );
		B35.Name = "B35" ; B35.SetAttrs ("ColorGreen");
		
		FormulaData B40 = 100.0 * ( (2.0 * C - HHV(H, 40.0) - LLV(L, 40.0)) / (HHV(H, 40.0) - LLV(L, 40.0)) );
		B40.Name = "B40" ; B40.SetAttrs ("ColorGreen");
		
		FormulaData B45 = 100.0 * ( (2.0 * C - HHV(H, 45.0) - LLV(L, 45.0)) / (HHV(H, 45.0) - LLV(L, 45.0)) );
		B45.Name = "B45" ; B45.SetAttrs ("ColorGreen");
		
		FormulaData B50 = 100.0 * ( (2.0 * C - HHV(H, 50.0) - LLV(L, 50.0)) / (HHV(H, 50.0) - LLV(L, 50.0)) );
		B50.Name = "B50" ; B50.SetAttrs ("ColorGreen");
		
		// A close exactly at the midpoint gives B5 = 0, which counts as 0 rather than 1.
		FormulaData A5 = IF(B5 > 0.0, 1.0, 0.0);
		A5.Name = "A5" ;
		
		FormulaData A10 = IF(B10 > 0.0, 1.0, 0.0);
		A10.Name = "A10" ;
		
		FormulaData A15 = IF(B15 > 0.0, 1.0, 0.0);
		A15.Name = "A15" ;
		
		FormulaData A20 = IF(B20 > 0.0, 1.0, 0.0);
		A20.Name = "A20" ;
		
		FormulaData A25 = IF(B25 > 0.0, 1.0, 0.0);
		A25.Name = "A25" ;
		
		FormulaData A30 = IF(B30 > 0.0, 1.0, 0.0);
		A30.Name = "A30" ;
		
		FormulaData A35 = IF(B35 > 0.0, 1.0, 0.0);
		A35.Name = "A35" ;
		
		FormulaData A40 = IF(B40 > 0.0, 1.0, 0.0);
		A40.Name = "A40" ;
		
		FormulaData A45 = IF(B45 > 0.0, 1.0, 0.0);
		A45.Name = "A45" ;
		
		FormulaData A50 = IF(B50 > 0.0, 1.0, 0.0);
		A50.Name = "A50" ;
		
		// Each window above its midpoint adds 10, so Total runs from 0 to 100 in steps of 10; for
		// example, seven such windows give 70.
		FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0 ; Total.Name = "Total" ;Total.SetAttrs ("Width2,ColorBlack");
		FormulaData TotalA = MA(Total, 3.0) ; TotalA.Name = "TotalA"; TotalA.SetAttrs ("Width2,ColorRed");
		// Marks bars where the score crosses above its 3-bar moving average TotalA.
		FormulaData Event = CROSSABOVE(Total, TotalA) ; Event.Name = "Event"; Event.SetAttrs ("ColorGreen");
		
		// Event is the only series packaged; the band, flag and score series feed it but are not
		// returned.
		return new FormulaPackage (new FormulaData [] {Event}, "") ;
      }

		public override string LongName
		{
			get { return "Event" ; }
		}

		public override string Description
		{
			get { return "" ; }
		}
	}
}
