/*
 * Builds one event series from ten HK.HK_PctB [B] series, with first arguments 4 to 40 in steps of
 * 4 and second argument 2, by turning each into a 1/0 flag for a value of at least 0.5. It then
 * sums the flags into a 0–100 score and averages that score over 3 bars. The returned Event series
 * marks bars where the score crosses above its average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_4_Thru_40_LANDANIX()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            FormulaPackage returnPackage;

            // Stores the provider on the base class before the FML calls and series math that
            // follow.
            DataProvider = DP;

            FormulaData B1 = FML(DP, "HK.HK_PctB(4,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(8,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(12,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(16,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(20,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(24,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(28,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(32,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(36,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(40,2)[B]"); B10.Name = "B10";

            // Each flag is 1 on a bar where its series is at or above 0.5 and 0 otherwise, so a
            // value of exactly 0.5 counts as 1.
            FormulaData A5 = IF(B1 >= .5, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(B2 >= .5, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(B3 >= .5, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(B4 >= .5, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(B5 >= .5, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(B6 >= .5, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(B7 >= .5, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(B8 >= .5, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(B9 >= .5, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(B10 >= .5, 1, 0); A50.Name = "A50";

            // Ten flags times 10 give a score from 0 to 100 in steps of 10; for example, seven
            // flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averages Total over 3 bars; scores of 40, 50 and 90 average to 60.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event is the only series put in the package, so Total and TotalA reach the output
            // only through this crossing test.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

            returnPackage = new FormulaPackage(new[] { Event }, "");

            return returnPackage;
        }

        /// <summary>
        /// LongName is "Event" and Description is empty in all four of these classes, so they are
        /// told apart by type name, not by this label.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
