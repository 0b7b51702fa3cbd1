/*
 * Builds a chart overlay from bar data in one pass of Run. It draws a lagged typical-price centre
 * line with bands at fixed multiples of a smoothed ATR, Ichimoku-style lines with shaded regions
 * between them, and a short PL band from two consecutive three-bar averages. It then colours bars
 * under one of three rules picked by DALDARA. The constructor registers the parameters that Run
 * reads through the upper-case fields. Helper series such as the averages and min/max envelopes
 * feed the plotted series but are not themselves returned.
 */
using System;

using JalveVel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
  [UserCategoryAttribute(@"HK")]
  public class DALDARA_HK_Bongo_PL_Dot_ATR_Bands : FormulaBase
  {
    public double BBN;
    public double P1;
    public double P2;
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    public double CHIKOU_PLT;
    public double DALDARA;

    /// <summary>
    /// Each AddParam gives a name, a default, then a lower and an upper bound, all typed as
    /// doubles; every default lies inside its range, such as 60 within 10 to 100 for BBN.
    /// </summary>
    public DALDARA_HK_Bongo_PL_Dot_ATR_Bands()
    {
      AddParam("BBN", @"60", @"10", @"100", @"", FormulaParamType.Double);
      AddParam("P1", @"1", @".8", @"3", @"", FormulaParamType.Double);
      AddParam("P2", @"2", @"1.8", @"4", @"", FormulaParamType.Double);
      AddParam("TenkanPeriod", @"9", @"0", @"100", @"", FormulaParamType.Double);
      AddParam("KijunPeriod", @"26", @"0", @"100", @"", FormulaParamType.Double);
      AddParam("Chikou_Plt", @"0", @"0", @"1", @"", FormulaParamType.Double);
      AddParam("DALDARA", @"1", @"0", @"3", @"", FormulaParamType.Double);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      // 顯示價格
      var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");

      // MID is the typical price (H+L+C)/3, averaged over BBN bars and shifted back one bar by
      // REF. Base carries the same values under another name, and every band below is offset from
      // it.
      FormulaData _base = MID.Clone(); _base.Name = "Base";

      // 顯示 BB Bands
      FormulaData A = 1 * ATR(30); A.Name = "A";
      // TR averages the 30-bar ATR over another 60 bars, so band width changes slowly. With a base
      // of 100 and a TR of 2, UB1 is 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7; LB1
      // to LB4 mirror these below.
      FormulaData TR = MA(A, 60); TR.Name = "TR";

      var UB4 = _base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
      var UB3 = _base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
      var UB2 = _base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
      var UB1 = _base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);

      // Cen repeats the base values under its own name and style so that the centre line is drawn
      // with the bands.
      var Cen = _base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);

      var LB1 = _base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
      var LB2 = _base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
      var LB3 = _base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
      var LB4 = _base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

      // 顯示ICHIMOKU_參數

      var Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2); Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
      // Tenkan and Kijun are midpoints of the highest high and the lowest low over their periods;
      // a nine-bar high of 110 and low of 100 give a Tenkan of 105.
      var Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2); Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

      // With CHIKOU_PLT at its default of 0 the series is all NaN and draws nothing. Any other
      // value takes the close at a negative offset of KIJUNPERIOD, the opposite direction to the
      // positive shifts used for the Senkou lines.
      var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

      // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; they bound the
      // region fills and the zones of rule 3.
      var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
      var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
      var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
      var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

      var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
      // SenkouB uses a window twice KIJUNPERIOD, which is 52 bars at the default of 26. Both
      // Senkou lines are then shifted KIJUNPERIOD bars by REF.
      var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

      var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
      var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
      var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
      var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

      // Each fill shades only where its condition holds, so equal lines leave no shade. FR_LG
      // marks bars where both Tenkan and Kijun sit above the whole Senkou pair, and FR_RD marks
      // bars where both sit below it.
      var FR_LG = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); FR_LG.SetAttrs("Brush#307FFF00");
      var FR_RD = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); FR_RD.SetAttrs("Brush#30F4A460");
      // FR_BU and FR_RU shade the same span between SenkouA and SenkouB, with the brush picked by
      // which line is higher; FR_LB and FR_RU2 do the same for Tenkan and Kijun.
      var FR_BU = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); FR_BU.SetAttrs("Brush#300000FF");
      var FR_RU = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); FR_RU.SetAttrs("Brush#30FF0000");
      var FR_LB = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); FR_LB.SetAttrs("Brush#3500FFFF");
      var FR_RU2 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); FR_RU2.SetAttrs("Brush#30FF00FF");

      SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false);
      SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

      // PL線

      var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
      // DD is the three-bar typical-price average lagged one bar, and DD1 is DD one bar earlier,
      // so PLmx and PLmn bound the gap between two consecutive DD values. WD is built the same way
      // over 15 bars.
      var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
      var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
      var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
      var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

      SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

      // FR_Up shades where DD rose from the bar before and FR_Dn where it fell; an unchanged DD
      // leaves no shade.
      var FR_Up = FILLRGN((DD > DD1), DD, DD1); FR_Up.SetAttrs("Brush#5000FF00");
      var FR_Dn = FILLRGN((DD < DD1), DD, DD1); FR_Dn.SetAttrs("Brush#80008000");

      // These two series are read through FML from another formula on the same provider, not
      // computed here; Sys compares them only with 1.
      var DailyDn = FML(DP, "Bongo[BongoDn]#DAY1"); DailyDn.Name = "DailyDn";
      var DailyUp = FML(DP, "Bongo[BongoUp]#DAY1"); DailyUp.Name = "DailyUp";

      // Sys is 1 when DailyUp is 1 and the close is at or above DD, and -1 when the close is below
      // DD and DailyDn is 1; otherwise it is 0. The two branches need opposite closes relative to
      // DD, so they never both hold. For example, DailyUp at 1 with a close below DD and DailyDn
      // at 0 gives 0.
      var Sys = IF(DailyUp == 1 & CLOSE >= DD, 1, IF(CLOSE < DD & DailyDn == 1, -1, 0)); Sys.Name = "Sys";

      // A flat close counts as up because Closeup uses >=. The two tests are complementary, so
      // under any rule a bar meets at most one of that rule's six AA conditions.
      var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
      var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

      // DALDARA selects one rule. At 1 the bar colour follows Sys, at 2 it follows the PL band, and at
      // 3 it follows the Tenkan/Kijun pair. Any other value, including 0, leaves every AA series
      // NaN, so no bars are coloured. Within each rule, red means below, blue means at or above,
      // and gold means between. A hollow (white) body marks an up close.
      var AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
      var AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup, STOCK, NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn, STOCK, NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // PLmn never exceeds PLmx, so the tests below PLmn, at or above PLmx, and in between split
      // every close into exactly one zone. When DD equals DD1, the between zone is empty.
      var AA7 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA8 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA9 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA10 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      var AA11 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA12 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // Rule 3 uses the same three-way split with MnTK and MxTK, so a close lying between Tenkan
      // and Kijun is drawn gold.
      var AA13 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA14 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA15 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA16 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      var AA17 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA18 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

      SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false);
      SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false);

      SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false);
      SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);

      SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
      SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);

      // Only the series listed here are output. MID, A, TR, PLmx, PLmn, Closeup and the other
      // helpers shape these values but are not returned.
      return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
        Tenkan, Kijun, Chikou, SenkouA, SenkouB, FR_LG, FR_RD, FR_BU, FR_RU, FR_LB, FR_RU2,
        DD, DD1, WD, FR_Up, FR_Dn,
        Sys,
        AA1, AA2, AA3, AA4, AA5, AA6,
        AA7, AA8, AA9, AA10, AA11, AA12,
        AA13, AA14, AA15, AA16, AA17, AA18 }, "");
    }

    public override string LongName { get { return @""; } }
    public override string Description { get { return @""; } }
  }
}
