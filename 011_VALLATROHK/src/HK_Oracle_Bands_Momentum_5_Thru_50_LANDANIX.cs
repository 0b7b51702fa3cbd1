/*
 * Scores price momentum over ten lookbacks of 5 to 50 bars by flagging each one where the close is
 * at or above the close that many bars earlier. The flags are summed into a score from 0 to 100.
 * Run builds the series in one pass from the provider's closes and returns only the signal of that
 * score crossing above its three-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_5_Thru_50_LANDANIX:FormulaBase
    {
        public HK_Oracle_Bands_Momentum_5_Thru_50_LANDANIX() { }
        
        public override FormulaPackage Run(IDataProvider DP)
        {    
            // The provider is assigned first, before CLOSE is read below.
            base.DataProvider = DP;

            // *** CODING ***
            FormulaData MTM5 = CLOSE - REF(CLOSE,5); 
            MTM5.Name = "MTM5";
            FormulaData MTM10 = CLOSE - REF(CLOSE,10); 
            MTM10.Name = "MTM10";
            FormulaData MTM15 = CLOSE - REF(CLOSE,15); 
            MTM15.Name = "MTM15";
            FormulaData MTM20 = CLOSE - REF(CLOSE,20); 
            MTM20.Name = "MTM20";
            FormulaData MTM25 = CLOSE - REF(CLOSE,25); 
            MTM25.Name = "MTM25";
            FormulaData MTM30 = CLOSE - REF(CLOSE,30); 
            MTM30.Name = "MTM30";
            FormulaData MTM35 = CLOSE - REF(CLOSE,35); 
            MTM35.Name = "MTM35";
            FormulaData MTM40 = CLOSE - REF(CLOSE,40); 
            MTM40.Name = "MTM40";
            FormulaData MTM45 = CLOSE - REF(CLOSE,45); 
            MTM45.Name = "MTM45";
            FormulaData MTM50 = CLOSE - REF(CLOSE,50); 
            MTM50.Name = "MTM50";

            // A flag is 1 when momentum is zero or positive, so a flat close over that span still
            // counts as rising.
            FormulaData A5 = IF(MTM5 >= 0,1,0); 
            A5.Name = "A5";
            FormulaData A10 = IF(MTM10 >= 0,1,0); 
            A10.Name = "A10";
            FormulaData A15 = IF(MTM15 >= 0,1,0); 
            A15.Name = "A15";
            FormulaData A20 = IF(MTM20 >= 0,1,0); 
            A20.Name = "A20";
            FormulaData A25 = IF(MTM25 >= 0,1,0); 
            A25.Name = "A25";
            FormulaData A30 = IF(MTM30 >= 0,1,0); 
            A30.Name = "A30";
            FormulaData A35 = IF(MTM35 >= 0,1,0); 
            A35.Name = "A35";
            FormulaData A40 = IF(MTM40 >= 0,1,0); 
            A40.Name = "A40";
            FormulaData A45 = IF(MTM45 >= 0,1,0); 
            A45.Name = "A45";
            FormulaData A50 = IF(MTM50 >= 0,1,0); 
            A50.Name = "A50";

            // Ten flags of 0 or 1, times 10, give 0 to 100 in steps of 10; for example, four
            // rising lookbacks score 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ; 
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar average of the score; for example, 40, 50 and 90 average to 60.
            FormulaData TotalA = MA(Total,3); 
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Flags the score rising above its own smoothed value; this is the only series handed
            // back in the package.
            FormulaData BuySignalA = CROSSABOVE(Total,TotalA); 
            BuySignalA.Name = "Event";
            BuySignalA.SetAttrs("ColorGreen");

            return new FormulaPackage(new[] {BuySignalA} ,"");

        }

        // DESCRIPTION
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } } 
    }
}
