/*
 * Builds a price-chart overlay from the bars supplied by the data provider: two typical-price
 * bands with shading between their outer lines, an Ichimoku-style set of lines and clouds, a pair
 * of shifted short typical-price averages, and a six-state reading of a 6- and 18-bar EMA pair.
 * The constructor registers the numeric inputs, and Run reads the public fields named after them
 * while building every series from the price data. The band, cloud and average series are returned
 * for drawing. The EMA states, their sum and the up/down close test only decide which bars get
 * repainted. The DALDARA input picks one of four repainting schemes, and each scheme splits its
 * bars into up and down closes.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_TADP_C_6_18_EMA_w_IC_DualBB_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// The eight inputs are held as doubles. Periods are used directly as bar counts. DALDARA
        /// is compared for exact equality with 1 to 4, so a fractional value such as 2.5 selects no
        /// repainting scheme.
        /// </summary>
        public double BBN2, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA, BBN1;

        /// <summary>
        /// Each AddParam gives a name, a default, a lower bound, an upper bound and the double
        /// type; for example BBN1 defaults to 20 within 10 to 100. Chikou_Plt ranges from 0 to 1,
        /// and any value other than exactly 0 turns the Chikou line on.
        /// </summary>
        public DALDARA_HK_TADP_C_6_18_EMA_w_IC_DualBB_PL_Dots() : base()
        {
            this.AddParam("BBN2", "60", "10", "100", "", FormulaParamType.FORMULAPARAMTYPE_Double);
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FORMULAPARAMTYPE_Double);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FORMULAPARAMTYPE_Double);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FORMULAPARAMTYPE_Double);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FORMULAPARAMTYPE_Double);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FORMULAPARAMTYPE_Double);
            // DALDARA values outside 1 to 4 paint no bars; the range allows 0 to switch repainting
            // off.
            this.AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.FORMULAPARAMTYPE_Double);
            this.AddParam("BBN1", "20", "10", "100", "", FormulaParamType.FORMULAPARAMTYPE_Double);
        }

        /// <summary>
        /// Run builds every series with whole-series operators, so there is no bar loop. The order
        /// of steps matters only where one series feeds another, such as Total from the six state
        /// series, and the repainting series from Total, PLmn, PLmx, MnTK and MxTK.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that the price series H, L, C, CLOSE and STOCK read below come from the
            // provider passed to this call.
            DataProvider = DP;

            // Label for Dual Bands - Alt Displays
            FormulaData MID1 = REF(MA((H + L + C) / 3, BBN1), 1);
            // MID1 is the BBN1-bar mean of the typical price (H+L+C)/3, shifted back one bar by
            // REF, so it ends on the previous bar; with BBN1=20 the value on a bar averages the 20
            // bars before it.
            MID1.Name = "MID1";
            MID1.SetAttrs("Width3,ColorBrown");
            // The short band's width uses PZ2 with BBN1. STDP of the close is not shifted, so the
            // deviation includes the current bar while MID1 does not. For MID1=100, STDP=1.5 and
            // PZ2=2, HL1 is 103 and LL1 is 97.
            FormulaData HL1 = MID1 + PZ2 * STDP(CLOSE, BBN1);
            HL1.Name = "HL1";
            HL1.SetAttrs("Width2,ColorDarkOrange");
            FormulaData LL1 = MID1 - PZ2 * STDP(CLOSE, BBN1);
            LL1.Name = "LL1";
            LL1.SetAttrs("Width2,ColorDarkOrange");

            FormulaData MID2 = REF(MA((H + L + C) / 3, BBN2), 1);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width3,ColorBlue");
            // The long-period set has two widths around MID2: HL2/LL2 at PZ1 deviations (default
            // 1) and HL22/LL22 at PZ2 deviations (default 2); with MID2=100 and STDP=2 these give
            // 102/98 and 104/96.
            FormulaData HL2 = MID2 + PZ1 * STDP(CLOSE, BBN2);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID2 - PZ1 * STDP(CLOSE, BBN2);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            FormulaData HL22 = MID2 + PZ2 * STDP(CLOSE, BBN2);
            HL22.Name = "HL22";
            HL22.SetAttrs("Width2,ColorBlack");
            FormulaData LL22 = MID2 - PZ2 * STDP(CLOSE, BBN2);
            LL22.Name = "LL22";
            LL22.SetAttrs("Width2,ColorBlack");

            // Dual Bands Alt Hidden Labels from Shading Alts
            SETTEXTVISIBLE(MID1, false);
            SETTEXTVISIBLE(HL1, false);
            SETTEXTVISIBLE(LL1, false);
            SETTEXTVISIBLE(MID2, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(HL22, false);
            SETTEXTVISIBLE(LL22, false);

            // Dual Band Shading Alts - Displayed
            FormulaData Alt1 = FILLRGN((HL1 > HL22), HL1, HL22);
            // Alt1 fills between HL1 and HL22 only on bars where the short-period outer band rises
            // above the long-period outer band. Alt2 below does the same where LL1 drops under
            // LL22, and equal values leave no fill.
            Alt1.SetAttrs("Brush#45A9A9A9");
            FormulaData Alt2 = FILLRGN((LL1 < LL22), LL1, LL22);
            Alt2.SetAttrs("Brush#45A9A9A9");

            // Duplicated IC program
            // Label for series
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // period; with TenkanPeriod 9, a 9-bar high of 110 and low of 100 give 105.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With Chikou_Plt at 0 the line is all NaN and draws nothing. Otherwise it is the
            // close referenced with the negative Kijun offset, the opposite sign from the positive
            // offsets used for the Senkou lines.
            FormulaData Chikou = IF( CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Define Min and Max, Find X-Overs to Paint Kumo Cloud with
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They are used
            // below for the cloud fills and for the fourth repainting scheme.
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // SenkouA averages Tenkan and Kijun and is offset by KijunPeriod with REF, the same
            // sign as the one-bar shifts above. With Tenkan 105 and Kijun 101 the average is 103,
            // and that value appears on the bar KijunPeriod bars later.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high-low midpoint over twice KijunPeriod (52 bars at the default 26),
            // offset by the same KijunPeriod.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the lower and upper of the two Senkou lines, so MnTK > MxSAB
            // means both Tenkan and Kijun sit above the whole cloud.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

            // Kumo Cloud lines
            FormulaData Alt3 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            // Alt3 shades from the lower of Tenkan/Kijun down to the cloud top only where both
            // lines clear the cloud. Alt4 shades from the higher of them up to the cloud bottom
            // only where both lie beneath it. On bars where the lines overlap the cloud, neither
            // fill applies.
            Alt3.SetAttrs("Brush#307FFF00");
            FormulaData Alt4 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            Alt4.SetAttrs("Brush#30F4A460");
            // Alt5 and Alt6 colour the cloud itself by which Senkou line is higher; on bars where
            // the two are equal neither condition holds and the cloud is left unfilled.
            FormulaData Alt5 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            Alt5.SetAttrs("Brush#300000FF");
            FormulaData Alt6 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            Alt6.SetAttrs("Brush#30FF0000");
            // Tenkan Kijun shooting stars thingumabubs
            FormulaData Alt7 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            // Alt7 and Alt8 work the same way for the gap between Tenkan and Kijun, with no fill
            // where they are equal.
            Alt7.SetAttrs("Brush#3500FFFF");
            FormulaData Alt8 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            Alt8.SetAttrs("Brush#30FF00FF");

            // Hide Tk and Kj Label
            SETTEXTVISIBLE(Tenkan, false);  // Hidden Labels
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Follow Up Triple +/-
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar typical-price mean shifted back one bar, and DD1 shifts it one bar
            // further, so the pair holds the two most recent completed values of this average.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is drawn only; it feeds no shading or repainting test.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bracket DD and DD1 for the third repainting scheme; when DD equals DD1
            // they coincide and the gold range between them is empty.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            // Hide Follow Up Triple +/- AVG lables
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PL shading
            FormulaData AltA = FILLRGN((DD > DD1), DD, DD1);
            // AltA fills between DD and DD1 where the short average rose from its previous value,
            // and AltB where it fell; equal values leave no fill.
            AltA.SetAttrs("Brush#5000FF00");
            FormulaData AltB = FILLRGN((DD < DD1), DD, DD1);
            AltB.SetAttrs("Brush#80008000");

            // Recovery Program - Crosses Of 6-18
            FormulaData ML1 = EMA(CLOSE, 6);
            // ML1 and ML2 are 6- and 18-bar EMAs of the close; the six tests below place the close
            // relative to both of them.
            ML1.Name = "ML1";

            FormulaData ML2 = EMA(CLOSE, 18);
            ML2.Name = "ML2";

            // Dots - Row 1
            FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
            // The six states are mutually exclusive. With ML1 below ML2, a close under ML1 is
            // BearP, between them RecP, and above ML2 AcumP. With ML1 above ML2, a close above ML1
            // is BullP, between them WarnP, and below ML2 DispP. Each series holds its own code
            // from -3 to 3 where its test holds and 0 elsewhere.
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Dots - Row 2
            FormulaData Total = (RecP + WarnP + AcumP + DispP + BullP + BearP);
            // Because at most one state is non-zero on a bar, Total equals that state's code; for
            // example it is 2 for a close above both EMAs while ML1 is under ML2. When the close
            // equals either EMA, or the EMAs are equal, every strict test fails and Total is 0.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Sig Test to determine Upday or DownDay - To Determining bar colors
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            // Closeup counts an unchanged close as up and CloseDn uses the strict opposite test,
            // so a bar whose close matches the previous close falls in each scheme's up series.
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Random Bar Color Swaps
            // Bar Painting Levels 
            FormulaData AA1 = IF((DALDARA == 1) & (Total >= 0) & Closeup, STOCK, double.NaN);
            // Each repainting series returns the bar itself where its test holds and NaN
            // elsewhere, so only matching bars are redrawn. Up bars get a white brush with the
            // scheme colour as outline, and down bars are filled with that colour. In scheme 1, a
            // Total of 0 counts with the positive side and is painted blue.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA2 = IF((DALDARA == 1) & (Total >= 0) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA3 = IF((DALDARA == 1) & (Total < 0) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA4 = IF((DALDARA == 1) & (Total < 0) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Scheme 2 gives each of the six states its own colour; bars where Total is 0 match
            // none of AA5 to AA16 and are not repainted.
            FormulaData AA5 = IF((DALDARA == 2) & (RecP == 1) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");

            FormulaData AA6 = IF((DALDARA == 2) & (RecP == 1) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");

            FormulaData AA7 = IF((DALDARA == 2) & (WarnP == -1) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");

            FormulaData AA8 = IF((DALDARA == 2) & (WarnP == -1) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");

            FormulaData AA9 = IF((DALDARA == 2) & (AcumP == 2) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

            FormulaData AA10 = IF((DALDARA == 2) & (AcumP == 2) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            FormulaData AA11 = IF((DALDARA == 2) & (DispP == -2) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF((DALDARA == 2) & (DispP == -2) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF((DALDARA == 2) & (BullP == 3) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            FormulaData AA14 = IF((DALDARA == 2) & (BullP == 3) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            FormulaData AA15 = IF((DALDARA == 2) & (BearP == -3) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA16 = IF((DALDARA == 2) & (BearP == -3) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Scheme 3 compares the close with the DD/DD1 bracket: red below PLmn, blue at or
            // above PLmx, and gold in between. When DD equals DD1, every bar is red or blue.
            FormulaData AA17 = IF((DALDARA == 3) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA18 = IF((DALDARA == 3) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA19 = IF((DALDARA == 3) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA20 = IF((DALDARA == 3) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold, while a close exactly on PLmx is
            // caught by AA19/AA20.
            FormulaData AA21 = IF((DALDARA == 3) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA22 = IF((DALDARA == 3) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // w IC kumo cloud X-Overs
            FormulaData AA23 = IF((DALDARA == 4) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            // Scheme 4 applies the same three-way split to MnTK and MxTK, so gold marks a close
            // lying between Tenkan and Kijun.
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA24 = IF((DALDARA == 4) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA25 = IF((DALDARA == 4) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA26 = IF((DALDARA == 4) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA27 = IF((DALDARA == 4) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA28 = IF((DALDARA == 4) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hide Random Bar Painting Labels
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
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

            // Only the listed series are returned. ML1, ML2, the state series, Total, Closeup,
            // CloseDn, PLmx, PLmn and the min/max and comparison helpers are not in the package.
            // Of these, the state series, Total, the close tests and the brackets feed the
            // repainting conditions.
            return new FormulaPackage(new FormulaData[]{ MID1,  HL1,  LL1, MID2,  HL2,  LL2, HL22, LL22, Alt1, Alt2,
                                                        Tenkan, Kijun, Chikou, SenkouA, SenkouB, Alt3, Alt4, Alt5, Alt6, Alt7, Alt8,
                                                        DD, DD1, WD, AltA, AltB,
                                                        AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,
                                                        AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28
            }, "");
        }

        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get
            {
                // Returns fixed text: a nested If expression that maps Type1 values 1 to 7 to a
                // price choice, defaulting to the four-price average, followed by a list of number
                // combinations.
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
