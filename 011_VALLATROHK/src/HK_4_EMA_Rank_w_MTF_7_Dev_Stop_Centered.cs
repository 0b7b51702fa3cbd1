/*
 * Builds a chart indicator that ranks the orderings of two groups of four exponential moving
 * averages and draws seven banded stop levels from the result. Run first picks a price series and
 * runs eight EMAs over it. The four short EMAs score a rank from -5 to 5 and the four long EMAs
 * score a rank from -50 to 50. The sign of the short rank sets the band direction. Above or below
 * price, the bands are placed by a 20-bar average and standard deviation of the two-bar range,
 * then shaded between neighbours.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_7_Dev_Stop_Centered : FormulaBase
    {    
    /// <summary>
    /// Lengths N1 to N8 feed the eight EMAs in order: N1 to N4 for D1 to D4, and N5 to N8 for W1 to
    /// W4.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    public double N5;
    public double N6;
    public double N7;
    public double N8;
    /// <summary>
    /// Picks the price source; the mapping is in Run.
    /// </summary>
    public double TYPE1;
    /// <summary>
    /// Registers nine integer parameters as name, default, minimum and maximum; the lengths allow 0
    /// to 100 and Type1 allows 1 to 8.
    /// </summary>
    public HK_4_EMA_Rank_w_MTF_7_Dev_Stop_Centered() {
     AddParam("N1","3","0","100","",FormulaParamType.FPT_INT);
     AddParam("N2","6","0","100","",FormulaParamType.FPT_INT);
     AddParam("N3","9","0","100","",FormulaParamType.FPT_INT);
     AddParam("N4","12","0","100","",FormulaParamType.FPT_INT);
     AddParam("N5","15","0","100","",FormulaParamType.FPT_INT);
     AddParam("N6","30","0","100","",FormulaParamType.FPT_INT);
     AddParam("N7","45","0","100","",FormulaParamType.FPT_INT);
     AddParam("N8","60","0","100","",FormulaParamType.FPT_INT);
     AddParam("Type1","5","1","8","",FormulaParamType.FPT_INT);
     }
    public override FormulaPackage Run(IDataProvider DP) {
    // Assigned before any price series such as OPEN or HIGH is read below.
    this.DataProvider = DP;
    // TYPE1 1 to 7 select open, high, low, close, (O+C)/2, (H+L)/2 and (H+L+C)/3; any other value,
    // such as 8, falls through to (O+H+L+C)/4. The default 5 gives the open-close midpoint.
    FormulaData PRICE = (IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))));
    PRICE.Name = "Price";
    FormulaData D1 = EMA(PRICE, N1);
    D1.Name = "D1";
    FormulaData D2 = EMA(PRICE, N2);
    D2.Name = "D2";
    FormulaData D3 = EMA(PRICE, N3);
    D3.Name = "D3";
    FormulaData D4 = EMA(PRICE, N4);
    D4.Name = "D4";
    FormulaData W1 = EMA(PRICE, N5);
    W1.Name = "W1";
    FormulaData W2 = EMA(PRICE, N6);
    W2.Name = "W2";
    FormulaData W3 = EMA(PRICE, N7);
    W3.Name = "W3";
    FormulaData W4 = EMA(PRICE, N8);
    W4.Name = "W4";
    // Each IF below matches one strict full ordering of D1..D4 and scores it. No two orderings can
    // hold at once, so at most one term in DRank is nonzero.
    FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4,5,0);
    DP5.Name = "DP5";
    FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3,4,0);
    DP4C1.Name = "DP4C1";
    FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4,4,0);
    DP4C2.Name = "DP4C2";
    FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4,4,0);
    DP4C3.Name = "DP4C3";
    // Sums exclusive cases, so DP4 is 4 or 0.
    FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
    DP4.Name = "DP4";
    FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3,3,0);
    DP3.Name = "DP3";
    FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2,2,0);
    DP2C1.Name = "DP2C1";
    FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3,2,0);
    DP2C2.Name = "DP2C2";
    FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4,2,0);
    DP2C3.Name = "DP2C3";
    FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4,2,0);
    DP2C4.Name = "DP2C4";
    FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
    DP2.Name = "DP2";
    FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2,1,0);
    DP1C1.Name = "DP1C1";
    FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4,1,0);
    DP1C2.Name = "DP1C2";
    FormulaData DP1 = DP1C1 + DP1C2;
    DP1.Name = "DP1";
    FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1,-5,0);
    DM5.Name = "DM5";
    FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1,-4,0);
    DM4C1.Name = "DM4C1";
    FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1,-4,0);
    DM4C2.Name = "DM4C2";
    FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2,-4,0);
    DM4C3.Name = "DM4C3";
    FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
    DM4.Name = "DM4";
    FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2,-3,0);
    DM3.Name = "DM3";
    FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1,-2,0);
    DM2C1.Name = "DM2C1";
    FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1,-2,0);
    DM2C2.Name = "DM2C2";
    FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2,-2,0);
    DM2C3.Name = "DM2C3";
    FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3,-2,0);
    DM2C4.Name = "DM2C4";
    FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
    DM2.Name = "DM2";
    FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1,-1,0);
    DM1C1.Name = "DM1C1";
    FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3,-1,0);
    DM1C2.Name = "DM1C2";
    FormulaData DM1 = DM1C1 + DM1C2;
    DM1.Name = "DM1";
    // Covers 22 of the 24 orderings. D2>D4>D1>D3, D3>D1>D4>D2 and any bar with two equal EMAs all
    // score 0. For example, D1>D2>D3>D4 gives 5 and the reverse gives -5.
    FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
    DRank.Name = "DRank";
    // Repeats the short-group table for W1..W4 with every score multiplied by ten, so WRank is a
    // multiple of 10 between -50 and 50.
    FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4,50,0);
    WP5.Name = "WP5";
    FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3,40,0);
    WP4C1.Name = "WP4C1";
    FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4,40,0);
    WP4C2.Name = "WP4C2";
    FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4,40,0);
    WP4C3.Name = "WP4C3";
    FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
    WP4.Name = "WP4";
    FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3,30,0);
    WP3.Name = "WP3";
    FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2,20,0);
    WP2C1.Name = "WP2C1";
    FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3,20,0);
    WP2C2.Name = "WP2C2";
    FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4,20,0);
    WP2C3.Name = "WP2C3";
    FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4,20,0);
    WP2C4.Name = "WP2C4";
    FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
    WP2.Name = "WP2";
    FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2,10,0);
    WP1C1.Name = "WP1C1";
    FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4,10,0);
    WP1C2.Name = "WP1C2";
    FormulaData WP1 = WP1C1 + WP1C2;
    WP1.Name = "WP1";
    FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1,-50,0);
    WM5.Name = "WM5";
    FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1,-40,0);
    WM4C1.Name = "WM4C1";
    FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1,-40,0);
    WM4C2.Name = "WM4C2";
    FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2,-40,0);
    WM4C3.Name = "WM4C3";
    FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
    WM4.Name = "WM4";
    FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2,-30,0);
    WM3.Name = "WM3";
    FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1,-20,0);
    WM2C1.Name = "WM2C1";
    FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1,-20,0);
    WM2C2.Name = "WM2C2";
    FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2,-20,0);
    WM2C3.Name = "WM2C3";
    FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3,-20,0);
    WM2C4.Name = "WM2C4";
    FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
    WM2.Name = "WM2";
    FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1,-10,0);
    WM1C1.Name = "WM1C1";
    FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3,-10,0);
    WM1C2.Name = "WM1C2";
    FormulaData WM1 = WM1C1 + WM1C2;
    WM1.Name = "WM1";
    FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
    WRank.Name = "WRank";
    // Because the groups are scaled by ten, the tens digit carries the long rank and the units the
    // short rank. For example, DRank 4 and WRank -20 give -16.
    FormulaData TRank = DRank + WRank;
    TRank.Name = "TRank";
    TRank.SetAttrs("width2,ColorBlack");
    // The range is the highest high minus the lowest low over the last two bars; AVTR averages it
    // and SD takes its deviation over 20 bars.
    FormulaData AVTR = MA(HHV(H,2) - LLV(L,2),20);
    AVTR.Name = "AVTR";
    FormulaData SD = STD(HHV(H,2) - LLV(L,2),20);
    SD.Name = "SD";
    // TRank>WRank reduces to DRank>0. When it holds, the band is the 20-bar highest of
    // H-AVTR-k*SD. Otherwise it is the 20-bar lowest of L+AVTR+k*SD. Val7 uses k=3.
    FormulaData Val7 = IF(TRank>WRank,HHV((H - AVTR) - (3*SD),20),LLV((L + AVTR) + (3*SD),20));
    Val7.Name = "Val7";
    Val7.SetAttrs("colorBLack");
    FormulaData Val6 = IF(TRank>WRank,HHV((H - AVTR) - (2*SD),20),LLV((L + AVTR) + (2*SD),20));
    Val6.Name = "Val6";
    Val6.SetAttrs("colorBlue");
    FormulaData Val5 = IF(TRank>WRank,HHV((H - AVTR) - SD,20),LLV((L + AVTR) + SD,20));
    Val5.Name = "Val5";
    Val5.SetAttrs("colorCyan");
    // Val4 is the centre line with no SD offset. Val1 to Val7 run from nearest price to furthest
    // in both directions. With H=105, AVTR=4 and SD=1, the per-bar values are 104, 103, 102, 101,
    // 100, 99, 98 before the 20-bar highest is taken.
    FormulaData Val4 = IF(TRank>WRank,HHV((H - AVTR),20),LLV((L + AVTR),20));
    Val4.Name = "Val4";
    Val4.SetAttrs("colorRed");
    FormulaData Val3 = IF(TRank>WRank,HHV((H - AVTR) + SD,20),LLV((L + AVTR) - SD,20));
    Val3.Name = "Val3";
    Val3.SetAttrs("colorGreen");
    FormulaData Val2 = IF(TRank>WRank,HHV((H - AVTR) + (2*SD),20),LLV((L + AVTR) - (2*SD),20));
    Val2.Name = "Val2";
    Val2.SetAttrs("colorLime");
    FormulaData Val1 = IF(TRank>WRank,HHV((H - AVTR) + (3*SD),20),LLV((L + AVTR) - (3*SD),20));
    Val1.Name = "Val1";
    Val1.SetAttrs("colorGold");
    // Each FILLRGN shades between two adjacent bands and gets its own brush attribute.
    FormulaData VT27 = FILLRGN(1,Val1,Val2);
    VT27.SetAttrs("Brush#45FFD700");
    FormulaData VT26 = FILLRGN(1,Val2,Val3);
    VT26.SetAttrs("Brush#55ADFF2F");
    FormulaData VT25 = FILLRGN(1,Val3,Val4);
    VT25.SetAttrs("Brush#35008000");
    FormulaData VT24 = FILLRGN(1,Val4,Val5);
    VT24.SetAttrs("Brush#30FF0000");
    FormulaData VT23 = FILLRGN(1,Val5,Val6);
    VT23.SetAttrs("Brush#2000FFFF");
    FormulaData VT22 = FILLRGN(1,Val6,Val7);
    VT22.SetAttrs("Brush#30D3D3D3");
    // The package holds only the seven bands and six fills; the EMAs and rank series are computed
    // but not returned.
    return new FormulaPackage(new FormulaData[]{Val7,Val6,Val5,Val4,Val3,Val2,Val1,VT27,VT26,VT25,VT24,VT23,VT22},"");
    }
    /// <summary>
    /// Display name shown for the indicator.
    /// </summary>
    public override string  LongName  {
        get {
            return "Dev Stop";
        }
    }
    /// <summary>
    /// Returns an empty description.
    /// </summary>
    public override string  Description {
  get {
   return "";
  }
 }
}
}
