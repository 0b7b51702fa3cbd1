/*
 * Builds one signal series from the H and L data. For ten window lengths from 10 to 100 bars it
 * computes a normalized difference score, turns each score into a 1/0 flag, and sums the flags
 * into a total that moves in steps of 10. Only the CROSSABOVE of that total over its three-bar MA
 * is returned. The band series are computed and styled but left out of the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files this formula under the "HK" category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_LANDANIX()
            : base()
        {
        }

        /// <summary>
        /// Builds every series in order from the provider passed in, and packages only Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This assignment comes before any use of H and L in the lines below.
            DataProvider = DP;

            // bp pairs HHV of H over the window with LLV of L shifted back by that same window,
            // and sp pairs the reverse combination, so both look back over twice the window
            // length.
            FormulaData bp5 = HHV(H, 10) - REF(LLV(L, 10), 10); bp5.Name = "bp5";
            FormulaData sp5 = REF(HHV(H, 10), 10) - LLV(L, 10); sp5.Name = "sp5";
            // The difference is divided by the mean of bp and sp and scaled by 100; for example,
            // bp = 6 and sp = 2 give 4 / 4 * 100 = 100, and equal bp and sp give 0.
            FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";

            // Each later block repeats the same three formulas, with the window at twice the name
            // suffix: 20 here, up to 100 for the suffix 50.
            FormulaData bp10 = HHV(H, 20) - REF(LLV(L, 20), 20); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 20), 20) - LLV(L, 20); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 30) - REF(LLV(L, 30), 30); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 30), 30) - LLV(L, 30); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100; ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 40) - REF(LLV(L, 40), 40); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 40), 40) - LLV(L, 40); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100; ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 50) - REF(LLV(L, 50), 50); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 50), 50) - LLV(L, 50); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100; ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 60) - REF(LLV(L, 60), 60); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 60), 60) - LLV(L, 60); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100; ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 70) - REF(LLV(L, 70), 70); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 70), 70) - LLV(L, 70); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100; ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 80) - REF(LLV(L, 80), 80); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 80), 80) - LLV(L, 80); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100; ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 90) - REF(LLV(L, 90), 90); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 90), 90) - LLV(L, 90); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100; ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 100) - REF(LLV(L, 100), 100); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 100), 100) - LLV(L, 100); sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";

            // These three constants set the range and the number of bands drawn below.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 gives 10, so band1 through band11 step down from 100 to 0.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A score of exactly zero counts as 1, the same as a positive score.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

            // Ten flags times 10 keep Total between 0 and 100; for example, seven non-negative
            // scores give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event is the only series in the package returned below, so Total, TotalA and the
            // bands are intermediate here.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");

            // The package holds a single series and an empty string.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name is the same as the name of the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description
        {
            get
            {
                // The description is left empty.
                return "";
            }
        }
    }
}
