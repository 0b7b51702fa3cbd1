// Name: HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XA50
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Computes the same ten-window trend trigger count over windows of 9 to 90 bars in steps of 9.
    /// It also builds eleven evenly spaced constant levels and returns an Event series that marks
    /// where the count rises above 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XA50()
            : base()
        {

        }

        /// <summary>
        /// DataProvider has to be assigned before any HH, L, HHV, LLV or REF use, because every
        /// series below reads from it. The 90-bar window sets the latest 90 bars against the 90
        /// before them, so about 180 bars feed the longest reading.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //Set DataProvider
            this.DataProvider = DP;

            // The construction follows the 8-bar variant, with n = 9, 18, 27 and so on up to 90.
            // bp pairs the latest n-bar highest high with the lowest low of the previous n bars,
            // and sp pairs the previous window's highest high with the latest lowest low.
            FormulaData bp5 = HHV(H, 9) - REF(LLV(L, 9d), 9d); bp5.Name = "bp5";
            FormulaData sp5 = REF(HHV(H, 9), 9d) - LLV(L, 9d); sp5.Name = "sp5";
            // The denominator is half the sum of both windows' high-low ranges and is never
            // negative, so the sign of ttf follows bp - sp. For example, bp = 3 and sp = 9 give -6
            // / 6 * 100 = -100.
            FormulaData ttf5 = (bp5 - sp5) / (0.5d * (bp5 + sp5)) * 100d; ttf5.Name = "ttf5";
            FormulaData bp10 = HHV(H, 18) - REF(LLV(L, 18d), 18d); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 18), 18d) - LLV(L, 18d); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (0.5d * (bp10 + sp10)) * 100d; ttf10.Name = "ttf10";
            FormulaData bp15 = HHV(H, 27) - REF(LLV(L, 27d), 27d); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 27), 27d) - LLV(L, 27d); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (0.5d * (bp15 + sp15)) * 100d; ttf15.Name = "ttf15";
            FormulaData bp20 = HHV(H, 36) - REF(LLV(L, 36d), 36d); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 36), 36d) - LLV(L, 36d); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (0.5d * (bp20 + sp20)) * 100d; ttf20.Name = "ttf20";
            FormulaData bp25 = HHV(H, 45) - REF(LLV(L, 45d), 45d); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 45), 45d) - LLV(L, 45d); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (0.5d * (bp25 + sp25)) * 100d; ttf25.Name = "ttf25";
            FormulaData bp30 = HHV(H, 54) - REF(LLV(L, 54d), 54d); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 54), 54d) - LLV(L, 54d); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (0.5d * (bp30 + sp30)) * 100d; ttf30.Name = "ttf30";
            FormulaData bp35 = HHV(H, 63) - REF(LLV(L, 63d), 63d); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 63), 63d) - LLV(L, 63d); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (0.5d * (bp35 + sp35)) * 100d; ttf35.Name = "ttf35";
            FormulaData bp40 = HHV(H, 72) - REF(LLV(L, 72d), 72d); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 72), 72d) - LLV(L, 72d); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (0.5d * (bp40 + sp40)) * 100d; ttf40.Name = "ttf40";
            FormulaData bp45 = HHV(H, 81) - REF(LLV(L, 81d), 81d); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 81), 81d) - LLV(L, 81d); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (0.5d * (bp45 + sp45)) * 100d; ttf45.Name = "ttf45";
            FormulaData bp50 = HHV(H, 90) - REF(LLV(L, 90d), 90d); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 90), 90d) - LLV(L, 90d); sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / (0.5d * (bp50 + sp50)) * 100d; ttf50.Name = "ttf50";
            // width, lowest and highest are constant series. (110 - 0) / 11 gives a BandWidth of
            // 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one before it. band1 through band11 therefore
            // land at 100, 90, and so on down to 0, which are the eleven values Total can take.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when its ttf is zero or above and 0 otherwise. The threshold 0 and
            // the threshold 0d are the same value.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0d, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(ttf25 >= 0d, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0d, 1, 0); A50.Name = "A50";
            // The ten flags times 10 put Total on 0 to 100 in steps of 10. For example, four
            // non-negative windows give 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the average of the last three Total values.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event compares Total with the constant 50 rather than with TotalA. Because Total
            // moves in steps of 10, crossing above 50 means at least six of the ten flags are set,
            // as in a move from 50 to 60.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");
            // Only Event goes into the package. The bands, Total and TotalA are computed and
            // styled but not returned.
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
