/*
 * Builds one signal series from ten stochastic RSI readings of the closing price. Run takes RSI of
 * CLOSE over 13 to 130 bars in steps of 13, rescales each reading between its own lowest and
 * highest value over that many bars, and reduces each one to a 0 or 1 flag at the 0.5 midpoint.
 * The flags are summed into a 0 to 100 score and smoothed with a 3-bar average. The bars where the
 * score crosses above that average form the Event series, which is the one series returned. The
 * provider is assigned before any series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
/// <summary>
/// HK_Oracle_Bands_StochRSI_13_Thru_130_LANDANIX 
/// </summary>

[UserCategory("HK")]
public class HK_Oracle_Bands_StochRSI_13_Thru_130_LANDANIX : FormulaBase
{
    public HK_Oracle_Bands_StochRSI_13_Thru_130_LANDANIX()
    {
    }

    /// <summary>
    /// Every intermediate value is a FormulaData series built from CLOSE, HIGH or LOW, and Run
    /// returns them packaged at the end.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Stored before the first RSI call, so every series below is computed over the provider
        // passed into this run.
        DataProvider = DP;

        //BEFORE
        FormulaData WRSI5 = RSI(CLOSE, 13);
        // RSI periods are 13, 26, 39 and so on up to 130, and each stochastic step below reuses
        // the same period as its lookback window.
        WRSI5.Name = "WRSI5";
        // Places RSI within its 13-bar range. For example, RSI 60 with a window low of 40 and a
        // high of 80 gives (60-40)/(80-40) = 0.5, so results run from 0 at the window low to 1 at
        // the window high.
        FormulaData STOCHRSI5 = (WRSI5-LLV(WRSI5, 13))/(HHV(WRSI5, 13) - LLV(WRSI5, 13));
        STOCHRSI5.Name = "STOCHRSI5";
        FormulaData WRSI10 = RSI(CLOSE, 26);
        WRSI10.Name = "WRSI10";
        FormulaData STOCHRSI10 = (WRSI10-LLV(WRSI10, 26))/(HHV(WRSI10, 26) - LLV(WRSI10, 26));
        STOCHRSI10.Name = "STOCHRSI10";
        FormulaData WRSI15 = RSI(CLOSE, 39);
        WRSI15.Name = "WRSI15";
        FormulaData STOCHRSI15 = (WRSI15-LLV(WRSI15, 39))/(HHV(WRSI15, 39) - LLV(WRSI15, 39));
        STOCHRSI15.Name = "STOCHRSI15";
        FormulaData WRSI20 = RSI(CLOSE, 52);
        WRSI20.Name = "WRSI20";
        FormulaData STOCHRSI20 = (WRSI20-LLV(WRSI20, 52))/(HHV(WRSI20, 52) - LLV(WRSI20, 52));
        STOCHRSI20.Name = "STOCHRSI20";
        FormulaData WRSI25 = RSI(CLOSE, 65);
        WRSI25.Name = "WRSI25";
        FormulaData STOCHRSI25 = (WRSI25-LLV(WRSI25, 65))/(HHV(WRSI25, 65) - LLV(WRSI25, 65));
        STOCHRSI25.Name = "STOCHRSI25";
        FormulaData WRSI30 = RSI(CLOSE, 78);
        WRSI30.Name = "WRSI30";
        FormulaData STOCHRSI30 = (WRSI30-LLV(WRSI30, 78))/(HHV(WRSI30, 78) - LLV(WRSI30, 78));
        STOCHRSI30.Name = "STOCHRSI30";
        FormulaData WRSI35 = RSI(CLOSE, 91);
        WRSI35.Name = "WRSI35";
        FormulaData STOCHRSI35 = (WRSI35-LLV(WRSI35, 91))/(HHV(WRSI35, 91) - LLV(WRSI35, 91));
        STOCHRSI35.Name = "STOCHRSI35";
        FormulaData WRSI40 = RSI(CLOSE, 104);
        WRSI40.Name = "WRSI40";
        FormulaData STOCHRSI40 = (WRSI40-LLV(WRSI40, 104))/(HHV(WRSI40, 104) - LLV(WRSI40, 104));
        STOCHRSI40.Name = "STOCHRSI40";
        FormulaData WRSI45 = RSI(CLOSE, 117);
        WRSI45.Name = "WRSI45";
        FormulaData STOCHRSI45 = (WRSI45-LLV(WRSI45, 117))/(HHV(WRSI45, 117) - LLV(WRSI45, 117));
        STOCHRSI45.Name = "STOCHRSI45";
        FormulaData WRSI50 = RSI(CLOSE, 130);
        WRSI50.Name = "WRSI50";
        // This is the longest chain, a 130-bar high/low window over a 130-period RSI, so it needs
        // the most bar history before it yields values.
        FormulaData STOCHRSI50 = (WRSI50-LLV(WRSI50, 130))/(HHV(WRSI50, 130) - LLV(WRSI50, 130));
        STOCHRSI50.Name = "STOCHRSI50";
        FormulaData width  = 11;
        width.Name = "width";
        FormulaData lowest  = 0;
        lowest.Name = "lowest";
        FormulaData highest  = 110;
        highest.Name = "highest";
        // (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in tens.
        FormulaData BandWidth  = (highest-lowest)/width;
        BandWidth.Name = "BandWidth";
        FormulaData band1  = highest-BandWidth;
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2  = band1-BandWidth;
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3  = band2-BandWidth;
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4  = band3-BandWidth;
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5  = band4-BandWidth;
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6  = band5-BandWidth;
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7  = band6-BandWidth;
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8  = band7-BandWidth;
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9  = band8-BandWidth;
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10  = band9-BandWidth;
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11  = band10-BandWidth;
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");
        // Typical price is the mean of high, low and close on each bar.
        FormulaData typ = (HIGH + LOW + CLOSE)/3;
        typ.Name = "TYP";

        //CALCS
        FormulaData A5  = IF(STOCHRSI5 >= 0.5,1,0);
        // A flag is 1 when its StochRSI is at or above 0.5 and 0 otherwise, so a reading of
        // exactly 0.5 counts as 1.
        A5.Name = "A5";
        FormulaData A10  = IF(STOCHRSI10 >= 0.5,1,0);
        A10.Name = "A10";
        FormulaData A15  = IF(STOCHRSI15 >= 0.5,1,0);
        A15.Name = "A15";
        FormulaData A20  = IF(STOCHRSI20 >= 0.5,1,0);
        A20.Name = "A20";
        FormulaData A25  = IF(STOCHRSI25 >= 0.5,1,0);
        A25.Name = "A25";
        FormulaData A30  = IF(STOCHRSI30 >= 0.5,1,0);
        A30.Name = "A30";
        FormulaData A35  = IF(STOCHRSI35 >= 0.5,1,0);
        A35.Name = "A35";
        FormulaData A40  = IF(STOCHRSI40 >= 0.5,1,0);
        A40.Name = "A40";
        FormulaData A45  = IF(STOCHRSI45 >= 0.5,1,0);
        A45.Name = "A45";
        FormulaData A50  = IF(STOCHRSI50 >= 0.5,1,0);
        A50.Name = "A50";
        // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven of
        // the ten windows at or above the midpoint score 70.
        FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        // 3-bar average of the score. For example, scores of 40, 60 and 80 average to 60, so
        // TotalA lags behind sharp changes in Total.
        FormulaData TotalA = MA(Total, 3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
        // Marks a bar where Total moves from at or below TotalA to above it. For example, Total 60
        // against TotalA 60 followed by Total 80 against TotalA 66.7 marks the second bar.
        FormulaData Event = CROSSABOVE(Total, TotalA);
        Event.Name = "Event";
        Event.SetAttrs("width2,ColorGreen");

        

        // Event is the single series in the package, so its name and attribute string are what the
        // caller receives.
        return new FormulaPackage(new FormulaData[] { Event},"");
    }

    /// <summary>
    /// Show a User friendly name of the formula indicator.
    /// </summary>
    public override string LongName
    {
        get
        {
            // Matches the Name given to the returned Event series in Run.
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
}}
