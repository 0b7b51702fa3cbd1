/*
 * Measures how far each bar's close sits above its low and its open sits below its high, as a
 * share of twice the range. Ten exponential averages of that share, with periods 9 to 90, each
 * vote 1 when at or above one half. Run sums the votes into Total on a 0–100 scale, smooths Total
 * over 3 bars into TotalA, and returns only an event series that marks where Total crosses above
 * TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

/// <summary>
/// A FormulaBase subclass: the host supplies a provider to Run and receives a package holding one
/// series.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_Morris_Daily_Pressure_9_Thru_90_LANDANIX : FormulaBase
{
    public HK_Oracle_Bands_Morris_Daily_Pressure_9_Thru_90_LANDANIX()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        // Assigned first because the price series and the averaging functions used below are
        // members of the base formula.
        base.DataProvider = DP;
        // Guide constants: the span of 110 over a width of 11 makes each band step 10.
        FormulaData fdWidth = 11d;
        fdWidth.Name = "width";
        FormulaData fdLowest = 0d;
        fdLowest.Name = "lowest";
        FormulaData fdHighest = 110d;
        fdHighest.Name = "highest";
        FormulaData fdBandWidth = (fdHighest - fdLowest) / fdWidth;
        fdBandWidth.Name = "BandWidth";
        // The bands descend by BandWidth from 100 through 90, 80 and so on until band11 reaches 0.
        FormulaData fuFnc1 = fdHighest - fdBandWidth;
        fuFnc1.Name = "band1";
        fuFnc1.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc2 = fuFnc1 - fdBandWidth;
        fuFnc2.Name = "band2";
        fuFnc2.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc3 = fuFnc2 - fdBandWidth;
        fuFnc3.Name = "band3";
        fuFnc3.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc4 = fuFnc3 - fdBandWidth;
        fuFnc4.Name = "band4";
        fuFnc4.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc5 = fuFnc4 - fdBandWidth;
        fuFnc5.Name = "band5";
        fuFnc5.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc6 = fuFnc5 - fdBandWidth;
        fuFnc6.Name = "band6";
        fuFnc6.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc7 = fuFnc6 - fdBandWidth;
        fuFnc7.Name = "band7";
        fuFnc7.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc8 = fuFnc7 - fdBandWidth;
        fuFnc8.Name = "band8";
        fuFnc8.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc9 = fuFnc8 - fdBandWidth;
        fuFnc9.Name = "band9";
        fuFnc9.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc10 = fuFnc9 - fdBandWidth;
        fuFnc10.Name = "band10";
        fuFnc10.SetAttrs("Width2,ColorBlack");
        FormulaData fuFnc11 = fuFnc10 - fdBandWidth;
        fuFnc11.Name = "band11";
        fuFnc11.SetAttrs("Width2,ColorBlack");
        // For example, O = 8, C = 2, H = 10 and L = 0 give (2 + 2) / 20 = 0.2, a weak bar. A flat
        // bar with H equal to L is assigned 0.5 so that the division never meets zero. A5 becomes
        // 1 only while the 9-period EMA of this ratio, scaled by 100, is at least 50.
        FormulaData fuFnc30 = 
            IF(
                EMA(
                    IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),
                    9
                ) * 100d >= 50d,
                1,
                0
            );
        fuFnc30.Name = "A5";
        // The remaining flags reuse the identical ratio and threshold, with EMA periods 18, 27 and
        // so on up to 90.
        FormulaData fuFnc31 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),18) * 100d >= 50d,
                1,
                0
            );
        fuFnc31.Name = "A10";
        FormulaData fuFnc32 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),27) * 100d >= 50d,
                1,
                0
            );
        fuFnc32.Name = "A15";
        FormulaData fuFnc33 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),36) * 100d >= 50d,
                1,
                0
            );
        fuFnc33.Name = "A20";
        FormulaData fuFnc34 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),45) * 100d >= 50d,
                1,
                0
            );
        fuFnc34.Name = "A25";
        FormulaData fuFnc35 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),54) * 100d >= 50d,
                1,
                0
            );
        fuFnc35.Name = "A30";
        FormulaData fuFnc36 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),63) * 100d >= 50d,
                1,
                0
            );
        fuFnc36.Name = "A35";
        FormulaData fuFnc37 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),72) * 100d >= 50d,
                1,
                0
            );
        fuFnc37.Name = "A40";
        FormulaData fuFnc38 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),81) * 100d >= 50d,
                1,
                0
            );
        fuFnc38.Name = "A45";
        FormulaData fuFnc39 = 
            IF(
                EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - 2d * L)),90) * 100d >= 50d,
                1,
                0
            );
        fuFnc39.Name = "A50";
        // Each flag adds 10, so Total moves in steps of 10 between 0 and 100.
        FormulaData fuFnc40 = (fuFnc30 + fuFnc31 + fuFnc32 + fuFnc33 + fuFnc34 + fuFnc35 + fuFnc36 + fuFnc37 + fuFnc38 + fuFnc39) * 10d;
        fuFnc40.Name = "Total";
        fuFnc40.SetAttrs("Width2,ColorBlack");
        // TotalA is the moving line that the signal below compares against: Totals of 40, 50 and
        // 60 give 50.
        FormulaData fuFnc41 = 
            MA(
                (fuFnc30 + fuFnc31 + fuFnc32 + fuFnc33 + fuFnc34 + fuFnc35 + fuFnc36 + fuFnc37 + fuFnc38 + fuFnc39) * 10d,
                3
            );
        fuFnc41.Name = "TotalA";
        fuFnc41.SetAttrs("Width2,ColorRed");
        // True where Total moves from below TotalA to above it. With Totals of 50, 40, 40 and then
        // 70, the prior bar has 40 against about 43.3 and the last bar has 70 against 50, so the
        // last bar triggers.
        FormulaData fuSignal4 = 
            CROSSABOVE(
                (fuFnc30 + fuFnc31 + fuFnc32 + fuFnc33 + fuFnc34 + fuFnc35 + fuFnc36 + fuFnc37 + fuFnc38 + fuFnc39) * 10d,
                fuFnc41
            );
        fuSignal4.Name = "Event";
        fuSignal4.SetAttrs("width2,ColorGreen");

        // The package carries the event series alone, and the second argument is empty.
        return new FormulaPackage(new FormulaData[] { fuSignal4 }, "");
    }

    /// <summary>
    /// Matches the name given to the returned series.
    /// </summary>
    public override string LongName
    {
        get => "Event";
    }

    public override string Description
    {
        get => "";
    }
}
