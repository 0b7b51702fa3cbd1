/*
 * Derives a breadth score from ten CCI-style readings of the typical price over windows of 5, 10
 * and so on up to 50 bars. Each reading becomes a 1 or 0 flag, and the flags are summed and scaled
 * to Total in the range 0..100. Event, the only series returned, comes from CROSSBELOW applied to
 * Total and the fixed level 50. It is drawn red.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public  class HK_Oracle_Bands_CCI_5_Thru_50_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_5_Thru_50_XB50() : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData TYP = (HIGH + LOW + CLOSE) / (FormulaData)3.0; TYP.Name = "TYP";
            // The expression (TYP − MA) / (0.015 × AVEDEV) is the Commodity Channel Index for a
            // 5-bar window. IF keeps only whether it is non-negative, giving 1 or 0.
            FormulaData A5 = IF(((TYP - MA(TYP, 5)) / (0.015 * AVEDEV(TYP, 5)) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(((TYP - MA(TYP, 10)) / (0.015 * AVEDEV(TYP, 10)) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(((TYP - MA(TYP, 15)) / (0.015 * AVEDEV(TYP, 15)) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(((TYP - MA(TYP, 20)) / (0.015 * AVEDEV(TYP, 20)) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(((TYP - MA(TYP, 25)) / (0.015 * AVEDEV(TYP, 25)) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(((TYP - MA(TYP, 30)) / (0.015 * AVEDEV(TYP, 30)) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(((TYP - MA(TYP, 35)) / (0.015 * AVEDEV(TYP, 35)) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(((TYP - MA(TYP, 40)) / (0.015 * AVEDEV(TYP, 40)) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(((TYP - MA(TYP, 45)) / (0.015 * AVEDEV(TYP, 45)) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(((TYP - MA(TYP, 50)) / (0.015 * AVEDEV(TYP, 50)) >= 0), 1, 0); A50.Name = "A50";
            // The flag sum runs from 0 to 10 and is multiplied by 10. Three flags therefore give
            // 30, which is under the 50 level that Event tests.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event is drawn red, and it is the only series placed in the returned package.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
