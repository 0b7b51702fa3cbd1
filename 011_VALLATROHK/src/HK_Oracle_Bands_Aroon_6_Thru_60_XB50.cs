/*
 * Scores trend agreement across ten Aroon lengths, 6 to 60 in steps of 6, and emits one event
 * series for bars where that score falls through the fixed level 50. Each length gives a 0 or 1
 * vote from the sign of UP minus DOWN. The votes are summed and scaled by ten, and the crossing
 * test runs on that sum. Only the Event series is packaged and returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Aroon_6_Thru_60_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            // A tie, where UP equals DOWN, still counts as a 1 vote because the test is >= 0
            // rather than > 0.
            FormulaData A5 = IF(FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0d, 1d, 0d);
            A5.Name = "A5";
            FormulaData A10 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0d, 1d, 0d);
            A10.Name = "A10";
            FormulaData A15 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0d, 1d, 0d);
            A15.Name = "A15";
            FormulaData A20 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0d, 1d, 0d);
            A20.Name = "A20";
            FormulaData A25 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0d, 1d, 0d);
            A25.Name = "A25";
            FormulaData A30 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0d, 1d, 0d);
            A30.Name = "A30";
            FormulaData A35 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0d, 1d, 0d);
            A35.Name = "A35";
            FormulaData A40 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0d, 1d, 0d);
            A40.Name = "A40";
            FormulaData A45 = IF(FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0d, 1d, 0d);
            A45.Name = "A45";
            FormulaData A50 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0d, 1d, 0d);
            A50.Name = "A50";

            // Ten votes times ten gives a score from 0 to 100 in steps of 10; for example, seven
            // lengths with UP at or above DOWN give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The raw score is tested against the constant 50, not against the smoothed line, so a
            // score going from 60 to 40 between bars is a cross below.
            FormulaData Event = CROSSBELOW(Total, 50d);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// This is the display name for the formula; Description returns an empty string.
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
