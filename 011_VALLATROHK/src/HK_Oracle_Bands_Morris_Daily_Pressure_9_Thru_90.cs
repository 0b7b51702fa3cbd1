/*
 * Builds a chart indicator on a fixed 0–110 scale with ten horizontal rows, one for each smoothing
 * length from 9 to 90 bars, and paints each row by whether a smoothed buying-pressure reading is
 * at or above 50. Run first derives eleven evenly spaced levels. It then computes ten 0/1 flags
 * from exponential averages of one per-bar ratio and pairs each flag with two adjacent levels to
 * make tracks and filled clouds. The flags are also summed into Total, a 0–100 score in steps of
 * 10, which gets a 3-bar average. Every series is built in one pass of Run, and no fields carry
 * state between calls.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_9_Thru_90 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
         
        // The provider is stored on the base class before any of the series expressions below are
        // built.
        DataProvider = DP;
        // The scale comes from three constants: Lowest 0, Highest 110 and WI 11 give BW = (110 -
        // 0) / 11 = 10. Changing any one of them moves every level below.
        FormulaData WI= 11;
        WI.Name = "width";   
        FormulaData Lowest = 0;
        Lowest.Name ="lowest";
        FormulaData Highest = 110;
        Highest.Name ="highest";
        FormulaData BW = (Highest-Lowest)/WI;
            BW.Name ="BandWidth";
        // Levels step down from Highest by BW: T09 = 110 - 10 = 100. Each later one is the
        // previous level minus 10.
        FormulaData T09 = Highest-BW;
            T09.Name ="band1";
            T09.SetAttrs("Width2,ColorBlack");
        // Traced through: T10 = 90, T20 = 80, T30 = 70, T40 = 60, T50 = 50, T60 = 40, T70 = 30,
        // T80 = 20, T90 = 10, T100 = 0. That gives eleven levels bounding ten rows of height 10.
        FormulaData T10 = T09-BW;
            T10.Name ="band2";
            T10.SetAttrs("Width2,ColorBlack");
        FormulaData T20=T10-BW;
            T20.Name ="band3";
            T20.SetAttrs("Width2,ColorBlack");
        FormulaData T30=T20-BW;
            T30.Name ="band4";
            T30.SetAttrs("Width2,ColorBlack");
        FormulaData T40=T30-BW;
            T40.Name ="band5";
            T40.SetAttrs("Width2,ColorBlack");
        FormulaData T50=T40-BW;
            T50.Name ="band6";
            T50.SetAttrs("Width2,ColorBlack");
        FormulaData T60=T50-BW;
            T60.Name ="band7";
            T60.SetAttrs("Width2,ColorBlack");
        FormulaData T70=T60-BW;
            T70.Name ="band8";
            T70.SetAttrs("Width2,ColorBlack");
        FormulaData T80=T70-BW;
            T80.Name ="band9";
            T80.SetAttrs("Width2,ColorBlack");
        FormulaData T90=T80-BW;
            T90.Name ="band10";
            T90.SetAttrs("Width2,ColorBlack");
        FormulaData T100=T90-BW;
            T100.Name ="band11";
            T100.SetAttrs("Width2,ColorBlack");
        // Buying-pressure ratio for each bar: (H-O + C-L) / (2·(H-L)). Each half lies between 0
        // and H-L, so the ratio runs from 0 to 1. For example, O=10, H=12, L=8, C=11 gives (2+3)/8
        // = 0.625, or 62.5 after ×100. A bar with H equal to L counts as 0.5. A reading
        // of exactly 50 counts as bullish because the test is >=.
        FormulaData A5=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),9)*100>=50,1,0);
            A5.Name="A5";
        // The ratio and the >= 50 test are the same in every flag. Only the EMA length changes, by
        // 9 bars each step: 18 here, then 27, 36, 45, 54, 63, 72, 81 and 90 for A50, so later
        // flags respond more slowly to a change in pressure.
        FormulaData A10=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),18)*100>=50,1,0);
            A10.Name="A10";
        FormulaData A15=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),27)*100>=50,1,0);
            A15.Name="A15";
        FormulaData A20=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),36)*100>=50,1,0);
            A20.Name="A20";
        FormulaData A25=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),45)*100>=50,1,0);
            A25.Name="A25";
        FormulaData A30=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),54)*100>=50,1,0);
            A30.Name="A30";
        FormulaData A35=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),63)*100>=50,1,0);
            A35.Name="A35";
        FormulaData A40=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),72)*100>=50,1,0);
            A40.Name="A40";
        FormulaData A45=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),81)*100>=50,1,0);
            A45.Name="A45";
        FormulaData A50=IF(EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),90)*100>=50,1,0);
            A50.Name="A50";
        // Each flag adds 10 when it is 1, so Total runs from 0 to 100 in steps of 10. For example,
        // seven flags at 1 and three at 0 give 7 × 10 = 70.
        FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) *10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
        // TotalA is a 3-bar simple average of Total. For example, Totals of 70, 80 and 90 give 80.
        FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
        // The A50 row, driven by the 90-bar flag, is the top strip between T09 = 100 and T10 = 90.
        // When A50 is 1, Track1 is the upper edge and Track2 the lower. When A50 is 0 the two
        // trade places, so the pair always spans the same strip.
        FormulaData Track1_AR50= IF(A50==1, T09, T10);
            Track1_AR50.Name="track1_AR50";
            Track1_AR50.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR50= IF(A50==1, T10, T09);
            Track2_AR50.Name="track2_AR50";
            Track2_AR50.SetAttrs("width2,ColorBlack");
        // Two fills share one pair of tracks but use the opposite conditions A50 == 1 and A50 ==
        // 0. For a 0/1 flag, a bar meets one of them, and that fill's brush colors the strip.
        FormulaData Cloud_AR50=FILLRGN(A50==1, Track1_AR50, Track2_AR50);
                    Cloud_AR50.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR50_Alt=FILLRGN(A50==0, Track1_AR50, Track2_AR50);
                    Cloud_AR50_Alt.SetAttrs("Brush#70800000");
        // Each following row sits 10 units lower and uses the next shorter EMA: A45 fills 80–90,
        // A40 70–80, A35 60–70, and so on. Longer smoothing lengths therefore sit higher on the
        // chart.
        FormulaData Track1_AR45= IF(A45==1, T10, T20);
            Track1_AR45.Name="track1_AR45";
            Track1_AR45.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR45= IF(A45==1, T20, T10);
            Track2_AR45.Name="track2_AR45";
            Track2_AR45.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR45=FILLRGN(A45==1, Track1_AR45, Track2_AR45);
                    Cloud_AR45.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR45_Alt=FILLRGN(A45==0, Track1_AR45, Track2_AR45);
                    Cloud_AR45_Alt.SetAttrs("Brush#70800000");
        // The A40 row (72-bar EMA) spans T20 = 80 to T30 = 70. Its tracks swap and its two fills
        // are chosen the same way as in the rows above.
        FormulaData Track1_AR40= IF(A40==1, T20, T30);
            Track1_AR40.Name="track1_AR40";
            Track1_AR40.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR40= IF(A40==1, T30, T20);
            Track2_AR40.Name="track2_AR40";
            Track2_AR40.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR40=FILLRGN(A40==1, Track1_AR40, Track2_AR40);
                    Cloud_AR40.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR40_Alt=FILLRGN(A40==0, Track1_AR40, Track2_AR40);
                    Cloud_AR40_Alt.SetAttrs("Brush#70800000");
        FormulaData Track1_AR35= IF(A35==1, T30, T40);
            Track1_AR35.Name="track1_AR35";
            Track1_AR35.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR35= IF(A35==1, T40, T30);
            Track2_AR35.Name="track2_AR35";
            Track2_AR35.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR35=FILLRGN(A35==1, Track1_AR35, Track2_AR35);
                    Cloud_AR35.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR35_Alt=FILLRGN(A35==0, Track1_AR35, Track2_AR35);
                    Cloud_AR35_Alt.SetAttrs("Brush#70800000");
        FormulaData Track1_AR30= IF(A30==1, T40, T50);
            Track1_AR30.Name="track1_AR30";
            Track1_AR30.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR30= IF(A30==1, T50, T40);
            Track2_AR30.Name="track2_AR30";
            Track2_AR30.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR30=FILLRGN(A30==1, Track1_AR30, Track2_AR30);
                    Cloud_AR30.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR30_Alt=FILLRGN(A30==0, Track1_AR30, Track2_AR30);
                    Cloud_AR30_Alt.SetAttrs("Brush#70800000");
        // The A25 row (45-bar EMA) spans T50 = 50 to T60 = 40, the lower of the two middle strips.
        FormulaData Track1_AR25= IF(A25==1, T50, T60);
            Track1_AR25.Name="track1_AR25";
            Track1_AR25.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR25= IF(A25==1, T60, T50);
            Track2_AR25.Name="track2_AR25";
            Track2_AR25.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR25=FILLRGN(A25==1, Track1_AR25, Track2_AR25);
                    Cloud_AR25.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR25_Alt=FILLRGN(A25==0, Track1_AR25, Track2_AR25);
                    Cloud_AR25_Alt.SetAttrs("Brush#70800000");
        FormulaData Track1_AR20= IF(A20==1, T60, T70);
            Track1_AR20.Name="track1_AR20";
            Track1_AR20.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR20= IF(A20==1, T70, T60);
            Track2_AR20.Name="track2_AR20";
            Track2_AR20.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR20=FILLRGN(A20==1, Track1_AR20, Track2_AR20);
                    Cloud_AR20.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR20_Alt=FILLRGN(A20==0, Track1_AR20, Track2_AR20);
                    Cloud_AR20_Alt.SetAttrs("Brush#70800000");
        FormulaData Track1_AR15= IF(A15==1, T70, T80);
            Track1_AR15.Name="track1_AR15";
            Track1_AR15.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR15= IF(A15==1, T80, T70);
            Track2_AR15.Name="track2_AR15";
            Track2_AR15.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR15=FILLRGN(A15==1, Track1_AR15, Track2_AR15);
                    Cloud_AR15.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR15_Alt=FILLRGN(A15==0, Track1_AR15, Track2_AR15);
                    Cloud_AR15_Alt.SetAttrs("Brush#70800000");
        FormulaData Track1_AR10= IF(A10==1, T80, T90);
            Track1_AR10.Name="track1_AR10";
            Track1_AR10.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR10= IF(A10==1, T90, T80);
            Track2_AR10.Name="track2_AR10";
            Track2_AR10.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR10=FILLRGN(A10==1, Track1_AR10, Track2_AR10);
                    Cloud_AR10.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR10_Alt=FILLRGN(A10==0, Track1_AR10, Track2_AR10);
                    Cloud_AR10_Alt.SetAttrs("Brush#70800000");
        // The A5 row, driven by the 9-bar flag, is the bottom strip between T90 = 10 and T100 = 0.
        // It is the quickest row to change color.
        FormulaData Track1_AR5= IF(A5==1, T90, T100);
            Track1_AR5.Name="track1_AR5";
            Track1_AR5.SetAttrs("width2,ColorBlack");
        FormulaData Track2_AR5= IF(A5==1, T100, T90);
            Track2_AR5.Name="track2_AR5";
            Track2_AR5.SetAttrs("width2,ColorBlack");
        FormulaData Cloud_AR5=FILLRGN(A5==1, Track1_AR5, Track2_AR5);
                    Cloud_AR5.SetAttrs("Brush#70008000");
        FormulaData Cloud_AR5_Alt=FILLRGN(A5==0, Track1_AR5, Track2_AR5);
                    Cloud_AR5_Alt.SetAttrs("Brush#70800000");
        
        // Text display is switched off for all twenty track series. Their fills and lines are
        // still returned below.
        SETTEXTVISIBLE(Track1_AR5,false);
        SETTEXTVISIBLE(Track2_AR5,false);
        SETTEXTVISIBLE(Track1_AR10,false);
        SETTEXTVISIBLE(Track2_AR10,false);
        SETTEXTVISIBLE(Track1_AR15,false);
        SETTEXTVISIBLE(Track2_AR15,false);
        SETTEXTVISIBLE(Track1_AR20,false);
        SETTEXTVISIBLE(Track2_AR20,false);
        SETTEXTVISIBLE(Track1_AR25,false);
        SETTEXTVISIBLE(Track2_AR25,false);
        SETTEXTVISIBLE(Track1_AR30,false);
        SETTEXTVISIBLE(Track2_AR30,false);
        SETTEXTVISIBLE(Track1_AR35,false);
        SETTEXTVISIBLE(Track2_AR35,false);
        SETTEXTVISIBLE(Track1_AR40,false);
        SETTEXTVISIBLE(Track2_AR40,false);
        SETTEXTVISIBLE(Track1_AR45,false);
        SETTEXTVISIBLE(Track2_AR45,false);
        SETTEXTVISIBLE(Track1_AR50,false);
        SETTEXTVISIBLE(Track2_AR50,false);


            
            // The package holds 42 series in a fixed order: Total and TotalA first, then four
            // series for each row from A50 down to A5, namely Track1, Track2, the flag-is-1 cloud
            // and the flag-is-0 cloud. The band levels and the A flags are not in the list; they
            // only feed the series that are.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, Track1_AR50, Track2_AR50, Cloud_AR50, Cloud_AR50_Alt, Track1_AR45, 
            Track2_AR45, Cloud_AR45, Cloud_AR45_Alt, Track1_AR40, Track2_AR40, Cloud_AR40, Cloud_AR40_Alt, Track1_AR35, 
            Track2_AR35, Cloud_AR35, Cloud_AR35_Alt, Track1_AR30, 
            Track2_AR30, Cloud_AR30, Cloud_AR30_Alt, Track1_AR25, Track2_AR25, Cloud_AR25, Cloud_AR25_Alt, Track1_AR20, 
            Track2_AR20, Cloud_AR20, Cloud_AR20_Alt, Track1_AR15, 
            Track2_AR15, Cloud_AR15, Cloud_AR15_Alt, Track1_AR10, Track2_AR10, Cloud_AR10, Cloud_AR10_Alt, Track1_AR5, 
            Track2_AR5, Cloud_AR5, Cloud_AR5_Alt}, "");
        }

        /// <summary>
        /// Overrides the base LongName with a fixed short title.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
