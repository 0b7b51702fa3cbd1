/*
 * Scores trend direction across ten time scales and draws it as a stacked band chart. Run
 * subtracts the minus directional indicator from the plus one at periods 9 through 90, in steps of
 * 9. It turns each difference into a 0/1 flag and sums the flags into a 0 to 100 total with a
 * 3-bar average. The same flags drive ten horizontal strips, one per period, each filled with one
 * of two brushes depending on its flag. Every series is built from the ones before it, and all are
 * returned together in one package.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Chart formula that holds no state of its own; every series is rebuilt each time Run is
    /// called.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_9_Thru_90 : FormulaBase
    {
        /// <summary>
        /// Builds every series from DP and returns them in a fixed array order: the total and its
        /// average first, then the strips from the longest period down to the shortest.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any HIGH, LOW or CLOSE series is read below.
            base.DataProvider = DP;

        // Each oscillator is PDI minus MDI over the same high, low and close. The period grows by
        // 9 per line, so DIOsc5 uses 9 and DIOsc50 uses 90; the number in each name is five times
        // the line's rank, not its period.
        var DIOSC5 = PDI(HIGH,LOW,CLOSE,9) - MDI(HIGH,LOW,CLOSE,9); DIOSC5.Name = "DIOsc5";
        var DIOSC10 = PDI(HIGH,LOW,CLOSE,18) - MDI(HIGH,LOW,CLOSE,18); DIOSC10.Name = "DIOsc10";
        var DIOSC15 = PDI(HIGH,LOW,CLOSE,27) - MDI(HIGH,LOW,CLOSE,27); DIOSC15.Name = "DIOsc15";
        var DIOSC20 = PDI(HIGH,LOW,CLOSE,36) - MDI(HIGH,LOW,CLOSE,36); DIOSC20.Name = "DIOsc20";
        var DIOSC25 = PDI(HIGH,LOW,CLOSE,45) - MDI(HIGH,LOW,CLOSE,45); DIOSC25.Name = "DIOsc25";
        var DIOSC30 = PDI(HIGH,LOW,CLOSE,54) - MDI(HIGH,LOW,CLOSE,54); DIOSC30.Name = "DIOsc30";
        var DIOSC35 = PDI(HIGH,LOW,CLOSE,63) - MDI(HIGH,LOW,CLOSE,63); DIOSC35.Name = "DIOsc35";
        var DIOSC40 = PDI(HIGH,LOW,CLOSE,72) - MDI(HIGH,LOW,CLOSE,72); DIOSC40.Name = "DIOsc40";
        var DIOSC45 = PDI(HIGH,LOW,CLOSE,81) - MDI(HIGH,LOW,CLOSE,81); DIOSC45.Name = "DIOsc45";
        var DIOSC50 = PDI(HIGH,LOW,CLOSE,90) - MDI(HIGH,LOW,CLOSE,90); DIOSC50.Name = "DIOsc50";
        // A flag is 1 when its oscillator is zero or above, else 0, so an exact tie counts as up.
        var A5 = IF(DIOSC5 >= 0,1,0); A5.Name = "A5";
        var A10 = IF(DIOSC10 >= 0,1,0); A10.Name = "A10";
        var A15 = IF(DIOSC15 >= 0,1,0); A15.Name = "A15";
        var A20 = IF(DIOSC20 >= 0,1,0); A20.Name = "A20";
        var A25 = IF(DIOSC25 >= 0,1,0); A25.Name = "A25";
        var A30 = IF(DIOSC30 >= 0,1,0); A30.Name = "A30";
        var A35 = IF(DIOSC35 >= 0,1,0); A35.Name = "A35";
        var A40 = IF(DIOSC40 >= 0,1,0); A40.Name = "A40";
        var A45 = IF(DIOSC45 >= 0,1,0); A45.Name = "A45";
        var A50 = IF(DIOSC50 >= 0,1,0); A50.Name = "A50";
        // Ten flags times 10 keeps Total in steps of 10 from 0 to 100; for example, seven
        // nonnegative oscillators give 70.
        var TOTAL = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; TOTAL.Name = "Total";
        TOTAL.SetAttrs("Width2,ColorBlack");
        // Three-bar simple average of Total, so totals of 60, 70 and 80 give 70; the average can
        // fall between the steps of 10.
        var TOTALAVG = MA(TOTAL,3); TOTALAVG.Name = "TotalA";
        TOTALAVG.SetAttrs("Width2,ColorRed");
        // With width 11 over the range 0 to 110, BandWidth is 110 / 11 = 10.
        FormulaData Width1 = 11; Width1.Name = "width";
        FormulaData Lowest1 = 0; Lowest1.Name = "lowest";
        FormulaData Highest1 = 110; Highest1.Name = "highest";
        var BandWidth = (Highest1 - Lowest1)/Width1; BandWidth.Name = "BandWidth";
        // Each band sits 10 below the previous one: band1 is 100, band2 is 90, down to band11 at
        // 0. The ten gaps between them are ten strips of equal height that match the steps of
        // Total.
        var Band1 = Highest1 - BandWidth; Band1.Name = "band1"; Band1.SetAttrs("Width2,ColorBlack");
        var Band2 = Band1 - BandWidth; Band2.Name = "band2"; Band2.SetAttrs("Width2,ColorBlack");
        var Band3 = Band2 - BandWidth; Band3.Name = "band3"; Band3.SetAttrs("Width2,ColorBlack");
        var Band4 = Band3 - BandWidth; Band4.Name = "band4"; Band4.SetAttrs("Width2,ColorBlack");
        var Band5 = Band4 - BandWidth; Band5.Name = "band5"; Band5.SetAttrs("Width2,ColorBlack");
        var Band6 = Band5 - BandWidth; Band6.Name = "band6"; Band6.SetAttrs("Width2,ColorBlack");
        var Band7 = Band6 - BandWidth; Band7.Name = "band7"; Band7.SetAttrs("Width2,ColorBlack");
        var Band8 = Band7 - BandWidth; Band8.Name = "band8"; Band8.SetAttrs("Width2,ColorBlack");
        var Band9 = Band8 - BandWidth; Band9.Name = "band9"; Band9.SetAttrs("Width2,ColorBlack");
        var Band10 = Band9 - BandWidth; Band10.Name = "band10"; Band10.SetAttrs("Width2,ColorBlack");
        var Band11 = Band10 - BandWidth; Band11.Name = "band11"; Band11.SetAttrs("Width2,ColorBlack");
        // The 90-period flag owns the top strip, between band1 and band2. The two tracks trade
        // bands with the flag: with A50 at 1, track1 is the upper edge, and with 0 it is the
        // lower. The strip's edges are the same either way; only their order changes.
        var Track1AR50 = IF(A50 == 1, Band1,Band2); Track1AR50.Name = "track1_AR50"; Track1AR50.SetAttrs("width2,ColorBlack");
        var Track2AR50 = IF(A50 == 1, Band2,Band1); Track2AR50.Name = "track2_AR50"; Track2AR50.SetAttrs("width2,ColorBlack");
        // The two fills share both tracks and use opposite conditions, so at each bar exactly one
        // of them paints the strip: the GR brush when the flag is 1, the RED brush when it is 0.
        var GR50 = FILLRGN(A50 ==1,Track1AR50,Track2AR50); GR50.SetAttrs("Brush#70008000");
        var RED50 = FILLRGN(A50 ==0,Track1AR50,Track2AR50); RED50.SetAttrs("Brush#70800000");
        // The remaining periods repeat this pattern one strip lower each time, ending with the
        // 9-period flag between band10 and band11.
        var Track1AR45 = IF(A45 == 1, Band2,Band3); Track1AR45.Name = "track1_AR45"; Track1AR45.SetAttrs("width2,ColorBlack");
        var Track2AR45 = IF(A45 == 1, Band3,Band2); Track2AR45.Name = "track2_AR45"; Track2AR45.SetAttrs("width2,ColorBlack");
        var GR45 = FILLRGN(A45 ==1,Track1AR45,Track2AR45); GR45.SetAttrs("Brush#70008000");
        var RED45 = FILLRGN(A45 ==0,Track1AR45,Track2AR45); RED45.SetAttrs("Brush#70800000");
        var Track1AR40 = IF(A40 == 1, Band3,Band4); Track1AR40.Name = "track1_AR40"; Track1AR40.SetAttrs("width2,ColorBlack");
        var Track2AR40 = IF(A40 == 1, Band4,Band3); Track2AR40.Name = "track2_AR40"; Track2AR40.SetAttrs("width2,ColorBlack");
        var GR40 = FILLRGN(A40 ==1,Track1AR40,Track2AR40); GR40.SetAttrs("Brush#70008000");
        var RED40 = FILLRGN(A40 ==0,Track1AR40,Track2AR40); RED40.SetAttrs("Brush#70800000");
        var Track1AR35 = IF(A35 == 1, Band4,Band5); Track1AR35.Name = "track1_AR35"; Track1AR35.SetAttrs("width2,ColorBlack");
        var Track2AR35 = IF(A35 == 1, Band5,Band4); Track2AR35.Name = "track2_AR35"; Track2AR35.SetAttrs("width2,ColorBlack");
        var GR35 = FILLRGN(A35 ==1,Track1AR35,Track2AR35); GR35.SetAttrs("Brush#70008000");
        var RED35 = FILLRGN(A35 ==0,Track1AR35,Track2AR35); RED35.SetAttrs("Brush#70800000");
        var Track1AR30 = IF(A30 == 1, Band5,Band6); Track1AR30.Name = "track1_AR30"; Track1AR30.SetAttrs("width2,ColorBlack");
        var Track2AR30 = IF(A30 == 1, Band6,Band5); Track2AR30.Name = "track2_AR30"; Track2AR30.SetAttrs("width2,ColorBlack");
        var GR30 = FILLRGN(A30 ==1,Track1AR30,Track2AR30); GR30.SetAttrs("Brush#70008000");
        var RED30 = FILLRGN(A30 ==0,Track1AR30,Track2AR30); RED30.SetAttrs("Brush#70800000");
        var Track1AR25 = IF(A25 == 1, Band6,Band7); Track1AR25.Name = "track1_AR25"; Track1AR25.SetAttrs("width2,ColorBlack");
        var Track2AR25 = IF(A25 == 1, Band7,Band6); Track2AR25.Name = "track2_AR25"; Track2AR25.SetAttrs("width2,ColorBlack");
        var GR25 = FILLRGN(A25 ==1,Track1AR25,Track2AR25); GR25.SetAttrs("Brush#70008000");
        var RED25 = FILLRGN(A25 ==0,Track1AR25,Track2AR25); RED25.SetAttrs("Brush#70800000");
        var Track1AR20 = IF(A20 == 1, Band7,Band8); Track1AR20.Name = "track1_AR20"; Track1AR20.SetAttrs("width2,ColorBlack");
        var Track2AR20 = IF(A20 == 1, Band8,Band7); Track2AR20.Name = "track2_AR20"; Track2AR20.SetAttrs("width2,ColorBlack");
        var GR20 = FILLRGN(A20 ==1,Track1AR20,Track2AR20); GR20.SetAttrs("Brush#70008000");
        var RED20 = FILLRGN(A20 ==0,Track1AR20,Track2AR20); RED20.SetAttrs("Brush#70800000");
        var Track1AR15 = IF(A15 == 1, Band8,Band9); Track1AR15.Name = "track1_AR15"; Track1AR15.SetAttrs("width2,ColorBlack");
        var Track2AR15 = IF(A15 == 1, Band9,Band8); Track2AR15.Name = "track2_AR15"; Track2AR15.SetAttrs("width2,ColorBlack");
        var GR15 = FILLRGN(A15 ==1,Track1AR15,Track2AR15); GR15.SetAttrs("Brush#70008000");
        var RED15 = FILLRGN(A15 ==0,Track1AR15,Track2AR15); RED15.SetAttrs("Brush#70800000");
        var Track1AR10 = IF(A10 == 1, Band9,Band10); Track1AR10.Name = "track1_AR10"; Track1AR10.SetAttrs("width2,ColorBlack");
        var Track2AR10 = IF(A10 == 1, Band10,Band9); Track2AR10.Name = "track2_AR10"; Track2AR10.SetAttrs("width2,ColorBlack");
        var GR10 = FILLRGN(A10 ==1,Track1AR10,Track2AR10); GR10.SetAttrs("Brush#70008000");
        var RED10 = FILLRGN(A10 ==0,Track1AR10,Track2AR10); RED10.SetAttrs("Brush#70800000");
        var Track1AR5 = IF(A5 == 1, Band10,Band11); Track1AR5.Name = "track1_AR5"; Track1AR5.SetAttrs("width2,ColorBlack");
        var Track2AR5 = IF(A5 == 1, Band11,Band10); Track2AR5.Name = "track2_AR5"; Track2AR5.SetAttrs("width2,ColorBlack");
        var GR5 = FILLRGN(A5 ==1,Track1AR5,Track2AR5); GR5.SetAttrs("Brush#70008000");
        var RED5 = FILLRGN(A5 ==0,Track1AR5,Track2AR5); RED5.SetAttrs("Brush#70800000");
        // Hides the text labels of all twenty track lines; the fills and the two total series are
        // not touched here.
        SETTEXTVISIBLE(Track1AR5,false); SETTEXTVISIBLE(Track2AR5,false);
        SETTEXTVISIBLE(Track1AR10,false); SETTEXTVISIBLE(Track2AR10,false);
        SETTEXTVISIBLE(Track1AR15,false); SETTEXTVISIBLE(Track2AR15,false);
        SETTEXTVISIBLE(Track1AR20,false); SETTEXTVISIBLE(Track2AR20,false);
        SETTEXTVISIBLE(Track1AR25,false); SETTEXTVISIBLE(Track2AR25,false);
        SETTEXTVISIBLE(Track1AR30,false); SETTEXTVISIBLE(Track2AR30,false);
        SETTEXTVISIBLE(Track1AR35,false); SETTEXTVISIBLE(Track2AR35,false);
        SETTEXTVISIBLE(Track1AR40,false); SETTEXTVISIBLE(Track2AR40,false);
        SETTEXTVISIBLE(Track1AR45,false); SETTEXTVISIBLE(Track2AR45,false);
        SETTEXTVISIBLE(Track1AR50,false); SETTEXTVISIBLE(Track2AR50,false);
     
        // band1 to band11 are not in this array; they reach the package only through the tracks
        // and fills built from them.
        return new FormulaPackage(new FormulaData[] {TOTAL,TOTALAVG,Track1AR50,Track2AR50,GR50,RED50,Track1AR45,Track2AR45,GR45,RED45,Track1AR40,Track2AR40,GR40,RED40,Track1AR35,Track2AR35,GR35,RED35,Track1AR30,Track2AR30,GR30,RED30,Track1AR25,Track2AR25,GR25,RED25,Track1AR20,Track2AR20,GR20,RED20,Track1AR15,Track2AR15,GR15,RED15,Track1AR10,Track2AR10,GR10,RED10,Track1AR5,Track2AR5,GR5,RED5}, "");   
        }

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
