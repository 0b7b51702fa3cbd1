/*
 * Builds the same 0-to-100 score from ten exponential averages of a per-bar value A, this time
 * over 8 to 80 bars, and marks the bar where the score crosses above 50. Run stores the provider,
 * derives eleven constant levels from 100 to 0, and computes A from the close change, the two-bar
 * range and the two-bar volume, with A set to 0 when the range is zero. Each average votes 1 when
 * it is not negative, and ten times the vote count is Total. Only the crossing series, Event, is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category; each Run call recomputes everything from the provider.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_8_Thru_80_XA50 : FormulaBase

    {
        //=HK Oracle Bands Weltara 8 Thru 80 X-A 50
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
        //A5:=IF(EMA(A,8)>=0,1,0);
        //A10:=IF(EMA(A,16)>=0,1,0);
        //A15:=IF(EMA(A,24)>=0,1,0);
        //A20:=IF(EMA(A,32)>=0,1,0);
        //A25:=IF(EMA(A,40)>=0,1,0);
        //A30:=IF(EMA(A,48)>=0,1,0);
        //A35:=IF(EMA(A,56)>=0,1,0);
        //A40:=IF(EMA(A,64)>=0,1,0);
        //A45:=IF(EMA(A,72)>=0,1,0);
        //A50:=IF(EMA(A,80)>=0,1,0);
        //Total:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10, Width2,ColorBlack;
        //TotalA:=MA(Total,3), Width2,ColorRed;
        //Event:=CROSSABOVE(Total,50),ColorGreen;

        public HK_Oracle_Bands_Weltara_8_Thru_80_XA50()
        {

        }
        /// <summary>
        /// Same name as the series that Run returns.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come before the series below, which read the caller's high, low, close and
            // volume bars.
            DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // Evaluates to 10, giving band1 = 100 through band11 = 0.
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
            // Zero-range guard: when the two-bar high and low are equal, A is 0 rather than a
            // division by zero.
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2); A.Name = "A";
            // Periods step by 8 from 8 to 80; each flag is 1 only while its average is zero or
            // above.
            FormulaData A5 = IF(EMA(A, 8) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(A, 16) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(A, 24) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(A, 32) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(A, 40) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(A, 48) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(A, 56) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(A, 64) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(A, 72) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(A, 80) >= 0, 1, 0); A50.Name = "A50";
            // Scaled vote count from 0 to 100 in steps of 10; for example, 4 flags set gives 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total; for example, 40, 50 and 60 give 50.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Marks the bar where Total crosses above 50; because Total moves in steps of 10, a
            // rise from 40 to 60 is one such bar.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            // Event is the only series handed back in the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}
