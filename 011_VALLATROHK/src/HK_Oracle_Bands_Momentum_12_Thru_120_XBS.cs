/*
 * Computes a momentum score from ten differences between the close and an earlier close, and marks
 * bars where the score crosses below its own three-period average. Run binds the provider, builds
 * the difference series, turns each into a 0 or 1 flag, sums and scales the flags, smooths the
 * sum, and returns only the crossing series. LongName and Description supply fixed display text.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_12_Thru_120_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_12_Thru_120_XBS()
        {
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression, so the series below are built from the DP
            // passed into this call.
            this.DataProvider = DP;
            
            // The lags step by 12 bars, from 12 up to 120, and each series is CLOSE minus
            // REF(CLOSE, lag).
            FormulaData MTM5 = CLOSE - REF(CLOSE, 12); MTM5.Name = "MTM5";
            FormulaData MTM10 = CLOSE - REF(CLOSE, 24); MTM10.Name = "MTM10";
            FormulaData MTM15 = CLOSE - REF(CLOSE, 36); MTM15.Name = "MTM15";
            FormulaData MTM20 = CLOSE - REF(CLOSE, 48); MTM20.Name = "MTM20";
            FormulaData MTM25 = CLOSE - REF(CLOSE, 60); MTM25.Name = "MTM25";
            FormulaData MTM30 = CLOSE - REF(CLOSE, 72); MTM30.Name = "MTM30";
            FormulaData MTM35 = CLOSE - REF(CLOSE, 84); MTM35.Name = "MTM35";
            FormulaData MTM40 = CLOSE - REF(CLOSE, 96); MTM40.Name = "MTM40";
            FormulaData MTM45 = CLOSE - REF(CLOSE, 108); MTM45.Name = "MTM45";
            FormulaData MTM50 = CLOSE - REF(CLOSE, 120); MTM50.Name = "MTM50";
            // The test is >=, so a zero difference counts as 1: an unchanged close scores the same
            // as a rise.
            FormulaData A5 = IF((MTM5 >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((MTM10 >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((MTM15 >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((MTM20 >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((MTM25 >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((MTM30 >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((MTM35 >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((MTM40 >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((MTM45 >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((MTM50 >= 0), 1, 0); A50.Name = "A50";
            // Ten 0/1 flags times 10 keep Total in steps of 10 from 0 to 100. For example, seven
            // nonnegative differences give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // For Totals of 80, 70 and 40, the average is 63.3, so a Total of 40 sits below it.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Total is the first argument and TotalA the second. Only this series goes into the
            // returned package.
            FormulaData EVENT = CROSSBELOW(Total, TotalA); EVENT.Name = "Event"; EVENT.SetAttrs("width2,ColorRed");
            
            return new FormulaPackage(new FormulaData[]{ EVENT }, "");
        }
        
        ///<summary>
        /// Defines the name you want to display in menus and windows for the indicator. (Default is function name)
        /// </summary>
        public override string LongName
        {
            get
            {
                // Matches the Name given to the returned series in Run.
                return "Event";
            }
        }

        public override string Description
        {
            get 
            {
                // No description text is supplied.
                return "";
            }
        }
    }
}
