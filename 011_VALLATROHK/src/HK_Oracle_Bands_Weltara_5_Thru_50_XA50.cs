/*
 * Produces one event series marking bars where a breadth score rises above 50. Run derives a
 * volume-weighted, range-normalised close change A and takes its EMAs at periods 5 through 50. It
 * flags each EMA as non-negative or not, scales the count to a 0 to 100 Total, and packages only
 * the upward crossing.
 */
namespace VALLATRO.HK
{
	using System.Linq;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Oracle Bands 5 Thru 50 (XA50) entry
    ///
    /// Signals when the band total, built from EMA periods 5 through 50, crosses above 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_5_Thru_50_XA50 : FormulaBase
    {
	    public HK_Oracle_Bands_Weltara_5_Thru_50_XA50()
	    {
	    }

        public override FormulaPackage Run(IDataProvider DP)
        {

			// Assigned before any price or volume series is referenced in the steps that follow.
			this.DataProvider = DP;
			// --- Indicator Logic ---


		    FormulaData width = 11; width.Name = "width";

            FormulaData lowest = 0; lowest.Name = "lowest";

            FormulaData highest = 110; highest.Name = "highest";

            // (110 - 0) / 11 = 10, which puts band1 at 100 and each later band 10 lower, ending at
            // 0.
            FormulaData bandWidth = (highest - lowest) / width ; bandWidth.Name= "BandWidth";

            FormulaData band1 = (highest - bandWidth) ;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = (band1 - bandWidth); band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2- bandWidth) ; band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (band3 - bandWidth) ; band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4 - bandWidth) ; band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5 - bandWidth) ; band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6- bandWidth) ;band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7- bandWidth) ;band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
        
            FormulaData band9 = (band8 - bandWidth) ; band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

		
            FormulaData band10 = (band9 - bandWidth) ; band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            
            FormulaData band11 = (band10 - bandWidth) ; band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
		    
		    // A is 0 when the highest high and lowest low of the last two bars are equal.
		    // Otherwise it is the close change over that range times the mean of the two volumes.
		    // Example: a close down from 50 to 49 over a range of 2 with volumes 600 and 400 gives
		    // -1 / 2 * 1000 / 2 = -250.
		    FormulaData A = IF(( HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / ( HHV(H, 2) - LLV(L, 2)) * ( V + REF(V, 1)) / 2); A.Name="A";
		    // Each flag is 1 when the EMA of A is zero or positive. In this file the EMA period
		    // equals the number in the flag's name, from 5 up to 50.
		    FormulaData A5 = IF(EMA(A,5) >= 0,1,0); A5.Name="A5";
		    FormulaData A10 = IF(EMA(A,10) >= 0,1,0); A10.Name="A10";
		    FormulaData A15 = IF(EMA(A,15) >= 0,1,0); A15.Name="A15";
		    FormulaData A20 = IF(EMA(A,20) >= 0,1,0); A20.Name="A20";
		    FormulaData A25 = IF(EMA(A,25) >= 0,1,0); A25.Name="A25";
		    FormulaData A30 = IF(EMA(A,30) >= 0,1,0); A30.Name="A30";
		    FormulaData A35 = IF(EMA(A,35) >= 0,1,0); A35.Name="A35";
		    FormulaData A40 = IF(EMA(A,40) >= 0,1,0); A40.Name="A40";
		    FormulaData A45 = IF(EMA(A,45) >= 0,1,0); A45.Name="A45";
		    FormulaData A50 = IF(EMA(A,50) >= 0,1,0); A50.Name="A50";
		    // Each non-negative EMA adds 10, so Total ranges from 0 to 100 and four flags give 40.
		    FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
		    FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total crosses above the fixed level 50, as in a move from 40 to 60. The
            // series is drawn in green and named "Event" to match LongName.
            FormulaData TotalB = CROSSABOVE(Total,50); TotalB.Name="Event"; TotalB.SetAttrs("ColorGreen");
		    // Only the crossing series is packaged, with an empty second argument.
		    return new FormulaPackage(new[] {TotalB} , "");
        }


		// Do not modify this code unless you are creating your own file!
        public override string LongName
        {
            // Same text as the Name given to the returned series.
            get { return "Event";}
        }

		// Do not modify this code unless you are creating your own file!
        public override string Description
        {
            // The description text is empty.
            get { return ""; }
        }
	}
}
