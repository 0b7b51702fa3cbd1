/*
 * Scores trend agreement across ten Aroon lookbacks, 13 through 130 in steps of 13, and flags bars
 * where that score drops under its own short average. Each period contributes 1 when Aroon Up is
 * at or above Aroon Down. The ten flags are summed and scaled to 0–100, and a 3-bar moving average
 * smooths the score. The cross of the score under that average becomes the single Event series
 * that Run returns.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;

namespace VALLATRO.HK;

// HK Oracle Bands Aroon 13-130 XBS
[UserCategory("HK")]
public class HK_Oracle_Bands_Aroon_13_thru_130_XBS : FormulaBase
{
    public HK_Oracle_Bands_Aroon_13_thru_130_XBS()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        // The provider is stored on the base class before any FML, IF or MA call below.
        DataProvider = DP;

        // Width=11, Lowest=0, Highest=110
        FormulaData width = 11;
        width.Name = "width";
        FormulaData lowest = 0;
        lowest.Name = "lowest";
        FormulaData highest = 110;
        highest.Name = "highest";
        // With these constants the step is (110 - 0) / 11 = 10, so band1 through band11 step down
        // from 100 to 0.
        FormulaData bandwidth = (highest - lowest) / width;
        bandwidth.Name = "BandWidth";

        // Bands
        FormulaData band1 = highest - bandwidth;
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2 = band1 - bandwidth;
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3 = band2 - bandwidth;
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4 = band3 - bandwidth;
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5 = band4 - bandwidth;
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6 = band5 - bandwidth;
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7 = band6 - bandwidth;
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8 = band7 - bandwidth;
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9 = band8 - bandwidth;
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10 = band9 - bandwidth;
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11 = band10 - bandwidth;
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");

        // Conditions
        FormulaData A5  = IF(FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]") >= 0, 1, 0);
        A5.Name =  "A5";
        FormulaData A10 = IF(FML("Aroon(26)[UP]") - FML("Aroon(26)[DOWN]") >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(FML("Aroon(39)[UP]") - FML("Aroon(39)[DOWN]") >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(FML("Aroon(52)[UP]") - FML("Aroon(52)[DOWN]") >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(FML("Aroon(65)[UP]") - FML("Aroon(65)[DOWN]") >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(FML("Aroon(78)[UP]") - FML("Aroon(78)[DOWN]") >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(FML("Aroon(91)[UP]") - FML("Aroon(91)[DOWN]") >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(FML("Aroon(104)[UP]") - FML("Aroon(104)[DOWN]") >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(FML("Aroon(117)[UP]") - FML("Aroon(117)[DOWN]") >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(FML("Aroon(130)[UP]") - FML("Aroon(130)[DOWN]") >= 0, 1, 0);
        A50.Name = "A50";

        // Ten 0/1 flags sum to between 0 and 10, so scaling by 10 gives 0 to 100 in steps of 10;
        // for example, seven periods with Up at or above Down give 70.
        FormulaData total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
        total.Name = "Total";
        total.SetAttrs("Width2,ColorBlack");
        // Three-bar moving average of the score; totals of 80, 80 and 50 average to 70.
        FormulaData totalA = MA(total, 3);
        totalA.Name = "TotalA";
        totalA.SetAttrs("Width2,ColorRed");
        // Marks bars where Total crosses under TotalA, for example a bar scoring 50 against an
        // average of 70 after a bar where Total was not below its average.
        FormulaData evt = CROSSBELOW(total, totalA);
        evt.Name = "Event";
        evt.SetAttrs("Width2,ColorRed");

        // Only the Event series is packaged for output, with an empty second argument.
        return new FormulaPackage(new FormulaData[] { evt }, "");
    }

    public override string LongName => "Event";
    public override string Description => "";
}
