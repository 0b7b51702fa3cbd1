/*
 * Builds a price-overlay chart formula from averages of the typical price (high+low+close)/3, each
 * shifted back one bar, plus two EMAs of the close and a ladder of ATR bands around the 60-bar
 * average. Run computes every output as a whole series in one pass. Shaded regions show which of
 * two averages is on top, and six exclusive cases score where the close sits against each pair of
 * averages. The DALDARA field picks the candle colouring: modes 1 and 2 colour by position against
 * an envelope, modes 3 and 4 by score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class DALDARA_HK_TADP_PL_Dots_ATR_Bands : FormulaBase
{
    /// <summary>
    /// Run compares this with exact equality, so only 1, 2, 3 and 4 select a candle set. Any other
    /// value, including a fraction such as 1.5, leaves all 24 candle series NaN while the lines,
    /// fills and bands still draw.
    /// </summary>
    public double DALDARA;
    public DALDARA_HK_TADP_PL_Dots_ATR_Bands()
    {
        AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Normal);
    }
    /// <summary>
    /// DataProvider is assigned before any series is built, because H, L, C and CLOSE below are
    /// read from it.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    { DataProvider = DP;

        // REF(..., 1) shifts the average back one bar, so the value on bar t uses only bars up to
        // t-1. For example, with typical prices 9, 10, 11 on bars t-3 to t-1, M1 on bar t is 10,
        // whatever bar t's own prices are.
        var M1 = REF(MA((H + L + C) / 3, 3), 1); M1.Name = "M1"; M1.SetAttrs("Width3,ColorGray");
        var M2 = REF(MA((H + L + C) / 3, 15), 1); M2.Name = "M2"; M2.SetAttrs("Width3,ColorGray");
        // Same calculation as M2; it serves as the fast side of the second pair, where the 15-bar
        // average is compared with the 60-bar M4.
        var M3 = REF(MA((H + L + C) / 3, 15), 1); M3.Name = "M3"; M3.SetAttrs("Width3,ColorGray");
        var M4 = REF(MA((H + L + C) / 3, 60), 1); M4.Name = "M4"; M4.SetAttrs("Width3,ColorGray");
        
        // The up/dn split uses strict comparisons, so on a bar where M1 equals M2 all four of
        // these series are NaN and no segment is drawn there.
        var M1up = IF(M1 > M2, M1, double.NaN); M1up.Name = "M1up"; M1up.SetAttrs("width2,ColorGreen,Partline");
        var M1dn = IF(M1 < M2, M1, double.NaN); M1dn.Name = "M1dn"; M1dn.SetAttrs("width2,ColorRed,Partline");
        var M2up = IF(M2 > M1, M2, double.NaN); M2up.Name = "M2up"; M2up.SetAttrs("width2,ColorRed,Partline");
        var M2dn = IF(M2 < M1, M2, double.NaN); M2dn.Name = "M2dn"; M2dn.SetAttrs("width2,ColorGreen,Partline");
        
        
        // The two fills split on M1 >= M2, so a tie falls to the first brush; only one of the pair
        // applies on any bar.
        var AATR1 = FILLRGN(M1 >= M2, M1, M2); AATR1.SetAttrs(" Brush#60008000");
        var AATR2 = FILLRGN(M1 < M2, M1, M2); AATR2.SetAttrs(" Brush#60FF0000");


        SETTEXTVISIBLE(M1, false);
        SETTEXTVISIBLE(M1up, false);
        SETTEXTVISIBLE(M1dn, false);


        SETTEXTVISIBLE(M2, false);
        SETTEXTVISIBLE(M2up, false);
        SETTEXTVISIBLE(M2dn, false);


        // Unlike M1–M4, these EMAs use the raw close with no one-bar shift.
        var M5 = EMA(CLOSE, 15); M5.Name = "M5"; M5.SetAttrs("Width2,ColorBlack");
        var M6 = EMA(CLOSE, 17); M6.Name = "M6"; M6.SetAttrs("Width2,ColorBlack");

        
        var AATR3 = FILLRGN(M5 >= M6, M5, M6); AATR3.SetAttrs(" Brush#90008000");
        var AATR4 = FILLRGN(M5 < M6, M5, M6); AATR4.SetAttrs(" Brush#90FF0000");

        // Mirrors the M1/M2 split for the slow pair. M4 is drawn orange above M3 and blue below,
        // and the fill below uses M3 >= M4 for its first brush.
        var M4up = IF(M4 > M3, M4, double.NaN); M4up.Name = "M4up"; M4up.SetAttrs("width2,ColorOrange,Partline");
        var M4dn = IF(M4 < M3, M4, double.NaN); M4dn.Name = "M4dn"; M4dn.SetAttrs("width2,ColorBlue,Partline");
        
        var AATR5 = FILLRGN(M3 >= M4, M3, M4); AATR5.SetAttrs(" Brush#400000FF");
        var AATR6 = FILLRGN(M3 < M4, M3, M4); AATR6.SetAttrs(" Brush#40FF8C00");

        SETTEXTVISIBLE(M3, false);

        SETTEXTVISIBLE(M4, false);
        SETTEXTVISIBLE(M4up, false);
        SETTEXTVISIBLE(M4dn, false);


        // Envelopes of each pair, used by modes 1 and 2 to place the close above, inside or below
        // the averages.
        var Mx1 = MAX(M1, M2); Mx1.Name = "Mx1";
        var Mn1 = MIN(M1, M2); Mn1.Name = "Mn1";
        var Mx2 = MAX(M3, M4); Mx2.Name = "Mx2";
        var Mn2 = MIN(M3, M4); Mn2.Name = "Mn2";


        // With strict comparisons the six cases are exclusive. Take M1=10 and M2=12: close 9 gives
        // Bear (-3), close 11 gives Rec (1), close 13 gives Acum (2). With M1 above M2, close
        // above both gives Bull (3), between gives Warn (-1), below both gives Disp (-2). Any tie
        // matches none.
        var RecP = IF(M1 < M2 & CLOSE < M2 & CLOSE > M1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
        var WarnP = IF(M1 > M2 & CLOSE > M2 & CLOSE < M1, -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
        var AcumP = IF(M1 < M2 & CLOSE > M2 & CLOSE > M1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
        var DispP = IF(M1 > M2 & CLOSE < M2 & CLOSE < M1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
        var BullP = IF(M1 > M2 & CLOSE > M2 & CLOSE > M1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
        var BearP = IF(M1 < M2 & CLOSE < M2 & CLOSE < M1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");



        // Since at most one term is nonzero, Total is the matching score or 0 when some value
        // ties.
        var Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

        // Same six-way scoring against M3 and M4, feeding Totalb for mode 4.
        var RecPb = IF(M3 < M4 & CLOSE < M4 & CLOSE > M3, 1, 0); RecPb.Name = "RecPb"; RecPb.SetAttrs("ColorLightGreen");
        var WarnPb = IF(M3 > M4 & CLOSE > M4 & CLOSE < M3, -1, 0); WarnPb.Name = "WarnPb"; WarnPb.SetAttrs("ColorOrange");
        var AcumPb = IF(M3 < M4 & CLOSE > M4 & CLOSE > M3, 2, 0); AcumPb.Name = "AcumPb"; AcumPb.SetAttrs("ColorGreen");
        var DispPb = IF(M3 > M4 & CLOSE < M4 & CLOSE < M3, -2, 0); DispPb.Name = "DispPb"; DispPb.SetAttrs("ColorRed");
        var BullPb = IF(M3 > M4 & CLOSE > M4 & CLOSE > M3, 3, 0); BullPb.Name = "BullPb"; BullPb.SetAttrs("ColorDarkGreen");
        var BearPb = IF(M3 < M4 & CLOSE < M4 & CLOSE < M3, -3, 0); BearPb.Name = "BearPb"; BearPb.SetAttrs("ColorDarkRed");

        var Totalb = RecPb + WarnPb + AcumPb + DispPb + BullPb + BearPb; Totalb.Name = "Totalb"; Totalb.SetAttrs("Width2,ColorBlack");




        // The band ladder is centred on the shifted 60-bar typical-price average.
        var Base = M4.Clone(); Base.Name = "Base";
        // The multiplier of 1 leaves ATR(30) unchanged; it only turns the expression into a
        // FormulaData product.
        var A = (FormulaData)1 * ATR(30); A.Name = "A";
        // Smoothing the 30-bar ATR over 60 bars sets one width unit for every band.
        var TR = MA(A, 60); TR.Name = "TR";

        // Bands sit at ±1.618, ±2.618, ±4.25 and ±6.85 width units. With Base 100 and TR 2, UB1 is
        // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these below 100.
        var UB4 = Base + (FormulaData)6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
        SETTEXTVISIBLE(UB4, false);
        var UB3 = Base + (FormulaData)4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(UB3, false);
        var UB2 = Base + (FormulaData)2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
        SETTEXTVISIBLE(UB2, false);
        var UB1 = Base + (FormulaData)1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(UB1, false);
        // Cen carries the same values as Base but is drawn thicker as the middle line of the
        // ladder.
        var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width4,ColorBlack");
        SETTEXTVISIBLE(Cen, false);
        var LB1 = Base - (FormulaData)1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(LB1, false);
        var LB2 = Base - (FormulaData)2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
        SETTEXTVISIBLE(LB2, false);
        var LB3 = Base - (FormulaData)4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(LB3, false);
        var LB4 = Base - (FormulaData)6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
        SETTEXTVISIBLE(LB4, false);
        // Each fill shades one gap between adjacent band lines. The gap above Cen and its mirror
        // below share a brush, so the colouring is symmetric around the centre.
        var FBand_4u = FILLRGN(Cen, Cen, UB1); FBand_4u.SetAttrs("ExtendLR,Brush#1598FB98");
        var FBand_3u = FILLRGN(UB1, UB1, UB2); FBand_3u.SetAttrs("ExtendLR,Brush#20FA8072");
        var FBand_2u = FILLRGN(UB2, UB2, UB3); FBand_2u.SetAttrs("ExtendLR,Brush#15EEE8AA");
        var FBand_1u = FILLRGN(UB3, UB3, UB4); FBand_1u.SetAttrs("ExtendLR,Brush#2587CEFA");
        var FBand_4d = FILLRGN(Cen, Cen, LB1); FBand_4d.SetAttrs("ExtendLR,Brush#1598FB98");
        var FBand_3d = FILLRGN(LB1, LB1, LB2); FBand_3d.SetAttrs("ExtendLR,Brush#20FA8072");
        var FBand_2d = FILLRGN(LB2, LB2, LB3); FBand_2d.SetAttrs("ExtendLR,Brush#15EEE8AA");
        var FBand_1d = FILLRGN(LB3, LB3, LB4); FBand_1d.SetAttrs("ExtendLR,Brush#2587CEFA");
        
        // Closeup counts an unchanged close as up, so on bars with a prior close exactly one of
        // these two holds.
        var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
        var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

        // In modes 1 and 2, each bar is classed as below the envelope, at or above its top, or
        // inside it (or on Mn1). A close exactly on Mn1, below Mx1, is gold. Within each class, a
        // white body means the close went up and a filled body means it went down.
        var tr1 = IF(DALDARA == 1 & CLOSE < Mn1 & Closeup, STOCK, double.NaN); tr1.Name = "AA1"; tr1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var tr2 = IF(DALDARA == 1 & CLOSE < Mn1 & CloseDn, STOCK, double.NaN); tr2.Name = "AA2"; tr2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

        var tr3 = IF(DALDARA == 1 & CLOSE >= Mx1 & Closeup, STOCK, double.NaN); tr3.Name = "AA3"; tr3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");//tr3->rise,aprice>max
        var tr4 = IF(DALDARA == 1 & CLOSE >= Mx1 & CloseDn, STOCK, double.NaN); tr4.Name = "AA4"; tr4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        // When M1 equals M2, Mn1 equals Mx1 and no close can satisfy both bounds, so this middle
        // class is empty and the bar falls to one of the other two.
        var tr5 = IF(DALDARA == 1 & CLOSE < Mx1 & CLOSE >= Mn1 & Closeup, STOCK, double.NaN); tr5.Name = "AA5"; tr5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var tr6 = IF(DALDARA == 1 & CLOSE < Mx1 & CLOSE >= Mn1 & CloseDn, STOCK, double.NaN); tr6.Name = "AA6"; tr6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Mode 2 repeats the mode-1 colours but measures the close against the slow envelope
        // Mn2/Mx2.
        var tr7 = IF(DALDARA == 2 & CLOSE < Mn2 & Closeup, STOCK, double.NaN); tr7.Name = "AA7"; tr7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var tr8 = IF(DALDARA == 2 & CLOSE < Mn2 & CloseDn, STOCK, double.NaN); tr8.Name = "AA8"; tr8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

        var tr9 = IF(DALDARA == 2 & CLOSE >= Mx2 & Closeup, STOCK, double.NaN); tr9.Name = "AA9"; tr9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var tr10 = IF(DALDARA == 2 & CLOSE >= Mx2 & CloseDn, STOCK, double.NaN); tr10.Name = "AA10"; tr10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        var tr11 = IF(DALDARA == 2 & CLOSE < Mx2 & CLOSE >= Mn2 & Closeup, STOCK, double.NaN); tr11.Name = "AA11"; tr11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var tr12 = IF(DALDARA == 2 & CLOSE < Mx2 & CLOSE >= Mn2 & CloseDn, STOCK, double.NaN); tr12.Name = "AA12"; tr12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Modes 3 and 4 share one series per score value. The outer IF handles Total and the inner
        // IF handles Totalb. Since DALDARA holds a single value, at most one branch can ever apply. A
        // score of 0 matches no series, so that bar goes undrawn.
        var tr13 = IF(DALDARA == 3 & Total == 1 & Closeup, STOCK, IF(DALDARA == 4 & Totalb == 1 & Closeup, STOCK, double.NaN)); tr13.Name = "AA13"; tr13.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorLightGreen");
        // For example, with DALDARA 3, Total 2 and a close above the prior close, only the series
        // with the white body and green outline gets STOCK on that bar. With DALDARA 4 the same
        // test uses Totalb instead.
        var tr14 = IF(DALDARA == 3 & Total == 1 & CloseDn, STOCK, IF(DALDARA == 4 & Totalb == 1 & CloseDn, STOCK, double.NaN)); tr14.Name = "AA14"; tr14.SetAttrs("Width2,MONOSTOCK,BrushLightGreen,ColorLightGreen");


        var tr15 = IF(DALDARA == 3 & Total == -1 & Closeup, STOCK, IF(DALDARA == 4 & Totalb == -1 & Closeup, STOCK, double.NaN)); tr15.Name = "AA15"; tr15.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorOrange");
        var tr16 = IF(DALDARA == 3 & Total == -1 & CloseDn, STOCK, IF(DALDARA == 4 & Totalb == -1 & CloseDn, STOCK, double.NaN)); tr16.Name = "AA16"; tr16.SetAttrs("Width2,MONOSTOCK,BrushOrange,ColorOrange");


        var tr17 = IF(DALDARA == 3 & Total == 2 & Closeup, STOCK, IF(DALDARA == 4 & Totalb == 2 & Closeup, STOCK, double.NaN)); tr17.Name = "AA17"; tr17.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorGreen");
        var tr18 = IF(DALDARA == 3 & Total == 2 & CloseDn, STOCK, IF(DALDARA == 4 & Totalb == 2 & CloseDn, STOCK, double.NaN)); tr18.Name = "AA18"; tr18.SetAttrs("Width2,MONOSTOCK,BrushGreen,ColorGreen");


        var tr19 = IF(DALDARA == 3 & Total == -2 & Closeup, STOCK, IF(DALDARA == 4 & Totalb == -2 & Closeup, STOCK, double.NaN)); tr19.Name = "AA19"; tr19.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorRed");
        var tr20 = IF(DALDARA == 3 & Total == -2 & CloseDn, STOCK, IF(DALDARA == 4 & Totalb == -2 & CloseDn, STOCK, double.NaN)); tr20.Name = "AA20"; tr20.SetAttrs("Width2,MONOSTOCK,BrushRed,ColorRed");


        var tr21 = IF(DALDARA == 3 & Total == 3 & Closeup, STOCK, IF(DALDARA == 4 & Totalb == 3 & Closeup, STOCK, double.NaN)); tr21.Name = "AA21"; tr21.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorDarkGreen");
        var tr22 = IF(DALDARA == 3 & Total == 3 & CloseDn, STOCK, IF(DALDARA == 4 & Totalb == 3 & CloseDn, STOCK, double.NaN)); tr22.Name = "AA22"; tr22.SetAttrs("Width2,MONOSTOCK,BrushDarkGreen,ColorDarkGreen");


        var tr23 = IF(DALDARA == 3 & Total == -3 & Closeup, STOCK, IF(DALDARA == 4 & Totalb == -3 & Closeup, STOCK, double.NaN)); tr23.Name = "AA23"; tr23.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorDarkRed");
        var tr24 = IF(DALDARA == 3 & Total == -3 & CloseDn, STOCK, IF(DALDARA == 4 & Totalb == -3 & CloseDn, STOCK, double.NaN)); tr24.Name = "AA24"; tr24.SetAttrs("Width2,MONOSTOCK,BrushDarkRed,ColorDarkRed");


        // Text visibility is switched off for all 24 candle series, matching what was done above
        // for the average lines and bands.
        SETTEXTVISIBLE(tr1, false);
        SETTEXTVISIBLE(tr2, false);
        SETTEXTVISIBLE(tr3, false);
        SETTEXTVISIBLE(tr4, false);
        SETTEXTVISIBLE(tr5, false);
        SETTEXTVISIBLE(tr6, false);

        SETTEXTVISIBLE(tr7, false);
        SETTEXTVISIBLE(tr8, false);
        SETTEXTVISIBLE(tr9, false);
        SETTEXTVISIBLE(tr10, false);
        SETTEXTVISIBLE(tr11, false);
        SETTEXTVISIBLE(tr12, false);

        SETTEXTVISIBLE(tr13, false);
        SETTEXTVISIBLE(tr14, false);
        SETTEXTVISIBLE(tr15, false);
        SETTEXTVISIBLE(tr16, false);
        SETTEXTVISIBLE(tr17, false);

        SETTEXTVISIBLE(tr18, false);
        SETTEXTVISIBLE(tr19, false);
        SETTEXTVISIBLE(tr20, false);
        SETTEXTVISIBLE(tr21, false);
        SETTEXTVISIBLE(tr22, false);

        SETTEXTVISIBLE(tr23, false);
        SETTEXTVISIBLE(tr24, false);
        
        
        // Only these series reach the chart. M1–M4, the envelopes, the score series and totals,
        // Closeup/CloseDn, A and TR are built solely as inputs to them.
        return new FormulaPackage(new FormulaData[] {
            M1up, M1dn, M2up, M2dn,
            AATR1, AATR2, M5, M6,  

             AATR3, AATR4, M4up, M4dn, AATR5, AATR6, 

             UB4, UB3, UB2, UB1,Cen,LB1, LB2, LB3, LB4, 

             FBand_4u, FBand_3u, FBand_2u, FBand_1u,FBand_4d, FBand_3d, FBand_2d, FBand_1d,



             tr1, tr2, tr3, tr4,
             tr5, tr6, tr7, tr8,

             tr9, tr10, tr11,tr12, tr13, tr14, tr15, tr16,

             tr17,tr18, tr19, tr20, tr21, tr22, tr23, tr24 }, "");
    }
    public override string LongName => "Price";
    public override string Description => "";
}
