/*
 * Scores momentum over seven lookbacks and paints it as seven stacked colour strips on a fixed
 * scale. For each lookback (3, 5, 8, 13, 21, 34, 55) it takes the percentage difference of CLOSE
 * against REF(CLOSE, n) and smooths it with MA. It then turns "at or above its average" into a 0/1
 * flag. The flags are summed into Total and its three-bar average. Each flag also picks which of
 * two brushes fills its own strip between adjacent band levels.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Takes no parameters, so every period, scale limit and weight below is fixed in code.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2 : FormulaBase
    {
        #region overrided methods

        /// <summary>
        /// DataProvider is assigned first because CLOSE and the series functions below read from
        /// it. The package holds the score lines plus a track pair and two fills per lookback,
        /// while the ROC, average and band series stay internal.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Percentage change against REF(CLOSE, 3): a close of 105 against a reference of 100
            // gives (105 - 100) / 100 * 100 = 5. A zero reference value divides by zero. The six
            // blocks below repeat this with longer lookbacks.
            FormulaData ROCA = (CLOSE - REF(CLOSE, 3)) / REF(CLOSE, 3) * 100;
            ROCA.Name = "ROC3";
            // Each average period is the preceding number in the lookback sequence: ROC3 uses 2,
            // ROC5 uses 3, ROC8 uses 5, and so on up to ROC55 using 34.
            FormulaData ROCAMA = MA(ROCA, 2);
            ROCAMA.Name = "ROCMA3";

            FormulaData ROCB = (CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5) * 100;
            ROCB.Name = "ROC5";
            FormulaData ROCBMA = MA(ROCB, 3);
            ROCBMA.Name = "ROCMA5";

            FormulaData ROCC = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * 100;
            ROCC.Name = "ROC8";
            FormulaData ROCCMA = MA(ROCC, 5);
            ROCCMA.Name = "ROCMA8";

            FormulaData ROCD = (CLOSE - REF(CLOSE, 13)) / REF(CLOSE, 13) * 100;
            ROCD.Name = "ROC13";
            FormulaData ROCDMA = MA(ROCD, 8);
            ROCDMA.Name = "ROCMA13";

            FormulaData ROCE = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100;
            ROCE.Name = "ROC21";
            FormulaData ROCEMA = MA(ROCE, 13);
            ROCEMA.Name = "ROCMA21";

            FormulaData ROCF = (CLOSE - REF(CLOSE, 34)) / REF(CLOSE, 34) * 100;
            ROCF.Name = "ROC34";
            FormulaData ROCFMA = MA(ROCF, 21);
            ROCFMA.Name = "ROCMA34";

            FormulaData ROCG = (CLOSE - REF(CLOSE, 55)) / REF(CLOSE, 55) * 100;
            ROCG.Name = "ROC55";
            FormulaData ROCGMA = MA(ROCG, 34);
            ROCGMA.Name = "ROCMA55";


            // The range from lowest to highest is split into width equal strips, so changing any
            // of these three constants moves every band.
            FormulaData width = 8;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 114.24;
            highest.Name = "highest";

            // (114.24 - 0) / 8 = 14.28, the height of each strip.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band steps one BandWidth down from the previous one: 99.96, 85.68, 71.40,
            // 57.12, 42.84, 28.56, 14.28, and band8 lands on lowest at 0. The strips used below
            // span band1 down to band8.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");


            // The flag is 1 when the ROC is at or above its own average, so a tie counts as 1.
            // Flags A to G feed both the score and the strip colours.
            FormulaData A = IF((ROCA >= ROCAMA), 1, 0);
            A.Name = "A3";
            FormulaData B = IF((ROCB >= ROCBMA), 1, 0);
            B.Name = "A5";
            FormulaData C = IF((ROCC >= ROCCMA), 1, 0);
            C.Name = "A8";
            FormulaData D = IF((ROCD >= ROCDMA), 1, 0);
            D.Name = "A13";
            FormulaData E = IF((ROCE >= ROCEMA), 1, 0);
            E.Name = "A21";
            FormulaData F = IF((ROCF >= ROCFMA), 1, 0);
            F.Name = "A34";
            FormulaData G = IF((ROCG >= ROCGMA), 1, 0);
            G.Name = "A55";


            // Each raised flag adds 12.5, so the score runs from 0 with no flags to 87.5 with all
            // seven; four raised flags give 50.
            FormulaData Total = (A + B + C + D + E + F + G) * 12.5;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // A three-bar MA of the score, returned alongside Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");


            // The 3-bar flag owns the top strip, between band1 and band2. Both tracks always cover
            // that same strip; the flag only swaps which band each one holds (flag 1 gives track1
            // = band1, flag 0 gives track1 = band2).
            FormulaData track1_AR3 = IF(A == 1, band1, band2);
            track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A == 1, band2, band1);
            track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");

            // Two fills over the same tracks with the complementary conditions A == 1 and A == 0,
            // so on each bar the strip takes one of the two brushes according to the flag.
            FormulaData FuBg_1 = this.FILLRGN((A == 1), track1_AR3, track2_AR3);
            FuBg_1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FuBr_1 = this.FILLRGN((A == 0), track1_AR3, track2_AR3);
            FuBr_1.SetAttrs("ExpandLR,Brush#70800000");


            // The same pattern moves one strip lower for each longer lookback: B uses band2–band3,
            // C band3–band4, D band4–band5, E band5–band6, F band6–band7, and the 55-bar flag G
            // the bottom strip, band7–band8.
            FormulaData track1_AR5 = IF(B == 1, band2, band3);
            track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF(B == 1, band3, band2);
            track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData FuG_5 = this.FILLRGN((B == 1), track1_AR5, track2_AR5);
            FuG_5.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FuR_5 = this.FILLRGN((B == 0), track1_AR5, track2_AR5);
            FuR_5.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR8 = IF(C == 1, band3, band4);
            track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(C == 1, band4, band3);
            track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
            FormulaData FuG_8 = this.FILLRGN((C == 1), track1_AR8, track2_AR8);
            FuG_8.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FuR_8 = this.FILLRGN((C == 0), track1_AR8, track2_AR8);
            FuR_8.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR13 = IF(D == 1, band4, band5);
            track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF(D == 1, band5, band4);
            track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData FuG_13 = this.FILLRGN((D == 1), track1_AR13, track2_AR13);
            FuG_13.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FuR_13 = this.FILLRGN((D == 0), track1_AR13, track2_AR13);
            FuR_13.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR21 = IF(E == 1, band5, band6);
            track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF(E == 1, band6, band5);
            track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData FuG_21 = this.FILLRGN((E == 1), track1_AR21, track2_AR21);
            FuG_21.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FuR_21 = this.FILLRGN((E == 0), track1_AR21, track2_AR21);
            FuR_21.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR34 = IF(F == 1, band6, band7);
            track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF(F == 1, band7, band6);
            track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
            FormulaData FuG_34 = this.FILLRGN((F == 1), track1_AR34, track2_AR34);
            FuG_34.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FuR_34 = this.FILLRGN((F == 0), track1_AR34, track2_AR34);
            FuR_34.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR55 = IF(G == 1, band7, band8);
            track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF(G == 1, band8, band7);
            track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
            FormulaData FuG_55 = this.FILLRGN((G == 1), track1_AR55, track2_AR55);
            FuG_55.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FuR_55 = this.FILLRGN((G == 0), track1_AR55, track2_AR55);
            FuR_55.SetAttrs("ExpandLR,Brush#70800000");

            // SETTEXTVISIBLE is called with false on all fourteen track series.
            this.SETTEXTVISIBLE(track1_AR3, false);
            this.SETTEXTVISIBLE(track2_AR3, false);
            this.SETTEXTVISIBLE(track1_AR5, false);
            this.SETTEXTVISIBLE(track2_AR5, false);
            this.SETTEXTVISIBLE(track1_AR8, false);
            this.SETTEXTVISIBLE(track2_AR8, false);
            this.SETTEXTVISIBLE(track1_AR13, false);
            this.SETTEXTVISIBLE(track2_AR13, false);
            this.SETTEXTVISIBLE(track1_AR21, false);
            this.SETTEXTVISIBLE(track2_AR21, false);
            this.SETTEXTVISIBLE(track1_AR34, false);
            this.SETTEXTVISIBLE(track2_AR34, false);
            this.SETTEXTVISIBLE(track1_AR55, false);
            this.SETTEXTVISIBLE(track2_AR55, false);



            // Output order is the two score lines, then for each lookback from 3 to 55 its two
            // tracks followed by its two fills.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_AR3, track2_AR3, FuBg_1, FuBr_1, track1_AR5, track2_AR5, FuG_5, FuR_5,
                track1_AR8, track2_AR8, FuG_8, FuR_8, track1_AR13, track2_AR13, FuG_13, FuR_13, track1_AR21,
                track2_AR21, FuG_21, FuR_21, track1_AR34, track2_AR34, FuG_34, FuR_34, track1_AR55, track2_AR55,
                FuG_55, FuR_55 }, "");
        }
        #endregion


        #region properties 
        /// <summary>
        /// Display name is "Bands"; Description is left empty.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion


    }
}
