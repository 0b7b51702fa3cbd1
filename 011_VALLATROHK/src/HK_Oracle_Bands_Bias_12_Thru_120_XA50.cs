/*
 * Builds a breadth score from ten deviations of the close from its average, and emits one signal
 * series. Run takes the percentage gap between the close and its average over 12, 24, … 120 bars.
 * It flags each gap as 1 when at or above zero and sums the flags into a 0–100 score. The event
 * series marks where that score crosses above the fixed level 50 and is the only series returned.
 * Eleven horizontal levels and a three-bar average of the score are built alongside it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Bias_12_Thru_120_XA50 : FormulaBase
{
    public override FormulaPackage Run(IDataProvider DP)
    {
        // The data provider is assigned first because CLOSE and every series built below read from
        // it.
        DataProvider =DP;
        // Percentage deviation from the average: a close of 98 over an average of 100 gives (98 −
        // 100) / 100 × 100 = −2. The averaging periods step by 12, from 12 up to 120.
        var bias5 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
        bias5.Name = "BIAS5";
        var bias10 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
        bias10.Name = "BIAS10";
        var bias15 = (CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
        bias15.Name = "BIAS15";
        var bias20 = (CLOSE - MA(CLOSE, 48)) / MA(CLOSE, 48) * 100;
        bias20.Name = "BIAS20";
        var bias25 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
        bias25.Name = "BIAS25";
        var bias30 = (CLOSE - MA(CLOSE, 72)) / MA(CLOSE, 72) * 100;
        bias30.Name = "BIAS30";
        var bias35 = (CLOSE - MA(CLOSE, 84)) / MA(CLOSE, 84) * 100;
        bias35.Name = "BIAS35";
        var bias40 = (CLOSE - MA(CLOSE, 96)) / MA(CLOSE, 96) * 100;
        bias40.Name = "BIAS40";
        var bias45 = (CLOSE - MA(CLOSE, 108)) / MA(CLOSE, 108) * 100;
        bias45.Name = "BIAS45";
        var bias50 = (CLOSE - MA(CLOSE, 120)) / MA(CLOSE, 120) * 100;
        bias50.Name = "BIAS50";

        FormulaData width = 11;
        width.Name = "width";
        FormulaData lowest = 0;
        lowest.Name = "lowest";
        FormulaData highest = 110;
        highest.Name = "highest";
        // With highest 110, lowest 0 and width 11, this is 110 / 11 = 10, so band1 through band11
        // step down 100, 90, … 0.
        var BandWidth = (highest - lowest) / width;
        BandWidth.Name = "BandWidth";
        var band1 = (highest - BandWidth);
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
        var band2 = (band1 - BandWidth);
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
        var band3 = (band2 - BandWidth);
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
        var band4 = (band3 - BandWidth);
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
        var band5 = (band4 - BandWidth);
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
        var band6 = (band5 - BandWidth);
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
        var band7 = (band6 - BandWidth);
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
        var band8 = (band7 - BandWidth);
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
        var band9 = (band8 - BandWidth);
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
        var band10 = (band9 - BandWidth);
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
        var band11 = (band10 - BandWidth);
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");

        // A gap of exactly zero scores 1, so a close sitting on its average counts with the closes
        // above it.
        var A5 = IF(bias5 >= 0, 1, 0);
        A5.Name = "A5";
        var A10 = IF(bias10 >= 0, 1, 0);
        A10.Name = "A10";
        var A15 = IF(bias15 >= 0, 1, 0);
        A15.Name = "A15";
        var A20 = IF(bias20 >= 0, 1, 0);
        A20.Name = "A20";
        var A25 = IF(bias25 >= 0, 1, 0);
        A25.Name = "A25";
        var A30 = IF(bias30 >= 0, 1, 0);
        A30.Name = "A30";
        var A35 = IF(bias35 >= 0, 1, 0);
        A35.Name = "A35";
        var A40 = IF(bias40 >= 0, 1, 0);
        A40.Name = "A40";
        var A45 = IF(bias45 >= 0, 1, 0);
        A45.Name = "A45";
        var A50 = IF(bias50 >= 0, 1, 0);
        A50.Name = "A50";

        // Each flag adds 10, so Total ranges from 0 to 100 in steps of 10; four non-negative gaps
        // give 40.
        var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
        Total.Name = "Total";
        Total.SetAttrs("width2,ColorBlack");
        var TotalA = MA(Total, 3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
        // Total moves in steps of 10, so a value above 50 needs at least six of the ten flags set.
        // This comparison uses the constant 50, not TotalA.
        var Event = CROSSABOVE(Total, 50);
        Event.Name = "Event";
        Event.SetAttrs("Width2,ColorGreen");

        // Event is the only series placed in the package, so it is the only result this formula
        // returns.
        return new FormulaPackage(
            new FormulaData[] { Event }, ""
        );
    }

    public override string LongName => "Event";
    public override string Description => "";
}

}
