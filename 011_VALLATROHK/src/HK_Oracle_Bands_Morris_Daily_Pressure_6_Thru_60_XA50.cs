using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

[UserCategory("HK")]
public class HK_Oracle_Bands_Morris_Daily_Pressure_6_Thru_60_XA50 : FormulaBase
{
    public HK_Oracle_Bands_Morris_Daily_Pressure_6_Thru_60_XA50() { }

    public override FormulaPackage Run(DataProvider.IDataProvider DP)
    {
        // Assigned before any series is built from H, L, O and C.
        DataProvider = DP;
        FormulaData width = 11;
        width.Name = "width";
        FormulaData lowest = 0;
        lowest.Name = "lowest";
        FormulaData highest = 110;
        highest.Name = "highest";
        FormulaData BandWidth = (highest - lowest) / width;
        BandWidth.Name = "BandWidth";
        FormulaData band1 = highest - BandWidth;
        band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2 = band1 - BandWidth;
        band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3 = band2 - BandWidth;
        band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4 = band3 - BandWidth;
        band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5 = band4 - BandWidth;
        band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6 = band5 - BandWidth;
        band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7 = band6 - BandWidth;
        band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8 = band7 - BandWidth;
        band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9 = band8 - BandWidth;
        band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10 = band9 - BandWidth;
        band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11 = band10 - BandWidth;
        band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

        // Each bar's value is (H-O + C-L) / 2(H-L), the share of the range won by buyers, between
        // 0 and 1 when O and C lie within the range. A bar with H equal to L counts as 0.5.
        FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 6) * 100 >= 50, 1, 0);
        // The inner IF returns 0.5 on bars where H equals L, so the score never divides by zero.
        // For O=20, H=24, L=19, C=20 the score is (4+1)/10 = 0.5. The 6-bar EMA times 100 is then
        // tested against 50, and a tie sets the flag to 1.
        A5.Name = "A5";
        // A10 through A50 repeat the same score and test. Each one lengthens the EMA by 6 bars,
        // ending at 60 bars for A50, so any edit to the score must be copied into all ten lines.
        FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 12) * 100 >= 50, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 18) * 100 >= 50, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 24) * 100 >= 50, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 30) * 100 >= 50, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 36) * 100 >= 50, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 42) * 100 >= 50, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 48) * 100 >= 50, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 54) * 100 >= 50, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 60) * 100 >= 50, 1, 0);
        A50.Name = "A50";
        // The total is ten times the number of flags set, from 0 to 100. Four flags give 40, below
        // the level tested for Event, and six give 60, above it.
        FormulaData pressure = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        pressure.Name = "Total"; pressure.SetAttrs("Width2,ColorBlack");
        FormulaData pressureA = MA(pressure, 3);
        pressureA.Name = "TotalA"; pressureA.SetAttrs("Width2,ColorRed");
        // Compares the total against the constant level 50 rather than against a moving series. A
        // move from 40 to 60 therefore passes through the level in a single bar.
        FormulaData pressureB = CROSSABOVE(pressure, 50);
        pressureB.Name = "Event"; pressureB.SetAttrs("Width2,ColorGreen");

        return new FormulaPackage(new FormulaData[] { pressureB }, "");
    }

    /// <summary>
    /// Matches the Name of the single returned series.
    /// </summary>
    public override string LongName { get { return @"Event"; } }
    public override string Description { get { return @""; } }
}
