/*
 * Builds the same 0–100 breadth score as its neighbours from ten PDI-minus-MDI differences, with
 * periods 4, 8, and so on up to 40. Each difference counts 1 when it is zero or above, and the
 * counts are multiplied by 10. The signal compares this score with the fixed level 50 rather than
 * with an average, and flags the bars where it rises through that level.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_4_Thru_40_XA50 : FormulaBase
    {
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set before the price series below are used.
            DataProvider = DP;

            // The name suffixes are not the periods: DIOsc5 is computed over 4 bars and DIOsc50
            // over 40.
            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 4) - MDI(HIGH, LOW, CLOSE, 4);DIOsc5.Name="DIOsc5";
            FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 8) - MDI(HIGH, LOW, CLOSE, 8);DIOsc10.Name="DIOsc10";
            FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12);DIOsc15.Name="DIOsc15";
            FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 16) - MDI(HIGH, LOW, CLOSE, 16);DIOsc20.Name="DIOsc20";
            FormulaData DIOsc25 = PDI(HIGH, LOW, CLOSE, 20) - MDI(HIGH, LOW, CLOSE, 20);DIOsc25.Name="DIOsc25";
            FormulaData DIOsc30 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24);DIOsc30.Name="DIOsc30";
            FormulaData DIOsc35 = PDI(HIGH, LOW, CLOSE, 28) - MDI(HIGH, LOW, CLOSE, 28);DIOsc35.Name="DIOsc35";
            FormulaData DIOsc40 = PDI(HIGH, LOW, CLOSE, 32) - MDI(HIGH, LOW, CLOSE, 32);DIOsc40.Name="DIOsc40";
            FormulaData DIOsc45 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36);DIOsc45.Name="DIOsc45";
            FormulaData DIOsc50 = PDI(HIGH, LOW, CLOSE, 40) - MDI(HIGH, LOW, CLOSE, 40);DIOsc50.Name="DIOsc50";
            // A zero difference gives 1 here, the same as a positive one.
            FormulaData A5 = IF(DIOsc5 >= 0, 1, 0);A5.Name="A5";
            FormulaData A10 = IF(DIOsc10 >= 0, 1, 0);A10.Name="A10";
            FormulaData A15 = IF(DIOsc15 >= 0, 1, 0);A15.Name="A15";
            FormulaData A20 = IF(DIOsc20 >= 0, 1, 0);A20.Name="A20";
            FormulaData A25 = IF(DIOsc25 >= 0, 1, 0);A25.Name="A25";
            FormulaData A30 = IF(DIOsc30 >= 0, 1, 0);A30.Name="A30";
            FormulaData A35 = IF(DIOsc35 >= 0, 1, 0);A35.Name="A35";
            FormulaData A40 = IF(DIOsc40 >= 0, 1, 0);A40.Name="A40";
            FormulaData A45 = IF(DIOsc45 >= 0, 1, 0);A45.Name="A45";
            FormulaData A50 = IF(DIOsc50 >= 0, 1, 0);A50.Name="A50";
            // Each non-negative difference adds 10 to the score. For example, four of ten give 40
            // and six give 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
            // Because Total moves only in steps of 10, a move from 40 to 60 is the kind of change
            // that produces a flag here. That move means going from four non-negative differences
            // to six.
            FormulaData Event = CROSSABOVE(Total, 50);Event.Name="Event";Event.SetAttrs("ColorGreen");

            // Event is the only series handed back to the caller.
            return new FormulaPackage(new FormulaData[] {Event},"");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get {return ""; } }

        #endregion
    }
}
