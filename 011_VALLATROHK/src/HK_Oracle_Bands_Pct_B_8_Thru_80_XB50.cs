/*
 * Counts how many of ten HK_PctB B-line series sit at or above 0.5 and flags the bars where that
 * count, scaled to 0–100, drops below the fixed level 50. The series use first arguments 8 through
 * 80 in steps of 8, all with a second argument of 2. Run fetches them through FML, turns each into
 * a 0/1 flag with IF, and sums and scales the flags into Total. It returns only the crossing
 * series Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_8_Thru_80_XB50()
            : base()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Each FML call evaluates the formula text against DP, and [B] picks that formula's B
            // output; the Name only labels the series.
            FormulaData B1 = FML(DP, "HK.HK_PctB(8,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(16,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(24,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(32,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(40,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(48,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(56,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(64,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(72,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(80,2)[B]"); B10.Name = "B10";

            // The test is inclusive, so a B value of exactly 0.5 yields 1.
            FormulaData A5 = IF(B1 >= 0.5, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(B2 >= 0.5, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(B3 >= 0.5, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(B4 >= 0.5, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(B5 >= 0.5, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(B6 >= 0.5, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(B7 >= 0.5, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(B8 >= 0.5, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(B9 >= 0.5, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(B10 >= 0.5, 1, 0); A50.Name = "A50";

            // Ten flags times 10 keep Total on the grid 0, 10, …, 100; e.g. four flags at 1 give
            // 40, below the level Event tests.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The crossing is tested against the constant 50 rather than TotalA; for example,
            // Totals of 60 then 40 on consecutive bars cross below it.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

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
