/*
 * Draws two sets of standard-deviation bands around moving averages of the close, one over N1 bars
 * and one over N2. It adds 30, 50 and 70 percent levels with shaded zones, a 5- and 9-period EMA
 * pair with a fill between them, and recoloured price bars. Run builds every series from CLOSE in
 * one pass and returns the drawn ones in a FormulaPackage. Each colouring system sorts the close
 * into three states against a pair of levels: the higher and lower EMA, the 70/30 levels of the N2
 * bands, or the 70/30 levels of the wide N1 bands.
 */
using System;
namespace VALLATRO.HK;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

/// <summary>
/// Every output is a FormulaData series built with the FormulaBase functions and operators.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs : FormulaBase {
    /// <summary>
    /// The engine reads these fields as the inputs declared in the constructor. DALDARA picks the
    /// colouring system: 1, 2 or 3 each select one, and 0 leaves the bars without AA colouring.
    /// </summary>
    public double N1, N2, P, P2, DALDARA;

    /// <summary>
    /// Each call registers an input by the name of a public field, as strings: default, then lower
    /// and upper bound. For example, N1 is 60 within 0 to 100 and P2 is 2 within 1.8 to 4.
    /// </summary>
    public DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs() : base() {
        AddParam("N1", "60", "0", "100", "");
        AddParam("N2", "20", "0", "100", "");
        AddParam("P", "1", ".8", "3", "");
        AddParam("P2", "2", "1.8", "4", "");
        AddParam("DALDARA", "1", "0", "3", "");
    }

    public override FormulaPackage Run(IDataProvider DP) {
        // Assigned before any series is built, so that CLOSE and STOCK below are taken from the
        // bars of DP.
        DataProvider = DP;
        var MID = MA(CLOSE, N1);
        MID.Name = "MID";
        // Inner N1 band. With MID 100, STDP 2 and P 1, HH is 102 and LL is 98.
        var HH = MID + (FormulaData)P * STDP(CLOSE, N1);
        HH.Name = "HH";
        HH.SetAttrs("width3,colorBlack");
        var LL = MID - (FormulaData)P * STDP(CLOSE, N1);
        LL.Name = "LL";
        LL.SetAttrs("width3,colorBlack");
        // Outer N1 band, using the same deviation as the inner one. With P2 2, the numbers above
        // give HH2 104 and LL2 96.
        var HH2 = MID + (FormulaData)P2 * STDP(CLOSE, N1);
        HH2.Name = "HH2";
        HH2.SetAttrs("width3,colorBlack");
        var LL2 = MID - (FormulaData)P2 * STDP(CLOSE, N1);
        LL2.Name = "LL2";
        LL2.SetAttrs("width3,colorBlack");
        // The N2 set has only an outer band, scaled by P2.
        var MIDb = MA(CLOSE, N2);
        MIDb.Name = "MIDb";
        var HH2b = MIDb + (FormulaData)P2 * STDP(CLOSE, N2);
        HH2b.Name = "HH2b";
        HH2b.SetAttrs("width3,colorBlue");
        var LL2b = MIDb - (FormulaData)P2 * STDP(CLOSE, N2);
        LL2b.Name = "LL2b";
        LL2b.SetAttrs("width3,colorBlue");
        // The levels split the outer N1 band by fraction from its bottom. With LL2 96 and Height
        // 8, A3 is 98.4, A5 is 100 and A7 is 101.6. Because the band is symmetric, A5 always
        // equals MID.
        var Height = HH2 - LL2;
        Height.Name = "Height";
        var A3 = LL2 + Height * (FormulaData).3;
        A3.Name = "A3";
        A3.SetAttrs("Width2,ColorRed");
        var A5 = LL2 + Height * (FormulaData).5;
        A5.Name = "A5";
        A5.SetAttrs("Width3,ColorBlack");
        var A7 = LL2 + Height * (FormulaData).7;
        A7.Name = "A7";
        A7.SetAttrs("Width2,ColorGreen");
        // Same 30/50/70 split applied to the outer N2 band.
        var Heightb = HH2b - LL2b;
        Heightb.Name = "Heightb";
        var A3b = LL2b + Heightb * (FormulaData).3;
        A3b.Name = "A3b";
        A3b.SetAttrs("Width2,ColorRed");
        var A5b = LL2b + Heightb * (FormulaData).5;
        A5b.Name = "A5b";
        A5b.SetAttrs("Width3,ColorBlue");
        var A7b = LL2b + Heightb * (FormulaData).7;
        A7b.Name = "A7b";
        A7b.SetAttrs("Width2,ColorGreen");
        // A condition of 1 holds on every bar, so each fill spans its two lines across the whole
        // chart. The three zones are the top from A7 up, the middle between A3 and A7, and the
        // bottom from A3 down. The first hex byte of the brush is alpha, so the N2 fills (35) are
        // more opaque than the N1 fills (15).
        var Test = FILLRGN((FormulaData)1, HH2, A7);
        Test.SetAttrs("ExtendLR,Brush#157FFF00");
        var Test2 = FILLRGN((FormulaData)1, A3, A7);
        Test2.SetAttrs("ExtendLR,Brush#15FFFF00");
        var Test3 = FILLRGN((FormulaData)1, A3, LL2);
        Test3.SetAttrs("ExtendLR,Brush#15FF0000");
        var Test4 = FILLRGN((FormulaData)1, HH2b, A7b);
        Test4.SetAttrs("ExtendLR,Brush#357FFF00");
        var Test5 = FILLRGN((FormulaData)1, A3b, A7b);
        Test5.SetAttrs("ExtendLR,Brush#35FFFF00");
        var Test6 = FILLRGN((FormulaData)1, A3b, LL2b);
        Test6.SetAttrs("ExtendLR,Brush#35FF0000");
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
        //  FIRST SYSTEM AVERAGE LINES
        var MA1 = EMA(CLOSE, 5);
        MA1.Name = "MA1";
        MA1.SetAttrs("Width2,ColorBlue");
        var MA2 = EMA(CLOSE, 9);
        MA2.Name = "MA2";
        MA2.SetAttrs("Width2,ColorRed");
        // MAmx and MAmn give the upper and lower of the two EMAs on each bar, whichever one that
        // is. Sys1 tests against them and does not plot them.
        var MAmx = MAX(MA1, MA2);
        MAmx.Name = "MAmx";
        var MAmn = MIN(MA1, MA2);
        MAmn.Name = "MAmn";
        // Blue fills only where the 5-EMA is above the 9-EMA and red only where it is below. Where
        // they are equal, neither condition holds and nothing is filled.
        var Test7 = FILLRGN(MA1 > MA2, MA1, MA2);
        Test7.SetAttrs("Brush#500000FF");
        var Test8 = FILLRGN(MA2 > MA1, MA2, MA1);
        Test8.SetAttrs("Brush#50FF0000");
        SETTEXTVISIBLE(MA1, false);
        SETTEXTVISIBLE(MA2, false);
        // DERIVE SYSTEM STATE VARIABLES
        var Sys1 = IF(CLOSE >= MAmx, 1, IF(CLOSE < MAmn, -1, 0));
        Sys1.Name = "Sys1";
        // Sys2 and Sys3 follow the same rule, with the 70 percent level as the upper line and the
        // 30 percent level as the lower.
        var Sys2 = IF(CLOSE >= A7b, 1, IF(CLOSE < A3b, -1, 0));
        Sys2.Name = "Sys2";
        var Sys3 = IF(CLOSE >= A7, 1, IF(CLOSE < A3, -1, 0));
        Sys3.Name = "Sys3";
        // The two tests are complements, so a close equal to the previous one counts as up.
        var Closeup = CLOSE >= REF(CLOSE, 1);
        Closeup.Name = "Closeup";
        var CloseDn = CLOSE < REF(CLOSE, 1);
        CloseDn.Name = "CloseDn";
        // Each bar matches at most one of the 18 AA series: DALDARA picks the system, its state picks
        // red, blue or gold, and close direction picks hollow or filled. Bars that match nothing
        // are NaN and are not drawn.
        var AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA1.Name = "AA1";
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // The six rows for a system cover every pairing of its three states with the two close
        // directions.
        var AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA2.Name = "AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA3.Name = "AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA4.Name = "AA4";
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        var AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA5.Name = "AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA6.Name = "AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // DALDARA is compared by equality, so a fractional input such as 1.5 matches no system and
        // leaves every bar uncoloured.
        var AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA7.Name = "AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA9.Name = "AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA10.Name = "AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        var AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA11.Name = "AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA12.Name = "AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        var AA13 = IF(DALDARA == 3 & Sys3 == -1 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA13.Name = "AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA14 = IF(DALDARA == 3 & Sys3 == -1 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA14.Name = "AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA15 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA15.Name = "AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA16 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA16.Name = "AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        var AA17 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, (FormulaData)Double.NaN);
        AA17.Name = "AA17";
        AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA18 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, (FormulaData)Double.NaN);
        AA18.Name = "AA18";
        AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false);
        SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
        SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);


        // MID, MIDb, Height, Heightb, MAmx, MAmn, the Sys series and the close-direction series
        // only feed other series and are not part of the package. The order of this array is the
        // order the outputs are returned in.
        return new FormulaPackage(new FormulaData[] { HH, LL, HH2, LL2, HH2b, LL2b, A3, A5, A7, A3b, A5b, A7b, Test, Test2, Test3, Test4,
            Test5, Test6, MA1, MA2, Test7, Test8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");

    }

    /// <summary>
    /// LongName and Description return fixed strings.
    /// </summary>
    public override string LongName => "Bands";
    public override string Description => "";
}
