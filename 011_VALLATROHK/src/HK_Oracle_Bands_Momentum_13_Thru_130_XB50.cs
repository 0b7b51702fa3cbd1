/*
 * Computes ten lagged close differences, turns each into a 0 or 1 flag, and scales their sum onto
 * 0–100. It then marks bars where that score crosses below the fixed level 50. Run binds the
 * provider before building any series and returns only the crossing series. LongName and
 * Description return fixed strings.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_13_Thru_130_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_13_Thru_130_XB50()
        {
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so the series expressions below are built from this DP.
            this.DataProvider = DP;
            
            // The lags step by 13 bars up to 130, and each series is CLOSE minus REF(CLOSE, lag).
            FormulaData MTM5 = CLOSE - REF(CLOSE, 13); MTM5.Name = "MTM5";
            FormulaData MTM10 = CLOSE - REF(CLOSE, 26); MTM10.Name = "MTM10";
            FormulaData MTM15 = CLOSE - REF(CLOSE, 39); MTM15.Name = "MTM15";
            FormulaData MTM20 = CLOSE - REF(CLOSE, 52); MTM20.Name = "MTM20";
            FormulaData MTM25 = CLOSE - REF(CLOSE, 65); MTM25.Name = "MTM25";
            FormulaData MTM30 = CLOSE - REF(CLOSE, 78); MTM30.Name = "MTM30";
            FormulaData MTM35 = CLOSE - REF(CLOSE, 91); MTM35.Name = "MTM35";
            FormulaData MTM40 = CLOSE - REF(CLOSE, 104); MTM40.Name = "MTM40";
            FormulaData MTM45 = CLOSE - REF(CLOSE, 117); MTM45.Name = "MTM45";
            FormulaData MTM50 = CLOSE - REF(CLOSE, 130); MTM50.Name = "MTM50";
            // Because the test is >=, a zero difference still scores 1.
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
            // Counting set flags times 10 gives 0–100. For example, six flags give 60, and exactly
            // 50 means five flags.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Compares Total with the constant 50, not with TotalA. For example, a Total of 60
            // followed by 30 moves from above 50 to below it. The line is styled red.
            FormulaData EVENT = CROSSBELOW(Total, 50); EVENT.Name = "Event"; EVENT.SetAttrs("width2,colorRed");
            
            // Only the Event series is returned.
            return new FormulaPackage(new FormulaData[]{ EVENT }, "");
        }
        
        ///<summary>
        /// Defines the name you want to display in menus and windows for the indicator. (Default is function name)
        /// </summary>
        public override string LongName
        {
            get
            {
                // Same text as the returned series' Name.
                return "Event";
            }
        }

        public override string Description
        {
            get 
            {
                // The description is empty.
                return "";
            }
        }
    }
}
