/*
 * Turns price and volume bars into a single event series. Ten flags each compare one lookback,
 * from 11 to 110 bars in steps of 11, and each flag becomes 1 when its range, volume and
 * close-change product is at or above zero. The flags are summed and scaled into a 0–100 score. A
 * 3-bar moving average then smooths that score. The event fires where the score rises above its
 * own average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_11_Thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_11_Thru_110_LANDANIX()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so every series below reads from the provider
            // passed to this call.
            this.DataProvider = DP;

            FormulaData width = 11;
            width.Name = nameof(width);

            FormulaData lowest = 0;
            lowest.Name = nameof(lowest);

            FormulaData highest = 110;
            highest.Name = nameof(highest);


            // (110 - 0) / 11 gives a BandWidth of 10, so the bands step down from band1 at 100 to
            // band11 at 0.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = nameof(BandWidth);


            //band1=110-BandWidth;
            var band1 = highest - BandWidth;
            band1.Name = nameof(band1);
            band1.SetAttrs("Width2,ColorBlack");


            //band2=band1-BandWidth;
            var band2 = band1 - BandWidth;
            band2.Name = nameof(band2);
            band2.SetAttrs("Width2,ColorBlack");

            //band3=band2-BandWidth;
            var band3 = band2 - BandWidth;
            band3.Name = nameof(band3);
            band3.SetAttrs("Width2,ColorBlack");

            //band4=band3-BandWidth;
            var band4 = band3 - BandWidth;
            band4.Name = nameof(band4);
            band4.SetAttrs("Width2,ColorBlack");

            // band5=band4-BandWidth;
            var band5 = band4 - BandWidth;
            band5.Name = nameof(band5);
            band5.SetAttrs("Width2,ColorBlack");

            //band6=band5-BandWidth;
            var band6 = band5 - BandWidth;
            band6.Name = nameof(band6);
            band6.SetAttrs("Width2,ColorBlack");

            //band7=band6-BandWidth;
            var band7 = band6 - BandWidth;
            band7.Name = nameof(band7);
            band7.SetAttrs("Width2,ColorBlack");

            //band8=band7-BandWidth;
            var band8 = band7 - BandWidth;
            band8.Name = nameof(band8);
            band8.SetAttrs("Width2,ColorBlack");

            //band9=band8-BandWidth;
            var band9 = band8 - BandWidth;
            band9.Name = nameof(band9);
            band9.SetAttrs("Width2,ColorBlack");

            //band10=band9-BandWidth;
            var band10 = band9 - BandWidth;
            band10.Name = nameof(band10);
            band10.SetAttrs("Width2,ColorBlack");

            //band11=band10-BandWidth;
            var band11 = band10 - BandWidth;
            band11.Name = nameof(band11);
            band11.SetAttrs("Width2,ColorBlack");


            // Lookbacks here are multiples of 11, not of 10, while the names A5 to A50 still step
            // by 5. When both ratios are positive, the flag is 1 exactly when the close is at or
            // above the close 11 bars back.
            var A5 = IF((H - L) / EMA(H - L, 11) / (V / EMA(V, 11)) * (C - REF(C, 11)) >= 0, 1, 0);
            A5.Name = nameof(A5);

            var A10 = IF((H - L) / EMA(H - L, 22) / (V / EMA(V, 22)) * (C - REF(C, 22)) >= 0, 1, 0);
            A10.Name = nameof(A10);

            var A15 = IF((H - L) / EMA(H - L, 33) / (V / EMA(V, 33)) * (C - REF(C, 33)) >= 0, 1, 0);
            A15.Name = nameof(A15);

            var A20 = IF((H - L) / EMA(H - L, 44) / (V / EMA(V, 44)) * (C - REF(C, 44)) >= 0, 1, 0);
            A20.Name = nameof(A20);

            var A25 = IF((H - L) / EMA(H - L, 55) / (V / EMA(V, 55)) * (C - REF(C, 55)) >= 0, 1, 0);
            A25.Name = nameof(A25);

            var A30 = IF((H - L) / EMA(H - L, 66) / (V / EMA(V, 66)) * (C - REF(C, 66)) >= 0, 1, 0);
            A30.Name = nameof(A30);

            var A35 = IF((H - L) / EMA(H - L, 77) / (V / EMA(V, 77)) * (C - REF(C, 77)) >= 0, 1, 0);
            A35.Name = nameof(A35);

            var A40 = IF((H - L) / EMA(H - L, 88) / (V / EMA(V, 88)) * (C - REF(C, 88)) >= 0, 1, 0);
            A40.Name = nameof(A40);

            var A45 = IF((H - L) / EMA(H - L, 99) / (V / EMA(V, 99)) * (C - REF(C, 99)) >= 0, 1, 0);
            A45.Name = nameof(A45);

            // At 110 bars this is the longest lookback, so it sets how much history the score
            // needs before all ten flags compare against real past closes.
            var A50 = IF((H - L) / EMA(H - L, 110) / (V / EMA(V, 110)) * (C - REF(C, 110)) >= 0, 1, 0);
            A50.Name = nameof(A50);




            //Total: = 10 * (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50);
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // The sum of ten 0/1 flags times 10 keeps Total between 0 and 100 in steps of 10; four
            // flags set gives 40.
            Total.Name = nameof(Total);
            Total.SetAttrs("Width2,ColorBlack");

            // This is a 3-bar average of the score: Total values of 40, 50 and 90 give a TotalA of
            // 60.
            var TotalA = MA(Total, 3);
            TotalA.Name = nameof(TotalA);
            TotalA.SetAttrs("Width2,ColorRed");


            // Marks bars where Total rises above TotalA. For example, after Total holds at 40, a
            // jump to 70 lifts it over an average of 50.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = nameof(Event);
            Event.SetAttrs("width2,colorGreen");




            // Event is the only series placed in the package handed back to the caller.
            return new FormulaPackage(new FormulaData[]
            {
                Event
            }, "");
        }

        /// <summary>
        /// Same display name as the other two classes here, so a chart label alone does not tell
        /// them apart.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
        
    }
}
