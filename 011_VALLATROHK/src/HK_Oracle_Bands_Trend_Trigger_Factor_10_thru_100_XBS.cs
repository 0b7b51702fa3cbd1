/*
 * Builds a trend-vote indicator from a data provider's highs and lows and returns one series that
 * marks when that vote turns down. For ten window lengths from 10 to 100 bars, it compares the
 * recent high/low range with the range one window earlier to get a signed strength value. Each
 * window casts a vote of 1 when that value is zero or above. The votes are scaled into a 0–100
 * total, smoothed, and the returned event fires when the total crosses below its smoothed line.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_XBS() { }

        /// <summary>
        /// Every series below is derived from the provider passed in here, and only the Event
        /// series is returned to the caller.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must be assigned before any use of H or L, because those series are read from
            // the current data provider.
            DataProvider = DP;

            // Buying pressure over a 10-bar window: the highest high of the last 10 bars minus the
            // lowest low of the 10 bars that ended 10 bars ago.
            FormulaData bp5 = (HHV(H, 10.0) - REF(LLV(L, 10.0), 10.0));
            bp5.Name = "bp5";
            // Selling pressure mirrors bp5: the highest high of the window that ended 10 bars ago
            // minus the lowest low of the last 10 bars.
            FormulaData sp5 = (REF(HHV(H, 10.0), 10.0) - LLV(L, 10.0));
            sp5.Name = "sp5";
            // Difference over the mean of the two pressures, as a percentage; e.g. bp5 = 6, sp5 =
            // 2 gives 4 / (0.5 * 8) * 100 = 100, while equal pressures give 0.
            FormulaData ttf5 = ((bp5 - sp5) / (new FormulaData(0.5) * (bp5 + sp5)) * new FormulaData(100.0));
            ttf5.Name = "ttf5";

            // The same three steps repeat for each window, with the name suffix equal to half the
            // bar count (here 20 bars).
            FormulaData bp10 = (HHV(H, 20.0) - REF(LLV(L, 20.0), 20.0));
            bp10.Name = "bp10";
            FormulaData sp10 = (REF(HHV(H, 20.0), 20.0) - LLV(L, 20.0));
            sp10.Name = "sp10";
            FormulaData ttf10 = ((bp10 - sp10) / (new FormulaData(0.5) * (bp10 + sp10)) * new FormulaData(100.0));
            ttf10.Name = "ttf10";

            FormulaData bp15 = (HHV(H, 30.0) - REF(LLV(L, 30.0), 30.0));
            bp15.Name = "bp15";
            FormulaData sp15 = (REF(HHV(H, 30.0), 30.0) - LLV(L, 30.0));
            sp15.Name = "sp15";
            FormulaData ttf15 = ((bp15 - sp15) / (new FormulaData(0.5) * (bp15 + sp15)) * new FormulaData(100.0));
            ttf15.Name = "ttf15";

            FormulaData bp20 = (HHV(H, 40.0) - REF(LLV(L, 40.0), 40.0));
            bp20.Name = "bp20";
            FormulaData sp20 = (REF(HHV(H, 40.0), 40.0) - LLV(L, 40.0));
            sp20.Name = "sp20";
            FormulaData ttf20 = ((bp20 - sp20) / (new FormulaData(0.5) * (bp20 + sp20)) * new FormulaData(100.0));
            ttf20.Name = "ttf20";

            FormulaData bp25 = (HHV(H, 50.0) - REF(LLV(L, 50.0), 50.0));
            bp25.Name = "bp25";
            FormulaData sp25 = (REF(HHV(H, 50.0), 50.0) - LLV(L, 50.0));
            sp25.Name = "sp25";
            FormulaData ttf25 = ((bp25 - sp25) / (new FormulaData(0.5) * (bp25 + sp25)) * new FormulaData(100.0));
            ttf25.Name = "ttf25";

            FormulaData bp30 = (HHV(H, 60.0) - REF(LLV(L, 60.0), 60.0));
            bp30.Name = "bp30";
            FormulaData sp30 = (REF(HHV(H, 60.0), 60.0) - LLV(L, 60.0));
            sp30.Name = "sp30";
            FormulaData ttf30 = ((bp30 - sp30) / (new FormulaData(0.5) * (bp30 + sp30)) * new FormulaData(100.0));
            ttf30.Name = "ttf30";

            FormulaData bp35 = (HHV(H, 70.0) - REF(LLV(L, 70.0), 70.0));
            bp35.Name = "bp35";
            FormulaData sp35 = (REF(HHV(H, 70.0), 70.0) - LLV(L, 70.0));
            sp35.Name = "sp35";
            FormulaData ttf35 = ((bp35 - sp35) / (new FormulaData(0.5) * (bp35 + sp35)) * new FormulaData(100.0));
            ttf35.Name = "ttf35";

            FormulaData bp40 = (HHV(H, 80.0) - REF(LLV(L, 80.0), 80.0));
            bp40.Name = "bp40";
            FormulaData sp40 = (REF(HHV(H, 80.0), 80.0) - LLV(L, 80.0));
            sp40.Name = "sp40";
            FormulaData ttf40 = ((bp40 - sp40) / (new FormulaData(0.5) * (bp40 + sp40)) * new FormulaData(100.0));
            ttf40.Name = "ttf40";

            FormulaData bp45 = (HHV(H, 90.0) - REF(LLV(L, 90.0), 90.0));
            bp45.Name = "bp45";
            FormulaData sp45 = (REF(HHV(H, 90.0), 90.0) - LLV(L, 90.0));
            sp45.Name = "sp45";
            FormulaData ttf45 = ((bp45 - sp45) / (new FormulaData(0.5) * (bp45 + sp45)) * new FormulaData(100.0));
            ttf45.Name = "ttf45";

            // The longest window, 100 bars, together with its 100-bar REF offset, reaches back
            // over 200 bars of history.
            FormulaData bp50 = (HHV(H, 100.0) - REF(LLV(L, 100.0), 100.0));
            bp50.Name = "bp50";
            FormulaData sp50 = (REF(HHV(H, 100.0), 100.0) - LLV(L, 100.0));
            sp50.Name = "sp50";
            FormulaData ttf50 = ((bp50 - sp50) / (new FormulaData(0.5) * (bp50 + sp50)) * new FormulaData(100.0));
            ttf50.Name = "ttf50";

            // These constants give BandWidth = (110 - 0) / 11 = 10.
            FormulaData width = (new FormulaData(11.0));
            width.Name = "width";
            FormulaData lowest = new FormulaData(0.0);
            lowest.Name = "lowest";
            FormulaData highest = new FormulaData(110.0);
            highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // Each band is one BandWidth below the previous one, so band1 is 100 and band11 is 110
            // - 11 * 10 = 0, giving fixed levels at every multiple of 10.
            FormulaData band1 = ((highest - BandWidth));
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Each window votes 1 when its strength value is zero or positive and 0 when it is
            // negative, so a tie between the pressures counts as upward.
            FormulaData A5 = IF((ttf5 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A5.Name = "A5";
            FormulaData A10 = IF((ttf10 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A10.Name = "A10";
            FormulaData A15 = IF((ttf15 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A15.Name = "A15";
            FormulaData A20 = IF((ttf20 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A20.Name = "A20";
            FormulaData A25 = IF((ttf25 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A25.Name = "A25";
            FormulaData A30 = IF((ttf30 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A30.Name = "A30";
            FormulaData A35 = IF((ttf35 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A35.Name = "A35";
            FormulaData A40 = IF((ttf40 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A40.Name = "A40";
            FormulaData A45 = IF((ttf45 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A45.Name = "A45";
            FormulaData A50 = IF((ttf50 >= new FormulaData(0.0)), new FormulaData(1.0), new FormulaData(0.0));
            A50.Name = "A50";

            // Ten 0/1 votes times 10 keep Total in steps of 10 from 0 to 100; for example, seven
            // windows at or above zero give 70.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * new FormulaData(10.0));
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total; readings of 80, 70 and 60 average to 70.
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // This marks the bars where Total drops from above its 3-bar average to below it,
            // which happens when fewer windows vote upward than before.
            FormulaData Event = (CROSSBELOW(Total, TotalA));
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");


            // Only Event goes into the returned package, which has an empty string as its second
            // argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");



        }



        /// <summary>
        /// The long name is the same as the one output series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
