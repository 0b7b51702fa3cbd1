/*
 * Scores how many of ten lookback windows lean upward and signals when more than half of them do.
 * For each window of 10, 20, up to 100 bars, Run compares how far the recent high has risen above
 * an older low with how far the recent low has fallen below an older high. It turns the difference
 * into a percentage and maps that to a 1 or 0 flag. The ten flags are summed and scaled into
 * Total, a score from 0 to 100, and the crossing of Total above 50 is the one series returned.
 * Band levels and a smoothed Total are also built, each with display attributes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_XA50()
        {
        }

        /// <summary>
        /// Builds every series from high and low data in one pass. Each step uses only series made
        /// above it, so the statements must keep their top-down order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, ahead of every use of H and L in the formulas below.
            DataProvider = DP;
            // Buy pressure for a window of n bars (here n = 10): the highest high of the last n
            // bars minus the lowest low of the n bars that ended n bars ago, so it reaches back 2n
            // bars. Each name's suffix is half the window length, as in bp5 for 10 bars.
            var bp5 = HHV(H, 10D) - REF(LLV(L, 10D), 10D);
            bp5.Name = "bp5";
            // Sell pressure mirrors this: the older window's highest high minus the recent
            // window's lowest low.
            var sp5 = REF(HHV(H, 10D), 10D) - LLV(L, 10);
            sp5.Name = "sp5";
            // The difference of the two pressures divided by their mean, in percent. Example: bp5
            // = 8 and sp5 = 2 give 6 / 5 * 100 = 120, and equal pressures give 0.
            var ttf5 = (bp5 - sp5) / ((FormulaData)(0.5D) * (bp5 + sp5)) * 100D;
            ttf5.Name = "ttf5";
            // The same three steps repeat for windows of 20 through 100 bars, growing by 10 each
            // time.
            var bp10 = HHV(H, 20D) - REF(LLV(L, 20D), 20D);
            bp10.Name = "bp10";
            var sp10 = REF(HHV(H, 20D), 20D) - LLV(L, 20);
            sp10.Name = "sp10";
            var ttf10 = (bp10 - sp10) / ((FormulaData)(0.5D) * (bp10 + sp10)) * 100D;
            ttf10.Name = "ttf10";
            var bp15 = HHV(H, 30D) - REF(LLV(L, 30D), 30D);
            bp15.Name = "bp15";
            var sp15 = REF(HHV(H, 30D), 30D) - LLV(L, 30);
            sp15.Name = "sp15";
            var ttf15 = (bp15 - sp15) / ((FormulaData)(0.5D) * (bp15 + sp15)) * 100D;
            ttf15.Name = "ttf15";
            var bp20 = HHV(H, 40D) - REF(LLV(L, 40D), 40D);
            bp20.Name = "bp20";
            var sp20 = REF(HHV(H, 40D), 40D) - LLV(L, 40);
            sp20.Name = "sp20";
            var ttf20 = (bp20 - sp20) / ((FormulaData)(0.5D) * (bp20 + sp20)) * 100D;
            ttf20.Name = "ttf20";
            var bp25 = HHV(H, 50D) - REF(LLV(L, 50D), 50D);
            bp25.Name = "bp25";
            var sp25 = REF(HHV(H, 50D), 50D) - LLV(L, 50);
            sp25.Name = "sp25";
            var ttf25 = (bp25 - sp25) / ((FormulaData)(0.5D) * (bp25 + sp25)) * 100D;
            ttf25.Name = "ttf25";
            var bp30 = HHV(H, 60D) - REF(LLV(L, 60D), 60D);
            bp30.Name = "bp30";
            var sp30 = REF(HHV(H, 60D), 60D) - LLV(L, 60);
            sp30.Name = "sp30";
            var ttf30 = (bp30 - sp30) / ((FormulaData)(0.5D) * (bp30 + sp30)) * 100D;
            ttf30.Name = "ttf30";
            var bp35 = HHV(H, 70D) - REF(LLV(L, 70D), 70D);
            bp35.Name = "bp35";
            var sp35 = REF(HHV(H, 70D), 70D) - LLV(L, 70);
            sp35.Name = "sp35";
            var ttf35 = (bp35 - sp35) / ((FormulaData)(0.5D) * (bp35 + sp35)) * 100D;
            ttf35.Name = "ttf35";
            var bp40 = HHV(H, 80D) - REF(LLV(L, 80D), 80D);
            bp40.Name = "bp40";
            var sp40 = REF(HHV(H, 80D), 80D) - LLV(L, 80);
            sp40.Name = "sp40";
            var ttf40 = (bp40 - sp40) / ((FormulaData)(0.5D) * (bp40 + sp40)) * 100D;
            ttf40.Name = "ttf40";
            var bp45 = HHV(H, 90D) - REF(LLV(L, 90D), 90D);
            bp45.Name = "bp45";
            var sp45 = REF(HHV(H, 90D), 90D) - LLV(L, 90);
            sp45.Name = "sp45";
            var ttf45 = (bp45 - sp45) / ((FormulaData)(0.5D) * (bp45 + sp45)) * 100D;
            ttf45.Name = "ttf45";
            var bp50 = HHV(H, 100D) - REF(LLV(L, 100D), 100D);
            bp50.Name = "bp50";
            var sp50 = REF(HHV(H, 100D), 100D) - LLV(L, 100);
            sp50.Name = "sp50";
            var ttf50 = (bp50 - sp50) / ((FormulaData)(0.5D) * (bp50 + sp50)) * 100D;
            ttf50.Name = "ttf50";
            // Splits the range from 0 to 110 into eleven equal bands: BandWidth = 110 / 11 = 10.
            var width = (FormulaData)11;
            width.Name = "width";
            var lowest = (FormulaData)(0D);
            lowest.Name = "lowest";
            var highest = (FormulaData)(110D);
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one before, so band1 is 100 and band11 is 0,
            // matching the levels Total can take.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // The flag is 1 when the trigger factor is zero or above, so a tie between the two
            // pressures counts as up. When bp and sp are both positive, this is the same as
            // testing bp >= sp.
            var A5 = IF(ttf5 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";
            var A10 = IF(ttf10 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";
            var A15 = IF(ttf15 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";
            var A20 = IF(ttf20 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";
            var A25 = IF(ttf25 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";
            var A30 = IF(ttf30 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";
            var A35 = IF(ttf35 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";
            var A40 = IF(ttf40 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";
            var A45 = IF(ttf45 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";
            var A50 = IF(ttf50 >= (FormulaData)(0D), (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";
            // Summing the ten flags and multiplying by 10 gives a score from 0 to 100 in steps of
            // 10. For example, 7 windows at or above zero give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10D;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, drawn in red.
            var TotalA = MA(Total, 3D);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total crosses above 50. Because Total moves in steps of 10, a crossing
            // means it reaches 60 or more, for example moving from 40 to 60.
            var Event = CROSSABOVE(Total, (FormulaData)50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");
            // Only Event is packaged for output, with an empty string as the second argument.
            return new FormulaPackage(new  FormulaData[] { Event }, "");

        }

        /// <summary>
        /// The display name matches the name of the returned Event series.
        /// </summary>
        public override string LongName { get {return "Event";} }
        public override string Description { get { 
            return "";} }
    }
}
