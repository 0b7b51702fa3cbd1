namespace VALLATRO.HK {
    using JalveVel.Edge.Scripting; //needed

    
    using JalveVel.Edge;

    
    /// <summary>
    /// Same oscillator with EMA lengths 12 to 120 in steps of 12; signals when the oscillator
    /// crosses above its own 3-bar average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_12_Thru_120_LANDANIX : FormulaBase
    {
        
        public HK_Oracle_Bands_Morris_Daily_Pressure_12_Thru_120_LANDANIX() { }
        
        /// <summary>
        /// Only Event is returned; the bands, Total and TotalA are computed and styled but not
        /// plotted unless added to the package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must come first, because H, O, C and L are read through this provider.
            DataProvider = DP;

            // Changes to default settings are indicated; These can be changed to any desired values

            FormulaData WIDTH = 11;
            WIDTH.Name = "width"; // change number of bands (and name of band variable specifics) here

            FormulaData lowest = 0;
            lowest.Name = "lowest"; // change starting value of bands (and name of band variable specifics) here

            FormulaData highest = 110;
            highest.Name = "highest"; // change last value of bands  (and name of band variable specifics) here

            // Band settings stay at 0 to 110 over 11 bands, giving a BandWidth of 10, independent
            // of the EMA lengths that end at 120.
            FormulaData BandWidth = (highest - lowest) / WIDTH;
            BandWidth.Name = "BandWidth";

            // Each band steps down by BandWidth, so band11 equals lowest only while WIDTH matches
            // the count of bands.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");// color and width of bands can be changed here

            // Pressure ratio lies between 0 and 1 and is 0.5 when H equals L. Each flag is 1
            // when 100 times its EMA is at least 50.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 36) * 100 >= 50, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 60) * 100 >= 50, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 72) * 100 >= 50, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 84) * 100 >= 50, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 96) * 100 >= 50, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 108) * 100 >= 50, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 120) * 100 >= 50, 1, 0);
            A50.Name = "A50";

            // Sum of ten 0/1 flags times 10, so Total takes only 0, 10, ... 100; 7 flags set gives
            // 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");// color and width of line can be changed here

            // A 3-bar simple average of Total, and the line that Event crosses.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed"); // color and width of line can be changed here

            // Fires on the bar Total moves from at or under its 3-bar average to over it.
            FormulaData Event = CROSSABOVE(Total, TotalA); // assumes indicator; change to BELOW for XBL/XBS criteria
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }

    }
}
