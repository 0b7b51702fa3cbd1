/*
 * Scores bar shape over ten look-back lengths and draws each score as one row in a stack of
 * colored rows on a 0 to 100 scale. Each score, AB5 through AB50, is 1 when its smoothed bar-shape
 * percent is above 50, and 0 otherwise. Total adds the ten scores and multiplies by 10, and TotalA
 * is a 3-bar average of Total. Fixed levels band1 to band11 run from 100 down to 0 in steps of 10,
 * and each score gets the 10-unit row between two neighboring levels, with the longest look-back
 * at the top. The returned package holds only Total, TotalA, and the track lines and FILLRGN fills
 * for each row.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge.Scripting.DataProvider;




namespace VALLATRO.HK {
    /// <summary>
    /// The indicator has one entry point, Run, which builds every series from the data provider it
    /// is given, plus the display name and description overrides at the end.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_3_Thru_30: FormulaBase {
    public HK_Oracle_Bands_Pct_Buyers_3_Thru_30()
    {
    }

    /// <summary>
    /// Run builds all the series in a fixed order. It computes the ten scores first, then the band
    /// levels, then Total and TotalA, and then, row by row from AB50 down to AB5, the tracks and
    /// fills. Each step reads only series built before it.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // DataProvider is assigned before any formula below is built, so the HIGH, LOW, OPEN and
        // CLOSE series are taken from the provider passed in.
        DataProvider = DP;
        // Bar shape as a percent: ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100 stays within 0..100.
        // For example, HIGH 10, LOW 0, OPEN 2, CLOSE 8 gives (8+8)/10/2*100 = 80. A bar with HIGH
        // equal to LOW counts as 50. The shape is averaged over 3 bars, then over 2 and
        // 2 again. The score is 1 only when the result is strictly above 50, so exactly 50 counts
        // as 0.
        FormulaData AB5 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),3)),2)),2) > 50),1,0);
        AB5.Name = "AB5";

        // AB10 repeats the AB5 formula. Only the first average length changes, to 6. Across the
        // ten scores that length grows by 3 each time, from 3 up to 30, while the two 2-bar
        // smoothing passes stay the same.
        FormulaData AB10 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),6)),2)),2) > 50),1,0);
        AB10.Name = "AB10";

        FormulaData AB15 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),9)),2)),2) > 50),1,0);
        AB15.Name = "AB15";

        FormulaData AB20 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),12)),2)),2) > 50),1,0);
        AB20.Name = "AB20";

        FormulaData AB25 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),15)),2)),2) > 50),1,0);
        AB25.Name = "AB25";

        FormulaData AB30 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),18)),2)),2) > 50),1,0);
        AB30.Name = "AB30";

        FormulaData AB35 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),21)),2)),2) > 50),1,0);
        AB35.Name = "AB35";

        FormulaData AB40 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),24)),2)),2) > 50),1,0);
        AB40.Name = "AB40";

        FormulaData AB45 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),27)),2)),2) > 50),1,0);
        AB45.Name = "AB45";

        // AB50 uses the longest first average, 30 bars. Its score is drawn in the top row, between
        // band1 and band2.
        FormulaData AB50 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN)+(CLOSE - LOW))/(HIGH - LOW)/2 * 100),30)),2)),2) > 50),1,0);
        AB50.Name = "AB50";

        // The range from lowest to highest, 0 to 110, is cut into 11 equal steps.
        FormulaData width = 11;
        width.Name ="width";

        FormulaData lowest = 0;
        lowest.Name ="lowest";

        FormulaData highest = 110;
        highest.Name ="highest";

        // BandWidth = (110 - 0) / 11 = 10, so each band level sits 10 units below the one before
        // it.
        FormulaData BandWidth = (highest-lowest)/width;
        BandWidth.Name = "BandWidth";

        // band1 = 110 - 10 = 100. This is the top level, and it matches the largest value Total
        // can reach.
        FormulaData band1 = highest-BandWidth;
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");

        // Each later level steps down by BandWidth, so band2 = 90, band3 = 80, and so on.
        FormulaData band2 = band1-BandWidth;
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");

        FormulaData band3 = band2-BandWidth;
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");

        FormulaData band4 = band3-BandWidth;
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");

        FormulaData band5 = band4-BandWidth;
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");

        FormulaData band6 = band5-BandWidth;
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");

        FormulaData band7 = band6-BandWidth;
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");

        FormulaData band8 = band7-BandWidth;
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");

        FormulaData band9 = band8-BandWidth;
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");

        FormulaData band10 = band9-BandWidth;
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");

        // band11 = 110 - 11 * 10 = 0, which equals lowest. The eleven levels, 100 down to 0, bound
        // ten rows, one for each score.
        FormulaData band11 = band10-BandWidth;
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");

        // Each score that is 1 adds 10, so Total moves in steps of 10 from 0 to 100. For example,
        // AB5, AB10 and AB15 at 1 with the rest at 0 give 3 * 10 = 30.
        FormulaData Total = (AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50)*10;
        Total.Name ="Total";
        Total.SetAttrs("width2,ColorBlack");

        // Averaging over 3 bars lets TotalA fall between the steps of 10. For example, Total
        // values 30, 30 and 40 give about 33.33.
        FormulaData TotalA = MA(Total,3);
        TotalA.Name ="TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Both tracks of a row always sit on band1 and band2, so the row always spans 90 to 100.
        // The score only decides which track takes the upper level. When AB50 is 1, track1 is on
        // band1 (100); when it is 0, track1 is on band2 (90).
        FormulaData track1_AR50 = IF(AB50==1,band1,band2);
        track1_AR50.Name="track1_AR50";
        track1_AR50.SetAttrs("width2,ColorBlack");

        // track2_AR50 is the mirror of track1_AR50 and always takes the level that track1_AR50
        // does not.
        FormulaData track2_AR50 = IF(AB50==1,band2,band1);
        track2_AR50.Name="track2_AR50";
        track2_AR50.SetAttrs("width2,ColorBlack");

        // The fill between the two tracks is drawn only on bars where AB50 is 1, so these bars of
        // the row get the UP brush.
        FormulaData AR50_UP = FILLRGN(AB50==1,track1_AR50,track2_AR50);
        AR50_UP.SetAttrs("Brush#70008000");

        // The DN fill uses the opposite condition over the same two tracks. On any bar exactly one
        // of the two fills applies, so the row is never left empty and never filled twice.
        FormulaData AR50_DN = FILLRGN(AB50==0,track1_AR50,track2_AR50);
        AR50_DN.SetAttrs("Brush#70800000");

        // The AB45 row repeats the AB50 pattern one level lower, between band2 (90) and band3
        // (80).
        FormulaData track1_AR45 = IF(AB45==1,band2,band3);
        track1_AR45.Name="track1_AR45";
        track1_AR45.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR45 = IF(AB45==1,band3,band2);
        track2_AR45.Name="track2_AR45";
        track2_AR45.SetAttrs("width2,ColorBlack");

        FormulaData AR45_UP = FILLRGN(AB45==1,track1_AR45,track2_AR45);
        AR45_UP.SetAttrs("Brush#70008000");

        FormulaData AR45_DN = FILLRGN(AB45==0,track1_AR45,track2_AR45);
        AR45_DN.SetAttrs("Brush#70800000");

        FormulaData track1_AR40 = IF(AB40==1,band3,band4);
        track1_AR40.Name="track1_AR40";
        track1_AR40.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR40 = IF(AB40==1,band4,band3);
        track2_AR40.Name="track2_AR40";
        track2_AR40.SetAttrs("width2,ColorBlack");

        FormulaData AR40_UP = FILLRGN(AB40==1,track1_AR40,track2_AR40);
        AR40_UP.SetAttrs("Brush#70008000");

        FormulaData AR40_DN = FILLRGN(AB40==0,track1_AR40,track2_AR40);
        AR40_DN.SetAttrs("Brush#70800000");

        FormulaData track1_AR35 = IF(AB35==1,band4,band5);
        track1_AR35.Name="track1_AR35";
        track1_AR35.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR35 = IF(AB35==1,band5,band4);
        track2_AR35.Name="track2_AR35";
        track2_AR35.SetAttrs("width2,ColorBlack");

        FormulaData AR35_UP = FILLRGN(AB35==1,track1_AR35,track2_AR35);
        AR35_UP.SetAttrs("Brush#70008000");

        FormulaData AR35_DN = FILLRGN(AB35==0,track1_AR35,track2_AR35);
        AR35_DN.SetAttrs("Brush#70800000");

        FormulaData track1_AR30 = IF(AB30==1,band5,band6);
        track1_AR30.Name="track1_AR30";
        track1_AR30.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR30 = IF(AB30==1,band6,band5);
        track2_AR30.Name="track2_AR30";
        track2_AR30.SetAttrs("width2,ColorBlack");

        FormulaData AR30_UP = FILLRGN(AB30==1,track1_AR30,track2_AR30);
        AR30_UP.SetAttrs("Brush#70008000");

        FormulaData AR30_DN = FILLRGN(AB30==0,track1_AR30,track2_AR30);
        AR30_DN.SetAttrs("Brush#70800000");

        FormulaData track1_AR25 = IF(AB25==1,band6,band7);
        track1_AR25.Name="track1_AR25";
        track1_AR25.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR25 = IF(AB25==1,band7,band6);
        track2_AR25.Name="track2_AR25";
        track2_AR25.SetAttrs("width2,ColorBlack");

        FormulaData AR25_UP = FILLRGN(AB25==1,track1_AR25,track2_AR25);
        AR25_UP.SetAttrs("Brush#70008000");

        FormulaData AR25_DN = FILLRGN(AB25==0,track1_AR25,track2_AR25);
        AR25_DN.SetAttrs("Brush#70800000");

        FormulaData track1_AR20 = IF(AB20==1,band7,band8);
        track1_AR20.Name="track1_AR20";
        track1_AR20.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR20 = IF(AB20==1,band8,band7);
        track2_AR20.Name="track2_AR20";
        track2_AR20.SetAttrs("width2,ColorBlack");

        FormulaData AR20_UP = FILLRGN(AB20==1,track1_AR20,track2_AR20);
        AR20_UP.SetAttrs("Brush#70008000");

        FormulaData AR20_DN = FILLRGN(AB20==0,track1_AR20,track2_AR20);
        AR20_DN.SetAttrs("Brush#70800000");

        FormulaData track1_AR15 = IF(AB15==1,band8,band9);
        track1_AR15.Name="track1_AR15";
        track1_AR15.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR15 = IF(AB15==1,band9,band8);
        track2_AR15.Name="track2_AR15";
        track2_AR15.SetAttrs("width2,ColorBlack");

        FormulaData AR15_UP = FILLRGN(AB15==1,track1_AR15,track2_AR15);
        AR15_UP.SetAttrs("Brush#70008000");

        FormulaData AR15_DN = FILLRGN(AB15==0,track1_AR15,track2_AR15);
        AR15_DN.SetAttrs("Brush#70800000");

        FormulaData track1_AR10 = IF(AB10==1,band9,band10);
        track1_AR10.Name="track1_AR10";
        track1_AR10.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR10 = IF(AB10==1,band10,band9);
        track2_AR10.Name="track2_AR10";
        track2_AR10.SetAttrs("width2,ColorBlack");

        FormulaData AR10_UP = FILLRGN(AB10==1,track1_AR10,track2_AR10);
        AR10_UP.SetAttrs("Brush#70008000");

        FormulaData AR10_DN = FILLRGN(AB10==0,track1_AR10,track2_AR10);
        AR10_DN.SetAttrs("Brush#70800000");

        // AB5, the shortest look-back, takes the bottom row, between band10 (10) and band11 (0).
        // Each row from AB45 down to AB5 moves one level lower than the row above it.
        FormulaData track1_AR5 = IF(AB5==1,band10,band11);
        track1_AR5.Name="track1_AR5";
        track1_AR5.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR5 = IF(AB5==1,band11,band10);
        track2_AR5.Name="track2_AR5";
        track2_AR5.SetAttrs("width2,ColorBlack");

        FormulaData AR5_UP = FILLRGN(AB5==1,track1_AR5,track2_AR5);
        AR5_UP.SetAttrs("Brush#70008000");

        FormulaData AR5_DN = FILLRGN(AB5==0,track1_AR5,track2_AR5);
        AR5_DN.SetAttrs("Brush#70800000");

        // Text display is turned off for all twenty track series, one pair per row. Total, TotalA
        // and the fills are left unchanged.
        SETTEXTVISIBLE(track1_AR5,false);
        SETTEXTVISIBLE(track2_AR5,false);
        SETTEXTVISIBLE(track1_AR10,false);
        SETTEXTVISIBLE(track2_AR10,false);
        SETTEXTVISIBLE(track1_AR15,false);
        SETTEXTVISIBLE(track2_AR15,false);
        SETTEXTVISIBLE(track1_AR20,false);
        SETTEXTVISIBLE(track2_AR20,false);
        SETTEXTVISIBLE(track1_AR25,false);
        SETTEXTVISIBLE(track2_AR25,false);
        SETTEXTVISIBLE(track1_AR30,false);
        SETTEXTVISIBLE(track2_AR30,false);
        SETTEXTVISIBLE(track1_AR35,false);
        SETTEXTVISIBLE(track2_AR35,false);
        SETTEXTVISIBLE(track1_AR40,false);
        SETTEXTVISIBLE(track2_AR40,false);
        SETTEXTVISIBLE(track1_AR45,false);
        SETTEXTVISIBLE(track2_AR45,false);
        SETTEXTVISIBLE(track1_AR50,false);
        SETTEXTVISIBLE(track2_AR50,false);

        // The output order is Total, then TotalA, then four series per row from the top row (AB50)
        // down to the bottom row (AB5): track1, track2, the UP fill and the DN fill. The AB scores
        // and band levels are used in the calculations but are not returned themselves.
        return new
        FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,AR50_UP,AR50_DN,track1_AR45,track2_AR45,AR45_UP,AR45_DN,track1_AR40,track2_AR40,AR40_UP,AR40_DN,track1_AR35,track2_AR35,AR35_UP,AR35_DN,track1_AR30,track2_AR30,AR30_UP,AR30_DN,track1_AR25,track2_AR25,AR25_UP,AR25_DN,track1_AR20,track2_AR20,AR20_UP,AR20_DN,track1_AR15,track2_AR15,AR15_UP,AR15_DN,track1_AR10,track2_AR10,AR10_UP,AR10_DN,track1_AR5,track2_AR5,AR5_UP,AR5_DN},"");
    }

    /// <summary>
    /// The name shown for this indicator is "Bands".
    /// </summary>
    public override string LongName
    {
        get { return "Bands"; }
    }

    /// <summary>
    /// The description is an empty string.
    /// </summary>
    public override string Description
    {
        get { return ""; }
    }
    
    }
    
    

    
}
