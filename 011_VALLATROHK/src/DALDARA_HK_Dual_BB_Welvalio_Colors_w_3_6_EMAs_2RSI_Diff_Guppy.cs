/*
 * Draws a price overlay from OPEN and CLOSE: two standard-deviation bands around an N1-bar and an
 * N2-bar moving average, each split by 30, 50 and 70 percent lines and shaded, plus a shaded
 * ribbon between a 3- and a 6-period EMA. Run reads the public parameter fields, builds every
 * series in one pass and returns the plotted ones in a single FormulaPackage. It also builds a
 * family of bar-colouring series. Each one is gated by DALDARA, so only the series of the chosen
 * mode hold STOCK on any bar and all the rest are NaN. Within a mode, a state gives the colour.
 * The close against the previous close decides between a white brush and a solid brush of that
 * colour.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_2RSI_Diff_Guppy : FormulaBase
    {
        /// <summary>
        /// Period of the wide band: both MA and STDP use it, so it drives MID, HH, LL, HH2, LL2 and
        /// the A3/A5/A7 lines. Default 60, range 0 to 100.
        /// </summary>
        public double N1;
        /// <summary>
        /// Period of the second band (MIDb, HH2b, LL2b and the A3b/A5b/A7b lines). Default 20.
        /// </summary>
        public double N2;
        /// <summary>
        /// Standard-deviation multiplier for HH and LL only. Those two lines are plotted but feed
        /// no fill and no state.
        /// </summary>
        public double PZ;
        /// <summary>
        /// Standard-deviation multiplier for both HH2/LL2 and HH2b/LL2b, so it sets the size of
        /// every shaded zone and every percent line.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Compared with whole numbers by exact equality, so a fractional value such as 1.5 matches
        /// no mode.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_2RSI_Diff_Guppy() : base()
        {
            AddParam("N1", "60", "0", "100", "");
            AddParam("N2", "20", "0", "100", "");
            // The PZ range (.8 to 3) overlaps the PZ2 range (1.8 to 4). HH/LL is therefore not
            // guaranteed to sit inside HH2/LL2, although it does with the defaults 1 and 2.
            AddParam("Pz", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            // DALDARA picks the bar colouring. 1 uses the averaged RSI ratio, 2 to 15 use a single
            // ratio, 16 the N2 band state, 17 the N1 band state and 18 the EMA state.
            AddParam("DALDARA", "1", "0", "18", "");
        }

        /// <summary>
        /// Builds all series from the data provider in dependency order: bands, fills, EMAs,
        /// states, RSI ratios, then the colouring series that read all of them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, since CLOSE, OPEN, STOCK and the indicator calls below all read
            // bars through this provider.
            this.DataProvider = DP;

            // Example with N1 = 60: if MID is 100 and STDP(CLOSE, 60) is 4, then PZ = 1 gives HH
            // 104 and LL 96, and PZ2 = 2 gives HH2 108 and LL2 92.
            FormulaData MID = MA(CLOSE, N1); //Middle Band vs HH and LL below
            MID.Name = "MID";
            FormulaData HH = MID + PZ * STDP(CLOSE, N1); //High Highs
            HH.Name = "HH";
            HH.SetAttrs("width3,colorBlack");
            FormulaData LL = MID - PZ * STDP(CLOSE, N1); //Low Lows
            LL.Name = "LL";
            LL.SetAttrs("width3,colorBlack");
            FormulaData HH2 = MID + PZ2 * STDP(CLOSE, N1); //High Highs
            HH2.Name = "HH2";
            HH2.SetAttrs("width3,colorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, N1); //Low Lows
            LL2.Name = "LL2";
            LL2.SetAttrs("width3,colorBlack");
            FormulaData MIDb = MA(CLOSE, N2); //Middle Band vs HH and LL below
            MIDb.Name = "MIDb";
            FormulaData HH2b = MIDb + PZ2 * STDP(CLOSE, N2); //High Highs
            HH2b.Name = "HH2b";
            HH2b.SetAttrs("width3,colorBlue");
            FormulaData LL2b = MIDb - PZ2 * STDP(CLOSE, N2); //Low Lows
            LL2b.Name = "LL2b";
            LL2b.SetAttrs("width3,colorBlue");
            // Continuing the example, Height is 16, so A3 = 92 + 4.8 = 96.8, A5 = 100 and A7 =
            // 103.2. Since HH2 and LL2 are symmetric about MID, A5 always equals MID.
            FormulaData Height = HH2 - LL2; //Width of HH2-LL2 band
            Height.Name = "Height";
            FormulaData A3 = LL2 + Height * .30; //Percentage Line 1
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorRed");
            FormulaData A5 = LL2 + Height * .50; //Percentage Line 2
            A5.Name = "A5";
            A5.SetAttrs("Width3,ColorBlack");
            FormulaData A7 = LL2 + Height * .70; //Percentage Line 3
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorGreen");
            // Width of the HH2b-LL2b band. The same 30/50/70 split follows, so A5b always equals
            // MIDb.
            FormulaData Heightb = HH2b - LL2b; //Width of HH2-LL2 band
            Heightb.Name = "Heightb";
            FormulaData A3b = LL2b + Heightb * .30; //Percentage Line 1
            A3b.Name = "A3b";
            A3b.SetAttrs("Width2,ColorRed");
            FormulaData A5b = LL2b + Heightb * .50; //Percentage Line 2
            A5b.Name = "A5b";
            A5b.SetAttrs("Width3,ColorBlue");
            FormulaData A7b = LL2b + Heightb * .70; //Percentage Line 3
            A7b.Name = "A7b";
            A7b.SetAttrs("Width2,ColorGreen");
            // A constant condition of 1 shades on every bar. Each band gets three zones: top (HH2
            // to A7), middle (A7 to A3) and bottom (A3 to LL2). The second band repeats this with
            // its own brush strings.
            FormulaData AA1 = FILLRGN(1, HH2, A7);
            AA1.SetAttrs("ExtendLR,Brush#157FFF00");
            FormulaData AA2 = FILLRGN(1, A3, A7);
            AA2.SetAttrs("ExtendLR,Brush#15FFFF00");
            FormulaData AA3 = FILLRGN(1, A3, LL2);
            AA3.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData AA4 = FILLRGN(1, HH2b, A7b);
            AA4.SetAttrs("ExtendLR,Brush#357FFF00");
            FormulaData AA5 = FILLRGN(1, A3b, A7b);
            AA5.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData AA6 = FILLRGN(1, A3b, LL2b);
            AA6.SetAttrs("ExtendLR,Brush#35FF0000");
            // Turns off text for every band line. The same is done for the EMAs and the colouring
            // series further down.
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HH2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A7, false);
            SETTEXTVISIBLE(HH2b, false);
            SETTEXTVISIBLE(LL2b, false);
            SETTEXTVISIBLE(A3b, false);
            SETTEXTVISIBLE(A5b, false);
            SETTEXTVISIBLE(A7b, false);

            // MA1 and MA2 are plotted and also used by the ribbon fill and Sys1.
            FormulaData MA1 = EMA(CLOSE, 3.0); //3EMA
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            FormulaData MA2 = EMA(CLOSE, 6.0); //6EMA
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorRed");
            // Per-bar larger and smaller of the two EMAs. Sys1 uses them so that it does not
            // matter which EMA is on top.
            FormulaData MAmx = MAX(MA1, MA2);
            MAmx.Name = "MAmx"; //highest MA
            FormulaData MAmn = MIN(MA1, MA2);
            MAmn.Name = "MAmn"; //lowest MA
            // Only one fill applies per bar: AA7 when the 3EMA is above, AA8 when the 6EMA is
            // above. On a bar where they are equal, neither shades.
            FormulaData AA7 = FILLRGN(MA1 > MA2, MA1, MA2);
            AA7.SetAttrs("Brush#500000FF"); //3EMA over 6EMA
            FormulaData AA8 = FILLRGN(MA2 > MA1, MA2, MA1);
            AA8.SetAttrs("Brush#50FF0000"); // 6EMA over 3EMA
            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA2, false);

            // The close is 1 when at or above both EMAs and -1 when strictly below both; anything
            // else, including a close equal to the lower EMA, is 0. Example: MA1 10.2, MA2 10.0,
            // close 10.1 gives 0.
            FormulaData Sys1 = IF(CLOSE >= MAmx, 1, IF(CLOSE < MAmn, -1, 0)); //3 and 6EMA with color fill
            Sys1.Name = "Sys1";
            // Sys2 tests the N2 band and Sys3 the N1 band, against their 70 and 30 percent lines.
            // With A7 103.2 and A3 96.8, a close of 104 gives 1, 96.8 gives 0 (not strictly below)
            // and 96 gives -1.
            FormulaData Sys2 = IF(CLOSE >= A7b, 1, IF(CLOSE < A3b, -1, 0)); //BBe Top Band
            Sys2.Name = "Sys2";
            FormulaData Sys3 = IF(CLOSE >= A7, 1, IF(CLOSE < A3, -1, 0)); //BBe Bottom Band
            Sys3.Name = "Sys3";
            // The midpoint of open and close, not the close, is the input to every RSI below.
            FormulaData Price = (OPEN + CLOSE) / 2;
            Price.Name = "Price";

            // Twenty-four RSI periods from 3 to 240; every one of them feeds at least one Diff
            // ratio. The longest periods need the most history before they carry values.
            FormulaData RSIA = RSI(Price, 3);
            RSIA.Name = "RSIA";
            FormulaData RSIB = RSI(Price, 5);
            RSIB.Name = "RSIB";
            FormulaData RSIC = RSI(Price, 8);
            RSIC.Name = "RSIC";
            FormulaData RSID = RSI(Price, 10);
            RSID.Name = "RSID";
            FormulaData RSIE = RSI(Price, 12);
            RSIE.Name = "RSIE";
            FormulaData RSIF = RSI(Price, 15);
            RSIF.Name = "RSIF";
            FormulaData RSIG = RSI(Price, 20);
            RSIG.Name = "RSIG";
            FormulaData RSIH = RSI(Price, 25);
            RSIH.Name = "RSIH";
            FormulaData RSII = RSI(Price, 30);
            RSII.Name = "RSII";
            FormulaData RSIJ = RSI(Price, 32);
            RSIJ.Name = "RSIJ";
            FormulaData RSIK = RSI(Price, 35);
            RSIK.Name = "RSIK";
            FormulaData RSIL = RSI(Price, 40);
            RSIL.Name = "RSIL";
            FormulaData RSIM = RSI(Price, 45);
            RSIM.Name = "RSIM";
            FormulaData RSIN = RSI(Price, 48);
            RSIN.Name = "RSIN";
            FormulaData RSIO = RSI(Price, 50);
            RSIO.Name = "RSIO";
            FormulaData RSIP = RSI(Price, 60);
            RSIP.Name = "RSIP";
            FormulaData RSIQ = RSI(Price, 80);
            RSIQ.Name = "RSIQ";
            FormulaData RSIR = RSI(Price, 100);
            RSIR.Name = "RSIR";
            FormulaData RSIS = RSI(Price, 120);
            RSIS.Name = "RSIS";
            FormulaData RSIT = RSI(Price, 140);
            RSIT.Name = "RSIT";
            FormulaData RSIU = RSI(Price, 160);
            RSIU.Name = "RSIU";
            FormulaData RSIV = RSI(Price, 180);
            RSIV.Name = "RSIV";
            FormulaData RSIW = RSI(Price, 200);
            RSIW.Name = "RSIW";
            FormulaData RSIX = RSI(Price, 240);
            RSIX.Name = "RSIX";

            // Each Diff divides a shorter-period RSI by a longer-period one, so it exceeds 1 when
            // short-term RSI runs above the longer one. Example: RSI(3) 60 over RSI(12) 50 gives
            // Diff1 = 1.2.
            FormulaData Diff1 = RSIA / RSIE;
            Diff1.Name = "Diff1";
            FormulaData Diff2 = RSIB / RSIG;
            Diff2.Name = "Diff2";
            FormulaData Diff3 = RSIC / RSIJ;
            Diff3.Name = "Diff3";
            FormulaData Diff4 = RSID / RSIL;
            Diff4.Name = "Diff4";
            FormulaData Diff5 = RSIE / RSIN;
            Diff5.Name = "Diff5";
            FormulaData Diff6 = RSIF / RSIP;
            Diff6.Name = "Diff6";
            FormulaData Diff7 = RSIG / RSIQ;
            Diff7.Name = "Diff7";
            FormulaData Diff8 = RSIH / RSIR;
            Diff8.Name = "Diff8";
            FormulaData Diff9 = RSII / RSIS;
            Diff9.Name = "Diff9";
            FormulaData Diff10 = RSIK / RSIT;
            Diff10.Name = "Diff10";
            FormulaData Diff11 = RSIL / RSIU;
            Diff11.Name = "Diff11";
            FormulaData Diff12 = RSIM / RSIV;
            Diff12.Name = "Diff12";
            FormulaData Diff13 = RSIO / RSIW;
            Diff13.Name = "Diff13";
            FormulaData Diff14 = RSIP / RSIX;
            Diff14.Name = "Diff14";
            // Plain mean of the fourteen ratios. Mode 1 compares it with its own previous bar, not
            // with 1.
            FormulaData TotalDiff = (Diff1 + Diff2 + Diff3 + Diff4 + Diff5 + Diff6 + Diff7 + Diff8 + Diff9 + Diff10 + Diff11 + Diff12 + Diff13 + Diff14) / 14;
            TotalDiff.Name = "TotalDiff";

            // An unchanged close counts as up, so each bar falls into exactly one of Closeup or
            // CloseDn.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); //using bar close for 
            Closeup.Name = "Closeup"; //bar color
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Mode 1 uses four series. A falling TotalDiff gives DarkRed and a rising or unchanged
            // one gives Green. Up-close bars get a white brush and down-close bars a solid one.
            // Example: TotalDiff 1.05 then 1.02 on an up-close bar selects AA9.
            FormulaData AA9 = IF((DALDARA == 1) & TotalDiff < REF(TotalDiff, 1) & Closeup, STOCK, System.Double.NaN);
            // The Name strings here are set independently of the variable names and do not follow
            // them.
            AA9.Name = "AA1";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10 = IF((DALDARA == 1) & TotalDiff < REF(TotalDiff, 1) & CloseDn, STOCK, System.Double.NaN);
            AA10.Name = "AA2";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA11 = IF((DALDARA == 1) & TotalDiff >= REF(TotalDiff, 1) & Closeup, STOCK, System.Double.NaN);
            AA11.Name = "AA3";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA12 = IF((DALDARA == 1) & TotalDiff >= REF(TotalDiff, 1) & CloseDn, STOCK, System.Double.NaN);
            AA12.Name = "AA4";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // The nested IF maps mode to ratio as Diff number = DALDARA - 1, so 2 uses Diff1 and
            // 15 uses Diff14. Only one mode can match, so at most one branch yields STOCK.
            // Example: DALDARA 5 uses Diff4 = RSID/RSIL, the 10- over 40-period RSI.
            FormulaData AA13 = IF((DALDARA == 2) & Diff1 < 1 & Closeup, STOCK, IF((DALDARA == 3) & Diff2 < 1 & Closeup, STOCK, IF((DALDARA == 4) & Diff3 < 1 & Closeup, STOCK, IF((DALDARA == 5) & Diff4 < 1 & Closeup, STOCK, IF((DALDARA == 6) & Diff5 < 1 & Closeup, STOCK, IF((DALDARA == 7) & Diff6 < 1 & Closeup, STOCK, IF((DALDARA == 8) & Diff7 < 1 & Closeup, STOCK, IF((DALDARA == 9) & Diff8 < 1 & Closeup, STOCK, IF((DALDARA == 10) & Diff9 < 1 & Closeup, STOCK, IF((DALDARA == 11) & Diff10 < 1 & Closeup, STOCK, IF((DALDARA == 12) & Diff11 < 1 & Closeup, STOCK, IF((DALDARA == 13) & Diff12 < 1 & Closeup, STOCK, IF((DALDARA == 14) & Diff13 < 1 & Closeup, STOCK, IF((DALDARA == 15) & Diff14 < 1 & Closeup, STOCK, System.Double.NaN))))))))))))));
            AA13.Name = "AA5";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same chain with a down close: a ratio below 1 draws a solid DarkRed bar.
            FormulaData AA14 = IF((DALDARA == 2) & Diff1 < 1 & CloseDn, STOCK, IF((DALDARA == 3) & Diff2 < 1 & CloseDn, STOCK, IF((DALDARA == 4) & Diff3 < 1 & CloseDn, STOCK, IF((DALDARA == 5) & Diff4 < 1 & CloseDn, STOCK, IF((DALDARA == 6) & Diff5 < 1 & CloseDn, STOCK, IF((DALDARA == 7) & Diff6 < 1 & CloseDn, STOCK, IF((DALDARA == 8) & Diff7 < 1 & CloseDn, STOCK, IF((DALDARA == 9) & Diff8 < 1 & CloseDn, STOCK, IF((DALDARA == 10) & Diff9 < 1 & CloseDn, STOCK, IF((DALDARA == 11) & Diff10 < 1 & CloseDn, STOCK, IF((DALDARA == 12) & Diff11 < 1 & CloseDn, STOCK, IF((DALDARA == 13) & Diff12 < 1 & CloseDn, STOCK, IF((DALDARA == 14) & Diff13 < 1 & CloseDn, STOCK, IF((DALDARA == 15) & Diff14 < 1 & CloseDn, STOCK, System.Double.NaN))))))))))))));
            AA14.Name = "AA6";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // For modes 2 to 15, a ratio at or above 1 gives Blue, split by close direction in
            // this series and the next. The threshold is fixed at 1, unlike mode 1's bar-to-bar
            // comparison.
            FormulaData AA15 = IF((DALDARA == 2) & Diff1 >= 1 & Closeup, STOCK, IF((DALDARA == 3) & Diff2 >= 1 & Closeup, STOCK, IF((DALDARA == 4) & Diff3 >= 1 & Closeup, STOCK, IF((DALDARA == 5) & Diff4 >= 1 & Closeup, STOCK, IF((DALDARA == 6) & Diff5 >= 1 & Closeup, STOCK, IF((DALDARA == 7) & Diff6 >= 1 & Closeup, STOCK, IF((DALDARA == 8) & Diff7 >= 1 & Closeup, STOCK, IF((DALDARA == 9) & Diff8 >= 1 & Closeup, STOCK, IF((DALDARA == 10) & Diff9 >= 1 & Closeup, STOCK, IF((DALDARA == 11) & Diff10 >= 1 & Closeup, STOCK, IF((DALDARA == 12) & Diff11 >= 1 & Closeup, STOCK, IF((DALDARA == 13) & Diff12 >= 1 & Closeup, STOCK, IF((DALDARA == 14) & Diff13 >= 1 & Closeup, STOCK, IF((DALDARA == 15) & Diff14 >= 1 & Closeup, STOCK, System.Double.NaN))))))))))))));
            AA15.Name = "AA7";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((DALDARA == 2) & Diff1 >= 1 & CloseDn, STOCK, IF((DALDARA == 3) & Diff2 >= 1 & CloseDn, STOCK, IF((DALDARA == 4) & Diff3 >= 1 & CloseDn, STOCK, IF((DALDARA == 5) & Diff4 >= 1 & CloseDn, STOCK, IF((DALDARA == 6) & Diff5 >= 1 & CloseDn, STOCK, IF((DALDARA == 7) & Diff6 >= 1 & CloseDn, STOCK, IF((DALDARA == 8) & Diff7 >= 1 & CloseDn, STOCK, IF((DALDARA == 9) & Diff8 >= 1 & CloseDn, STOCK, IF((DALDARA == 10) & Diff9 >= 1 & CloseDn, STOCK, IF((DALDARA == 11) & Diff10 >= 1 & CloseDn, STOCK, IF((DALDARA == 12) & Diff11 >= 1 & CloseDn, STOCK, IF((DALDARA == 13) & Diff12 >= 1 & CloseDn, STOCK, IF((DALDARA == 14) & Diff13 >= 1 & CloseDn, STOCK, IF((DALDARA == 15) & Diff14 >= 1 & CloseDn, STOCK, System.Double.NaN))))))))))))));
            AA16.Name = "AA8";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Modes 16 to 18 colour by price position rather than RSI. Gold marks the neutral
            // zone, where the state value is 0.
            FormulaData AA17 = IF((DALDARA == 18) & Sys1 == -1 & Closeup, STOCK, System.Double.NaN);
            AA17.Name = "AA9";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF((DALDARA == 18) & Sys1 == -1 & CloseDn, STOCK, System.Double.NaN);
            AA18.Name = "AA10";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA19 = IF((DALDARA == 18) & Sys1 == 1 & Closeup, STOCK, System.Double.NaN);
            AA19.Name = "AA11";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF((DALDARA == 18) & Sys1 == 1 & CloseDn, STOCK, System.Double.NaN);
            AA20.Name = "AA12";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA21 = IF((DALDARA == 18) & Sys1 == 0 & Closeup, STOCK, System.Double.NaN);
            AA21.Name = "AA13";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF((DALDARA == 18) & Sys1 == 0 & CloseDn, STOCK, System.Double.NaN);
            AA22.Name = "AA14";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 16 reads Sys2, the close against the N2 band's A7b and A3b lines, with the same
            // colour mapping.
            FormulaData AA23 = IF((DALDARA == 16) & Sys2 == -1 & Closeup, STOCK, System.Double.NaN);
            AA23.Name = "AA15";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA24 = IF((DALDARA == 16) & Sys2 == -1 & CloseDn, STOCK, System.Double.NaN);
            AA24.Name = "AA16";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA25 = IF((DALDARA == 16) & Sys2 == 1 & Closeup, STOCK, System.Double.NaN);
            AA25.Name = "AA17";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF((DALDARA == 16) & Sys2 == 1 & CloseDn, STOCK, System.Double.NaN);
            AA26.Name = "AA18";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA27 = IF((DALDARA == 16) & Sys2 == 0 & Closeup, STOCK, System.Double.NaN);
            AA27.Name = "AA19";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF((DALDARA == 16) & Sys2 == 0 & CloseDn, STOCK, System.Double.NaN);
            AA28.Name = "AA20";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 17 reads Sys3, the close against the N1 band's A7 and A3 lines.
            FormulaData AA29 = IF((DALDARA == 17) & Sys3 == -1 & Closeup, STOCK, System.Double.NaN);
            AA29.Name = "AA21";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA30 = IF((DALDARA == 17) & Sys3 == -1 & CloseDn, STOCK, System.Double.NaN);
            AA30.Name = "AA22";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA31 = IF((DALDARA == 17) & Sys3 == 1 & Closeup, STOCK, System.Double.NaN);
            AA31.Name = "AA23";
            AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA32 = IF((DALDARA == 17) & Sys3 == 1 & CloseDn, STOCK, System.Double.NaN);
            AA32.Name = "AA24";
            AA32.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA33 = IF((DALDARA == 17) & Sys3 == 0 & Closeup, STOCK, System.Double.NaN);
            AA33.Name = "AA25";
            AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA34 = IF((DALDARA == 17) & Sys3 == 0 & CloseDn, STOCK, System.Double.NaN);
            AA34.Name = "AA26";
            AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);
            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA32, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false);

            // The returned set covers all plotted lines, fills and colouring series. MID, MIDb,
            // Height, Heightb, MAmx, MAmn, the Sys states, Price, the RSIs, the Diff ratios,
            // TotalDiff, Closeup and CloseDn only feed other series and are not returned.
            return new FormulaPackage(new FormulaData[] { HH, LL, HH2, LL2, HH2b, LL2b, A3, A5, A7, A3b, A5b, A7b, AA1, AA2, AA3, AA4, AA5, AA6, MA1, MA2, AA7, AA8,
                                      AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28,
                                      AA29, AA30, AA31, AA32, AA33, AA34 }, "");
        }
        /// <summary>
        /// Display name of the formula, independent of the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
