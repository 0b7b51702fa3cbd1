// Name: HK_Oracle_Bands_Trend_Trigger_Factor_8_Thru_80_XBS
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Computes ten trend trigger factor readings over windows of 8 to 80 bars in steps of 8. It
    /// counts how many readings are zero or above and returns an Event series that marks where that
    /// count falls under its own three-bar average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_8_Thru_80_XBS()
            : base()
        {

        }

        /// <summary>
        /// Every series is built from the provider's H and L, so DataProvider has to be assigned
        /// before the first HHV, LLV or REF call. The longest window sets the latest 80 bars
        /// against the 80 bars before them, so about 160 bars of history feed the last reading.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //Set DataProvider
            this.DataProvider = DP;

            // bp sets the highest high of the latest 8 bars against the lowest low of the 8 bars
            // before them. sp sets the earlier window's highest high against the latest lowest
            // low. Each later triple repeats this with n = 16, 24, and so on up to 80.
            FormulaData bp5 = HHV(H, 8) - REF(LLV(L, 8d), 8d); bp5.Name = "bp5";
            FormulaData sp5 = REF(HHV(H, 8), 8d) - LLV(L, 8d); sp5.Name = "sp5";
            // bp + sp equals the sum of the two windows' high-low ranges, so it is never negative
            // and ttf takes the sign of bp - sp. For example, bp = 6 and sp = 2 give (6 - 2) /
            // (0.5 * 8) * 100 = 100.
            FormulaData ttf5 = (bp5 - sp5) / (0.5d * (bp5 + sp5)) * 100d; ttf5.Name = "ttf5";
            FormulaData bp10 = HHV(H, 16) - REF(LLV(L, 16d), 16d); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 16), 16d) - LLV(L, 16d); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (0.5d * (bp10 + sp10)) * 100d; ttf10.Name = "ttf10";
            FormulaData bp15 = HHV(H, 24) - REF(LLV(L, 24d), 24d); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 24), 24d) - LLV(L, 24d); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (0.5d * (bp15 + sp15)) * 100d; ttf15.Name = "ttf15";
            FormulaData bp20 = HHV(H, 32) - REF(LLV(L, 32d), 32d); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 32), 32d) - LLV(L, 32d); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (0.5d * (bp20 + sp20)) * 100d; ttf20.Name = "ttf20";
            FormulaData bp25 = HHV(H, 40) - REF(LLV(L, 40d), 40d); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 40), 40d) - LLV(L, 40d); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (0.5d * (bp25 + sp25)) * 100d; ttf25.Name = "ttf25";
            FormulaData bp30 = HHV(H, 48) - REF(LLV(L, 48d), 48d); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 48), 48d) - LLV(L, 48d); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (0.5d * (bp30 + sp30)) * 100d; ttf30.Name = "ttf30";
            FormulaData bp35 = HHV(H, 56) - REF(LLV(L, 56d), 56d); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 56), 56d) - LLV(L, 56d); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (0.5d * (bp35 + sp35)) * 100d; ttf35.Name = "ttf35";
            FormulaData bp40 = HHV(H, 64) - REF(LLV(L, 64d), 64d); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 64), 64d) - LLV(L, 64d); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (0.5d * (bp40 + sp40)) * 100d; ttf40.Name = "ttf40";
            FormulaData bp45 = HHV(H, 72) - REF(LLV(L, 72d), 72d); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 72), 72d) - LLV(L, 72d); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (0.5d * (bp45 + sp45)) * 100d; ttf45.Name = "ttf45";
            FormulaData bp50 = HHV(H, 80) - REF(LLV(L, 80d), 80d); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 80), 80d) - LLV(L, 80d); sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / (0.5d * (bp50 + sp50)) * 100d; ttf50.Name = "ttf50";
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
            // Ten 0-or-1 flags times 10 keep Total between 0 and 100 in steps of 10. For example,
            // seven non-negative windows give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the average of the last three Total values. For example, 80, 70 and 60
            // give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event is the only series placed in the returned package.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("ColorRed");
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
