/*
 * Builds the same ten-lookback breakout score as the fixed-level variant, but signals when the
 * score drops below its own 3-bar average. Run checks the close against the low plus two ATR(10)
 * and the high minus two ATR(10) over 11, 22, … 110 bars. Each pair becomes a flag that is 1 while
 * the upside breakout is the more recent one. The ten flags are summed and scaled into Total, from
 * 0 to 100. Only Event, the crossing of Total under MA(Total, 3), is returned; the bands and other
 * series are built and named but left out of the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_11_XBS : FormulaBase {
        public HK_Oracle_Bands_Close_Breakout_11_XBS()
            : base() {
        }


        public override FormulaPackage Run(DataProvider.IDataProvider DP) {
            // Setting the provider first ties C, L, H and the indicator calls that follow to the
            // data supplied by the caller.
            this.DataProvider = DP;


            // if close is 2 **ATR(10) higher than lowest(11) this turns red
            FormulaData A5 = C > LLV(L, 11) + 2 * ATR(10);
            // A5 is true on any bar closing more than two ATR(10) above the lowest low of the last
            // 11 bars. B5 tests for a close more than two ATR(10) under the 11-bar high. A range
            // wider than four ATR lets both hold at once.
            A5.Name = "A5";
            // if close is 2 **ATR(10) lower than highest(11) this turns blue
            FormulaData B5 = C < HHV(H, 11) - 2 * ATR(10);
            B5.Name = "B5";
            // if the bars since long signal is higher than the bars since short signal this becomes 1
            // it in plots a ribbon that indicated trend direction of lookback

            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            // AB5 compares bar counts: it is 1 only when A5 fired more recently than B5. For
            // example, A5 one bar ago and B5 four bars ago gives 1 < 4 and a 1. Equal counts, such
            // as both firing now, give 0.
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            // Same repeated within other lookback lengths
            FormulaData A10 = C > LLV(L, 22) + 2 * ATR(10);
            // The lookback grows by 11 bars per block, from 22 here up to 110. The ATR length and
            // the factor of 2 stay the same in every block.
            A10.Name = "A10";
            FormulaData B10 = C < HHV(H, 22) - 2 * ATR(10);
            B10.Name = "B10";

            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");


            FormulaData A15 = C > LLV(L, 33) + 2 * ATR(10);
            A15.Name = "A15";
            FormulaData B15 = C < HHV(H, 33) - 2 * ATR(10);
            B15.Name = "B15";

            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");



            FormulaData A20 = C > LLV(L, 44) + 2 * ATR(10);
            A20.Name = "A20";
            FormulaData B20 = C < HHV(H, 44) - 2 * ATR(10);
            B20.Name = "B20";

            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");


            FormulaData A25 = C > LLV(L, 55) + 2 * ATR(10);
            A25.Name = "A25";
            FormulaData B25 = C < HHV(H, 55) - 2 * ATR(10);
            B25.Name = "B25";

            FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");


            FormulaData A30 = C > LLV(L, 66) + 2 * ATR(10);
            A30.Name = "A30";
            FormulaData B30 = C < HHV(H, 66) - 2 * ATR(10);
            B30.Name = "B30";

            FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");




            FormulaData A35 = C > LLV(L, 77) + 2 * ATR(10);
            A35.Name = "A35";
            FormulaData B35 = C < HHV(H, 77) - 2 * ATR(10);
            B35.Name = "B35";

            FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");



            FormulaData A40 = C > LLV(L, 88) + 2 * ATR(10);
            A40.Name = "A40";
            FormulaData B40 = C < HHV(H, 88) - 2 * ATR(10);
            B40.Name = "B40";

            FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");



            FormulaData A45 = C > LLV(L, 99) + 2 * ATR(10);
            A45.Name = "A45";
            FormulaData B45 = C < HHV(H, 99) - 2 * ATR(10);
            B45.Name = "B45";

            FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");


            FormulaData A50 = C > LLV(L, 110) + 2 * ATR(10);
            A50.Name = "A50";
            FormulaData B50 = C < HHV(H, 110) - 2 * ATR(10);
            B50.Name = "B50";

            // This is the tenth and last flag, so at most ten units of 10 can feed Total.
            FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");






            // this is just a little justification to draw the Bands the format
            // puts the highest up top
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // The constants give BandWidth = (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width;

            BandWidth.Name = "BandWidth";



            // band1 is 110 - 10 = 100, and each later band subtracts another 10.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");


            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");


            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");


            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");



            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // band11 ends at 0, giving lines at 100, 90 … 0 that line up with the possible Total
            // values.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");




            // Total would stack the SELL ribbons above each other as the current price
            // approaches the highest close of the lookback period

            FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            // The sum of ten 0/1 flags times 10 gives 0 to 100 in steps of 10. For example, three
            // flags set makes 30.
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            // I added a simple moving average to tell when the Seller Momentum was slowing down
            FormulaData TotalA = MA(Total, 3);
            // TotalA is the mean of the current and two previous Total values and trails Total by
            // design, which is what the crossing below compares against.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Crossing Below the Moving Average is the Event
            FormulaData Event = CROSSBELOW(Total, TotalA);
            // The crossing is against a moving line rather than a fixed level. For example, with
            // Total at 60, 70, 80, 50, the average on the last bar is (70+80+50)/3 ≈ 66.7. Total
            // fell from above its average (80 vs 70) to below it (50 vs 66.7), so Event fires
            // there.
            Event.Name = "Event";

            Event.SetAttrs("width2,colorRed");



            // Event is the only series handed back, with an empty string as the second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }


        /// <summary>
        /// Display name is "Event"; the description is empty.
        /// </summary>
        public override string LongName {
            get { return "Event"; }
        }
        public override string Description {
            get { return ""; }
        }
    }
}
