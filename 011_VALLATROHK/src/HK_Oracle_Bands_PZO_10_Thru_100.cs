/*
 * Builds a chart formula that scores price direction over ten look-back lengths and draws the
 * result as a stack of two-color strips with a total line on top. Run reads closes through the
 * supplied data provider and builds a signed close series. For each length from 10 to 100 in steps
 * of 10, it divides that series' EMA by the EMA of the close and scales by 100. Each ratio becomes
 * a 0/1 flag, and the flags are summed into Total and smoothed into TotalA. Each flag also picks
 * the fill of one 10-unit strip between the fixed levels 100 and 0, and all of these series are
 * returned together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the HK category. Run is the only member that computes anything, while
    /// LongName and Description return fixed text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_10_Thru_100 : FormulaBase
    {
        public HK_Oracle_Bands_PZO_10_Thru_100()
            : base()
        {
        }
           public override FormulaPackage Run(IDataProvider DP)
        {
          // Stored before any series is built, since every later expression starts from C.
          DataProvider = DP;
          // Signed close: the close itself on bars where it rose from the prior bar, and the
          // negated close on equal or lower bars. For example, closes of 50 then 52 give +52, and
          // 52 then 52 give -52.
          FormulaData r = IF(C>REF(C,1), C, -C);r.Name="R";
          // Each ratio is 100 times EMA(r) over EMA(C) of the same length, so it stays between
          // -100 and 100 while closes are positive. PZO5 through PZO50 use lengths 10 through 100
          // in steps of 10.
          FormulaData PZO5 = 100 * (EMA(r, 10) / EMA(C, 10));PZO5.Name="PZO5";
          FormulaData PZO10 = 100 * (EMA(r, 20) / EMA(C, 20));PZO10.Name="PZO10";
          FormulaData PZO15 = 100 * (EMA(r, 30) / EMA(C, 30));PZO15.Name="PZO15";
          FormulaData PZO20 = 100 * (EMA(r, 40) / EMA(C, 40));PZO20.Name="PZO20";
          FormulaData PZO25 = 100 * (EMA(r, 50) / EMA(C, 50));PZO25.Name="PZO25";
          FormulaData PZO30 = 100 * (EMA(r, 60) / EMA(C, 60));PZO30.Name="PZO30";
          FormulaData PZO35 = 100 * (EMA(r, 70) / EMA(C, 70));PZO35.Name="PZO35";
          FormulaData PZO40 = 100 * (EMA(r, 80) / EMA(C, 80));PZO40.Name="PZO40";
          FormulaData PZO45 = 100 * (EMA(r, 90) / EMA(C, 90));PZO45.Name="PZO45";
          FormulaData PZO50 = 100 * (EMA(r, 100) / EMA(C, 100));PZO50.Name="PZO50";

 //Bands
            FormulaData width = 11;width.Name="width";
            FormulaData lowest = 0;lowest.Name="lowest";
            FormulaData highest = 110;highest.Name="highest";
 
            // With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width;BandWidth.Name="BandWidth";
            // band1 is 100 and each following band is 10 lower, so band11 is 0. Changing highest,
            // lowest or width moves all eleven levels together.
            FormulaData band1 =  highest - BandWidth ; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 =  band1 - BandWidth ; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 =  band2 - BandWidth ; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 =  band3 - BandWidth ; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 =  band4 - BandWidth ; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 =  band5 - BandWidth ; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 =  band6 - BandWidth ; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 =  band7 - BandWidth ; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 =  band8 - BandWidth ; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 =  band9 - BandWidth ; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 =  band10 - BandWidth ; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");


            // Buying Pressure
            FormulaData A5 =IF(PZO5>=0, 1, 0);A5.Name="A5";
            // Each flag is 1 when its ratio is zero or above and 0 when it is below, so an exact
            // zero counts as 1.
            FormulaData A10 =IF(PZO10>=0, 1, 0);A10.Name="A10";
            FormulaData A15 =IF(PZO15>=0, 1, 0);A15.Name="A15";
            FormulaData A20 =IF(PZO20>=0, 1, 0);A20.Name="A20";
            FormulaData A25 =IF(PZO25>=0, 1, 0);A25.Name="A25";
            FormulaData A30 =IF(PZO30>=0, 1, 0);A30.Name="A30";
            FormulaData A35 =IF(PZO35>=0, 1, 0);A35.Name="A35";
            FormulaData A40 =IF(PZO40>=0, 1, 0);A40.Name="A40";
            FormulaData A45 =IF(PZO45>=0, 1, 0);A45.Name="A45";
            FormulaData A50 =IF(PZO50>=0, 1, 0);A50.Name="A50";

            // Total is the number of set flags times 10, in the range 0 to 100, which is the same
            // scale as the bands, so the line overlays the strips. For example, seven set flags
            // give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar moving average of Total. For example, Totals of 60, 70 and 80
            // give 70.
            FormulaData TotalA = MA( Total, 3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");

            // The length-100 flag owns the top strip, between band1 (100) and band2 (90). When the
            // flag is 1, track1 is the upper edge and track2 the lower. When it is 0 they swap, so
            // the two lines always trace the same two levels.
            FormulaData track1_AR50 = IF(A50 ==1.0 ,band1,band2 ) ; track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 ==1.0 ,band2,band1 ); track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is only ever 0 or 1, so on any bar exactly one of these two fills has a true
            // condition. The _pos brush covers the strip for a set flag and the _neg brush for a
            // clear one.
            FormulaData AR50_pos = FILLRGN(A50 ==1.0 ,track1_AR50,track2_AR50 );AR50_pos.SetAttrs("Brush#70008000");
            FormulaData AR50_neg = FILLRGN(A50 ==0.0 ,track1_AR50,track2_AR50 );AR50_neg.SetAttrs("Brush#70800000");

            // Same pattern one strip lower: the length-90 flag fills the strip from 90 down to 80.
            FormulaData track1_AR45 = IF(A45 ==1.0 ,band2,band3 ) ; track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 ==1.0 ,band3,band2 ); track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45_pos = FILLRGN(A45 ==1.0 ,track1_AR45,track2_AR45 );AR45_pos.SetAttrs("Brush#70008000");
            FormulaData AR45_neg = FILLRGN(A45 ==0.0 ,track1_AR45,track2_AR45 );AR45_neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 ==1.0 ,band3,band4 ) ; track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 ==1.0 ,band4,band3 ); track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40_pos = FILLRGN(A40 ==1.0 ,track1_AR40,track2_AR40 );AR40_pos.SetAttrs("Brush#70008000");
            FormulaData AR40_neg = FILLRGN(A40 ==0.0 ,track1_AR40,track2_AR40 );AR40_neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 ==1.0 ,band4,band5 ) ; track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 ==1.0 ,band5,band4 ); track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35_pos = FILLRGN(A35 ==1.0 ,track1_AR35,track2_AR35 );AR35_pos.SetAttrs("Brush#70008000");
            FormulaData AR35_neg = FILLRGN(A35 ==0.0 ,track1_AR35,track2_AR35 );AR35_neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 ==1.0 ,band5,band6 ) ; track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 ==1.0 ,band6,band5 ); track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30_pos = FILLRGN(A30 ==1.0 ,track1_AR30,track2_AR30 );AR30_pos.SetAttrs("Brush#70008000");
            FormulaData AR30_neg = FILLRGN(A30 ==0.0 ,track1_AR30,track2_AR30 );AR30_neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 ==1.0 ,band6,band7 ) ; track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 ==1.0 ,band7,band6 ); track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25_pos = FILLRGN(A25 ==1.0 ,track1_AR25,track2_AR25 );AR25_pos.SetAttrs("Brush#70008000");
            FormulaData AR25_neg = FILLRGN(A25 ==0.0 ,track1_AR25,track2_AR25 );AR25_neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 ==1.0 ,band7,band8 ) ; track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 ==1.0 ,band8,band7 ); track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20_pos = FILLRGN(A20 ==1.0 ,track1_AR20,track2_AR20 );AR20_pos.SetAttrs("Brush#70008000");
            FormulaData AR20_neg = FILLRGN(A20 ==0.0 ,track1_AR20,track2_AR20 );AR20_neg.SetAttrs("Brush#70800000");

            // Length 20 takes the strip from 30 down to 20.
            FormulaData track1_AR15 = IF(A15 ==1.0 ,band8,band9 ) ; track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 ==1.0 ,band9,band8 ); track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15_pos = FILLRGN(A15 ==1.0 ,track1_AR15,track2_AR15 );AR15_pos.SetAttrs("Brush#70008000");
            FormulaData AR15_neg = FILLRGN(A15 ==0.0 ,track1_AR15,track2_AR15 );AR15_neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 ==1.0 ,band9,band10 ) ; track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 ==1.0 ,band10,band9 ); track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10_pos = FILLRGN(A10 ==1.0 ,track1_AR10,track2_AR10 );AR10_pos.SetAttrs("Brush#70008000");
            FormulaData AR10_neg = FILLRGN(A10 ==0.0 ,track1_AR10,track2_AR10 );AR10_neg.SetAttrs("Brush#70800000");

            // The length-10 flag takes the bottom strip, 10 down to 0. Strips therefore run from
            // the shortest length at the bottom to the longest at the top.
            FormulaData track1_AR5 = IF(A5 ==1.0 ,band10,band11 ) ; track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 ==1.0 ,band11,band10 ); track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5_pos = FILLRGN(A5 ==1.0 ,track1_AR5,track2_AR5 );AR5_pos.SetAttrs("Brush#70008000");
            FormulaData AR5_neg = FILLRGN(A5 ==0.0 ,track1_AR5,track2_AR5 );AR5_neg.SetAttrs("Brush#70800000");

            // Turns off text display for all twenty track series. The fills, Total and TotalA are
            // left unchanged.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // Package order is Total and TotalA first, then, for each length from 100 down to 10,
            // its two tracks followed by its two fills. The fill series are never given a Name.
            return new FormulaPackage(new[] {Total, TotalA, track1_AR50,track2_AR50,AR50_pos,AR50_neg,track1_AR45,track2_AR45,AR45_pos,AR45_neg,track1_AR40,track2_AR40,AR40_pos,AR40_neg,track1_AR35,track2_AR35,AR35_pos,AR35_neg, track1_AR30,track2_AR30,AR30_pos,AR30_neg,track1_AR25,track2_AR25,AR25_pos,AR25_neg,track1_AR20,track2_AR20,AR20_pos,AR20_neg,track1_AR15,track2_AR15,AR15_pos,AR15_neg,track1_AR10,track2_AR10,AR10_pos,AR10_neg,track1_AR5,track2_AR5,AR5_pos,AR5_neg}, "");
         }
        /// <summary>
        /// Fixed title text for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }

        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }

        }
    }
}
