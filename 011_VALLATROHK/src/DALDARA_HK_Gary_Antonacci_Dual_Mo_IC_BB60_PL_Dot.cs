using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Gary_Antonacci_Dual_Mo_IC_BB60_PL_Dot : FormulaBase
    {

        public double BBN, N, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        public string AGG = "", VEU = "", SPY = "";

        public DALDARA_HK_Gary_Antonacci_Dual_Mo_IC_BB60_PL_Dot()
        {
            AddParam("BBN", "60", "0", "100");
            AddParam("N", "40", "0", "100");
            AddParam("AGG", "AGG", "", "", "", FormulaParamType.STRING);
            AddParam("VEU", "VEU", "", "", "", FormulaParamType.STRING);
            AddParam("SPY", "SPY", "", "", "", FormulaParamType.STRING);
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "1", "0", "6");
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // The typical price (H+L+C)/3 is averaged over BBN bars and shifted back one bar, so
            // the middle line on a bar uses only earlier bars. With BBN = 60, bar 100 shows the
            // average of bars 39 to 98.
            var MID = REF(MA((H + L + C) / 3D, BBN), 1D); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
        // Band width is PZ1 times the population deviation of the close over the same BBN bars,
        // and that deviation is not shifted. With MID = 50, PZ1 = 1 and deviation 2, HL is 52 and
        // LL is 48.
        var HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
        var LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
        var HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
        var LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

        SETTEXTVISIBLE(MID,false);
        SETTEXTVISIBLE(HL,false);
        SETTEXTVISIBLE(LL,false);
        SETTEXTVISIBLE(HL2,false);
        SETTEXTVISIBLE(LL2,false);

        var a32 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; a32.Name = "Tenkan"; a32.SetAttrs("ColorCyan");
        var a33 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; a33.Name = "Kijun"; a33.SetAttrs("ColorMagenta");
        // A negative REF reads KIJUNPERIOD bars ahead, which draws the close that many bars back.
        // Any Chikou_Plt value other than 0 turns this line on.
        var a34 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); a34.Name = "Chikou"; a34.SetAttrs("ColorBlack");

        var a35 = MIN(a32, a33); a35.Name = "MnTK";
        var a36 = MAX(a32, a33); a36.Name = "MxTK";
        var a37 = (a32 >= a33); a37.Name = "BLTK";
        var a38 = (a32 < a33); a38.Name = "BRTK";

        // A positive REF moves the midpoint of Tenkan and Kijun KIJUNPERIOD bars later, and
        // SenkouB does the same over a window of twice KIJUNPERIOD bars.
        var a39 = REF((a32 + a33) / 2, KIJUNPERIOD); a39.Name = "SenkouA"; a39.SetAttrs("colorBlue");
        var a40 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); a40.Name = "SenkouB"; a40.SetAttrs("Colorred");
        var a41 = MIN(a39, a40); a41.Name = "MnSAB";
        var a42 = MAX(a39, a40); a42.Name = "MxSAB";
        var a43 = (a39 >= a40); a43.Name = "BLSAB";
        var a44 = (a39 < a40); a44.Name = "BRSAB";

        // These fills shade the bars where both Tenkan and Kijun lie fully above the cloud top,
        // and the next one shades where both lie fully below the cloud bottom.
        var a45 = FILLRGN(a35 > a42, a35, a42); a45.SetAttrs("Brush#307FFF00");
        var a46 = FILLRGN(a36 < a41, a36, a41); a46.SetAttrs("Brush#30F4A460");
        var a47 = FILLRGN(a39 > a40, a39, a40); a47.SetAttrs("Brush#300000FF");
        var a48 = FILLRGN(a40 > a39, a39, a40); a48.SetAttrs("Brush#30FF0000");
        var a49 = FILLRGN(a32 > a33, a32, a33); a49.SetAttrs("Brush#3500FFFF");
        var a50 = FILLRGN(a33 > a32, a32, a33); a50.SetAttrs("Brush#30FF00FF");
        
        
        SETTEXTVISIBLE(a32,false);
        SETTEXTVISIBLE(a33,false);
        SETTEXTVISIBLE(a34,false);
        SETTEXTVISIBLE(a39,false);
        SETTEXTVISIBLE(a40,false);

        // DD is the 3-bar typical-price average lagged one bar, and DD1 is DD lagged one more bar.
        // PLmx and PLmn bound the band between those two values.
        var a35x = REF(MA((H + L + C) / 3, 3), 1); a35x.Name = "DD"; a35x.SetAttrs("Width2,ColorDarkGreen");
        var a36x = REF(a35x, 1); a36x.Name = "DD1"; a36x.SetAttrs("Width2,ColorDarkGreen");
        var a53 = REF(MA(((H + L + C) / 3), 15), 1); a53.Name = "WD"; a53.SetAttrs("Width3,ColorRed");
        var PLmx = MAX(a35x, a36x); PLmx.Name = "PLmx";
        var PLmn = MIN(a35x, a36x); PLmn.Name = "PLmn";
        SETTEXTVISIBLE(a35x,false);
        SETTEXTVISIBLE(a36x,false);
        SETTEXTVISIBLE(a53,false);
        var a62x = FILLRGN(a35x > a36x, a35x, a36x); a62x.SetAttrs("Brush#5000FF00");
        var a63x = FILLRGN(a35x < a36x, a35x, a36x); a63x.SetAttrs("Brush#80008000");

        // Each symbol name is read from the AGG, VEU and SPY string parameters, so these series
        // follow whatever symbols the user enters, not the field names.
        var a54x = FML(AGG, "C"); a54x.Name = "SCA1";
var a55x = FML(VEU, "C"); a55x.Name = "SCA2";
var a56x = FML(SPY, "C"); a56x.Name = "SCA3";

// Returns are taken over N bars on each symbol's own closes, and with N = 40 each value compares
// the close with the close 40 bars earlier.
var a57x = RORPCT(a54x, N); a57x.Name = "A1";
var a58x = RORPCT(a55x, N); a58x.Name = "A2";
var a59x = RORPCT(a56x, N); a59x.Name = "A3";

// A flag is 1 only when its return is strictly greater than both others, so a tie for the top
// leaves every Sys flag at 0 and modes 1 to 3 fall back to the black bars.
var a60x = IF(a57x > MAX(a58x, a59x), 1, 0); a60x.Name = "Sys1"; a60x.SetAttrs("Width2,ColorRED");
var a61x = IF(a58x > MAX(a57x, a59x), 1, 0); a61x.Name = "Sys2"; a61x.SetAttrs("Width2,ColorBlue");
var a62 = IF(a59x > MAX(a57x, a58x), 1, 0); a62.Name = "Sys3"; a62.SetAttrs("Width2,ColorGreen");          


        // Closeup and CloseDn split each bar by its close against the previous close, so an
        // unchanged close counts as up and gets the hollow white body.
        var a63 = (CLOSE >= REF(CLOSE, 1D)); a63.Name = "Closeup";
        var a64 = (CLOSE < REF(CLOSE, 1D)); a64.Name = "CloseDn";

        // Each mode writes STOCK only where DALDARA equals its number and leaves NaN elsewhere, so
        // only one mode's bar series shows at a time. DALDARA = 0 draws no coloured bars.
        var a65 = IF(DALDARA == 1 & a60x == 1 & a63, STOCK, double.NaN); a65.Name = "AA1"; a65.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var a66 = IF(DALDARA == 1 & a60x == 1 & a64, STOCK, double.NaN); a66.Name = "AA2"; a66.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var a67 = IF(DALDARA == 1 & a60x == 0 & a63, STOCK, double.NaN); a67.Name = "AA3"; a67.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
        var a68 = IF(DALDARA == 1 & a60x == 0 & a64, STOCK, double.NaN); a68.Name = "AA4"; a68.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");

        var a69 = IF(DALDARA == 2 & a61x == 1 & a63, STOCK, double.NaN); a69.Name = "AA5"; a69.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var a70 = IF(DALDARA == 2 & a61x == 1 & a64, STOCK, double.NaN); a70.Name = "AA6"; a70.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var a71 = IF(DALDARA == 2 & a61x == 0 & a63, STOCK, double.NaN); a71.Name = "AA7"; a71.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
        var a72 = IF(DALDARA == 2 & a61x == 0 & a64, STOCK, double.NaN); a72.Name = "AA8";
        a72.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
        var a73 = IF(DALDARA == 3 & a62 == 1 & a63, STOCK, double.NaN); a73.Name = "AA9"; a73.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
        var a74 = IF(DALDARA == 3 & a62 == 1 & a64, STOCK, double.NaN); a74.Name = "AA10"; a74.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
        var a75 = IF(DALDARA == 3 & a62 == 0 & a63, STOCK, double.NaN); a75.Name = "AA11"; a75.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
        var a76 = IF(DALDARA == 3 & a62 == 0 & a64, STOCK, double.NaN); a76.Name = "AA12"; a76.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
        
        // In mode 4 a close exactly on PLmn, below PLmx, is gold.
        var a77 = IF(DALDARA == 4 & CLOSE < PLmn & a63, STOCK, double.NaN); a77.Name = "AA13"; a77.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var a78 = IF(DALDARA == 4 & CLOSE < PLmn & a64, STOCK, double.NaN); a78.Name = "AA14"; a78.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var a79 = IF(DALDARA == 4 & CLOSE >= PLmx & a63, STOCK, double.NaN); a79.Name = "AA15"; a79.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var a80 = IF(DALDARA == 4 & CLOSE >= PLmx & a64, STOCK, double.NaN); a80.Name = "AA16"; a80.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var a81 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & a63, STOCK, double.NaN); a81.Name = "AA17"; a81.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var a82 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & a64, STOCK, double.NaN); a82.Name = "AA18"; a82.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        
        var a83 = IF(DALDARA == 5 & CLOSE < a53 & a63, STOCK, double.NaN); a83.Name = "AA19"; a83.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var a84 = IF(DALDARA == 5 & CLOSE < a53 & a64, STOCK, double.NaN); a84.Name = "AA20"; a84.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var a85 = IF(DALDARA == 5 & CLOSE >= a53 & a63, STOCK, double.NaN); a85.Name = "AA21"; a85.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var a86 = IF(DALDARA == 5 & CLOSE >= a53 & a64, STOCK, double.NaN); a86.Name = "AA22"; a86.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        
        // Mode 6 compares the close with the lower and upper of Tenkan and Kijun. As in mode 4, a
        // close exactly on a35, below a36, is gold.
        var a87 = IF(DALDARA == 6 & CLOSE < a35 & a63, STOCK, double.NaN); a87.Name = "AA23"; a87.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var a88 = IF(DALDARA == 6 & CLOSE < a35 & a64, STOCK, double.NaN); a88.Name = "AA24"; a88.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var a89 = IF(DALDARA == 6 & CLOSE >= a36 & a63, STOCK, double.NaN); a89.Name = "AA25"; a89.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var a90 = IF(DALDARA == 6 & CLOSE >= a36 & a64, STOCK, double.NaN); a90.Name = "AA26"; a90.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var a91 = IF(DALDARA == 6 & CLOSE >= a35 & CLOSE < a36 & a63, STOCK, double.NaN); a91.Name = "AA27"; a91.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var a92 = IF(DALDARA == 6 & CLOSE >= a35 & CLOSE < a36 & a64, STOCK, double.NaN); a92.Name = "AA28"; a92.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        
        SETTEXTVISIBLE(a65,false);
        SETTEXTVISIBLE(a66,false);
        SETTEXTVISIBLE(a67,false);
        SETTEXTVISIBLE(a68,false);
        
        SETTEXTVISIBLE(a69,false);
        SETTEXTVISIBLE(a70,false);
        SETTEXTVISIBLE(a71,false);
        SETTEXTVISIBLE(a72,false);
        
        SETTEXTVISIBLE(a73,false);
        SETTEXTVISIBLE(a74,false);
        SETTEXTVISIBLE(a75,false);
        SETTEXTVISIBLE(a76,false);
        
        SETTEXTVISIBLE(a77,false);
        SETTEXTVISIBLE(a78,false);
        SETTEXTVISIBLE(a79,false);
        SETTEXTVISIBLE(a80,false);
        SETTEXTVISIBLE(a81,false);
        SETTEXTVISIBLE(a82,false);
        
        SETTEXTVISIBLE(a83,false);
        SETTEXTVISIBLE(a84,false);
        SETTEXTVISIBLE(a85,false);
        SETTEXTVISIBLE(a86,false);
        
        SETTEXTVISIBLE(a87,false);
        SETTEXTVISIBLE(a88,false);
        SETTEXTVISIBLE(a89,false);
        SETTEXTVISIBLE(a90,false);
        SETTEXTVISIBLE(a91,false);
        SETTEXTVISIBLE(a92,false);




            // This array sets which series are drawn, so a series built above but missing here,
            // such as the Sys flags or PLmx and PLmn, is not drawn.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, a32, a33, a34, a39, a40, a45, a46, a47, a48, a49, a50, a35x, a36x, a53, a62x, a63x, a65, a66, a67, a68, a69, a70, a71, a72, a73, a74, a75, a76, a77, a78, a79, a80, a81, a82, a83, a84, a85, a86, a87, a88, a89, a90, a91, a92}, "");
        }

        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

    }
}
