/*
 * Scores trend agreement across ten Aroon lengths, 7 to 70 in steps of 7, and flags bars where
 * that score rises through the fixed level 50. Each length gives a 0 or 1 vote from the sign of UP
 * minus DOWN. The votes are summed, scaled by ten, and compared with the constant. Only the Event
 * series reaches the returned package, coloured green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Aroon_7_Thru_70_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Because the comparison is >= 0, a length where UP equals DOWN still adds a 1 vote.
            FormulaData A5 = IF(FML("Aroon(7)[UP]") - FML("Aroon(7)[DOWN]") >= 0d, 1d, 0d);
            A5.Name = "A5";
            FormulaData A10 = IF(FML("Aroon(14)[UP]") - FML("Aroon(14)[DOWN]") >= 0d, 1d, 0d);
            A10.Name = "A10";
            FormulaData A15 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= 0d, 1d, 0d);
            A15.Name = "A15";
            FormulaData A20 = IF(FML("Aroon(28)[UP]") - FML("Aroon(28)[DOWN]") >= 0d, 1d, 0d);
            A20.Name = "A20";
            FormulaData A25 = IF(FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >= 0d, 1d, 0d);
            A25.Name = "A25";
            FormulaData A30 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0d, 1d, 0d);
            A30.Name = "A30";
            FormulaData A35 = IF(FML("Aroon(49)[UP]") - FML("Aroon(49)[DOWN]") >= 0d, 1d, 0d);
            A35.Name = "A35";
            FormulaData A40 = IF(FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]") >= 0d, 1d, 0d);
            A40.Name = "A40";
            FormulaData A45 = IF(FML("Aroon(63)[UP]") - FML("Aroon(63)[DOWN]") >= 0d, 1d, 0d);
            A45.Name = "A45";
            FormulaData A50 = IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0d, 1d, 0d);
            A50.Name = "A50";

            // The scaled score runs from 0 to 100 in tens; for example, six agreeing lengths give
            // 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The raw score is tested against the constant 50, so a move from 40 to 60 between
            // bars counts as a cross above.
            FormulaData Event = CROSSABOVE(Total, 50d);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// This is the display name shown for the formula; Description returns an empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
