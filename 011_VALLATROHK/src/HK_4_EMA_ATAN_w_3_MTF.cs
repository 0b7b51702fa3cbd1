/*
 * Computes a three-tier slope oscillator. Twelve EMAs of one chosen price series are each
 * differenced over a lookback (RB, RB2 or RB3), divided by their own period, passed through ATAN
 * and scaled. Each group of four is then blended with weights 1 to 4 into a short line (DT), a
 * middle line (WT) and a long line (MT). Shaded regions show how the three lines are ordered and
 * where they sit against zero, and bands are drawn around a 34-bar mean of DT. Run sets
 * DataProvider first because every series call after it reads from that provider.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
 [UserCategory("HK")]
public class HK_4_EMA_ATAN_w_3_MTF : FormulaBase
{
    /// <summary>
    /// N1 to N12 are EMA periods in groups of four: N1–N4 use lookback RB, N5–N8 use RB2, and
    /// N9–N12 use RB3.
    /// </summary>
    public double N1;
    public double N10;
    public double N11;
    public double N12;
    public double N2;
    public double N3;
    public double N4;
    public double N5;
    public double N6;
    public double N7;
    public double N8;
    public double N9;
    public double RB;
    public double RB2;
    public double RB3;
    /// <summary>
    /// TYPE1 picks the price: 1 open, 2 high, 3 low, 4 close, 5 (O+C)/2, 6 (H+L)/2, 7 (H+L+C)/3,
    /// and any other value the average of all four prices.
    /// </summary>
    public double TYPE1;
    public HK_4_EMA_ATAN_w_3_MTF() {
        // Defaults rise from N1 to N12, except that N8 and N9 are both 60.
        base.AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
        base.AddParam("N10", "120", "20", "1000", "", FormulaParamType.Double);
        base.AddParam("N11", "180", "22", "1100", "", FormulaParamType.Double);
        base.AddParam("N12", "240", "24", "1200", "", FormulaParamType.Double);
        base.AddParam("N2", "6", "4", "200", "", FormulaParamType.Double);
        base.AddParam("N3", "9", "6", "300", "", FormulaParamType.Double);
        base.AddParam("N4", "12", "8", "400", "", FormulaParamType.Double);
        base.AddParam("N5", "15", "10", "500", "", FormulaParamType.Double);
        base.AddParam("N6", "30", "12", "600", "", FormulaParamType.Double);
        base.AddParam("N7", "45", "14", "700", "", FormulaParamType.Double);
        base.AddParam("N8", "60", "16", "800", "", FormulaParamType.Double);
        base.AddParam("N9", "60", "18", "900", "", FormulaParamType.Double);
        base.AddParam("RB", "1", "1", "20", "", FormulaParamType.Double);
        base.AddParam("RB2", "5", "1", "30", "", FormulaParamType.Double);
        base.AddParam("RB3", "20", "1", "40", "", FormulaParamType.Double);
        base.AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
    }

    public override FormulaPackage Run(IDataProvider DP) {
        base.DataProvider = DP;
        // When TYPE1 is 5, an open of 10 and a close of 12 give a price of 11.
        FormulaData Price = IF(TYPE1 == 1.0, base.OPEN, IF(TYPE1 == 2.0, base.HIGH, IF(TYPE1 == 3.0, base.LOW, IF(TYPE1 == 4.0, base.CLOSE, IF(TYPE1 == 5.0, (base.OPEN + base.CLOSE) / 2.0, IF(TYPE1 == 6.0, (base.HIGH + base.LOW) / 2.0, IF(TYPE1 == 7.0, (base.HIGH + base.LOW + base.CLOSE) / 3.0, (((base.OPEN + base.HIGH) + base.LOW) + base.CLOSE) / 4.0)))))));
        Price.Name = "Price";
        // Each difference is how far the EMA moved over the lookback. With RB=1, an EMA going from
        // 100 to 103 gives D1=3.
        FormulaData D1 = EMA(Price, N1) - REF(EMA(Price, N1), RB);
        D1.Name = "D1";
        FormulaData D2 = EMA(Price, N2) - REF(EMA(Price, N2), RB);
        D2.Name = "D2";
        FormulaData D3 = EMA(Price, N3) - REF(EMA(Price, N3), RB);
        D3.Name = "D3";
        FormulaData D4 = EMA(Price, N4) - REF(EMA(Price, N4), RB);
        D4.Name = "D4";
        FormulaData W1 = EMA(Price, N5) - REF(EMA(Price, N5), RB2);
        W1.Name = "W1";
        FormulaData W2 = EMA(Price, N6) - REF(EMA(Price, N6), RB2);
        W2.Name = "W2";
        FormulaData W3 = EMA(Price, N7) - REF(EMA(Price, N7), RB2);
        W3.Name = "W3";
        FormulaData W4 = EMA(Price, N8) - REF(EMA(Price, N8), RB2);
        W4.Name = "W4";
        FormulaData M1 = EMA(Price, N9) - REF(EMA(Price, N9), RB3);
        M1.Name = "M1";
        FormulaData M2 = EMA(Price, N10) - REF(EMA(Price, N10), RB3);
        M2.Name = "M2";
        FormulaData M3 = EMA(Price, N11) - REF(EMA(Price, N11), RB3);
        M3.Name = "M3";
        FormulaData M4 = EMA(Price, N12) - REF(EMA(Price, N12), RB3);
        M4.Name = "M4";
        // Dividing by the period scales the slope before ATAN. The factor 180/6.283185307 maps
        // ATAN's ±π/2 range to ±45. For example, D1=3 and N1=3 give ATAN(1)≈0.785, and
        // 0.785×180/6.283 gives 22.5.
        FormulaData D1A = ATAN(D1 / N1) * 180.0 / 6.283185307;
        D1A.Name = "D1A";
        FormulaData D2A = ATAN(D2 / N2) * 180.0 / 6.283185307;
        D2A.Name = "D2A";
        FormulaData D3A = ATAN(D3 / N3) * 180.0 / 6.283185307;
        D3A.Name = "D3A";
        FormulaData D4A = ATAN(D4 / N4) * 180.0 / 6.283185307;
        D4A.Name = "D4A";
        FormulaData W1A = ATAN(W1 / N5) * 180.0 / 6.283185307;
        W1A.Name = "W1A";
        FormulaData W2A = ATAN(W2 / N6) * 180.0 / 6.283185307;
        W2A.Name = "W2A";
        FormulaData W3A = ATAN(W3 / N7) * 180.0 / 6.283185307;
        W3A.Name = "W3A";
        FormulaData W4A = ATAN(W4 / N8) * 180.0 / 6.283185307;
        W4A.Name = "W4A";
        FormulaData M1A = ATAN(M1 / N9) * 180.0 / 6.283185307;
        M1A.Name = "M1A";
        FormulaData M2A = ATAN(M2 / N10) * 180.0 / 6.283185307;
        M2A.Name = "M2A";
        FormulaData M3A = ATAN(M3 / N11) * 180.0 / 6.283185307;
        M3A.Name = "M3A";
        FormulaData M4A = ATAN(M4 / N12) * 180.0 / 6.283185307;
        M4A.Name = "M4A";
        // The weights 1+2+3+4 add up to 10, so the result is a weighted mean of the four angles.
        // The longest period in each group gets the most weight.
        FormulaData DT = (((D1A + 2.0 * D2A) + 3.0 * D3A) + 4.0 * D4A) / 10.0;
        DT.Name = "DT";
        DT.SetAttrs("Width2,ColorBlue");
        FormulaData WT = (((W1A + 2.0 * W2A) + 3.0 * W3A) + 4.0 * W4A) / 10.0;
        WT.Name = "WT";
        WT.SetAttrs("Width2,ColorRed");
        FormulaData MT = (((M1A + 2.0 * M2A) + 3.0 * M3A) + 4.0 * M4A) / 10.0;
        MT.Name = "MT";
        MT.SetAttrs("Width2,ColorBlack");
        // The region is blue where DT is above WT and red where it is below, so each bar gets at
        // most one of the two shadings.
        FormulaData RGN1 = FILLRGN(DT > WT, DT, WT);
        RGN1.SetAttrs("Brush#250000FF");
        FormulaData RGN12 = FILLRGN(DT < WT, DT, WT);
        RGN12.SetAttrs("Brush#25FF0000");
        FormulaData MX1 = MAX(DT, WT);
        MX1.Name = "MX";
        FormulaData MN1 = MIN(DT, WT);
        MN1.Name = "MN";
        FormulaData MX2 = MAX(DT, MAX(WT, MT));
        MX2.Name = "MX2";
        FormulaData MN2 = MIN(DT, MIN(WT, MT));
        MN2.Name = "MN2";
        // These regions fill only when DT and WT are both on the same side of MT. The fill spans
        // from the nearer of the two lines to MT.
        FormulaData RGN2 = FILLRGN(MN1 > MT, MN1, MT);
        RGN2.SetAttrs("Brush#6000FF00");
        FormulaData RGN22 = FILLRGN(MX1 < MT, MX1, MT);
        RGN22.SetAttrs("Brush#60FF00FF");
        // These regions fill only when all three lines are above zero, or all are below it. The
        // fill spans from zero to the line nearest zero.
        FormulaData RGN3 = FILLRGN(MN2 > 0.0, MN2, 0.0);
        RGN3.SetAttrs("Brush#90008000");
        FormulaData RGN32 = FILLRGN(MX2 < 0.0, MX2, 0.0);
        RGN32.SetAttrs("Brush#909400D3");
        // Both bands are 1.3185 standard deviations of DT from its 34-bar mean. A mean of 5 with a
        // deviation of 2 gives UZ≈7.64 and LZ≈2.36.
        FormulaData UZ = MA(DT, 34) + 1.3185 * STD(DT, 34);
        UZ.Name = "UZ";
        UZ.SetAttrs("width2,ColorBlack");
        FormulaData LZ = MA(DT, 34) - 1.3185 * STD(DT, 34);
        LZ.Name = "LZ";
        LZ.SetAttrs("width2,ColorBlack");
        // MX, MN, MX2 and MN2 are not returned. They only bound the shaded regions.
        return new FormulaPackage(new FormulaData[] { DT, WT, MT, RGN1, RGN12, RGN2, RGN22, RGN3, RGN32, UZ, LZ }, "");
    }

    public override string LongName {
        get { return "Osc"; }
    }

    public override string Description {
        get { return ""; }
    }
}
}
