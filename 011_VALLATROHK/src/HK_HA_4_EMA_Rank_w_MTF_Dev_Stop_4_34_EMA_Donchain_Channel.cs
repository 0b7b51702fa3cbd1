/*
 * Builds a price-chart overlay from Heikin-Ashi bars. The midpoint of each bar's Heikin-Ashi open
 * and close is smoothed by eight EMAs, and the order of the four short EMAs (N1–N4) and of the
 * four long EMAs (N5–N8) is scored into ranks. The sign of the short rank decides where six stop
 * levels sit. They trail below price from recent highs or above price from recent lows, offset by
 * an average two-bar range plus multiples of its standard deviation. Run also adds two EMA pairs,
 * each EMA set against the same EMA of lagged price, and a Donchian channel over DCN prior bars,
 * shades regions between lines, and returns every plotted series in one package.
 */
using JalveVel.Edge.Scripting;
using VALLATRO.HK;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using JalveVel.Edge;

namespace VALLATRO.HK {
  [UserCategory("HK")]
  public class HK_HA_4_EMA_Rank_w_MTF_Dev_Stop_4_34_EMA_Donchain_Channel : FormulaBase {
    /// <summary>
    /// Tunables registered in the constructor under the same names. DCN is the channel lookback,
    /// MN1 and MN2 are the two plotted EMA periods, N1–N8 are the ranked EMA periods, and R1 and R2
    /// are the bar lags for the reference EMAs.
    /// </summary>
    public double DCN;
    public double MN1;
    public double MN2;
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    public double N5;
    public double N6;
    public double N7;
    public double N8;
    public double R1;
    public double R2;

    public HK_HA_4_EMA_Rank_w_MTF_Dev_Stop_4_34_EMA_Donchain_Channel() {
      // Each name here matches a field that Run reads.
      base.AddParam("DCN", "50", "10", "255", "", FormulaParamType.Decimal);
      base.AddParam("MN1", "4", "2", "100", "", FormulaParamType.Decimal);
      base.AddParam("MN2", "34", "10", "200", "", FormulaParamType.Decimal);
      // The N1–N8 defaults rise from 3 to 60, so by default d1 is the fastest EMA and w4 the
      // slowest. The scoring gives its top positive score when the faster EMAs sit above the
      // slower ones.
      base.AddParam("N1", "3", "2", "100", "", FormulaParamType.Decimal);
      base.AddParam("N2", "6", "4", "120", "", FormulaParamType.Decimal);
      base.AddParam("N3", "9", "6", "140", "", FormulaParamType.Decimal);
      base.AddParam("N4", "12", "8", "160", "", FormulaParamType.Decimal);
      base.AddParam("N5", "15", "10", "180", "", FormulaParamType.Decimal);
      base.AddParam("N6", "30", "12", "200", "", FormulaParamType.Decimal);
      base.AddParam("N7", "45", "14", "220", "", FormulaParamType.Decimal);
      base.AddParam("N8", "60", "16", "240", "", FormulaParamType.Decimal);
      // The lag range for R1 and R2 starts at 0.
      base.AddParam("R1", "1", "0", "20", "", FormulaParamType.Decimal);
      base.AddParam("R2", "1", "0", "20", "", FormulaParamType.Decimal);
    }

    public override FormulaPackage Run(IDataProvider DP) {
      // The provider is assigned before any series is read from the base, including the
      // Heikin-Ashi bars on the next line.
      base.DataProvider = DP;
      // The Heikin-Ashi close series also yields the open, high and low series through its string
      // indexer.
      FormulaData haClose = base.STOCKHEIKINASHI;
      haClose.Name = "HC";
      FormulaData haOpen = haClose["O"];
      haOpen.Name = "HO";
      FormulaData haHigh = haClose["H"];
      haHigh.Name = "HH";
      FormulaData haLow = haClose["L"];
      haLow.Name = "HL";
      // Midpoint of the Heikin-Ashi body, for example open 10 and close 12 give 11. This single
      // series feeds all eight ranked EMAs and both plotted EMA pairs.
      FormulaData price = (haOpen + haClose) / 2.0;
      price.Name = "Price";
      FormulaData d1 = EMA(price, this.N1);
      d1.Name = "D1";
      FormulaData d2 = EMA(price, this.N2);
      d2.Name = "D2";
      FormulaData d3 = EMA(price, this.N3);
      d3.Name = "D3";
      FormulaData d4 = EMA(price, this.N4);
      d4.Name = "D4";
      FormulaData w1 = EMA(price, this.N5);
      w1.Name = "W1";
      FormulaData w2 = EMA(price, this.N6);
      w2.Name = "W2";
      FormulaData w3 = EMA(price, this.N7);
      w3.Name = "W3";
      FormulaData w4 = EMA(price, this.N8);
      w4.Name = "W4";
      // Each IF tests one strict order of d1–d4. Strict orders exclude one another, so at most one
      // term in the group is non-zero on a bar, and DRank stays within -5 to 5. For example,
      // d1>d2>d3>d4 scores 5.
      FormulaData dp5 = IF(((d1 > d2)) & ((((d2 > d3)) & ((d3 > d4)))), 5.0, 0.0);
      dp5.Name = "DP5";
      FormulaData dp4c1 = IF(((d1 > d2)) & ((((d2 > d4)) & ((d4 > d3)))), 4.0, 0.0);
      dp4c1.Name = "DP4C1";
      FormulaData dp4c2 = IF(((d1 > d3)) & ((((d3 > d2)) & ((d2 > d4)))), 4.0, 0.0);
      dp4c2.Name = "DP4C2";
      FormulaData dp4c3 = IF(((d2 > d1)) & ((((d1 > d3)) & ((d3 > d4)))), 4.0, 0.0);
      dp4c3.Name = "DP4C3";
      FormulaData dp4 = dp4c1 + dp4c2 + dp4c3;
      dp4.Name = "DP4";
      FormulaData dp3 = IF(((d2 > d1)) & ((((d1 > d4)) & ((d4 > d3)))), 3.0, 0.0);
      dp3.Name = "DP3";
      FormulaData dp2c1 = IF(((d1 > d3)) & ((((d3 > d4)) & ((d4 > d2)))), 2.0, 0.0);
      dp2c1.Name = "DP2C1";
      FormulaData dp2c2 = IF(((d1 > d4)) & ((((d4 > d2)) & ((d2 > d3)))), 2.0, 0.0);
      dp2c2.Name = "DP2C2";
      FormulaData dp2c3 = IF(((d2 > d3)) & ((((d3 > d1)) & ((d1 > d4)))), 2.0, 0.0);
      dp2c3.Name = "DP2C3";
      FormulaData dp2c4 = IF(((d3 > d1)) & ((((d1 > d2)) & ((d2 > d4)))), 2.0, 0.0);
      dp2c4.Name = "DP2C4";
      FormulaData dp2 = dp2c1 + dp2c2 + dp2c3 + dp2c4;
      dp2.Name = "DP2";
      FormulaData dp1c1 = IF(((d1 > d4)) & ((((d4 > d3)) & ((d3 > d2)))), 1.0, 0.0);
      dp1c1.Name = "DP1C1";
      FormulaData dp1c2 = IF(((d3 > d2)) & ((((d2 > d1)) & ((d1 > d4)))), 1.0, 0.0);
      dp1c2.Name = "DP1C2";
      FormulaData dp1 = dp1c1 + dp1c2;
      dp1.Name = "DP1";
      // Each negative test is the exact reverse of a positive test, for example 3>4>2>1 against
      // 1>2>4>3, so flipping the whole order negates the score.
      FormulaData dm5 = IF(((d4 > d3)) & ((((d3 > d2)) & ((d2 > d1)))), -5.0, 0.0);
      dm5.Name = "DM5";
      FormulaData dm4c1 = IF(((d3 > d4)) & ((((d4 > d2)) & ((d2 > d1)))), -4.0, 0.0);
      dm4c1.Name = "DM4C1";
      FormulaData dm4c2 = IF(((d4 > d2)) & ((((d2 > d3)) & ((d3 > d1)))), -4.0, 0.0);
      dm4c2.Name = "DM4C2";
      FormulaData dm4c3 = IF(((d4 > d3)) & ((((d3 > d1)) & ((d1 > d2)))), -4.0, 0.0);
      dm4c3.Name = "DM4C3";
      FormulaData dm4 = dm4c1 + dm4c2 + dm4c3;
      dm4.Name = "DM4";
      FormulaData dm3 = IF(((d3 > d4)) & ((((d4 > d1)) & ((d1 > d2)))), -3.0, 0.0);
      dm3.Name = "DM3";
      FormulaData dm2c1 = IF(((d2 > d4)) & ((((d4 > d3)) & ((d3 > d1)))), -2.0, 0.0);
      dm2c1.Name = "DM2C1";
      FormulaData dm2c2 = IF(((d3 > d2)) & ((((d2 > d4)) & ((d4 > d1)))), -2.0, 0.0);
      dm2c2.Name = "DM2C2";
      FormulaData dm2c3 = IF(((d4 > d1)) & ((((d1 > d3)) & ((d3 > d2)))), -2.0, 0.0);
      dm2c3.Name = "DM2C3";
      FormulaData dm2c4 = IF(((d4 > d2)) & ((((d2 > d1)) & ((d1 > d3)))), -2.0, 0.0);
      dm2c4.Name = "DM2C4";
      FormulaData dm2 = dm2c1 + dm2c2 + dm2c3 + dm2c4;
      dm2.Name = "DM2";
      FormulaData dm1c1 = IF(((d2 > d3)) & ((((d3 > d4)) & ((d4 > d1)))), -1.0, 0.0);
      dm1c1.Name = "DM1C1";
      FormulaData dm1c2 = IF(((d4 > d1)) & ((((d1 > d2)) & ((d2 > d3)))), -1.0, 0.0);
      dm1c2.Name = "DM1C2";
      FormulaData dm1 = dm1c1 + dm1c2;
      dm1.Name = "DM1";
      // Bars with any tie among d1–d4 match no test and add 0, as do the orders 2>4>1>3 and
      // 3>1>4>2.
      FormulaData dRank = dp5 + dp4 + dp3 + dp2 + dp1 + dm5 + dm4 + dm3 + dm2 + dm1;
      dRank.Name = "DRank";
      // The same orders are tested on w1–w4 with scores ten times larger, so WRank is a multiple
      // of 10 between -50 and 50.
      FormulaData wp5 = IF(((w1 > w2)) & ((((w2 > w3)) & ((w3 > w4)))), 50.0, 0.0);
      wp5.Name = "WP5";
      FormulaData wp4c1 = IF(((w1 > w2)) & ((((w2 > w4)) & ((w4 > w3)))), 40.0, 0.0);
      wp4c1.Name = "WP4C1";
      FormulaData wp4c2 = IF(((w1 > w3)) & ((((w3 > w2)) & ((w2 > w4)))), 40.0, 0.0);
      wp4c2.Name = "WP4C2";
      FormulaData wp4c3 = IF(((w2 > w1)) & ((((w1 > w3)) & ((w3 > w4)))), 40.0, 0.0);
      wp4c3.Name = "WP4C3";
      FormulaData wp4 = wp4c1 + wp4c2 + wp4c3;
      wp4.Name = "WP4";
      FormulaData wp3 = IF(((w2 > w1)) & ((((w1 > w4)) & ((w4 > w3)))), 30.0, 0.0);
      wp3.Name = "WP3";
      FormulaData wp2c1 = IF(((w1 > w3)) & ((((w3 > w4)) & ((w4 > w2)))), 20.0, 0.0);
      wp2c1.Name = "WP2C1";
      FormulaData wp2c2 = IF(((w1 > w4)) & ((((w4 > w2)) & ((w2 > w3)))), 20.0, 0.0);
      wp2c2.Name = "WP2C2";
      FormulaData wp2c3 = IF(((w2 > w3)) & ((((w3 > w1)) & ((w1 > w4)))), 20.0, 0.0);
      wp2c3.Name = "WP2C3";
      FormulaData wp2c4 = IF(((w3 > w1)) & ((((w1 > w2)) & ((w2 > w4)))), 20.0, 0.0);
      wp2c4.Name = "WP2C4";
      FormulaData wp2 = wp2c1 + wp2c2 + wp2c3 + wp2c4;
      wp2.Name = "WP2";
      FormulaData wp1c1 = IF(((w1 > w4)) & ((((w4 > w3)) & ((w3 > w2)))), 10.0, 0.0);
      wp1c1.Name = "WP1C1";
      FormulaData wp1c2 = IF(((w3 > w2)) & ((((w2 > w1)) & ((w1 > w4)))), 10.0, 0.0);
      wp1c2.Name = "WP1C2";
      FormulaData wp1 = wp1c1 + wp1c2;
      wp1.Name = "WP1";
      FormulaData wm5 = IF(((w4 > w3)) & ((((w3 > w2)) & ((w2 > w1)))), -50.0, 0.0);
      wm5.Name = "WM5";
      FormulaData wm4c1 = IF(((w3 > w4)) & ((((w4 > w2)) & ((w2 > w1)))), -40.0, 0.0);
      wm4c1.Name = "WM4C1";
      FormulaData wm4c2 = IF(((w4 > w2)) & ((((w2 > w3)) & ((w3 > w1)))), -40.0, 0.0);
      wm4c2.Name = "WM4C2";
      FormulaData wm4c3 = IF(((w4 > w3)) & ((((w3 > w1)) & ((w1 > w2)))), -40.0, 0.0);
      wm4c3.Name = "WM4C3";
      FormulaData wm4 = wm4c1 + wm4c2 + wm4c3;
      wm4.Name = "WM4";
      FormulaData wm3 = IF(((w3 > w4)) & ((((w4 > w1)) & ((w1 > w2)))), -30.0, 0.0);
      wm3.Name = "WM3";
      FormulaData wm2c1 = IF(((w2 > w4)) & ((((w4 > w3)) & ((w3 > w1)))), -20.0, 0.0);
      wm2c1.Name = "WM2C1";
      FormulaData wm2c2 = IF(((w3 > w2)) & ((((w2 > w4)) & ((w4 > w1)))), -20.0, 0.0);
      wm2c2.Name = "WM2C2";
      FormulaData wm2c3 = IF(((w4 > w1)) & ((((w1 > w3)) & ((w3 > w2)))), -20.0, 0.0);
      wm2c3.Name = "WM2C3";
      FormulaData wm2c4 = IF(((w4 > w2)) & ((((w2 > w1)) & ((w1 > w3)))), -20.0, 0.0);
      wm2c4.Name = "WM2C4";
      FormulaData wm2 = wm2c1 + wm2c2 + wm2c3 + wm2c4;
      wm2.Name = "WM2";
      FormulaData wm1c1 = IF(((w2 > w3)) & ((((w3 > w4)) & ((w4 > w1)))), -10.0, 0.0);
      wm1c1.Name = "WM1C1";
      FormulaData wm1c2 = IF(((w4 > w1)) & ((((w1 > w2)) & ((w2 > w3)))), -10.0, 0.0);
      wm1c2.Name = "WM1C2";
      FormulaData wm1 = wm1c1 + wm1c2;
      wm1.Name = "WM1";
      FormulaData wRank = wp5 + wp4 + wp3 + wp2 + wp1 + wm5 + wm4 + wm3 + wm2 + wm1;
      wRank.Name = "WRank";
      // For example, WRank 40 and DRank -3 give 37.
      FormulaData tRank = dRank + wRank;
      tRank.Name = "TRank";
      tRank.SetAttrs("width2,ColorBlack");
      // The two-bar span is the highest of the last two Heikin-Ashi highs minus the lowest of the
      // last two lows. AVTR is its 20-bar mean and SD its 20-bar standard deviation.
      FormulaData avtr = MA(HHV(haHigh, 2.0) - LLV(haLow, 2.0), 20.0);
      avtr.Name = "AVTR";
      FormulaData sd = STD(HHV(haHigh, 2.0) - LLV(haLow, 2.0), 20.0);
      sd.Name = "SD";
      // TRank > WRank holds exactly when DRank > 0. When it holds, each level is the 20-bar
      // highest of the high less an offset, which sits below price. Otherwise, including DRank 0,
      // it is the 20-bar lowest of the low plus the offset, which sits above price. Val6 uses the
      // widest offset, AVTR + 4·SD.
      FormulaData val6 = IF((tRank > wRank), HHV(haHigh - avtr - 4.0 * sd, 20.0), LLV(haLow + avtr + 4.0 * sd, 20.0));
      val6.Name = "Val6";
      val6.SetAttrs("colorBlack");
      FormulaData val5 = IF((tRank > wRank), HHV(haHigh - avtr - 3.0 * sd, 20.0), LLV(haLow + avtr + 3.0 * sd, 20.0));
      val5.Name = "Val5";
      val5.SetAttrs("colorBlue");
      FormulaData val4 = IF((tRank > wRank), HHV(haHigh - avtr - 2.0 * sd, 20.0), LLV(haLow + avtr + 2.0 * sd, 20.0));
      val4.Name = "Val4";
      val4.SetAttrs("colorRed");
      FormulaData val3 = IF((tRank > wRank), HHV(haHigh - avtr - sd, 20.0), LLV(haLow + avtr + sd, 20.0));
      val3.Name = "Val3";
      val3.SetAttrs("colorgreen");
      FormulaData val2 = IF((tRank > wRank), HHV(haHigh - avtr, 20.0), LLV(haLow + avtr, 20.0));
      val2.Name = "Val2";
      val2.SetAttrs("colorlime");
      // Val1 moves SD inward instead of outward. Because SD is never negative, in the upper branch
      // the levels run Val1 ≥ Val2 ≥ … ≥ Val6, and in the lower branch the order reverses. For
      // example, with a flat high of 100, AVTR 2 and SD 0.5, the levels run 98.5, 98, 97.5, 97,
      // 96.5 and 96.
      FormulaData val1 = IF((tRank > wRank), HHV(haHigh - avtr + sd, 20.0), LLV(haLow + avtr - sd, 20.0));
      val1.Name = "Val1";
      val1.SetAttrs("coloryellow");
      FormulaData ma1 = EMA(price, this.MN1);
      ma1.Name = "MA1";
      ma1.SetAttrs("width2,ColorBlue");
      // The same EMA period is applied to price shifted back R1 bars, so the pair crosses when the
      // current EMA overtakes or falls below its lagged copy.
      FormulaData ma1Ref = EMA(REF(price, this.R1), this.MN1);
      ma1Ref.Name = "MA1R";
      ma1Ref.SetAttrs("width2,ColorRed");
      // The two fills use opposite conditions, so each bar where the lines differ is shaded once,
      // in the colour for whichever line is on top.
      FormulaData ma1UpFill = base.FILLRGN((ma1 > ma1Ref), ma1, ma1Ref);
      ma1UpFill.SetAttrs("Brush#300000FF");
      FormulaData ma1DownFill = base.FILLRGN((ma1Ref > ma1), ma1Ref, ma1);
      ma1DownFill.SetAttrs("Brush#30FF0000");
      FormulaData ma2 = EMA(price, this.MN2);
      ma2.Name = "MA2";
      ma2.SetAttrs("width2,ColorBlue");
      // Works like the MN1 pair, with lag R2 and period MN2.
      FormulaData ma2Ref = EMA(REF(price, this.R2), this.MN2);
      ma2Ref.Name = "MA2R";
      ma2Ref.SetAttrs("width2,ColorRed");
      FormulaData ma2UpFill = base.FILLRGN((ma2 > ma2Ref), ma2, ma2Ref);
      ma2UpFill.SetAttrs("Brush#700000FF");
      FormulaData ma2DownFill = base.FILLRGN((ma2Ref > ma2), ma2Ref, ma2);
      ma2DownFill.SetAttrs("Brush#70FF0000");
      // A constant condition of 1.0 shades every bar between adjacent stop levels. This gives five
      // bands from Val1 out to Val6.
      FormulaData fillVal1Val2 = base.FILLRGN(1.0, val1, val2);
      fillVal1Val2.SetAttrs("Brush#40FFD700");
      FormulaData fillVal2Val3 = base.FILLRGN(1.0, val2, val3);
      fillVal2Val3.SetAttrs("Brush#50ADFF2F");
      FormulaData fillVal3Val4 = base.FILLRGN(1.0, val3, val4);
      fillVal3Val4.SetAttrs("Brush#30008000");
      FormulaData fillVal4Val5 = base.FILLRGN(1.0, val4, val5);
      fillVal4Val5.SetAttrs("Brush#20FF0000");
      FormulaData fillVal5Val6 = base.FILLRGN(1.0, val5, val6);
      fillVal5Val6.SetAttrs("Brush#2087CEEB");
      // Given the level order, MaxX and MinX are always the two outermost levels. In the upper
      // branch these are Val1 on top and Val6 below, and in the lower branch Val6 on top and Val1
      // below. No branch test is needed.
      FormulaData maxX = MAX(new FormulaData[] {
        val1,
        val6});
      maxX.Name = "MaxX";
      FormulaData minX = MIN(new FormulaData[] {
        val1,
        val6});
      minX.Name = "MinX";
      // Shifting the high back one bar keeps the current bar out of its own channel, so a new
      // extreme can close outside the band. With DCN 50 the band covers bars t-50 to t-1.
      FormulaData upperBand = HHV(REF(haHigh, 1.0), this.DCN);
      upperBand.Name = "upperBand";
      upperBand.SetAttrs("width2,ColorBlack");
      FormulaData lowerBand = LLV(REF(haLow, 1.0), this.DCN);
      lowerBand.Name = "lowerBand";
      lowerBand.SetAttrs("width2,ColorBlack");
      // The middle band is the plain average of the two edges.
      FormulaData middleBand = (upperBand + lowerBand) / 2.0;
      middleBand.Name = "middleBand";
      middleBand.SetAttrs("width2,ColorBlack");
      // Shades the gap between each channel edge and the nearer outermost stop level on every bar.
      FormulaData lowerFill = base.FILLRGN(1.0, lowerBand, minX);
      lowerFill.SetAttrs("Brush#100000C0");
      FormulaData upperFill = base.FILLRGN(1.0, upperBand, maxX);
      upperFill.SetAttrs("Brush#100000C0");
      // Only series in this array are drawn. The rank series and MaxX/MinX feed the levels and
      // fills but are not listed here.
      return new FormulaPackage(new FormulaData[] {
        val6,
        val5,
        val4,
        val3,
        val2,
        val1,
        ma1,
        ma1Ref,
        ma1UpFill,
        ma1DownFill,
        ma2,
        ma2Ref,
        ma2UpFill,
        ma2DownFill,
        fillVal1Val2,
        fillVal2Val3,
        fillVal3Val4,
        fillVal4Val5,
        fillVal5Val6,
        upperBand,
        lowerBand,
        middleBand,
        lowerFill,
        upperFill}, "");
    }

    /// <summary>
    /// Display name shown for the formula.
    /// </summary>
    public override string LongName {
      get {
        return "Price Plot";
      }
    }

    /// <summary>
    /// Each newline starts a new line of the description.
    /// </summary>
    public override string Description {
      get {
        return "4 EMA Rank w MTF Dev Stops\n4/34 EMA's w Ref Lookback\nDonchain Channels";
      }
    }
}
}
