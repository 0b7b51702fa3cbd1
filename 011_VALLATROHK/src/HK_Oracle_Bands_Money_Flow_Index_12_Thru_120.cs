/*
 * Builds a chart indicator from bar prices. Each bar's typical price is compared with the previous
 * bar's to split a flow series into positive and negative parts, and ten ratio-and-index pairs are
 * derived from those parts over windows of 12 to 120 bars. Each index becomes a 0/1 flag by
 * testing it against 50. The flags are summed into a 0–100 score with a companion line, and each
 * flag also drives a filled horizontal strip on a fixed 0–110 scale. Everything is computed in one
 * call to Run, which returns the score lines, the strip edges and their fills as a single package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_12_Thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_12_Thru_120()
        {

        }
        /// <summary>
        /// Run builds every series as an expression from the provider it is given and returns the
        /// plotted ones; only the DataProvider assignment outlives the call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before HIGH, LOW, CLOSE and V are read in the lines below,
            // so the price expressions are built against the DP passed in this call.
            DataProvider = DP;
            // TP averages three prices per bar; for example, high 12, low 9 and close 10.5 give
            // 31.5 / 3 = 10.5.
            var TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";
            // LTP is TP referenced with an offset of 1, so each bar's TP can be compared against
            // the bar before it.
            var LTP = REF(TP, 1);
            LTP.Name = "LTP";
            // MF is TP times V on each bar; both PMF and NMF below are built from it.
            var MF = TP * V;
            MF.Name = "MF";
            // The two conditions are strict > and <=, so they never hold together, and a bar whose
            // TP equals LTP counts toward NMF rather than PMF.
            var PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            var NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";
            // MR5 divides PMF over 12 bars by NMF over 12 bars. Each later pair multiplies the
            // window by 2 through 10, so MR50 uses 120 bars, while the numeric suffixes step by 5
            // and do not equal the window lengths.
            var MR5 = MA(PMF, 12) / MA(NMF, 12);
            MR5.Name = "MR5";
            // Maps the ratio onto a 0–100 scale: MR5 = 3 gives 100 - 100/4 = 75, MR5 = 1 gives
            // exactly 50, and for a non-negative ratio the result rises toward 100 as the ratio
            // grows.
            var MFI5 = 100 - 100 / (1 + MR5);
            MFI5.Name = "MFI5";
            var MR10 = MA(PMF, 12 * 2) / MA(NMF, 12 * 2);
            MR10.Name = "MR10";
            var MFI10 = 100 - 100 / (1 + MR10);
            MFI10.Name = "MFI10";
            var MR15 = MA(PMF, 12 * 3) / MA(NMF, 12 * 3);
            MR15.Name = "MR15";
            var MFI15 = 100 - 100 / (1 + MR15);
            MFI15.Name = "MFI15";
            var MR20 = MA(PMF, 12 * 4) / MA(NMF, 12 * 4);
            MR20.Name = "MR20";
            var MFI20 = 100 - 100 / (1 + MR20);
            MFI20.Name = "MFI20";
            var MR25 = MA(PMF, 12 * 5) / MA(NMF, 12 * 5);
            MR25.Name = "MR25";
            var MFI25 = 100 - 100 / (1 + MR25);
            MFI25.Name = "MFI25";
            var MR30 = MA(PMF, 12 * 6) / MA(NMF, 12 * 6);
            MR30.Name = "MR30";
            var MFI30 = 100 - 100 / (1 + MR30);
            MFI30.Name = "MFI30";
            var MR35 = MA(PMF, 12 * 7) / MA(NMF, 12 * 7);
            MR35.Name = "MR35";
            var MFI35 = 100 - 100 / (1 + MR35);
            MFI35.Name = "MFI35";
            var MR40 = MA(PMF, 12 * 8) / MA(NMF, 12 * 8);
            MR40.Name = "MR40";
            var MFI40 = 100 - 100 / (1 + MR40);
            MFI40.Name = "MFI40";
            var MR45 = MA(PMF, 12 * 9) / MA(NMF, 12 * 9);
            MR45.Name = "MR45";
            var MFI45 = 100 - 100 / (1 + MR45);
            MFI45.Name = "MFI45";
            var MR50 = MA(PMF, 12 * 10) / MA(NMF, 12 * 10);
            MR50.Name = "MR50";
            var MFI50 = 100 - 100 / (1 + MR50);
            MFI50.Name = "MFI50";
            // The index equals 50 exactly when the ratio is 1. So for a non-negative ratio, a flag
            // is 1 whenever the PMF side at least matches the NMF side over that window.
            var A5 = IF(MFI5 >= 50, 1, 0);
            A5.Name = "A5";
            var A10 = IF(MFI10 >= 50, 1, 0);
            A10.Name = "A10";
            var A15 = IF(MFI15 >= 50, 1, 0);
            A15.Name = "A15";
            var A20 = IF(MFI20 >= 50, 1, 0);
            A20.Name = "A20";
            var A25 = IF(MFI25 >= 50, 1, 0);
            A25.Name = "A25";
            var A30 = IF(MFI30 >= 50, 1, 0);
            A30.Name = "A30";
            var A35 = IF(MFI35 >= 50, 1, 0);
            A35.Name = "A35";
            var A40 = IF(MFI40 >= 50, 1, 0);
            A40.Name = "A40";
            var A45 = IF(MFI45 >= 50, 1, 0);
            A45.Name = "A45";
            var A50 = IF(MFI50 >= 50, 1, 0);
            A50.Name = "A50";
            // Ten flags times 10 keep Total within 0–100; for example, seven flags at 1 give 70.
            var T1 = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            T1.Name = "Total";
            T1.SetAttrs("Width2,ColorBlack");
            // TotalA is MA of Total with 3, drawn in a different colour from Total.
            var T2 = MA(T1, 3);
            T2.Name = "TotalA";
            T2.SetAttrs("Width2,ColorRed");
            // width, lowest and highest set a fixed scale that does not depend on the data: (110 -
            // 0) / 11 gives a band width of 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BW = (highest - lowest) / width;
            BW.Name = "BandWidth";
            // Each band steps down by BW from the one above, so band1 is 100, band2 is 90 and so
            // on down to band11 at 0. Each adjacent pair of bands bounds one 10-unit strip.
            var BAND1 = highest - BW;
            BAND1.Name = "band1";
            BAND1.SetAttrs("Width2,ColorBlack");
            var BAND2 = BAND1 - BW;
            BAND2.Name = "band2";
            BAND2.SetAttrs("Width2,ColorBlack");
            var BAND3 = BAND2 - BW;
            BAND3.Name = "band3";
            BAND3.SetAttrs("Width2,ColorBlack");
            var BAND4 = BAND3 - BW;
            BAND4.Name = "band4";
            BAND4.SetAttrs("Width2,ColorBlack");
            var BAND5 = BAND4 - BW;
            BAND5.Name = "band5";
            BAND5.SetAttrs("Width2,ColorBlack");
            var BAND6 = BAND5 - BW;
            BAND6.Name = "band6";
            BAND6.SetAttrs("Width2,ColorBlack");
            var BAND7 = BAND6 - BW;
            BAND7.Name = "band7";
            BAND7.SetAttrs("Width2,ColorBlack");
            var BAND8 = BAND7 - BW;
            BAND8.Name = "band8";
            BAND8.SetAttrs("Width2,ColorBlack");
            var BAND9 = BAND8 - BW;
            BAND9.Name = "band9";
            BAND9.SetAttrs("Width2,ColorBlack");
            var BAND10 = BAND9 - BW;
            BAND10.Name = "band10";
            BAND10.SetAttrs("Width2,ColorBlack");
            var BAND11 = BAND10 - BW;
            BAND11.Name = "band11";
            BAND11.SetAttrs("Width2,ColorBlack");
            // The strip between band1 and band2 belongs to the 120-bar flag A50, and lower strips
            // go to shorter windows, ending with A5 between band10 and band11. When the flag is 1,
            // track1 is the upper edge and track2 the lower; the two swap when the flag is 0.
            var TRACK1_AR50 = IF(A50 == 1, BAND1, BAND2);
            TRACK1_AR50.Name = "track1_AR50";
            TRACK1_AR50.SetAttrs("width2,ColorBlack");
            var TRACK2_AR50 = IF(A50 == 1, BAND2, BAND1);
            TRACK2_AR50.Name = "track2_AR50";
            TRACK2_AR50.SetAttrs("width2,ColorBlack");
            // Both fills use the same pair of tracks but take complementary conditions on the
            // flag, each with its own brush, so on every bar exactly one of the two conditions
            // holds.
            var F1 = FILLRGN(A50 == 1, TRACK1_AR50, TRACK2_AR50);
            F1.SetAttrs("Brush#70008000");
            var F90 = FILLRGN(A50 == 0, TRACK1_AR50, TRACK2_AR50);
            F90.SetAttrs("Brush#70800000");
            // Repeats the A50 pattern one band lower, and each later block does the same for the
            // next shorter window. The fill variables are not numbered in strip order (F90 to F92,
            // then F4, F6, F7 and so on), so match each fill to its strip by its flag condition
            // rather than by its name.
            var TRACK1_AR45 = IF(A45 == 1, BAND2, BAND3);
            TRACK1_AR45.Name = "track1_AR45";
            TRACK1_AR45.SetAttrs("width2,ColorBlack");
            var TRACK2_AR45 = IF(A45 == 1, BAND3, BAND2);
            TRACK2_AR45.Name = "track2_AR45";
            TRACK2_AR45.SetAttrs("width2,ColorBlack");
            var F2 = FILLRGN(A45 == 1, TRACK1_AR45, TRACK2_AR45);
            F2.SetAttrs("Brush#70008000");
            var F91 = FILLRGN(A45 == 0, TRACK1_AR45, TRACK2_AR45);
            F91.SetAttrs("Brush#70800000");
            var TRACK1_AR40 = IF(A40 == 1, BAND3, BAND4);
            TRACK1_AR40.Name = "track1_AR40";
            TRACK1_AR40.SetAttrs("width2,ColorBlack");
            var TRACK2_AR40 = IF(A40 == 1, BAND4, BAND3);
            TRACK2_AR40.Name = "track2_AR40";
            TRACK2_AR40.SetAttrs("width2,ColorBlack");
            var F3 = FILLRGN(A40 == 1, TRACK1_AR40, TRACK2_AR40);
            F3.SetAttrs("Brush#70008000");
            var F92 = FILLRGN(A40 == 0, TRACK1_AR40, TRACK2_AR40);
            F92.SetAttrs("Brush#70800000");
            var TRACK1_AR35 = IF(A35 == 1, BAND4, BAND5);
            TRACK1_AR35.Name = "track1_AR35";
            TRACK1_AR35.SetAttrs("width2,ColorBlack");
            var TRACK2_AR35 = IF(A35 == 1, BAND5, BAND4);
            TRACK2_AR35.Name = "track2_AR35";
            TRACK2_AR35.SetAttrs("width2,ColorBlack");
            var F4 = FILLRGN(A35 == 1, TRACK1_AR35, TRACK2_AR35);
            F4.SetAttrs("Brush#70008000");
            var F6 = FILLRGN(A35 == 0, TRACK1_AR35, TRACK2_AR35);
            F6.SetAttrs("Brush#70800000");
            var TRACK1_AR30 = IF(A30 == 1, BAND5, BAND6);
            TRACK1_AR30.Name = "track1_AR30";
            TRACK1_AR30.SetAttrs("width2,ColorBlack");
            var TRACK2_AR30 = IF(A30 == 1, BAND6, BAND5);
            TRACK2_AR30.Name = "track2_AR30";
            TRACK2_AR30.SetAttrs("width2,ColorBlack");
            var F7 = FILLRGN(A30 == 1, TRACK1_AR30, TRACK2_AR30);
            F7.SetAttrs("Brush#70008000");
            var F8 = FILLRGN(A30 == 0, TRACK1_AR30, TRACK2_AR30);
            F8.SetAttrs("Brush#70800000");
            var TRACK1_AR25 = IF(A25 == 1, BAND6, BAND7);
            TRACK1_AR25.Name = "track1_AR25";
            TRACK1_AR25.SetAttrs("width2,ColorBlack");
            var TRACK2_AR25 = IF(A25 == 1, BAND7, BAND6);
            TRACK2_AR25.Name = "track2_AR25";
            TRACK2_AR25.SetAttrs("width2,ColorBlack");
            var F9 = FILLRGN(A25 == 1, TRACK1_AR25, TRACK2_AR25);
            F9.SetAttrs("Brush#70008000");
            var F10 = FILLRGN(A25 == 0, TRACK1_AR25, TRACK2_AR25);
            F10.SetAttrs("Brush#70800000");
            var TRACK1_AR20 = IF(A20 == 1, BAND7, BAND8);
            TRACK1_AR20.Name = "track1_AR20";
            TRACK1_AR20.SetAttrs("width2,ColorBlack");
            var TRACK2_AR20 = IF(A20 == 1, BAND8, BAND7);
            TRACK2_AR20.Name = "track2_AR20";
            TRACK2_AR20.SetAttrs("width2,ColorBlack");
            var F11 = FILLRGN(A20 == 1, TRACK1_AR20, TRACK2_AR20);
            F11.SetAttrs("Brush#70008000");
            var F12 = FILLRGN(A20 == 0, TRACK1_AR20, TRACK2_AR20);
            F12.SetAttrs("Brush#70800000");
            var TRACK1_AR15 = IF(A15 == 1, BAND8, BAND9);
            TRACK1_AR15.Name = "track1_AR15";
            TRACK1_AR15.SetAttrs("width2,ColorBlack");
            var TRACK2_AR15 = IF(A15 == 1, BAND9, BAND8);
            TRACK2_AR15.Name = "track2_AR15";
            TRACK2_AR15.SetAttrs("width2,ColorBlack");
            var F13 = FILLRGN(A15 == 1, TRACK1_AR15, TRACK2_AR15);
            F13.SetAttrs("Brush#70008000");
            var F14 = FILLRGN(A15 == 0, TRACK1_AR15, TRACK2_AR15);
            F14.SetAttrs("Brush#70800000");
            var TRACK1_AR10 = IF(A10 == 1, BAND9, BAND10);
            TRACK1_AR10.Name = "track1_AR10";
            TRACK1_AR10.SetAttrs("width2,ColorBlack");
            var TRACK2_AR10 = IF(A10 == 1, BAND10, BAND9);
            TRACK2_AR10.Name = "track2_AR10";
            TRACK2_AR10.SetAttrs("width2,ColorBlack");
            var F15 = FILLRGN(A10 == 1, TRACK1_AR10, TRACK2_AR10);
            F15.SetAttrs("Brush#70008000");
            var F16 = FILLRGN(A10 == 0, TRACK1_AR10, TRACK2_AR10);
            F16.SetAttrs("Brush#70800000");
            var TRACK1_AR5 = IF(A5 == 1, BAND10, BAND11);
            TRACK1_AR5.Name = "track1_AR5";
            TRACK1_AR5.SetAttrs("width2,ColorBlack");
            var TRACK2_AR5 = IF(A5 == 1, BAND11, BAND10);
            TRACK2_AR5.Name = "track2_AR5";
            TRACK2_AR5.SetAttrs("width2,ColorBlack");
            var F17 = FILLRGN(A5 == 1, TRACK1_AR5, TRACK2_AR5);
            F17.SetAttrs("Brush#70008000");
            var F18 = FILLRGN(A5 == 0, TRACK1_AR5, TRACK2_AR5);
            F18.SetAttrs("Brush#70800000");
            // Only the twenty track series are passed here with false; Total and TotalA are not
            // passed.
            SETTEXTVISIBLE(TRACK1_AR5, false);
            SETTEXTVISIBLE(TRACK2_AR5, false);
            SETTEXTVISIBLE(TRACK1_AR10, false);
            SETTEXTVISIBLE(TRACK2_AR10, false);
            SETTEXTVISIBLE(TRACK1_AR15, false);
            SETTEXTVISIBLE(TRACK2_AR15, false);
            SETTEXTVISIBLE(TRACK1_AR20, false);
            SETTEXTVISIBLE(TRACK2_AR20, false);
            SETTEXTVISIBLE(TRACK1_AR25, false);
            SETTEXTVISIBLE(TRACK2_AR25, false);
            SETTEXTVISIBLE(TRACK1_AR30, false);
            SETTEXTVISIBLE(TRACK2_AR30, false);
            SETTEXTVISIBLE(TRACK1_AR35, false);
            SETTEXTVISIBLE(TRACK2_AR35, false);
            SETTEXTVISIBLE(TRACK1_AR40, false);
            SETTEXTVISIBLE(TRACK2_AR40, false);
            SETTEXTVISIBLE(TRACK1_AR45, false);
            SETTEXTVISIBLE(TRACK2_AR45, false);
            SETTEXTVISIBLE(TRACK1_AR50, false);
            SETTEXTVISIBLE(TRACK2_AR50, false);
            // The package lists series in construction order: Total and TotalA first, then for
            // each strip from A50 down to A5 its two tracks followed by its two fills. The
            // intermediate series, such as TP, the ratios, the flags and the bands themselves, are
            // named but not included.
            return new FormulaPackage(new[] {T1,T2,TRACK1_AR50,TRACK2_AR50, F1, F90, TRACK1_AR45, TRACK2_AR45, F2, F91, TRACK1_AR40, TRACK2_AR40, F3, F92, TRACK1_AR35, TRACK2_AR35, F4, F6, TRACK1_AR30, TRACK2_AR30, F7, F8, TRACK1_AR25, TRACK2_AR25, F9, F10, TRACK1_AR20, TRACK2_AR20, F11, F12, TRACK1_AR15, TRACK2_AR15, F13, F14, TRACK1_AR10, TRACK2_AR10, F15, F16, TRACK1_AR5,TRACK2_AR5
            ,F17,F18}, "");

        }

        public override string LongName => "Bands";

        public override string Description => "";
    }
}
