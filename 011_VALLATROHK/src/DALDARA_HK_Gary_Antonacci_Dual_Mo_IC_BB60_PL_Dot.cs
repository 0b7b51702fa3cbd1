/*
 * Draws a chart overlay of bands around a lagged average of (H+L+C)/3, Ichimoku-style lines with
 * shaded clouds, two short averages, and price bars recoloured by one of six rules. Run builds the
 * band and line series from the parameter fields first. It then compares N-bar percentage returns
 * of three symbols named by string parameters. Those results become 28 bar series, and the DALDARA
 * field selects which group can be non-NaN. All 49 drawn series are returned together in one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Gary_Antonacci_Dual_Mo_IC_BB60_PL_Dot : FormulaBase
    {

        /// <summary>
        /// Numeric settings read throughout Run, and each is registered as a parameter in the
        /// constructor.
        /// </summary>
        public double BBN, N, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Symbol texts passed to FML; the constructor registers them as string parameters with the
        /// defaults AGG, VEU and SPY.
        /// </summary>
        public string AGG = "", VEU = "", SPY = "";

        public DALDARA_HK_Gary_Antonacci_Dual_Mo_IC_BB60_PL_Dot()
        {
            // Numeric parameters pass a default and then two bounds, so BBN defaults to 60 within
            // 0 to 100.
            AddParam("BBN", "60", "0", "100");
            AddParam("N", "40", "0", "100");
            AddParam("AGG", "AGG", "", "", "", FormulaParamType.STRING);
            AddParam("VEU", "VEU", "", "", "", FormulaParamType.STRING);
            AddParam("SPY", "SPY", "", "", "", FormulaParamType.STRING);
            // Pz1 and Pz2 scale the standard deviation for the inner and outer bands, 1 and 2 by
            // default.
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Chikou_Plt at 0 hides the Chikou line, and any other value plots it.
            AddParam("Chikou_Plt", "0", "0", "1");
            // The 0 to 6 range matches the mode numbers tested when the bar series are built in
            // Run.
            AddParam("DALDARA", "1", "0", "6");
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series expression below is built.
            DataProvider = DP;

            // MID is the BBN-bar average of (H+L+C)/3, lagged one bar so the current bar does not
            // move the band centre.
            var MID = REF(MA((H + L + C) / 3D, BBN), 1D); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
        // The width uses STDP of CLOSE up to the current bar and is not lagged like MID. With MID
        // 100, STDP 2, Pz1 1 and Pz2 2, the lines are HL 102, LL 98, HL2 104 and LL2 96.
        var HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
        var LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
        var HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
        var LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

        SETTEXTVISIBLE(MID,false);
        SETTEXTVISIBLE(HL,false);
        SETTEXTVISIBLE(LL,false);
        SETTEXTVISIBLE(HL2,false);
        SETTEXTVISIBLE(LL2,false);

        // Tenkan and Kijun are midpoints of the high-low range over their periods; a highest high
        // of 110 and a lowest low of 100 give 105.
        var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
        var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
        // When CHIKOU_PLT is 0 every bar is NaN, so nothing is drawn. Otherwise REF gets the
        // negated Kijun period, the opposite direction from the Senkou shifts.
        var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

        // These bounds of the Tenkan-Kijun pair let the fills below test whether both lines sit
        // above or below the cloud.
        var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
        var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
        var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
        var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

        // Both Senkou lines are shifted by KIJUNPERIOD through REF; Senkou B takes its midpoint
        // over twice the Kijun period, 52 bars by default.
        var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
        var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
        var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
        var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
        var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
        var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

        // a45 shades where even the lower of Tenkan and Kijun is above the cloud top, and a46
        // where even the higher is below its bottom. Each later pair shades the same two lines
        // with opposite conditions, so equal values shade nothing.
        var a45 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); a45.SetAttrs("Brush#307FFF00");
        var a46 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); a46.SetAttrs("Brush#30F4A460");
        var a47 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); a47.SetAttrs("Brush#300000FF");
        var a48 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); a48.SetAttrs("Brush#30FF0000");
        var a49 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); a49.SetAttrs("Brush#3500FFFF");
        var a50 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); a50.SetAttrs("Brush#30FF00FF");
        
        
        SETTEXTVISIBLE(Tenkan,false);
        SETTEXTVISIBLE(Kijun,false);
        SETTEXTVISIBLE(Chikou,false);
        SETTEXTVISIBLE(SenkouA,false);
        SETTEXTVISIBLE(SenkouB,false);

        // DD averages (H+L+C)/3 over 3 bars lagged one bar, DD1 is DD one bar earlier, and WD is a
        // 15-bar average lagged one bar. PLmx and PLmn bound DD and DD1 for mode 4.
        var a35x = REF(MA((H + L + C) / 3, 3), 1); a35x.Name = "DD"; a35x.SetAttrs("Width2,ColorDarkGreen");
        var a36x = REF(a35x, 1); a36x.Name = "DD1"; a36x.SetAttrs("Width2,ColorDarkGreen");
        var WD = REF(MA(((H + L + C) / 3), 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
        var PLmx = MAX(a35x, a36x); PLmx.Name = "PLmx";
        var PLmn = MIN(a35x, a36x); PLmn.Name = "PLmn";
        SETTEXTVISIBLE(a35x,false);
        SETTEXTVISIBLE(a36x,false);
        SETTEXTVISIBLE(WD,false);
        // The shading between DD and DD1 depends on whether DD is above or below DD1; bars where
        // they are equal get neither fill.
        var a62x = FILLRGN(a35x > a36x, a35x, a36x); a62x.SetAttrs("Brush#5000FF00");
        var a63x = FILLRGN(a35x < a36x, a35x, a36x); a63x.SetAttrs("Brush#80008000");

        // Each symbol string goes to FML with "C". The three series feed only the return
        // comparison and are not returned for drawing.
        var a54x = FML(AGG, "C"); a54x.Name = "SCA1";
var a55x = FML(VEU, "C"); a55x.Name = "SCA2";
var a56x = FML(SPY, "C"); a56x.Name = "SCA3";

// Returns are measured over N bars, 40 by default, so the three symbols are compared on the same
// window.
var a57x = RORPCT(a54x, N); a57x.Name = "A1";
var a58x = RORPCT(a55x, N); a58x.Name = "A2";
var a59x = RORPCT(a56x, N); a59x.Name = "A3";

// A flag is 1 only when its return is strictly the largest, so ties clear it. Returns of 5, 5 and
// 2 set all three flags to 0, and every bar in modes 1 to 3 draws black.
var a60x = IF(a57x > MAX(a58x, a59x), 1, 0); a60x.Name = "Sys1"; a60x.SetAttrs("Width2,ColorRED");
var a61x = IF(a58x > MAX(a57x, a59x), 1, 0); a61x.Name = "Sys2"; a61x.SetAttrs("Width2,ColorBlue");
var Sys3 = IF(a59x > MAX(a57x, a58x), 1, 0); Sys3.Name = "Sys3"; Sys3.SetAttrs("Width2,ColorGreen");          


        // The >= makes an unchanged close count as up; a close of 50 after 50 gets the white up
        // brush. Exactly one of Closeup and CloseDn holds on each bar, so each condition pair
        // splits bars into white-filled and solid.
        var Closeup = (CLOSE >= REF(CLOSE, 1D)); Closeup.Name = "Closeup";
        var CloseDn = (CLOSE < REF(CLOSE, 1D)); CloseDn.Name = "CloseDn";

        // Each mode writes STOCK only where DALDARA equals its number and leaves NaN elsewhere, so
        // only one mode's bar series shows at a time. DALDARA = 0 draws no coloured bars.
        var AA1 = IF(DALDARA == 1 & a60x == 1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA2 = IF(DALDARA == 1 & a60x == 1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // When Sys1 is 0, including ties, mode 1 bars are black, white-filled on up closes and
        // solid on down closes.
        var AA3 = IF(DALDARA == 1 & a60x == 0 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
        var AA4 = IF(DALDARA == 1 & a60x == 0 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");

        // Modes 2 and 3 repeat mode 1's four-way split, using Sys2 and Sys3 as their flags.
        var AA5 = IF(DALDARA == 2 & a61x == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA6 = IF(DALDARA == 2 & a61x == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var AA7 = IF(DALDARA == 2 & a61x == 0 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
        var AA8 = IF(DALDARA == 2 & a61x == 0 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
        var AA9 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
        var AA10 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
        var AA11 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
        var AA12 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
        
        // In mode 4 a close exactly on PLmn, below PLmx, is gold.
        var AA13 = IF(DALDARA == 4 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA14 = IF(DALDARA == 4 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // A close equal to PLmx counts as blue. When DD equals DD1, PLmn equals PLmx, so the gold
        // pair cannot fire and each bar is either dark red or blue.
        var AA15 = IF(DALDARA == 4 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA16 = IF(DALDARA == 4 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var AA17 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA18 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        
        // Mode 5 has only two colours around WD, and a close exactly on WD is blue.
        var AA19 = IF(DALDARA == 5 & CLOSE < WD & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA20 = IF(DALDARA == 5 & CLOSE < WD & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA21 = IF(DALDARA == 5 & CLOSE >= WD & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA22 = IF(DALDARA == 5 & CLOSE >= WD & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        
        // Mode 6 compares the close with the lower and upper of Tenkan and Kijun. As in mode 4, a
        // close exactly on MnTK, below MxTK, is gold.
        var AA23 = IF(DALDARA == 6 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA24 = IF(DALDARA == 6 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // When Tenkan equals Kijun, MnTK equals MxTK, so mode 6 has no gold bars and only dark red
        // or blue apply.
        var AA25 = IF(DALDARA == 6 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA26 = IF(DALDARA == 6 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var AA27 = IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA28 = IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        
        SETTEXTVISIBLE(AA1,false);
        SETTEXTVISIBLE(AA2,false);
        SETTEXTVISIBLE(AA3,false);
        SETTEXTVISIBLE(AA4,false);
        
        SETTEXTVISIBLE(AA5,false);
        SETTEXTVISIBLE(AA6,false);
        SETTEXTVISIBLE(AA7,false);
        SETTEXTVISIBLE(AA8,false);
        
        SETTEXTVISIBLE(AA9,false);
        SETTEXTVISIBLE(AA10,false);
        SETTEXTVISIBLE(AA11,false);
        SETTEXTVISIBLE(AA12,false);
        
        SETTEXTVISIBLE(AA13,false);
        SETTEXTVISIBLE(AA14,false);
        SETTEXTVISIBLE(AA15,false);
        SETTEXTVISIBLE(AA16,false);
        SETTEXTVISIBLE(AA17,false);
        SETTEXTVISIBLE(AA18,false);
        
        SETTEXTVISIBLE(AA19,false);
        SETTEXTVISIBLE(AA20,false);
        SETTEXTVISIBLE(AA21,false);
        SETTEXTVISIBLE(AA22,false);
        
        SETTEXTVISIBLE(AA23,false);
        SETTEXTVISIBLE(AA24,false);
        SETTEXTVISIBLE(AA25,false);
        SETTEXTVISIBLE(AA26,false);
        SETTEXTVISIBLE(AA27,false);
        SETTEXTVISIBLE(AA28,false);




            // The array is the drawing order of all 49 plotted series. MnTK, MxTK, MnSAB, MxSAB,
            // PLmx, PLmn, the Sys flags and the close tests only feed other series and are not
            // drawn themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, a45, a46, a47, a48, a49, a50, a35x, a36x, WD, a62x, a63x, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28}, "");
        }

        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

    }
}
