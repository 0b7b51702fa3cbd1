/*
 * Builds a 0 to 100 score from ten checks of whether a range- and volume-scaled close change over
 * 6, 12, up to 60 bars is non-negative. It flags bars where that score rises above its 3-bar
 * average. Run sets the provider, builds a ladder of levels from 100 down to 0, and turns each
 * lookback into a 0/1 series. It sums those series into Total, averages Total over 3 bars, and
 * returns only the cross-above series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60_LANDANIX()
        {

        }


        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first, so all series built below read their bars through DP.
            this.DataProvider = DP;
            FormulaData WID = 11;
            WID.Name = "width";

            FormulaData LOW = 0;
            LOW.Name = "lowest";

            FormulaData HIGH = 110;
            HIGH.Name = "highest";


            // (110 - 0) / 11 = 10, so B1 to B11 sit at 100, 90, down to 0.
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

            // The labels A5 to A50 keep their names, but the lookbacks here are multiples of 6,
            // running from 6 up to 60. When range and volume are positive, both ratios are
            // positive and only the sign of C - REF(C,6) matters. An unchanged close gives 0,
            // which still counts as 1 under the >= test.
            FormulaData A5 =  IF(((H- L)/ EMA(H- L,6) / (V/ EMA(V,6)) *(C- REF(C, 6)) >= 0), 1, 0);////1
             A5.Name = "A5";

            FormulaData A10 = IF(((H- L)/ EMA(H- L,12) / (V/ EMA(V,12)) *(C- REF(C, 12)) >= 0), 1, 0);///2
             A10.Name = "A10";

            FormulaData A15 = IF(((H- L)/ EMA(H- L,18) / (V/ EMA(V,18)) *(C- REF(C, 18)) >= 0), 1, 0);///3
             A15.Name = "A15";

            FormulaData A20 = IF(((H- L)/ EMA(H- L,24) / (V/ EMA(V,24)) *(C- REF(C, 24)) >= 0), 1, 0);///4
             A20.Name = "A20";

            FormulaData A25 = IF(((H- L)/ EMA(H- L,30) / (V/ EMA(V,30)) *(C- REF(C, 30)) >= 0), 1, 0);///5
             A25.Name = "A25";

            FormulaData A30 = IF(((H- L)/ EMA(H- L,36) / (V/ EMA(V,36)) *(C- REF(C, 36)) >= 0), 1, 0);///6
             A30.Name = "A30";

            FormulaData A35 = IF(((H- L)/ EMA(H- L,42) / (V/ EMA(V,42)) *(C- REF(C, 42)) >= 0), 1, 0);///7
             A35.Name = "A35";

            FormulaData A40 = IF(((H- L)/ EMA(H- L,48) / (V/ EMA(V,48)) *(C- REF(C, 48)) >= 0), 1, 0);///8
             A40.Name = "A40";

            FormulaData A45 = IF(((H- L)/ EMA(H- L,54) / (V/ EMA(V,54)) *(C- REF(C, 54)) >= 0), 1, 0);///9
             A45.Name = "A45";

            FormulaData A50 = IF(((H- L)/ EMA(H- L,60) / (V/ EMA(V,60)) *(C- REF(C, 60)) >= 0), 1, 0);///10
             A50.Name = "A50";


            // Each passing term adds 10, so Total ranges from 0 (none pass) to 100 (all ten pass).
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Simple 3-bar mean of Total; for Totals 30, 40, 80 it is 50.
            FormulaData TotalAverage = MA(Total, 3);
            TotalAverage.Name = "TotalA";
            TotalAverage.SetAttrs("Width2,ColorRed");

            // Marks bars where Total goes from below TotalA to above it. For example, with Totals
            // 40, 30, 20 the average is 30 and Total is below it; a next Total of 80 gives an
            // average of about 43.3, so Total crosses above. This is the only series returned.
            FormulaData Signalcurve = CROSSABOVE(Total, TotalAverage);
            Signalcurve.Name = "Event";
            Signalcurve.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Signalcurve }, "");

        }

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
