/*
 * Computes a 0 to 100 score, in tens, from ten checks of whether a range- and volume-scaled close
 * change over lookbacks of 6 to 60 bars is non-negative. It flags the bars where that score
 * crosses above the fixed level 50. Run sets the data provider and builds band levels, the ten 0/1
 * terms, Total and its 3-bar average as FormulaData series. Only the crossing series is placed in
 * the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60_XA50()
        {

        }


        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before the series are built, so every value below is computed against DP.
            this.DataProvider = DP;
            FormulaData WID = 11;
            WID.Name = "width";

            FormulaData LOW = 0;
            LOW.Name = "lowest";

            FormulaData HIGH = 110;
            HIGH.Name = "highest";


            // With width 11 over 0 to 110, each band is 10 wide, and B1 to B11 fall from 100 to 0.
            FormulaData BandW = (HIGH - LOW) / WID;
            BandW.Name = "BandWidth";

            FormulaData B1 = HIGH - BandW;
            B1.Name = "band1";

            B1.SetAttrs("Width2,ColorBlack");

            FormulaData B2 = B1 - BandW;
            B2.Name = "band2";
            B2.SetAttrs("Width2,ColorBlack");

            FormulaData B3 = B2 - BandW;
            B3.Name = "band3";
            B3.SetAttrs("Width2,ColorBlack");

            FormulaData B4 = B3 - BandW;
            B4.Name = "band4";
            B4.SetAttrs("Width2,ColorBlack");

            FormulaData B5 = B4 - BandW;
            B5.Name = "band5";
            B5.SetAttrs("Width2,ColorBlack");

            FormulaData B6 = B5 - BandW;
            B6.Name = "band6";
            B6.SetAttrs("Width2,ColorBlack");

            FormulaData B7 = B6 - BandW;
            B7.Name = "band7";
            B7.SetAttrs("Width2,ColorBlack");

            FormulaData B8 = B7 - BandW;
            B8.Name = "band8";
            B8.SetAttrs("Width2,ColorBlack");

            FormulaData B9 = B8 - BandW;
            B9.Name = "band9";
            B9.SetAttrs("Width2,ColorBlack");

            FormulaData B10 = B9 - BandW;
            B10.Name = "band10";
            B10.SetAttrs("Width2,ColorBlack");

            FormulaData B11 = B10 - BandW;
            B11.Name = "band11";
            B11.SetAttrs("Width2,ColorBlack");

            // The two ratios are positive when range and volume are, so the 0/1 outcome follows
            // the sign of C - REF(C, 6). A close equal to the one 6 bars back still gives 1
            // because the comparison is >= 0. The later terms repeat this with lookbacks of 12
            // through 60.
            FormulaData A5 = IF(((H - L) / EMA(H - L, 6) / (V / EMA(V, 6)) * (C - REF(C, 6)) >= 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12)) >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(((H - L) / EMA(H - L, 18) / (V / EMA(V, 18)) * (C - REF(C, 18)) >= 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(((H - L) / EMA(H - L, 30) / (V / EMA(V, 30)) * (C - REF(C, 30)) >= 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(((H - L) / EMA(H - L, 36) / (V / EMA(V, 36)) * (C - REF(C, 36)) >= 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(((H - L) / EMA(H - L, 42) / (V / EMA(V, 42)) * (C - REF(C, 42)) >= 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(((H - L) / EMA(H - L, 54) / (V / EMA(V, 54)) * (C - REF(C, 54)) >= 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(((H - L) / EMA(H - L, 60) / (V / EMA(V, 60)) * (C - REF(C, 60)) >= 0), 1, 0);
            A50.Name = "A50";


            // Ten 0/1 terms scaled by 10 put Total on the grid 0, 10, up to 100; for example, 4
            // passing terms give 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is built here, but the signal below compares Total with the constant 50
            // rather than with this average.
            FormulaData TotalAverage = MA(Total, 3);
            TotalAverage.Name = "TotalA";
            TotalAverage.SetAttrs("Width2,ColorRed");

            // Fires when Total moves from at or below 50 to above it. Because Total changes in
            // steps of 10, a move from 50 to 60 crosses, while staying at 50 does not.
            FormulaData Signalcurve = CROSSABOVE(Total, 50);
            Signalcurve.Name = "Event";
            Signalcurve.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Signalcurve }, "");

        }

        /// <summary>
        /// Same text as the Name of the returned series.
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
