/*
 * Scores daily buying pressure over ten exponential smoothing lengths from 10 to 100 bars, and
 * flags bars where the combined score moves above 50. Each bar's pressure adds the distance from
 * open to high and from low to close, divided by twice the bar range. Each smoothing length casts
 * a vote of 1 when its smoothed pressure is at least one half, and the ten votes are summed to a 0
 * to 100 total. Eleven fixed horizontal bands are also built, and only the crossing series is
 * returned.
 */
#region

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The band values are derived from these three constants: (110 - 0) / 11 gives a step
            // of 10.
            FormulaData WIDTH = (FormulaData) 11;
            WIDTH.Name = "width";
            FormulaData LOWEST = (FormulaData) 0;
            LOWEST.Name = "lowest";
            FormulaData HIGHEST = (FormulaData) 110;
            HIGHEST.Name = "highest";
            FormulaData BANDWIDTH = (HIGHEST - LOWEST)/WIDTH;
            BANDWIDTH.Name = "BandWidth";
            // Each band subtracts one step from the band before it, so band1 is 100, band2 is 90,
            // and band11 reaches 0.
            FormulaData BAND1 = HIGHEST - BANDWIDTH;
            BAND1.Name = "band1";
            BAND1.SetAttrs("Width2,ColorBlack");
            FormulaData BAND2 = BAND1 - BANDWIDTH;
            BAND2.Name = "band2";
            BAND2.SetAttrs("Width2,ColorBlack");
            FormulaData BAND3 = BAND2 - BANDWIDTH;
            BAND3.Name = "band3";
            BAND3.SetAttrs("Width2,ColorBlack");
            FormulaData BAND4 = BAND3 - BANDWIDTH;
            BAND4.Name = "band4";
            BAND4.SetAttrs("Width2,ColorBlack");
            FormulaData BAND5 = BAND4 - BANDWIDTH;
            BAND5.Name = "band5";
            BAND5.SetAttrs("Width2,ColorBlack");
            FormulaData BAND6 = BAND5 - BANDWIDTH;
            BAND6.Name = "band6";
            BAND6.SetAttrs("Width2,ColorBlack");
            FormulaData BAND7 = BAND6 - BANDWIDTH;
            BAND7.Name = "band7";
            BAND7.SetAttrs("Width2,ColorBlack");
            FormulaData BAND8 = BAND7 - BANDWIDTH;
            BAND8.Name = "band8";
            BAND8.SetAttrs("Width2,ColorBlack");
            FormulaData BAND9 = BAND8 - BANDWIDTH;
            BAND9.Name = "band9";
            BAND9.SetAttrs("Width2,ColorBlack");
            FormulaData BAND10 = BAND9 - BANDWIDTH;
            BAND10.Name = "band10";
            BAND10.SetAttrs("Width2,ColorBlack");
            FormulaData BAND11 = BAND10 - BANDWIDTH;
            BAND11.Name = "band11";
            BAND11.SetAttrs("Width2,ColorBlack");


            // Daily pressure is (H - O + C - L) over twice the bar range, then smoothed with an
            // EMA and scaled by 100. A bar with high equal to low counts as 0.5.
            FormulaData A5 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 10)*100 >= 50, 1, 0);
            // A5 uses a 10-bar EMA; each later vote repeats the same expression with the length
            // raised by 10, up to 100 for A50, so each suffix is half its length.
            A5.Name = "A5";
            // Worked raw value: with O=10.5, H=12, L=10 and C=11.5, the pressure is (1.5 + 1.5) /
            // (24 - 20) = 0.75, which scales to 75. When open and close lie inside the bar's
            // range, the value stays between 0 and 1.
            FormulaData A10 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 20)*100 >= 50, 1, 0);
            A10.Name = "A10";
            // Multiplying by 100 before comparing with 50 means a vote is 1 when the smoothed
            // pressure is at least 0.5.
            FormulaData A15 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 30)*100 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A20 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 40)*100 >= 50, 1, 0);
            A20.Name = "A20";
            FormulaData A25 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 50)*100 >= 50, 1, 0);
            A25.Name = "A25";
            FormulaData A30 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 60)*100 >= 50, 1, 0);
            A30.Name = "A30";
            FormulaData A35 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 70)*100 >= 50, 1, 0);
            A35.Name = "A35";
            FormulaData A40 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 80)*100 >= 50, 1, 0);
            A40.Name = "A40";
            FormulaData A45 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 90)*100 >= 50, 1, 0);
            A45.Name = "A45";
            FormulaData A50 =
                    IF(
                        EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2*H - 2*L)), 100)*100 >= 50, 1, 0);
            A50.Name = "A50";

            // The total moves in steps of 10 from 0 to 100; for example, six of the ten smoothing
            // lengths voting 1 gives 60.
            FormulaData TOTAL =
                    (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar moving average of the total and is styled red; the event below
            // compares the total with the fixed level 50 instead.
            FormulaData TOTALA = MA(TOTAL, 3);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width2,ColorRed");
            // The event fires as the total moves above 50, so because totals come in steps of 10,
            // at least six votes are needed on the crossing bar.
            FormulaData EVENT = CROSSABOVE(TOTAL, 50);
            EVENT.Name = "Event";
            EVENT.SetAttrs("width2,colorGreen");

            // The package carries Event alone, without the bands or the total.
            return new FormulaPackage(new[] {EVENT}, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
