/*
 * Scores each bar by where its open and close sit inside its high-low range, smooths the score
 * with ten exponential averages of periods 11 to 110, and counts how many are at or above one
 * half. Ten times that count is Total, running 0 to 100 in steps of 10, which is compared with its
 * own three-bar average. The returned package holds a single series, Event, marking where Total
 * crosses above that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_11_Thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Morris_Daily_Pressure_11_Thru_110_LANDANIX()
        {
        }

    

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any price series such as H or L is referenced.
            DataProvider = DP;

            FormulaData Width = 11;
                Width.Name = "width";
            FormulaData lowest = 0;
                lowest.Name = "lowest";
            FormulaData highest = 110;
                highest.Name = "highest";

            // BandWidth works out to (110 - 0) / 11 = 10, so band1 is 100 and each band below is
            // 10 lower, down to band11 at 0.
            var BandWidth = ((highest - lowest) / Width);
                BandWidth.Name = "BandWidth";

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

            // AO1 is the distance from open to high and AO2 from low to close, while AO4 is twice
            // the range, so AO3 / AO4 falls between 0 and 1 for a bar whose open and close lie in
            // its range; H 10, L 0, O 2, C 8 gives (8 + 8) / 20 = 0.8.
            var AO1 = H - O;
            var AO2 = C - L;
            var AO3 = (AO1 + AO2);

            var AO4 = 2 * H - 2 * L;


            // A bar with H equal to L would make AO4 zero, so it scores 0.5 in place of the ratio;
            // a flag is 1 once its average reaches one half or more, the period growing by 11 with
            // each flag up to 110.
            var A5 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),11) * 100 >= 50,1,0);
                A5.Name = "A5";
            var A10 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),22) * 100 >= 50,1,0);
                A10.Name = "A10";
            var A15 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),33) * 100 >= 50,1,0);
                A15.Name = "A15";
            var A20 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),44) * 100 >= 50,1,0);
                A20.Name = "A20";
            var A25 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),55) * 100 >= 50,1,0);
                A25.Name = "A25";
            var A30 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),66) * 100 >= 50,1,0);
                A30.Name = "A30";
            var A35 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),77) * 100 >= 50,1,0);
                A35.Name = "A35";
            var A40 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),88) * 100 >= 50,1,0);
                A40.Name = "A40";
            var A45 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),99) * 100 >= 50,1,0);
                A45.Name = "A45";
            var A50 = IF(EMA(IF(H - L == 0, 0.5, (AO3 / AO4)),110) * 100 >= 50,1,0);
                A50.Name = "A50";

            // Seven flags set gives 7 * 10 = 70, and all ten give 100.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");

            var TotalA = MA(Total,3);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width2,ColorRed");

            // Event fires where Total moves above TotalA, and since TotalA averages the last three
            // bars it lags, so a rise in the count shows here before the average catches up.
            var Event = CROSSABOVE(Total, TotalA);
                Event.Name = "Event";
                Event.SetAttrs("width2,colorGreen");
                return new FormulaPackage(new[]{Event}, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
