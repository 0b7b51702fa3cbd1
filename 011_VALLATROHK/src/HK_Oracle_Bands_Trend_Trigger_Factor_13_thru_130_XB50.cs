/*
 * Scores trend agreement across ten lookback lengths, 13 to 130 bars in steps of 13, and flags
 * when that agreement weakens. For each length n it compares recent price extremes with those of
 * the n bars before, turns the result into a percentage, and marks the length as bullish when that
 * percentage is non-negative. The ten marks are summed and scaled to a 0–100 score. Only the
 * series for the score crossing below 50 is returned to the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_XB50 : FormulaBase
    {

        public HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_XB50() : base() { }

        /// <summary>
        /// Builds every intermediate series from the high and low series and returns a package
        /// holding just the crossing event, with an empty second argument.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is assigned before any series is read, so the H and L used below come
            // from this call's data.
            DataProvider = DP;
            // Buying pressure for n = 13 is the highest high of the latest 13 bars minus the
            // lowest low of the 13 bars before those. Each bar therefore looks back 26 bars.
            FormulaData bp5 = HHV(H, 13) - REF(LLV(L, 13), 13);
            bp5.Name = "bp5";

            // Selling pressure mirrors buying pressure: the highest high of the earlier 13-bar
            // window minus the lowest low of the latest one.
            FormulaData sp5 = REF(HHV(H, 13), 13) - LLV(L, 13);
            sp5.Name = "sp5";

            // The pressure difference is expressed as a percentage of the mean of the two
            // pressures. For example, bp = 6 and sp = 2 give (6 − 2) / (0.5 × 8) × 100 = 100,
            // while bp = 3 and sp = 5 give −2 / 4 × 100 = −50. When bp + sp is zero, the
            // denominator is zero.
            FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100.0D;
            ttf5.Name = "ttf5";

            // The same three steps repeat for n = 26, 39 and so on up to 130. The 130-bar block
            // needs 260 bars of history, which is more than any other block.
            FormulaData bp10 = HHV(H, 26) - REF(LLV(L, 26), 26);
            bp10.Name = "bp10";

            FormulaData sp10 = REF(HHV(H, 26), 26) - LLV(L, 26);
            sp10.Name = "sp10";

            FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100.0D;
            ttf10.Name = "ttf10";



            FormulaData bp15 = HHV(H, 39) - REF(LLV(L, 39), 39);
            bp15.Name = "bp15";

            FormulaData sp15 = REF(HHV(H, 39), 39) - LLV(L, 39);
            sp15.Name = "sp15";

            FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100.0D;
            ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 52) - REF(LLV(L, 52), 52);
            bp20.Name = "bp20";

            FormulaData sp20 = REF(HHV(H, 52), 52) - LLV(L, 52);
            sp20.Name = "sp20";

            FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100.0D;
            ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 65) - REF(LLV(L, 65), 65);
            bp25.Name = "bp25";

            FormulaData sp25 = REF(HHV(H, 65), 65) - LLV(L, 65);
            sp25.Name = "sp25";

            FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100.0D;
            ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 78) - REF(LLV(L, 78), 78);
            bp30.Name = "bp30";

            FormulaData sp30 = REF(HHV(H, 78), 78) - LLV(L, 78);
            sp30.Name = "sp30";

            FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100.0D;
            ttf30.Name = "ttf30";




            FormulaData bp35 = HHV(H, 91) - REF(LLV(L, 91), 91);
            bp35.Name = "bp35";

            FormulaData sp35 = REF(HHV(H, 91), 91) - LLV(L, 91);
            sp35.Name = "sp35";

            FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100.0D;
            ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 104) - REF(LLV(L, 104), 104);
            bp40.Name = "bp40";

            FormulaData sp40 = REF(HHV(H, 104), 104) - LLV(L, 104);
            sp40.Name = "sp40";

            FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100.0D;
            ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 117) - REF(LLV(L, 117), 117);
            bp45.Name = "bp45";

            FormulaData sp45 = REF(HHV(H, 117), 117) - LLV(L, 117);
            sp45.Name = "sp45";

            FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100.0D;
            ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 130) - REF(LLV(L, 130), 130);
            bp50.Name = "bp50";

            FormulaData sp50 = REF(HHV(H, 130), 130) - LLV(L, 130);
            sp50.Name = "sp50";

            FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100.0D;
            ttf50.Name = "ttf50";


            FormulaData width = 11.0D;
            width.Name = "width";
            FormulaData lowest = 0.0D;
            lowest.Name = "lowest";
            FormulaData highest = 110D;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs(@"Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs(@"Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs(@"Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs(@"Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs(@"Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs(@"Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs(@"Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs(@"Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs(@"Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs(@"Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs(@"Width2,ColorBlack");

            // Each length contributes 1 when its percentage is zero or above and 0 otherwise. An
            // exactly balanced reading therefore counts as bullish.
            FormulaData A5 = IF(ttf5 >= 0.0D, 1.0D, 0.0D);
            A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0.0D, 1.0D, 0.0D);
            A10.Name = "A10";
            FormulaData A15 = IF(ttf15 >= 0.0D, 1.0D, 0.0D);
            A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0.0D, 1.0D, 0.0D);
            A20.Name = "A20";
            FormulaData A25 = IF(ttf25 >= 0.0D, 1.0D, 0.0D);
            A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0.0D, 1.0D, 0.0D);
            A30.Name = "A30";
            FormulaData A35 = IF(ttf35 >= 0.0D, 1.0D, 0.0D);
            A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0.0D, 1.0D, 0.0D);
            A40.Name = "A40";
            FormulaData A45 = IF(ttf45 >= 0.0D, 1.0D, 0.0D);
            A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0.0D, 1.0D, 0.0D);
            A50.Name = "A50";

            // Ten flags times 10 give a score from 0 to 100 in steps of 10. For example, six
            // non-negative lengths give 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0D;
            Total.Name = "Total";
            Total.SetAttrs(@"Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");

            // The event is taken where the score crosses below 50, meaning fewer than half of the
            // lengths remain non-negative. It is the only series placed in the returned package,
            // so it is all the host receives.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs(@"width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name is the same as the name given to the returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
