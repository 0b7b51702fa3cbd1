using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

#region Source Indicators

// -Indicator-
// Name:    HK Oracle Bands - Morris Daily Pressure 8 Thru 80
// -Data-
// ;****************************************
// INPUT: width(11), lowest(0), highest(110) ;
// BandWidth:(highest-lowest)/width;
// band1:highest-BandWidth,Width2,ColorBlack ;
// band2:highest-BandWidth*2,Width2,ColorBlack ;
// band3:highest-BandWidth*3,Width2,ColorBlack ;
// band4:highest-BandWidth*4,Width2,ColorBlack ;
// band5:highest-BandWidth*5,Width2,ColorBlack ;
// band6:highest-BandWidth*6,Width2,ColorBlack ;
// band7:highest-BandWidth*7,Width2,ColorBlack ;
// band8:highest-BandWidth*8,Width2,ColorBlack ;
// band9:highest-BandWidth*9,Width2,ColorBlack ;
// band10:highest-BandWidth*10,Width2,ColorBlack ;
// band11:highest-BandWidth*11,Width2,ColorBlack ; 
// 
// 
// ;****************************************
// value80:EMA((H-O+C-L)/(2*H-2*L),8)*100;
// value81:EMA((H-O+C-L)/(2*H-2*L),16)*100;
// value82:EMA((H-O+C-L)/(2*H-2*L),24)*100;
// value83:EMA((H-O+C-L)/(2*H-2*L),32)*100;
// value84:EMA((H-O+C-L)/(2*H-2*L),40)*100;
// value85:EMA((H-O+C-L)/(2*H-2*L),48)*100;
// value86:EMA((H-O+C-L)/(2*H-2*L),56)*100;
// value87:EMA((H-O+C-L)/(2*H-2*L),64)*100;
// value88:EMA((H-O+C-L)/(2*H-2*L),72)*100;
// value89:EMA((H-O+C-L)/(2*H-2*L),80)*100;
// 
// ;**************************************** 
// Data5:if value80>=50 then 1 else 0;
// Data10:if value81>=50 then 1 else 0;
// Data15:if value82>=50 then 1 else 0;
// Data20:if value83>=50 then 1 else 0;
// Data25:if value84>=50 then 1 else 0;
// Data30:if value85>=50 then 1 else 0;
// Data35:if value86>=50 then 1 else 0;
// Data40:if value87>=50 then 1 else 0;
// Data45:if value88>=50 then 1 else 0;
// Data50:if value89>=50 then 1 else 0; 
// 
// Total:(Data5+Data10+Data15+Data20+Data25+Data30+Data35+Data40+Data45+Data50+if marketposition=1 then 1 else 0)*10,Width2,ColorBlack;
// TotalA:Average(Total,3),Width2,ColorRed;
//  
// EntryCondition:Total crosses above TotalA  ;
// ExternalCondition: Total crosses below  50 ;
// ;**************************************** 
// CODE: EntryCondition%0D%0A;
// External: ExternalCondition%0D%0A;
// HK - Bands
#endregion


[UserCategory("HK")]
public class HK_Oracle_Bands_Morris_Daily_Pressure_8_Thru_80_LANDANIX : FormulaBase
{
    /// <summary>
    /// Builds one event series: true on a bar where Total crosses above its own 3-bar average. This
    /// event series is the only item returned in the package.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;



        FormulaData _width = 11;
        _width.Name = "width";

        FormulaData lowest = 0;

        lowest.Name = "lowest";



        FormulaData highest = 110;

        highest.Name = "highest";



        // With width 11 over the range 0 to 110, BandWidth is 10. Each band below steps down by
        // one BandWidth from the one before, so band1 is 100 and band11 is 0. These levels line up
        // with the steps Total can take.
        FormulaData BandWidth = (highest - lowest) / _width;

        BandWidth.Name = "BandWidth";



        FormulaData band1 = highest - BandWidth;

        band1.Name = "band1";

        band1.SetAttrs("Width2,ColorBlack");



        FormulaData band2 = band1 - BandWidth;

        band2.Name = "band2";

        band2.SetAttrs("Width2,ColorBlack");



        FormulaData band3 = band2 - BandWidth;

        band3.Name = "band3";

        band3.SetAttrs("Width2,ColorBlack");



        FormulaData band4 = band3 - BandWidth;

        band4.Name = "band4";

        band4.SetAttrs("Width2,ColorBlack");



        FormulaData band5 = band4 - BandWidth;

        band5.Name = "band5";

        band5.SetAttrs("Width2,ColorBlack");



        FormulaData band6 = band5 - BandWidth;

        band6.Name = "band6";

        band6.SetAttrs("Width2,ColorBlack");



        FormulaData band7 = band6 - BandWidth;

        band7.Name = "band7";

        band7.SetAttrs("Width2,ColorBlack");



        FormulaData band8 = band7 - BandWidth;

        band8.Name = "band8";

        band8.SetAttrs("Width2,ColorBlack");



        FormulaData band9 = band8 - BandWidth;

        band9.Name = "band9";

        band9.SetAttrs("Width2,ColorBlack");



        FormulaData band10 = band9 - BandWidth;

        band10.Name = "band10";

        band10.SetAttrs("Width2,ColorBlack");



        FormulaData band11 = band10 - BandWidth;

        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");





        // Each bar's pressure is (H-O + C-L) / (2H - 2L), which is 0 to 1 while O and C lie inside
        // the bar's range. For example, H=10, L=8, O=9, C=9.5 gives (1 + 1.5) / 4 = 0.625, which
        // scales to 62.5 and so counts as 1. A bar with H equal to L counts as 0.5.
        FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 8) * 100 >= 50, 1, 0);

        A5.Name = "A5";



        FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 16) * 100 >= 50, 1, 0);

        A10.Name = "A10";



        FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0);

        A15.Name = "A15";



        FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 32) * 100 >= 50, 1, 0);

        A20.Name = "A20";



        FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 40) * 100 >= 50, 1, 0);

        A25.Name = "A25";



        FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0);

        A30.Name = "A30";



        FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 56) * 100 >= 50, 1, 0);

        A35.Name = "A35";



        FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 64) * 100 >= 50, 1, 0);

        A40.Name = "A40";



        FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 72) * 100 >= 50, 1, 0);

        A45.Name = "A45";



        // The ten lengths run 8 to 80 in steps of 8. Each A flag is 1 when that EMA is at least
        // 50; exactly 50 counts.
        FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 80) * 100 >= 50, 1, 0);

        A50.Name = "A50";



        // Seven of the ten flags set gives 70, so Total always lies between 0 and 100 in steps of
        // 10.
        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;

        Total.Name = "Total";

        Total.SetAttrs("Width2,ColorBlack");



        // Total values of 40, 60 and 80 average to 60, so a rising Total can stay above TotalA for
        // a few bars.
        FormulaData TotalA = MA(Total, 3);

        TotalA.Name = "TotalA";

        TotalA.SetAttrs("Width2,ColorRed");



        // This does not fire while Total merely stays above TotalA. It needs a bar where Total
        // moves from not above to above.
        FormulaData EntryCondition = CROSSABOVE(Total, TotalA);

        // All three signals report under the same name, "Event". They are told apart only by
        // class.
        EntryCondition.Name = "Event";
        EntryCondition.SetAttrs("width2,ColorGreen");





        return new FormulaPackage(new FormulaData[]
        {
            EntryCondition
        },
        "");
    }

    public override string LongName => "Event";

    public override string Description => "";
}
