/*
 * Builds a ten-flag breadth score from PDI minus MDI at periods 9 through 90 and signals when it
 * crosses above the fixed level 50. Each difference becomes 1 when non-negative and 0 otherwise,
 * the flags are summed and multiplied by 10, and the crossing test runs on that raw sum. The
 * returned package holds only the crossing series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_9_Thru_90_XA50 : FormulaBase
    {
        /// <summary>
        /// Nothing is registered here, so the periods and the level 50 cannot be changed without
        /// editing Run.
        /// </summary>
        public HK_Oracle_Bands_DI_Osc_9_Thru_90_XA50()
        {
        }
        
        public override FormulaPackage Run( IDataProvider DP )
        {
            // Set first so the HIGH, LOW and CLOSE references below draw on this provider.
            DataProvider = DP;
            // Each DIOsc is PDI minus MDI over one period, and the period is nine times the suffix
            // divided by five; for example, DIOsc25 uses 45.
            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 9) - MDI(HIGH, LOW, CLOSE, 9);
            DIOsc5.Name = "DIOsc5";
            FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 18) - MDI(HIGH, LOW, CLOSE, 18);
            DIOsc10.Name = "DIOsc10";
            FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 27) - MDI(HIGH, LOW, CLOSE, 27);
            DIOsc15.Name = "DIOsc15";
            FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36);
            DIOsc20.Name = "DIOsc20";
            FormulaData DIOsc25 = PDI(HIGH, LOW, CLOSE, 45) - MDI(HIGH, LOW, CLOSE, 45);
            DIOsc25.Name = "DIOsc25";
            FormulaData DIOsc30 = PDI(HIGH, LOW, CLOSE, 54) - MDI(HIGH, LOW, CLOSE, 54);
            DIOsc30.Name = "DIOsc30";
            FormulaData DIOsc35 = PDI(HIGH, LOW, CLOSE, 63) - MDI(HIGH, LOW, CLOSE, 63);
            DIOsc35.Name = "DIOsc35";
            FormulaData DIOsc40 = PDI(HIGH, LOW, CLOSE, 72) - MDI(HIGH, LOW, CLOSE, 72);
            DIOsc40.Name = "DIOsc40";
            FormulaData DIOsc45 = PDI(HIGH, LOW, CLOSE, 81) - MDI(HIGH, LOW, CLOSE, 81);
            DIOsc45.Name = "DIOsc45";
            FormulaData DIOsc50 = PDI(HIGH, LOW, CLOSE, 90) - MDI(HIGH, LOW, CLOSE, 90);
            DIOsc50.Name = "DIOsc50";
            // Zero maps to 1, so bars where PDI equals MDI count with the non-negative side.
            FormulaData A5 = IF(DIOsc5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(DIOsc10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(DIOsc15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(DIOsc20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(DIOsc25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(DIOsc30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(DIOsc35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(DIOsc40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(DIOsc45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(DIOsc50 >= 0, 1, 0);
            A50.Name = "A50";
            // Scaling by 10 puts Total on a 0–100 scale; with four flags set it reads 40.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Level 50 equals five of the ten flags, the midpoint of Total's range; the test uses
            // Total directly, not TotalA.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");
            return new FormulaPackage( new FormulaData[]{ Event }, "" );
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
