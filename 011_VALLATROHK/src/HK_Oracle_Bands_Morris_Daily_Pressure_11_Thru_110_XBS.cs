namespace VALLATRO.HK {
    using JalveVel.Edge.Scripting; //needed

    
    using JalveVel.Edge;

    
    /// <summary>
    /// Scores buying pressure over EMA lengths 11 to 110 in steps of 11, turns it into a 0–100
    /// oscillator and signals when it crosses below its own 3-bar average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_11_Thru_110_XBS : FormulaBase
    {
        
        public HK_Oracle_Bands_Morris_Daily_Pressure_11_Thru_110_XBS() { }
        
        /// <summary>
        /// Only Event is returned; the bands, Total and TotalA are computed and styled but never
        /// reach the chart unless they are added to the package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must be set before any use of H, O, C or L, since those series are read through this
            // provider.
            DataProvider = DP;

            // Changes to default settings are indicated; These can be changed to any desired values

            FormulaData WIDTH = 11;
            WIDTH.Name = "width"; // change number of bands (and name of band variable specifics) here

            FormulaData lowest = 0;
            lowest.Name = "lowest"; // change starting value of bands (and name of band variable specifics) here

            FormulaData highest = 110;
            highest.Name = "highest"; // change last value of bands  (and name of band variable specifics) here

            // With the defaults, (110 - 0) / 11 gives 10, so the bands run from 100 down to 0 in
            // steps of 10.
            FormulaData BandWidth = (highest - lowest) / WIDTH;
            BandWidth.Name = "BandWidth";

            // Each band is the previous one less BandWidth, so band11 always lands on lowest;
            // changing WIDTH without adding or removing bands breaks that match.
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

            // The ratio (H - O + C - L) / (2H - 2L) stays in 0 to 1; a bar with H equal to L
            // counts as 0.5. Each A term is 1 when its smoothed pressure is at least 50 percent,
            // else 0.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 11) * 100 >= 50, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 22) * 100 >= 50, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 33) * 100 >= 50, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 44) * 100 >= 50, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 55) * 100 >= 50, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 66) * 100 >= 50, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 77) * 100 >= 50, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 88) * 100 >= 50, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 99) * 100 >= 50, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 110) * 100 >= 50, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 gives 0 to 100 in steps of 10; for example 6 lengths at or above
            // 50 percent give 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");// color and width of line can be changed here

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed"); // color and width of line can be changed here

            // Fires on the bar Total drops under its 3-bar average; this is the XBS variant.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");

            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }

    }
}
