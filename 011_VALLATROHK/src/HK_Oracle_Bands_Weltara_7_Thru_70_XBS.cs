/*
 * Builds the same 0-to-100 score as its neighbours, but marks the bar where the score crosses
 * below its own three-bar average instead of a fixed level. Run sets the provider, derives eleven
 * constant levels from 100 to 0, and computes A from close change, two-bar range and two-bar
 * volume. Exponential averages of A over 7 to 70 bars each vote 1 when they are not negative. The
 * vote count times 10 is compared with its moving average to produce the single returned series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category; no values persist between Run calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_7_Thru_70_XBS : FormulaBase

    {
        //=HK Oracle Bands Weltara 7 Thru 70 X-BS 
        //width:=11;
        //lowest:=0;
        //highest:=110;
        //BandWidth:=(highest-lowest)/width;
        //band1:=highest-BandWidth,Width2,ColorBlack;
        //band2:=band1-BandWidth,Width2,ColorBlack;
        //band3:=band2-BandWidth,Width2,ColorBlack;
        //band4:=band3-BandWidth,Width2,ColorBlack;
        //band5:=band4-BandWidth,Width2,ColorBlack;
        //band6:=band5-BandWidth,Width2,ColorBlack;
        //band7:=band6-BandWidth,Width2,ColorBlack;
        //band8:=band7-BandWidth,Width2,ColorBlack;
        //band9:=band8-BandWidth,Width2,ColorBlack;
        //band10:=band9-BandWidth,Width2,ColorBlack;
        //band11:=band10-BandWidth,Width2,ColorBlack;
        //A:=(CLOSE-REF(CLOSE,1))/(HHV(HIGH,2)-LLV(LOW,2))*(VOL+REF(VOL,1))/2;
        //A5:=IF(EMA(A,7)>=0,1,0);
        //A10:=IF(EMA(A,14)>=0,1,0);
        //A15:=IF(EMA(A,21)>=0,1,0);
        //A20:=IF(EMA(A,28)>=0,1,0);
        //A25:=IF(EMA(A,35)>=0,1,0);
        //A30:=IF(EMA(A,42)>=0,1,0);
        //A35:=IF(EMA(A,49)>=0,1,0);
        //A40:=IF(EMA(A,56)>=0,1,0);
        //A45:=IF(EMA(A,63)>=0,1,0);
        //A50:=IF(EMA(A,70)>=0,1,0);
        //Total:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10, Width2,ColorBlack;
        //TotalA:=MA(Total,3), Width2,ColorRed;
        //Event:=CROSSBELOW(Total,TotalA), ColorRed;

        public HK_Oracle_Bands_Weltara_7_Thru_70_XBS()
        {

        }
        /// <summary>
        /// Matches the name of the one series in the returned package.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so that every price and volume series built below reads the caller's
            // bars.
            DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, so the bands fall 100, 90, down to 0.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // When both bars share one flat high and low, the range is zero and the guard returns
            // 0 instead of dividing. Otherwise, for example, a close change of 2 over a range of 4
            // with volumes 100 and 300 gives 2 / 4 * 400 / 2 = 100.
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2); A.Name = "A";
            // Flag is 1 when the average over its period is zero or above; the periods are
            // multiples of 7 up to 70.
            FormulaData A5 = IF(EMA(A, 7) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(A, 14) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(A, 21) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(A, 28) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(A, 35) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(A, 42) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(A, 49) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(A, 56) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(A, 63) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(A, 70) >= 0, 1, 0); A50.Name = "A50";
            // Total is ten times the number of set flags, always a multiple of 10 between 0 and
            // 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the reference line for Event below, so changing its period changes when
            // Event fires.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total crosses below TotalA; for example, with Total at 50, 60, 70, 50,
            // TotalA is 60 on both of the last two bars, so Total moves from above it (70) to
            // below it (50).
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            // The package holds Event alone.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}
