/*
 * Turns PDI minus MDI differences at ten fixed periods, 9 through 90 in steps of 9, into a breadth
 * score and signals when that score crosses above its own three-period MA. Each difference becomes
 * a 1 or 0 flag, the flags are summed and scaled to 0–100, and the smoothed score acts as the
 * signal line. Only the crossing series leaves Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_9_Thru_90_LANDANIX : FormulaBase
    {
        /// <summary>
        /// No parameters are registered, so all periods and the smoothing length are fixed in Run.
        /// </summary>
        public HK_Oracle_Bands_DI_Osc_9_Thru_90_LANDANIX()
        {
        }
        
        public override FormulaPackage Run( IDataProvider DP )
        {
            // Stored before any price series is referenced, so everything built below comes from
            // this provider.
            DataProvider = DP;
            // Name suffixes do not equal the periods: DIOsc5 uses 9, DIOsc10 uses 18, and so on up
            // to DIOsc50 with 90.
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
            // A difference of exactly zero still yields 1, so ties count toward the score.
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
            // Ten flags times 10 keep Total in 0–100 in steps of 10; seven non-negative
            // differences give 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Total is compared with its smoothed copy rather than a fixed level, so the signal
            // tracks a change in breadth.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");
            return new FormulaPackage( new FormulaData[]{ Event }, "" );
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
