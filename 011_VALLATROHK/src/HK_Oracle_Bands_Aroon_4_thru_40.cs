/*
 * Draws a chart panel that shows, for ten Aroon periods (4 to 40 in steps of 4), whether Aroon up
 * is at or above Aroon down. Each period's verdict becomes a 0/1 flag, and the flags feed two
 * outputs: a summed score with its moving average, and a stack of horizontal strips, one strip per
 * period, each filled with one of two brushes. The strips and the score share one 0–110 vertical
 * scale, so the score's 0–100 range lines up with the strip edges. Everything is built inside Run
 * and returned together as one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;



namespace VALLATRO.HK
{
    /// <summary>
    /// The indicator is grouped under "LANDERA" in the user category list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_4_thru_40 : FormulaBase
    {

        public HK_Oracle_Bands_Aroon_4_thru_40() : base() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any FML, IF, MA or FILLRGN call below, so those
            // inherited helpers run only after it has been set.
            this.DataProvider = DP;
            // Each period contributes an UP and a DOWN series. Each pair is used only once, to
            // build the matching flag further down.
            FormulaData a4_AREONUP = FML("Aroon(4)[UP]");
            FormulaData a4_AREOnDOWN = FML("Aroon(4)[DOWN]");

            FormulaData a8_AREONUP = FML("Aroon(8)[UP]");
            FormulaData a8_AREOnDOWN = FML("Aroon(8)[DOWN]");

            FormulaData a12_AREONUP = FML("Aroon(12)[UP]");
            FormulaData a12_AREOnDOWN = FML("Aroon(12)[DOWN]");

            FormulaData a16_AREONUP = FML("Aroon(16)[UP]");
            FormulaData a16_AREOnDOWN = FML("Aroon(16)[DOWN]");

            FormulaData a20_AREONUP = FML("Aroon(20)[UP]");
            FormulaData a20_AREOnDOWN = FML("Aroon(20)[DOWN]");

            FormulaData a24_AREONUP = FML("Aroon(24)[UP]");
            FormulaData a24_AREOnDOWN = FML("Aroon(24)[DOWN]");

            FormulaData a28_AREONUP = FML("Aroon(28)[UP]");
            FormulaData a28_AREOnDOWN = FML("Aroon(28)[DOWN]");

            FormulaData a32_AREONUP = FML("Aroon(32)[UP]");
            FormulaData a32_AREOnDOWN = FML("Aroon(32)[DOWN]");

            FormulaData a36_AREONUP = FML("Aroon(36)[UP]");
            FormulaData a36_AREOnDOWN = FML("Aroon(36)[DOWN]");

            FormulaData a40_AREONUP = FML("Aroon(40)[UP]");
            FormulaData a40_AREOnDOWN = FML("Aroon(40)[DOWN]");


            // The fixed 0 to 110 range is split into 11 equal strips, so BandWidth works out to
            // (110 - 0) / 11 = 10.
            FormulaData width = 11.0;
            width.Name = "width";
            FormulaData lowest = 0.0; lowest.Name = "lowest";
            FormulaData highest = 110.0; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";


            // Each band sits one BandWidth below the previous one. That gives band1 = 100, band2 =
            // 90, and so on down to band11 = 0, so ten strips lie between band1 and band11.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); 
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A flag is 1 when UP minus DOWN is zero or more, otherwise 0. Equal UP and DOWN
            // therefore counts as 1. A5 comes from period 4, A10 from period 8, and so on up to
            // A50 from period 40.
            FormulaData A5 = IF((a4_AREONUP - a4_AREOnDOWN >= 0.0),  1.0, 0.0);A5.Name = "A5";
            FormulaData A10 = IF((a8_AREONUP - a8_AREOnDOWN >= 0.0), 1.0, 0.0); A10.Name = "A10";
            FormulaData A15 = IF((a12_AREONUP - a12_AREOnDOWN >= 0.0), 1.0, 0.0); A15.Name = "A15";
            FormulaData A20 = IF((a16_AREONUP - a16_AREOnDOWN >= 0.0), 1.0, 0.0); A20.Name = "A20";
            FormulaData A25 = IF((a20_AREONUP - a20_AREOnDOWN >= 0.0), 1.0, 0.0); A25.Name = "A25";
            FormulaData A30 = IF((a24_AREONUP - a24_AREOnDOWN >= 0.0), 1.0, 0.0); A30.Name = "A30";
            FormulaData A35 = IF((a28_AREONUP - a28_AREOnDOWN >= 0.0), 1.0, 0.0); A35.Name = "A35";
            FormulaData A40 = IF((a32_AREONUP - a32_AREOnDOWN >= 0.0), 1.0, 0.0); A40.Name = "A40";
            FormulaData A45 = IF((a36_AREONUP - a36_AREOnDOWN >= 0.0), 1.0, 0.0); A45.Name = "A45";
            FormulaData A50 = IF((a40_AREONUP - a40_AREOnDOWN >= 0.0), 1.0, 0.0); A50.Name = "A50";

            // The score is the count of flags set to 1, times 10. It therefore runs from 0 to 100
            // in steps of 10. For example, seven periods with UP at or above DOWN give 7 * 10 =
            // 70, which sits on band4's level.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0); Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // This smooths the score with a 3-bar moving average. It is drawn in a different
            // colour from Total so the two lines can be told apart.
            FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // A constant line at 50, the midpoint of the score's 0–100 range. Unlike the other
            // outputs, it is never given a Name.
            FormulaData A50_Cont = 50.0; A50_Cont.SetAttrs(" Color#FF000000,Width2,Label50"); 
            // The period-40 strip is the top one, between band1 (100) and band2 (90). When A50 is
            // 1, track1 is 100 and track2 is 90; when A50 is 0, the two swap. Either way the pair
            // always spans the same strip, and only the order changes. Of the two FILLRGN calls,
            // one takes its condition from A50 == 1 and the other from A50 == 0. Both fill the
            // same two tracks with different brushes, so on each bar exactly one brush applies.
            FormulaData track1_AR50 = IF((A50 == 1.0), band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == 1.0), band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR50 = FILLRGN((A50 == 1.0), track1_AR50, track2_AR50); track_tagUP_AR50.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR50 = FILLRGN((A50 == 0.0), track1_AR50, track2_AR50); track_tagDN_AR50.SetAttrs("Brush#70800000");

            // Each following block repeats the period-40 pattern one strip lower. Here period 36
            // (A45) uses band2 and band3, which is 90 to 80.
            FormulaData track1_AR45 = IF((A45 == 1.0), band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == 1.0), band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR45 = FILLRGN((A45 == 1.0), track1_AR45, track2_AR45); track_tagUP_AR45.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR45 = FILLRGN((A45 == 0.0), track1_AR45, track2_AR45); track_tagDN_AR45.SetAttrs("Brush#70800000");

            // Period 32 (A40) takes the 80 to 70 strip, using band3 and band4.
            FormulaData track1_AR40 = IF((A40 == 1.0), band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == 1.0), band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR40 = FILLRGN((A40 == 1.0), track1_AR40, track2_AR40); track_tagUP_AR40.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR40 = FILLRGN((A40 == 0.0), track1_AR40, track2_AR40); track_tagDN_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF((A35 == 1.0), band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == 1.0), band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR35 = FILLRGN((A35 == 1.0), track1_AR35, track2_AR35); track_tagUP_AR35.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR35 = FILLRGN((A35 == 0.0), track1_AR35, track2_AR35); track_tagDN_AR35.SetAttrs("Brush#70800000");

            // Period 24 (A30) takes the 60 to 50 strip. Its lower edge coincides with the constant
            // 50 line.
            FormulaData track1_AR30 = IF((A30 == 1.0), band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == 1.0), band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR30 = FILLRGN((A30 == 1.0), track1_AR30, track2_AR30); track_tagUP_AR30.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR30 = FILLRGN((A30 == 0.0), track1_AR30, track2_AR30); track_tagDN_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF((A25 == 1.0), band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == 1.0), band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR25 = FILLRGN((A25 == 1.0), track1_AR25, track2_AR25); track_tagUP_AR25.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR25 = FILLRGN((A25 == 0.0), track1_AR25, track2_AR25); track_tagDN_AR25.SetAttrs("Brush#70800000");

            // Period 16 (A20) takes the 40 to 30 strip, using band7 and band8.
            FormulaData track1_AR20 = IF((A20 == 1.0), band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1.0), band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR20 = FILLRGN((A20 == 1.0), track1_AR20, track2_AR20); track_tagUP_AR20.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR20 = FILLRGN((A20 == 0.0), track1_AR20, track2_AR20); track_tagDN_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF((A15 == 1.0), band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1.0), band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR15 = FILLRGN((A15 == 1.0), track1_AR15, track2_AR15); track_tagUP_AR15.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR15 = FILLRGN((A15 == 0.0), track1_AR15, track2_AR15); track_tagDN_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF((A10 == 1.0), band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1.0), band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR10 = FILLRGN((A10 == 1.0), track1_AR10, track2_AR10); track_tagUP_AR10.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR10 = FILLRGN((A10 == 0.0), track1_AR10, track2_AR10); track_tagDN_AR10.SetAttrs("Brush#70800000");

            // The shortest period, 4 (A5), takes the bottom strip between band10 (10) and band11
            // (0). So the period order runs from longest at the top to shortest at the bottom.
            FormulaData track1_AR5 = IF((A5 == 1.0), band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1.0), band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track_tagUP_AR5 = FILLRGN((A5 == 1.0), track1_AR5, track2_AR5); track_tagUP_AR5.SetAttrs("Brush#70008000");
            FormulaData track_tagDN_AR5 = FILLRGN((A5 == 0.0), track1_AR5, track2_AR5); track_tagDN_AR5.SetAttrs("Brush#70800000");


            // This hides the text for all twenty track lines. Total, TotalA, the constant line and
            // the fills are not passed to SETTEXTVISIBLE here.
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

            // The score lines and the 50 line come first. Then come the strips from the top
            // (period 40) to the bottom (period 4), each as its two tracks followed by its two
            // fills. A track and its fills must stay together in the array, because only arrayed
            // items are part of the output. The second argument is an empty name.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, A50_Cont, track1_AR50, track2_AR50, track_tagUP_AR50, track_tagDN_AR50,
                track1_AR45, track2_AR45, track_tagUP_AR45, track_tagDN_AR45,
                track1_AR40, track2_AR40, track_tagUP_AR40, track_tagDN_AR40,
                track1_AR35, track2_AR35, track_tagUP_AR35, track_tagDN_AR35,
                track1_AR30, track2_AR30, track_tagUP_AR30, track_tagDN_AR30,
                track1_AR25, track2_AR25, track_tagUP_AR25, track_tagDN_AR25,
                track1_AR20, track2_AR20, track_tagUP_AR20, track_tagDN_AR20,
                track1_AR15, track2_AR15, track_tagUP_AR15, track_tagDN_AR15,
                track1_AR10, track2_AR10, track_tagUP_AR10, track_tagDN_AR10,
                track1_AR5, track2_AR5, track_tagUP_AR5, track_tagDN_AR5 }, "");
        
        }
        /// <summary>
        /// This is the display name reported for the indicator; Description just below returns an
        /// empty string.
        /// </summary>
        public override String LongName { get { return "Bands"; } }
        public override String Description { get { return ""; } }
    }

}
