/*
 * Scores price momentum over ten lookbacks, 4 to 40 bars in steps of 4. Each lookback is flagged
 * when the close is at or above the close that many bars earlier, and the flags are summed into a
 * score from 0 to 100. Run builds every series from the provider's closes in one pass and returns
 * only the signal of the score crossing below its three-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_4_Thru_40_XBS:FormulaBase
    {
        public HK_Oracle_Bands_Momentum_4_Thru_40_XBS() { }
        
        public override FormulaPackage Run(IDataProvider DP)
        {    
            // The provider is assigned first, before CLOSE is read below.
            base.DataProvider = DP;

            // *** CODING ***
            FormulaData MTM5 = CLOSE - REF(CLOSE,4); 
            MTM5.Name = "MTM5";
            FormulaData MTM10 = CLOSE - REF(CLOSE,8); 
            MTM10.Name = "MTM10";
            FormulaData MTM15 = CLOSE - REF(CLOSE,12); 
            MTM15.Name = "MTM15";
            FormulaData MTM20 = CLOSE - REF(CLOSE,16); 
            MTM20.Name = "MTM20";
            FormulaData MTM25 = CLOSE - REF(CLOSE,20); 
            MTM25.Name = "MTM25";
            FormulaData MTM30 = CLOSE - REF(CLOSE,24); 
            MTM30.Name = "MTM30";
            FormulaData MTM35 = CLOSE - REF(CLOSE,28); 
            MTM35.Name = "MTM35";
            FormulaData MTM40 = CLOSE - REF(CLOSE,32); 
            MTM40.Name = "MTM40";
            FormulaData MTM45 = CLOSE - REF(CLOSE,36); 
            MTM45.Name = "MTM45";
            FormulaData MTM50 = CLOSE - REF(CLOSE,40); 
            MTM50.Name = "MTM50";

            // A flag is 1 when momentum is zero or positive, so an unchanged close counts as
            // rising.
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

            // Ten flags of 0 or 1, times 10, give 0 to 100 in steps of 10; for example, seven
            // rising lookbacks score 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ; 
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths the score over three bars; for example, scores of 70, 80 and 60 average to
            // 70.
            FormulaData TotalA = MA(Total,3); 
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares the raw score against its smoothed copy, flagging a drop below the average;
            // this is the only series returned.
            FormulaData BuySignalA = CROSSBELOW(Total,TotalA); 
            BuySignalA.Name = "Event";
            BuySignalA.SetAttrs("ColorRed");

            return new FormulaPackage(new[] {BuySignalA} ,"");

        }

        // DESCRIPTION
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } } 
        }
}
