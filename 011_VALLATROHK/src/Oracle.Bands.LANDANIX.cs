/*
 * Four chart formulas that score a close-price series by how many of ten detrended price
 * oscillators are at or above zero, and return one event series. Each Run builds the ten
 * oscillators as the close minus a moving average of the close shifted back, turns each into a 1/0
 * flag, sums the flags into a 0–100 score, and smooths that score with a 3-bar average. The
 * classes differ only in their periods and in the crossing rule that produces the returned event.
 * The data provider must be assigned before any series expression is built.
 */
namespace VALLATRO.HK;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

/// <summary>
/// Event marks bars where the score for periods 5 through 50 crosses above its own 3-bar average.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_DeTrended_Price_Osc_5_Thru_50_LANDANIX
    : FormulaBase
{
    /// <summary>
    /// Builds every intermediate series but puts only the event series into the returned package.
    /// </summary>
    override public FormulaPackage Run(IDataProvider DP)
    {
        // Keep this assignment first, because every series expression below is built after it.
        this.DataProvider = DP;   
        // 计算各周期DPO
        FormulaData DPO5 = C - REF(MA(CLOSE, 5), 3);
        DPO5.Name = "DPO5";
        // Each shift is the period halved, rounded down, plus one: 5→3, 10→6, 15→8, 50→26. So the
        // close is compared with an average centred about half a period earlier.
        FormulaData DPO10 = C - REF(MA(CLOSE, 10), 6);
        DPO10.Name = "DPO10";
        FormulaData DPO15 = C - REF(MA(CLOSE, 15), 8);
        DPO15.Name = "DPO15";
        FormulaData DPO20 = C - REF(MA(CLOSE, 20), 11);
        DPO20.Name = "DPO20";
        FormulaData DPO25 = C - REF(MA(CLOSE, 25), 13);
        DPO25.Name = "DPO25";
        FormulaData DPO30 = C - REF(MA(CLOSE, 30), 16);
        DPO30.Name = "DPO30";
        FormulaData DPO35 = C - REF(MA(CLOSE, 35), 18);
        DPO35.Name = "DPO35";
        FormulaData DPO40 = C - REF(MA(CLOSE, 40), 21);
        DPO40.Name = "DPO40";
        FormulaData DPO45 = C - REF(MA(CLOSE, 45), 23);
        DPO45.Name = "DPO45";
        FormulaData DPO50 = C - REF(MA(CLOSE, 50), 26);
        DPO50.Name = "DPO50";
        
        // 计算各周期判断条件
        FormulaData A5 = IF(DPO5 >= 0, 1, 0);
        // The comparison is >= 0, so an oscillator at exactly zero still counts as 1.
        A5.Name = "A5";
        FormulaData A10 = IF(DPO10 >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(DPO15 >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(DPO20 >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(DPO25 >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(DPO30 >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(DPO35 >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(DPO40 >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(DPO45 >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(DPO50 >= 0, 1, 0);
        A50.Name = "A50";

        // 总计
        FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        // Ten flags times 10 keeps the score between 0 and 100 in steps of 10. For example, 7 of
        // 10 oscillators at or above zero gives 70.
        TOTAL.Name = "Total";
        TOTAL.SetAttrs("Width2,ColorBlack");

        // The 3-bar mean of scores 40, 60 and 70 is about 56.67, so a score of 70 sits above it on
        // that bar.
        FormulaData TOTALA = MA(TOTAL, 3);
        TOTALA.Name = "TotalA";
        TOTALA.SetAttrs("Width2,ColorRed");
        
        // 主事件判断
        FormulaData EVENT = CROSSABOVE(TOTAL, TOTALA);
        // The event is the only series the caller receives. Its green colour is the only styling
        // that travels with the package.
        EVENT.Name = "Event";
        EVENT.SetAttrs("ColorGreen");

        // Total and TotalA are named and styled above but are not included in this array.
        FormulaData[] _data =
        [
            EVENT
        ];        

        // Returns the single event series with an empty second argument.
        return new FormulaPackage(_data, "");
    }

    override public string LongName
    {
        // All four classes report the same long name, "Event".
        get => "Event";
    }
    
    override public string Description
    {
        // All four classes return an empty description.
        get => "";
    }    
}

/// <summary>
/// Same score and smoothing as the LANDANIX class. Only the event rule differs.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_DeTrended_Price_Osc_5_Thru_50_XB50
    : FormulaBase
{
    /// <summary>
    /// Builds the same periods, shifts, flags and score as the first class, but fires when the raw
    /// score crosses below the fixed level 50.
    /// </summary>
    override public FormulaPackage Run(IDataProvider DP)
    {
        this.DataProvider = DP;   
        // 计算各周期DPO
        FormulaData DPO5 = C - REF(MA(CLOSE, 5), 3);
        DPO5.Name = "DPO5";
        FormulaData DPO10 = C - REF(MA(CLOSE, 10), 6);
        DPO10.Name = "DPO10";
        FormulaData DPO15 = C - REF(MA(CLOSE, 15), 8);
        DPO15.Name = "DPO15";
        FormulaData DPO20 = C - REF(MA(CLOSE, 20), 11);
        DPO20.Name = "DPO20";
        FormulaData DPO25 = C - REF(MA(CLOSE, 25), 13);
        DPO25.Name = "DPO25";
        FormulaData DPO30 = C - REF(MA(CLOSE, 30), 16);
        DPO30.Name = "DPO30";
        FormulaData DPO35 = C - REF(MA(CLOSE, 35), 18);
        DPO35.Name = "DPO35";
        FormulaData DPO40 = C - REF(MA(CLOSE, 40), 21);
        DPO40.Name = "DPO40";
        FormulaData DPO45 = C - REF(MA(CLOSE, 45), 23);
        DPO45.Name = "DPO45";
        FormulaData DPO50 = C - REF(MA(CLOSE, 50), 26);
        DPO50.Name = "DPO50";
        
        // 计算各周期判断条件
        FormulaData A5 = IF(DPO5 >= 0, 1, 0);
        A5.Name = "A5";
        FormulaData A10 = IF(DPO10 >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(DPO15 >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(DPO20 >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(DPO25 >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(DPO30 >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(DPO35 >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(DPO40 >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(DPO45 >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(DPO50 >= 0, 1, 0);
        A50.Name = "A50";

        // 总计
        FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        TOTAL.Name = "Total";
        TOTAL.SetAttrs("Width2,ColorBlack");

        FormulaData TOTALA = MA(TOTAL, 3);
        TOTALA.Name = "TotalA";
        TOTALA.SetAttrs("Width2,ColorRed");
        
        // 主事件判断
        FormulaData EVENT = CROSSBELOW(TOTAL, 50);
        // The score moves in steps of 10, so a drop under 50 lands on 40 or lower. That means at
        // most four of the ten oscillators are at or above zero on that bar.
        EVENT.Name = "Event";
        EVENT.SetAttrs("ColorRed");

        FormulaData[] _data =
        [
            EVENT
        ];        

        return new FormulaPackage(_data, "");
    }

    override public string LongName
    {
        get => "Event";
    }
    
    override public string Description
    {
        get => "";
    }    
}

/// <summary>
/// Same score and smoothing as the LANDANIX class. The event is a downward cross of the smoothed line.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_DeTrended_Price_Osc_5_Thru_50_XBS
    : FormulaBase
{
    /// <summary>
    /// Builds the same periods, shifts, flags and score as the first class, and fires on the
    /// opposite crossing: the raw score going under its 3-bar average.
    /// </summary>
    override public FormulaPackage Run(IDataProvider DP)
    {
        this.DataProvider = DP;   
        // 计算各周期DPO
        FormulaData DPO5 = C - REF(MA(CLOSE, 5), 3);
        DPO5.Name = "DPO5";
        FormulaData DPO10 = C - REF(MA(CLOSE, 10), 6);
        DPO10.Name = "DPO10";
        FormulaData DPO15 = C - REF(MA(CLOSE, 15), 8);
        DPO15.Name = "DPO15";
        FormulaData DPO20 = C - REF(MA(CLOSE, 20), 11);
        DPO20.Name = "DPO20";
        FormulaData DPO25 = C - REF(MA(CLOSE, 25), 13);
        DPO25.Name = "DPO25";
        FormulaData DPO30 = C - REF(MA(CLOSE, 30), 16);
        DPO30.Name = "DPO30";
        FormulaData DPO35 = C - REF(MA(CLOSE, 35), 18);
        DPO35.Name = "DPO35";
        FormulaData DPO40 = C - REF(MA(CLOSE, 40), 21);
        DPO40.Name = "DPO40";
        FormulaData DPO45 = C - REF(MA(CLOSE, 45), 23);
        DPO45.Name = "DPO45";
        FormulaData DPO50 = C - REF(MA(CLOSE, 50), 26);
        DPO50.Name = "DPO50";
        
        // 计算各周期判断条件
        FormulaData A5 = IF(DPO5 >= 0, 1, 0);
        A5.Name = "A5";
        FormulaData A10 = IF(DPO10 >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(DPO15 >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(DPO20 >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(DPO25 >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(DPO30 >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(DPO35 >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(DPO40 >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(DPO45 >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(DPO50 >= 0, 1, 0);
        A50.Name = "A50";

        // 总计
        FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        TOTAL.Name = "Total";
        TOTAL.SetAttrs("Width2,ColorBlack");

        FormulaData TOTALA = MA(TOTAL, 3);
        TOTALA.Name = "TotalA";
        TOTALA.SetAttrs("Width2,ColorRed");
        
        // 主事件判断
        FormulaData EVENT = CROSSBELOW(TOTAL, TOTALA);
        // This event is the mirror of the first class's upward cross of TotalA, and it is coloured
        // red instead of green.
        EVENT.Name = "Event";
        EVENT.SetAttrs("ColorRed");

        FormulaData[] _data =
        [
            EVENT
        ];        

        return new FormulaPackage(_data, "");
    }

    override public string LongName
    {
        get => "Event";
    }
    
    override public string Description
    {
        get => "";
    }    
}	

/// <summary>
/// Uses periods 6 through 60 in steps of 6 instead of 5 through 50, and fires when the raw score
/// crosses above the fixed level 50.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_XA50
    : FormulaBase
{
    override public FormulaPackage Run(IDataProvider DP)
    {
        this.DataProvider = DP;   
        // 计算各周期DPO
        FormulaData DPO5 = C - REF(MA(CLOSE, 6), 4);
        // The variables keep the names DPO5 through DPO50, but the periods are 6, 12 through 60.
        // Their shifts follow the same halve-and-add-one rule: 6→4, 12→7, 18→10, 60→31.
        DPO5.Name = "DPO5";
        FormulaData DPO10 = C - REF(MA(CLOSE, 12), 7);
        DPO10.Name = "DPO10";
        FormulaData DPO15 = C - REF(MA(CLOSE, 18), 10);
        DPO15.Name = "DPO15";
        FormulaData DPO20 = C - REF(MA(CLOSE, 24), 13);
        DPO20.Name = "DPO20";
        FormulaData DPO25 = C - REF(MA(CLOSE, 30), 16);
        DPO25.Name = "DPO25";
        FormulaData DPO30 = C - REF(MA(CLOSE, 36), 19);
        DPO30.Name = "DPO30";
        FormulaData DPO35 = C - REF(MA(CLOSE, 42), 22);
        DPO35.Name = "DPO35";
        FormulaData DPO40 = C - REF(MA(CLOSE, 48), 25);
        DPO40.Name = "DPO40";
        FormulaData DPO45 = C - REF(MA(CLOSE, 54), 28);
        DPO45.Name = "DPO45";
        FormulaData DPO50 = C - REF(MA(CLOSE, 60), 31);
        DPO50.Name = "DPO50";
        
        // 计算各周期判断条件
        FormulaData A5 = IF(DPO5 >= 0, 1, 0);
        // Flags still count zero as at or above, so the score again runs 0–100 in steps of 10.
        A5.Name = "A5";
        FormulaData A10 = IF(DPO10 >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(DPO15 >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(DPO20 >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(DPO25 >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(DPO30 >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(DPO35 >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(DPO40 >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(DPO45 >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(DPO50 >= 0, 1, 0);
        A50.Name = "A50";

        // 总计
        FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        TOTAL.Name = "Total";
        TOTAL.SetAttrs("Width2,ColorBlack");

        // The 3-bar average is computed and styled, but this class's event compares the raw score
        // with 50, not with this average.
        FormulaData TOTALA = MA(TOTAL, 3);
        TOTALA.Name = "TotalA";
        TOTALA.SetAttrs("Width2,ColorRed");
        
        // 主事件判断
        FormulaData EVENT = CROSSABOVE(TOTAL, 50);
        // A score of exactly 50 means five of the ten oscillators are at or above zero. Rising
        // over 50 therefore lands on 60 or higher, meaning at least six of the ten.
        EVENT.Name = "Event";
        EVENT.SetAttrs("ColorGreen");

        FormulaData[] _data =
        [
            EVENT
        ];        

        // As in the other classes, the package carries only the event series.
        return new FormulaPackage(_data, "");
    }

    override public string LongName
    {
        get => "Event";
    }
    
    override public string Description
    {
        get => "";
    }    
}	
