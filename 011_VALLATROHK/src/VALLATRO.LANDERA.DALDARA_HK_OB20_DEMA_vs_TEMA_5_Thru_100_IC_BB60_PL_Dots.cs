/*
 * Builds one price-chart overlay: a band around a one-bar-lagged typical-price average; Tenkan,
 * Kijun, Chikou and shifted Senkou lines with shaded regions between them; a short pivot pair from
 * a three-bar average; and sixteen series that recolor the bars. Twenty chains of repeated EMAs,
 * at lengths 5 to 100 in steps of 5, each give a 0/1 flag, and the count of those flags is Total.
 * The DALDARA parameter picks one coloring rule: a single flag, the change in Total, the close
 * against the pivot pair, or the close against Tenkan and Kijun. Each coloring series holds the
 * bar only where its rule and its up-or-down close test both match, and NaN elsewhere, so at most
 * one coloring series holds any bar. Run builds every series in one pass and returns the drawn
 * ones in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

/// <summary>
/// Run reads seven public double fields whose names match the seven parameters added in the
/// constructor, apart from letter case. LongName and Description supply the display name and an
/// empty description.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_DEMA_vs_TEMA_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
{
    public DALDARA_HK_OB20_DEMA_vs_TEMA_5_Thru_100_IC_BB60_PL_Dots()
    {
        // BBN is the window of the typical-price average behind MID and also the window of the
        // close's standard deviation that sets the band width, so changing it moves and widens the
        // bands together.
        AddParam("BBN", "60", "10", "100", "");
        // P1 multiplies the deviation for the inner pair HL and LL, and P2 does the same for the
        // outer pair HL2 and LL2. With P1 at 1 and P2 at 2, the outer lines sit twice as far from
        // MID as the inner ones.
        AddParam("P1", "1", ".8", "3", "");
        AddParam("P2", "2", "1.8", "4", "");
        AddParam("TenkanPeriod", "9", "0", "100", "");
        // The Kijun period does more than size Kijun. It is also the Chikou offset and the shift
        // of both Senkou lines, and doubled it is the Senkou B window, so 26 gives a 52-bar Senkou
        // B window.
        AddParam("KijunPeriod", "26", "0", "100", "");
        // Chikou_Plt is only tested against zero in Run, so it works as an on/off switch for the
        // Chikou line.
        AddParam("Chikou_Plt", "0", "0", "1", "");
        // DALDARA ranges 0 to 23. 1 to 21 are the average comparisons, 22 is the pivot lines and 23 is
        // Tenkan/Kijun. 0 matches no coloring branch.
        AddParam("DALDARA", "2", "0", "23", "");
    }

    #region Variables
    public double BBN;
    public double P1;
    public double P2;
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    public double CHIKOU_PLT;
    /// <summary>
    /// DALDARA is compared for exact equality with whole numbers, so a fractional value such as 2.5
    /// matches no mode and every AA series stays NaN on every bar.
    /// </summary>
    public double DALDARA;
    #endregion
    /// <summary>
    /// Each var below is built from series declared above it, so statements can only be reordered
    /// along those dependencies. The EMA chains, A flags and Total reach the chart only through AA1
    /// to AA4.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;

        // MID is the BBN-bar average of the typical price (H+L+C)/3, moved back one bar by REF, so
        // the value on a bar covers bars up to the previous one. A bar with H 12, L 9 and C 9
        // contributes a typical price of 10.
        var MID = REF(MA((H + L + C) / 3, BBN), 1);
        MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
        // The deviation term is STDP of CLOSE over BBN bars on the current bar, not shifted like
        // MID. With MID 100, P1 1 and a deviation of 2, HL is 102 and LL is 98.
        var HL = MID + P1 * STDP(CLOSE, BBN);
        HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
        var LL = MID - P1 * STDP(CLOSE, BBN);
        LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");

        // This is the same construction with P2. With P2 at 2 and the same deviation of 2, HL2 is
        // 104 and LL2 is 96.
        var HL2 = MID + P2 * STDP(CLOSE, BBN);
        HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
        var LL2 = MID - P2 * STDP(CLOSE, BBN);
        LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
        // Text display is turned off for the five band lines. The same is done below for the
        // Tenkan-based lines, the DD lines and every AA series.
        SETTEXTVISIBLE(MID, false);
        SETTEXTVISIBLE(HL, false);
        SETTEXTVISIBLE(LL, false);
        SETTEXTVISIBLE(HL2, false);
        SETTEXTVISIBLE(LL2, false);
        // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD bars, so
        // a 9-bar high of 110 and low of 100 give 105. Kijun below is built the same way over
        // KIJUNPERIOD.
        var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
        Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
        var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
        Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
        // Any nonzero CHIKOU_PLT plots the close shifted by a negative KIJUNPERIOD, the opposite
        // direction to the REF(...,1) shifts used elsewhere, so each bar holds the close from
        // KIJUNPERIOD bars later.
        var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
        Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

        // MnTK and MxTK bound the Tenkan/Kijun pair from below and above, whichever line leads. G1
        // and R1 compare them with the cloud, and mode 23 compares the close with them.
        var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
        var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
        var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
        var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

        // SenkouA averages Tenkan and Kijun, and REF moves it KIJUNPERIOD bars back. With 26, each
        // bar shows the value computed 26 bars earlier.
        var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
        // SenkouB is the midpoint of the highest high and lowest low over twice KIJUNPERIOD (52
        // for 26), shifted back by the same KIJUNPERIOD as SenkouA.
        var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
        // MnSAB and MxSAB give the lower and upper cloud edges whichever span is on top, and G1
        // and R1 use them.
        var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
        var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
        var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
        var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

        // G1 fills only where even the lower of Tenkan and Kijun is above the upper cloud edge, so
        // both lines clear the whole cloud. R1 is the mirror case, with both lines below the lower
        // edge. A bar with either line inside the cloud gets neither fill.
        var G1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); G1.SetAttrs("Brush#307FFF00");
        var R1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); R1.SetAttrs("Brush#30F4A460");
        // B1 and R2 shade the cloud according to which span is on top. Where SenkouA equals
        // SenkouB, neither condition holds and the bar stays unshaded.
        var B1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); B1.SetAttrs("Brush#300000FF");
        var R2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); R2.SetAttrs("Brush#30FF0000");

        // Y1 and Purple shade between Tenkan and Kijun according to which is higher, and equal
        // values leave the bar unshaded.
        var Y1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Y1.SetAttrs("Brush#3500FFFF");
        var Purple = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); Purple.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan, false);
        SETTEXTVISIBLE(Kijun, false);
        SETTEXTVISIBLE(Chikou, false);
        SETTEXTVISIBLE(SenkouA, false);
        SETTEXTVISIBLE(SenkouB, false);

        // DD is a 3-bar average of the typical price, moved back one bar like MID. DD1 below moves
        // it one bar further, so DD1 on a bar equals DD on the bar before.
        var DD = REF(MA((H + L + C) / 3, 3), 1);
        DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
        var DD1 = REF(DD, 1);
        DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
        // WD is the 15-bar version, shifted the same way. It is drawn, but no condition in Run
        // reads it.
        var WD = REF(MA((H + L + C) / 3, 15), 1);
        WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn are the higher and lower of the two DD values, and they set the mode 22
        // thresholds. With DD 101 and DD1 99, PLmx is 101 and PLmn is 99.
        var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
        var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(WD, false);
        // AG fills between DD and DD1 where DD rose from the bar before, and AR fills where it
        // fell. A flat DD gets no fill.
        var AG = FILLRGN(DD > DD1, DD, DD1); AG.SetAttrs("Brush#5000FF00");
        var AR = FILLRGN(DD < DD1, DD, DD1); AR.SetAttrs("Brush#80008000");

        // For each length, the source is the midpoint of open and close. MA1 is its EMA, MA2 is
        // the EMA of MA1, and MA3 is the EMA of MA2, so MA3 is smoothed three times over the same
        // length. The twenty blocks a to t differ only in that length, 5 up to 100 in steps of 5,
        // and only MA2 and MA3 of each block are read later.
        var MA1a = EMA((OPEN + CLOSE) / 2, 5); MA1a.Name = "MA1a";
        var MA2a = EMA(MA1a, 5); MA2a.Name = "MA2a"; MA2a.SetAttrs("Width2,ColorBlue");
        var MA3a = EMA(MA2a, 5); MA3a.Name = "MA3a"; MA3a.SetAttrs("Width2,ColorRed");

        var MA1b = EMA((OPEN + CLOSE) / 2, 10); MA1b.Name = "MA1b";
        var MA2b = EMA(MA1b, 10); MA2b.Name = "MA2b"; MA2b.SetAttrs("Width2,ColorBlue");
        var MA3b = EMA(MA2b, 10); MA3b.Name = "MA3b"; MA3b.SetAttrs("Width2,ColorRed");

        var MA1c = EMA((OPEN + CLOSE) / 2, 15); MA1c.Name = "MA1c";
        var MA2c = EMA(MA1c, 15); MA2c.Name = "MA2c"; MA2c.SetAttrs("Width2,ColorBlue");
        var MA3c = EMA(MA2c, 15); MA3c.Name = "MA3c"; MA3c.SetAttrs("Width2,ColorRed");

        var MA1d = EMA((OPEN + CLOSE) / 2, 20); MA1d.Name = "MA1d";
        var MA2d = EMA(MA1d, 20); MA2d.Name = "MA2d"; MA2d.SetAttrs("Width2,ColorBlue");
        var MA3d = EMA(MA2d, 20); MA3d.Name = "MA3d"; MA3d.SetAttrs("Width2,ColorRed");

        var MA1e = EMA((OPEN + CLOSE) / 2, 25); MA1e.Name = "MA1e";
        var MA2e = EMA(MA1e, 25); MA2e.Name = "MA2e"; MA2e.SetAttrs("Width2,ColorBlue");
        var MA3e = EMA(MA2e, 25); MA3e.Name = "MA3e"; MA3e.SetAttrs("Width2,ColorRed");

        var MA1f = EMA((OPEN + CLOSE) / 2, 30); MA1f.Name = "MA1f";
        var MA2f = EMA(MA1f, 30); MA2f.Name = "MA2f"; MA2f.SetAttrs("Width2,ColorBlue");
        var MA3f = EMA(MA2f, 30); MA3f.Name = "MA3f"; MA3f.SetAttrs("Width2,ColorRed");

        var MA1g = EMA((OPEN + CLOSE) / 2, 35); MA1g.Name = "MA1g";
        var MA2g = EMA(MA1g, 35); MA2g.Name = "MA2g"; MA2g.SetAttrs("Width2,ColorBlue");
        var MA3g = EMA(MA2g, 35); MA3g.Name = "MA3g"; MA3g.SetAttrs("Width2,ColorRed");

        var MA1h = EMA((OPEN + CLOSE) / 2, 40); MA1h.Name = "MA1h";
        var MA2h = EMA(MA1h, 40); MA2h.Name = "MA2h"; MA2h.SetAttrs("Width2,ColorBlue");
        var MA3h = EMA(MA2h, 40); MA3h.Name = "MA3h"; MA3h.SetAttrs("Width2,ColorRed");

        var MA1i = EMA((OPEN + CLOSE) / 2, 45); MA1i.Name = "MA1i";
        var MA2i = EMA(MA1i, 45); MA2i.Name = "MA2i"; MA2i.SetAttrs("Width2,ColorBlue");
        var MA3i = EMA(MA2i, 45); MA3i.Name = "MA3i"; MA3i.SetAttrs("Width2,ColorRed");

        var MA1j = EMA((OPEN + CLOSE) / 2, 50); MA1j.Name = "MA1j";
        var MA2j = EMA(MA1j, 50); MA2j.Name = "MA2j"; MA2j.SetAttrs("Width2,ColorBlue");
        var MA3j = EMA(MA2j, 50); MA3j.Name = "MA3j"; MA3j.SetAttrs("Width2,ColorRed");

        var MA1k = EMA((OPEN + CLOSE) / 2, 55); MA1k.Name = "MA1k";
        var MA2k = EMA(MA1k, 55); MA2k.Name = "MA2k"; MA2k.SetAttrs("Width2,ColorBlue");
        var MA3k = EMA(MA2k, 55); MA3k.Name = "MA3k"; MA3k.SetAttrs("Width2,ColorRed");

        var MA1l = EMA((OPEN + CLOSE) / 2, 60); MA1l.Name = "MA1l";
        var MA2l = EMA(MA1l, 60); MA2l.Name = "MA2l"; MA2l.SetAttrs("Width2,ColorBlue");
        var MA3l = EMA(MA2l, 60); MA3l.Name = "MA3l"; MA3l.SetAttrs("Width2,ColorRed");

        var MA1m = EMA((OPEN + CLOSE) / 2, 65); MA1m.Name = "MA1m";
        var MA2m = EMA(MA1m, 65); MA2m.Name = "MA2m"; MA2m.SetAttrs("Width2,ColorBlue");
        var MA3m = EMA(MA2m, 65); MA3m.Name = "MA3m"; MA3m.SetAttrs("Width2,ColorRed");

        var MA1n = EMA((OPEN + CLOSE) / 2, 70); MA1n.Name = "MA1n";
        var MA2n = EMA(MA1n, 70); MA2n.Name = "MA2n"; MA2n.SetAttrs("Width2,ColorBlue");
        var MA3n = EMA(MA2n, 70); MA3n.Name = "MA3n"; MA3n.SetAttrs("Width2,ColorRed");

        var MA1o = EMA((OPEN + CLOSE) / 2, 75); MA1o.Name = "MA1o";
        var MA2o = EMA(MA1o, 75); MA2o.Name = "MA2o"; MA2o.SetAttrs("Width2,ColorBlue");
        var MA3o = EMA(MA2o, 75); MA3o.Name = "MA3o"; MA3o.SetAttrs("Width2,ColorRed");

        var MA1p = EMA((OPEN + CLOSE) / 2, 80); MA1p.Name = "MA1p";
        var MA2p = EMA(MA1p, 80); MA2p.Name = "MA2p"; MA2p.SetAttrs("Width2,ColorBlue");
        var MA3p = EMA(MA2p, 80); MA3p.Name = "MA3p"; MA3p.SetAttrs("Width2,ColorRed");

        var MA1q = EMA((OPEN + CLOSE) / 2, 85); MA1q.Name = "MA1q";
        var MA2q = EMA(MA1q, 85); MA2q.Name = "MA2q"; MA2q.SetAttrs("Width2,ColorBlue");
        var MA3q = EMA(MA2q, 85); MA3q.Name = "MA3q"; MA3q.SetAttrs("Width2,ColorRed");

        var MA1r = EMA((OPEN + CLOSE) / 2, 90); MA1r.Name = "MA1r";
        var MA2r = EMA(MA1r, 90); MA2r.Name = "MA2r"; MA2r.SetAttrs("Width2,ColorBlue");
        var MA3r = EMA(MA2r, 90); MA3r.Name = "MA3r"; MA3r.SetAttrs("Width2,ColorRed");

        var MA1s = EMA((OPEN + CLOSE) / 2, 95); MA1s.Name = "MA1s";
        var MA2s = EMA(MA1s, 95); MA2s.Name = "MA2s"; MA2s.SetAttrs("Width2,ColorBlue");
        var MA3s = EMA(MA2s, 95); MA3s.Name = "MA3s"; MA3s.SetAttrs("Width2,ColorRed");

        var MA1t = EMA((OPEN + CLOSE) / 2, 100); MA1t.Name = "MA1t";
        var MA2t = EMA(MA1t, 100); MA2t.Name = "MA2t"; MA2t.SetAttrs("Width2,ColorBlue");
        var MA3t = EMA(MA2t, 100); MA3t.Name = "MA3t"; MA3t.SetAttrs("Width2,ColorRed");

        // Each A flag is 1 when MA2 divided by MA3 exceeds 1, which for positive prices means the
        // twice-smoothed EMA is above the thrice-smoothed one. It is 0 otherwise, including when
        // the two are equal. A1 uses length 5 and A20 uses length 100, so flag An belongs to
        // length 5n.
        var A1 = IF(MA2a / MA3a > 1, 1, 0); A1.Name = "A1";
        var A2 = IF(MA2b / MA3b > 1, 1, 0); A2.Name = "A2";
        var A3 = IF(MA2c / MA3c > 1, 1, 0); A3.Name = "A3";
        var A4 = IF(MA2d / MA3d > 1, 1, 0); A4.Name = "A4";
        var A5 = IF(MA2e / MA3e > 1, 1, 0); A5.Name = "A5";
        var A6 = IF(MA2f / MA3f > 1, 1, 0); A6.Name = "A6";
        var A7 = IF(MA2g / MA3g > 1, 1, 0); A7.Name = "A7";
        var A8 = IF(MA2h / MA3h > 1, 1, 0); A8.Name = "A8";
        var A9 = IF(MA2i / MA3i > 1, 1, 0); A9.Name = "A9";
        var A10 = IF(MA2j / MA3j > 1, 1, 0); A10.Name = "A10";
        var A11 = IF(MA2k / MA3k > 1, 1, 0); A11.Name = "A11";
        var A12 = IF(MA2l / MA3l > 1, 1, 0); A12.Name = "A12";
        var A13 = IF(MA2m / MA3m > 1, 1, 0); A13.Name = "A13";
        var A14 = IF(MA2n / MA3n > 1, 1, 0); A14.Name = "A14";
        var A15 = IF(MA2o / MA3o > 1, 1, 0); A15.Name = "A15";
        var A16 = IF(MA2p / MA3p > 1, 1, 0); A16.Name = "A16";
        var A17 = IF(MA2q / MA3q > 1, 1, 0); A17.Name = "A17";
        var A18 = IF(MA2r / MA3r > 1, 1, 0); A18.Name = "A18";
        var A19 = IF(MA2s / MA3s > 1, 1, 0); A19.Name = "A19";
        var A20 = IF(MA2t / MA3t > 1, 1, 0); A20.Name = "A20";

        // Total counts the lengths whose flag is 1, so it ranges from 0 to 20. If the 12 shortest
        // lengths have MA2 above MA3 and the rest do not, Total is 12.
        var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
        var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

        // Closeup and CloseDn put every bar that has a previous close into exactly one of the two,
        // and an unchanged close counts as up.
        var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
        var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

        // DALDARA picks one coloring mode for all of AA1 to AA4. Mode 1 compares Total with the
        // previous bar, and modes 2 to 21 test A1 to A20, one step behind the mode number, so DALDARA
        // 2 reads A1 and DALDARA 21 reads A20. DALDARA is one value, so at most one branch can match. DALDARA
        // 0, and 22 or 23 here, leave the series NaN.
        var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
               IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
               IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
               IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
               IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
               IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
               IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
               IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
               IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
               IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
               IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
               IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
               IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
               IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
               IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
               IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
               IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
               IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
               IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
               IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
               IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
        // AA1 holds the bar when the chosen test fails (flag 0, or Total lower than on the bar
        // before) and the close is up, drawn with a white brush and a dark red outline. AA2 below
        // covers the same failed test with a down close, filled dark red.
        AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

        var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
               IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
               IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
               IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
               IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
               IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
               IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
               IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
               IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
               IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
               IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
               IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
               IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
               IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
               IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
               IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
               IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
               IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
               IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
               IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
               IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

        // AA3 and AA4 are the complements of AA1 and AA2: flag 1, or Total not below the bar
        // before, so a flat Total counts with them. In modes 1 to 21, each bar with defined inputs
        // lands in exactly one of AA1 to AA4.
        var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
               IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
               IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
               IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
               IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
               IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
               IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
               IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
               IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
               IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
               IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
               IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
               IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
               IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
               IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
               IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
               IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
               IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
               IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
               IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
               IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
        // Up bars here use a white brush with a blue outline, while down bars in AA4 get a solid
        // blue brush. The same white-for-up pattern runs through AA5 to AA16.
        AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

        var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
               IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
               IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
               IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
               IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
               IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
               IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
               IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
               IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
               IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
               IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
               IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
               IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
               IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
               IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
               IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
               IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
               IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
               IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
               IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
               IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // Mode 22 colors against the pivot lines. Red means below PLmn, blue means at or above
        // PLmx, gold means between (or on PLmn).
        var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
        // A worked case with PLmx 101 and PLmn 99: a close of 98 goes to AA5 or AA6, a close of
        // 100 to AA9 or AA10, and a close of 101 or more to AA7 or AA8. In each case Closeup or
        // CloseDn picks between the pair.
        AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

        var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
        AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

        var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
        AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

        var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
        AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // A close exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx, a close at that
        // value goes to AA7 or AA8.
        var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
        AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

        var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
        AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Mode 23 repeats the mode 22 layout with MnTK and MxTK as the thresholds. With Tenkan 105
        // and Kijun 103, a close of 102 is red, 104 is gold, and 105 or above is blue.
        var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
        AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

        var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
        AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

        var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
        AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

        var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
        AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // A close exactly on MnTK, below MxTK, is gold in mode 23.
        var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
        AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

        var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
        AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Text display is switched off for all sixteen coloring series, as it is for the other
        // plotted lines.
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
        // The package lists the 37 drawn series: five band lines; the Tenkan, Kijun, Chikou and
        // two Senkou lines; six fills; DD, DD1 and WD with their two fills; and the sixteen AA
        // series. A series built above but left out here is not drawn.
        return new FormulaPackage(new FormulaData[] {MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB,G1, R1, B1, R2, Y1, Purple, DD, DD1, WD, AG, AR,
AA1 ,AA2 ,AA3 ,AA4 ,AA5 ,AA6 ,AA7 ,AA8 ,AA9 ,AA10,AA11,AA12,AA13,AA14,AA15,AA16
        }, "");
    }
    /// <summary>
    /// LongName returns a display name that differs from the class name, and Description below
    /// returns an empty string.
    /// </summary>
    public override string LongName
    {
        get { return "Clouds"; }
    }

    public override string Description
    {
        get { return ""; }
    }
}
