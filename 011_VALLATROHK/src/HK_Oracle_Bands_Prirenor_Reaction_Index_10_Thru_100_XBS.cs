/*
 * Turns price and volume bars into a single event series. Ten flags each compare one lookback,
 * from 10 to 100 bars in steps of 10, and each flag becomes 1 when its signed range, volume and
 * close-change product is at or above zero. The flags are summed and scaled into a 0–100 score. A
 * 3-bar moving average then smooths that score. The event fires where the score drops below its
 * own average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_10_Thru_100_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_10_Thru_100_XBS()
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


            // With highest 110, lowest 0 and width 11, BandWidth is 110 / 11 = 10, so band1 is 100
            // and each later band is 10 lower, ending with band11 at 0.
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


            // Each ratio compares a bar with its own EMA over n bars. When both ratios are
            // positive, the sign of the product comes only from C - REF(C, n). The flag is then 1
            // if the close is at or above the close n bars back, and 0 otherwise.
            var A5 = IF((H - L) / EMA(H - L, 10) / (V / EMA(V, 10)) * (C - REF(C, 10)) >= 0, 1, 0);
            A5.Name = nameof(A5);

            var A10 = IF((H - L) / EMA(H - L, 20) / (V / EMA(V, 20)) * (C - REF(C, 20)) >= 0, 1, 0);
            A10.Name = nameof(A10);

            var A15 = IF((H - L) / EMA(H - L, 30) / (V / EMA(V, 30)) * (C - REF(C, 30)) >= 0, 1, 0);
            A15.Name = nameof(A15);

            var A20 = IF((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0, 1, 0);
            A20.Name = nameof(A20);

            var A25 = IF((H - L) / EMA(H - L, 50) / (V / EMA(V, 50)) * (C - REF(C, 50)) >= 0, 1, 0);
            A25.Name = nameof(A25);

            var A30 = IF((H - L) / EMA(H - L, 60) / (V / EMA(V, 60)) * (C - REF(C, 60)) >= 0, 1, 0);
            A30.Name = nameof(A30);

            var A35 = IF((H - L) / EMA(H - L, 70) / (V / EMA(V, 70)) * (C - REF(C, 70)) >= 0, 1, 0);
            A35.Name = nameof(A35);

            var A40 = IF((H - L) / EMA(H - L, 80) / (V / EMA(V, 80)) * (C - REF(C, 80)) >= 0, 1, 0);
            A40.Name = nameof(A40);

            var A45 = IF((H - L) / EMA(H - L, 90) / (V / EMA(V, 90)) * (C - REF(C, 90)) >= 0, 1, 0);
            A45.Name = nameof(A45);

            // At 100 bars this is the longest lookback, so it sets how much history every flag
            // needs before all ten compare against real past closes.
            var A50 = IF((H - L) / EMA(H - L, 100) / (V / EMA(V, 100)) * (C - REF(C, 100)) >= 0, 1, 0);
            A50.Name = nameof(A50);




            //Total: = 10 * (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50);
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Each flag is 0 or 1, so Total runs from 0 to 100 in steps of 10; seven flags set
            // gives 70.
            Total.Name = nameof(Total);
            Total.SetAttrs("Width2,ColorBlack");

            // This is a 3-bar average of the score: Total values of 70, 80 and 90 give a TotalA of
            // 80.
            var TotalA = MA(Total, 3);
            TotalA.Name = nameof(TotalA);
            TotalA.SetAttrs("Width2,ColorRed");


            /*
             * 
             * Event:CROSS(TotalA, Total);
             */


            var Event = CROSSBELOW(Total, TotalA);
            // Marks bars where Total falls below TotalA. For example, after Total holds at 80, a
            // drop to 60 puts it under an average of about 73.3.
            Event.Name = nameof(Event);
            Event.SetAttrs("width2,ColorRed");




            // Event is the only series placed in the package handed back to the caller.
            return new FormulaPackage(new FormulaData[]
            {
                Event
            }, "");
        }

        /// <summary>
        /// The three classes in this document share this display name, so they differ only by class
        /// name.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";


    }
}
