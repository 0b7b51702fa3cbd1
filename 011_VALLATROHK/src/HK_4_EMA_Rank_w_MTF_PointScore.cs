/*
 * Turns the ordering of two sets of price EMAs, and where the bar sits against six volatility
 * levels, into one oscillator for charting. Run picks a price series from TYPE1 and builds four
 * short and four long EMAs. It ranks the order of each set: the short set scores -5..5 and the
 * long set -50..50 in steps of 10. The sign of the short rank decides whether six levels sit under
 * recent highs or over recent lows. Each level the bar clears adds or subtracts its index, giving
 * PointScore in -21..21, which is returned with its PSA-bar average and shaded bands.
 */
#pragma warning disable 1591
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
  [JalveVel.Edge.UserCategory("HK")]
  public class HK_4_EMA_Rank_w_MTF_PointScore:FormulaBase
  {
    /// <summary>
    /// Periods of the four short EMAs, with defaults 3, 6, 9 and 12.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    /// <summary>
    /// Periods of the four long EMAs, with defaults 15, 30, 45 and 60.
    /// </summary>
    public double N5;
    public double N6;
    public double N7;
    public double N8;
    /// <summary>
    /// Bar count for PA, the moving average of PointScore.
    /// </summary>
    public double PSA;
    /// <summary>
    /// Picks the price series in Run: 1 to 7 choose the sources listed there, and any other value
    /// falls to the four-price average.
    /// </summary>
    public double TYPE1;
    
    public HK_4_EMA_Rank_w_MTF_PointScore()
    {
      AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
      AddParam("N2", "6", "0", "100", "", FormulaParamType.Integer);
      AddParam("N3", "9", "0", "100", "", FormulaParamType.Integer);
      AddParam("N4", "12", "0", "100", "", FormulaParamType.Integer);
      AddParam("N5", "15", "0", "500", "", FormulaParamType.Integer);
      AddParam("N6", "30", "0", "500", "", FormulaParamType.Integer);
      AddParam("N7", "45", "0", "500", "", FormulaParamType.Integer);
      AddParam("N8", "60", "0", "500", "", FormulaParamType.Integer);
      AddParam("PSA", "2", "0", "100", "", FormulaParamType.Integer);
      AddParam("Type1", "5", "1", "8", "", FormulaParamType.Integer); // Data Type
    }
    
    public override FormulaPackage Run(IDataProvider DP)
    {
      // DataProvider is assigned before any series is built, since OPEN, CLOSE, EMA and the other
      // helpers below draw on it.
      this.DataProvider = DP;

      // Data Type
      FormulaData Price =
        IF(TYPE1 == 1, OPEN,         // Open
        IF(TYPE1 == 2, HIGH,         // High
        IF(TYPE1 == 3, LOW,          // Low
        IF(TYPE1 == 4, CLOSE,        // Close
        IF(TYPE1 == 5, (OPEN+CLOSE)/2,                // O+C/2
        IF(TYPE1 == 6, (HIGH+LOW)/2,                  // H+L/2
        IF(TYPE1 == 7, (HIGH+LOW+CLOSE)/3,            // H+L+C/3
        (OPEN+HIGH+LOW+CLOSE)/4))))))); // O+H+L+C/4
      Price.Name = "Price";

      // Short EMA
      FormulaData D1 = EMA(Price, N1); D1.Name = "D1";
      FormulaData D2 = EMA(Price, N2); D2.Name = "D2";
      FormulaData D3 = EMA(Price, N3); D3.Name = "D3";
      FormulaData D4 = EMA(Price, N4); D4.Name = "D4";
      // Long EMA
      FormulaData W1 = EMA(Price, this.N5); W1.Name = "W1";
      FormulaData W2 = EMA(Price, N6); W2.Name = "W2";
      FormulaData W3 = EMA(Price, N7); W3.Name = "W3";
      FormulaData W4 = EMA(Price, N8); W4.Name = "W4";

      // MTF D = Daily
      FormulaData DP5 = IF(D1>D2 & D2>D3 & D3>D4, 5, 0); DP5.Name = "DP5";
      // Each IF tests one strict ordering of D1..D4, so at most one is true per bar, and a tie
      // matches none. The sum is that bar's score. Orders closer to D1>D2>D3>D4 score higher; for
      // example, swapping only D3 and D4 (D1>D2>D4>D3) gives 4.
      FormulaData DP4C1 = IF(D1>D2 & D2>D4 & D4>D3, 4, 0);
      DP4C1.Name = "DP4C1";
      FormulaData DP4C2 = IF(D1>D3 & D3>D2 & D2>D4, 4, 0);
      DP4C2.Name = "DP4C2";
      FormulaData DP4C3 = IF(D2>D1 & D1>D3 & D3>D4, 4, 0);
      DP4C3.Name = "DP4C3";
      FormulaData DP4 = DP4C1+DP4C2+DP4C3; DP4.Name = "DP4";
      FormulaData DP3 = IF(D2>D1 & D1>D4 & D4>D3, 3, 0); DP3.Name = "DP3";
      FormulaData DP2C1 = IF(D1>D3 & D3>D4 & D4>D2, 2, 0);
      DP2C1.Name = "DP2C1";
      FormulaData DP2C2 = IF(D1>D4 & D4>D2 & D2>D3, 2, 0);
      DP2C2.Name = "DP2C2";
      FormulaData DP2C3 = IF(D2>D3 & D3>D1 & D1>D4, 2, 0);
      DP2C3.Name = "DP2C3";
      FormulaData DP2C4 = IF(D3>D1 & D1>D2 & D2>D4, 2, 0);
      DP2C4.Name = "DP2C4";
      FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name = "DP2";
      FormulaData DP1C1 = IF(D1>D4 & D4>D3 & D3>D2, 1, 0);
      DP1C1.Name = "DP1C1";
      FormulaData DP1C2 = IF(D3>D2 & D2>D1 & D1>D4, 1, 0);
      DP1C2.Name = "DP1C2";
      FormulaData DP1 = DP1C1 + DP1C2; DP1.Name = "DP1";
      // Each negative case is the exact reverse of a positive one with the sign flipped, e.g.
      // D4>D3>D2>D1 mirrors DP5 as -5. Of the 24 orderings, 22 are scored; D2>D4>D1>D3 and
      // D3>D1>D4>D2 give 0.
      FormulaData DM5 = IF(D4>D3 & D3>D2 & D2>D1, -5, 0); DM5.Name = "DM5";
      FormulaData DM4C1 = IF(D3>D4 & D4>D2 & D2>D1, -4, 0);
      DM4C1.Name = "DM4C1";
      FormulaData DM4C2 = IF(D4>D2 & D2>D3 & D3>D1, -4, 0);
      DM4C2.Name = "DM4C2";
      FormulaData DM4C3 = IF(D4>D3 & D3>D1 & D1>D2, -4, 0);
      DM4C3.Name = "DM4C3";
      FormulaData DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name = "DM4";
      FormulaData DM3 = IF(D3>D4 & D4>D1 & D1>D2, -3, 0); DM3.Name = "DM3";
      FormulaData DM2C1 = IF(D2>D4 & D4>D3 & D3>D1, -2, 0);
      DM2C1.Name = "DM2C1";
      FormulaData DM2C2 = IF(D3>D2 & D2>D4 & D4>D1, -2, 0);
      DM2C2.Name = "DM2C2";
      FormulaData DM2C3 = IF(D4>D1 & D1>D3 & D3>D2, -2, 0);
      DM2C3.Name = "DM2C3";
      FormulaData DM2C4 = IF(D4>D2 & D2>D1 & D1>D3, -2, 0);
      DM2C4.Name = "DM2C4";
      FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name = "DM2";
      FormulaData DM1C1 = IF(D2>D3 & D3>D4 & D4>D1, -1, 0);
      DM1C1.Name = "DM1C1";
      FormulaData DM1C2 = IF(D4>D1 & D1>D2 & D2>D3, -1, 0);
      DM1C2.Name = "DM1C2";
      FormulaData DM1 = DM1C1 + DM1C2; DM1.Name = "DM1";

      // Daily Total Rank
      FormulaData DRank =
        DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";

      // MTF W = Weekly
      FormulaData WP5 = IF(W1>W2 & W2>W3 & W3>W4, 50, 0);
      WP5.Name = "WP5";
      // The same 22 ordering tests run on W1..W4 with points times ten, so WRank outweighs DRank
      // inside TRank.
      FormulaData WP4C1 = IF(W1>W2 & W2>W4 & W4>W3, 40, 0);
      WP4C1.Name = "WP4C1";
      FormulaData WP4C2 = IF(W1>W3 & W3>W2 & W2>W4, 40, 0);
      WP4C2.Name = "WP4C2";
      FormulaData WP4C3 = IF(W2>W1 & W1>W3 & W3>W4, 40, 0);
      WP4C3.Name = "WP4C3";
      FormulaData WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name = "WP4";
      FormulaData WP3 = IF(W2>W1 & W1>W4 & W4>W3, 30, 0); WP3.Name = "WP3";
      FormulaData WP2C1 = IF(W1>W3 & W3>W4 & W4>W2, 20, 0);
      WP2C1.Name = "WP2C1";
      FormulaData WP2C2 = IF(W1>W4 & W4>W2 & W2>W3, 20, 0);
      WP2C2.Name = "WP2C2";
      FormulaData WP2C3 = IF(W2>W3 & W3>W1 & W1>W4, 20, 0);
      WP2C3.Name = "WP2C3";
      FormulaData WP2C4 = IF(W3>W1 & W1>W2 & W2>W4, 20, 0);
      WP2C4.Name = "WP2C4";
      FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name = "WP2";
      FormulaData WP1C1 = IF(W1>W4 & W4>W3 & W3>W2, 10, 0);
      WP1C1.Name = "WP1C1";
      FormulaData WP1C2 = IF(W3>W2 & W2>W1 & W1>W4, 10, 0);
      WP1C2.Name = "WP1C2";
      FormulaData WP1 = WP1C1 + WP1C2; WP1.Name = "WP1";
      FormulaData WM5 = IF(W4>W3 & W3>W2 & W2>W1, -50, 0);
      WM5.Name = "WM5";
      FormulaData WM4C1 = IF(W3>W4 & W4>W2 & W2>W1, -40, 0);
      WM4C1.Name = "WM4C1";
      FormulaData WM4C2 = IF(W4>W2 & W2>W3 & W3>W1, -40, 0);
      WM4C2.Name = "WM4C2";
      FormulaData WM4C3 = IF(W4>W3 & W3>W1 & W1>W2, -40, 0);
      WM4C3.Name = "WM4C3";
      FormulaData WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name = "WM4";
      FormulaData WM3 = IF(W3>W4 & W4>W1 & W1>W2, -30, 0);
      WM3.Name = "WM3";
      FormulaData WM2C1 = IF(W2>W4 & W4>W3 & W3>W1, -20, 0);
      WM2C1.Name = "WM2C1";
      FormulaData WM2C2 = IF(W3>W2 & W2>W4 & W4>W1, -20, 0);
      WM2C2.Name = "WM2C2";
      FormulaData WM2C3 = IF(W4>W1 & W1>W3 & W3>W2, -20, 0);
      WM2C3.Name = "WM2C3";
      FormulaData WM2C4 = IF(W4>W2 & W2>W1 & W1>W3, -20, 0);
      WM2C4.Name = "WM2C4";
      FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name = "WM2";
      FormulaData WM1C1 = IF(W2>W3 & W3>W4 & W4>W1, -10, 0);
      WM1C1.Name = "WM1C1";
      FormulaData WM1C2 = IF(W4>W1 & W1>W2 & W2>W3, -10, 0);
      WM1C2.Name = "WM1C2";
      FormulaData WM1 = WM1C1 + WM1C2; WM1.Name = "WM1";

      // Weekly Total Rank
      FormulaData WRank =
        WP5 + WP4 + WP3 + WP2 + WP1
        + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name = "WRank";

      // Total Rank        
      FormulaData TRank = DRank + WRank; TRank.Name = "TRank";
      // TRank minus WRank is exactly DRank, so TRank > WRank below holds just when the short-EMA
      // rank is positive, and TRank < WRank just when it is negative.
      TRank.SetAttrs("width2,ColorBlack");

      // Range and Value
      FormulaData AVTR = MA(HHV(H, 2)-LLV(L, 2), 20); AVTR.Name = "AVTR";
      // AVTR and SD are the 20-bar mean and standard deviation of the two-bar range: the highest
      // high of two bars minus the lowest low of two bars.
      FormulaData SD = STD(HHV(H, 2)-LLV(L, 2), 20); SD.Name = "SD";
      // Bull stationary level Bear Resistance level

      FormulaData Val6 = IF(TRank > WRank,
        HHV(H-AVTR-4*SD,20),
       LLV(L+AVTR+4*SD,20));
      // With a positive DRank each level is the 20-bar highest of high minus AVTR minus a multiple
      // of SD, a floor under recent highs. Otherwise it is the 20-bar lowest of low plus the same
      // offset, a ceiling over recent lows. Val6 has the widest offset, 4*SD.
      Val6.Name = "Val6";
      Val6.SetAttrs("crossdot");

      FormulaData Val5 = IF(TRank > WRank,
        HHV(H-AVTR-3*SD,20),
       LLV(L+AVTR+3*SD,20));
      Val5.Name = "Val5";
      Val5.SetAttrs("crossdot");

      FormulaData Val4 = IF(TRank > WRank,
        HHV(H-AVTR-2*SD,20),
       LLV(L+AVTR+2*SD,20));
      Val4.Name = "Val4";
      Val4.SetAttrs("crossdot");

      FormulaData Val3 = IF(TRank > WRank,
        HHV(H-AVTR-SD,20),
       LLV(L+AVTR+SD,20));
      Val3.Name = "Val3";
      Val3.SetAttrs("crossdot");

      FormulaData Val2 = IF(TRank > WRank,
        HHV(H-AVTR,20),
        LLV(L+AVTR,20));
      Val2.Name = "Val2";
      Val2.SetAttrs("crossdot");

      // Val1 is offset by AVTR less one SD, the nearest to price. Since SD is never negative, per
      // bar Val1 >= Val2 >= ... >= Val6 in the positive case, and the reverse otherwise.
      FormulaData Val1 = IF(TRank > WRank,
        HHV(H-AVTR+SD,20),
        LLV(L+AVTR-SD,20));
      Val1.Name = "Val1";
      Val1.SetAttrs("crossdot");


      // Each PS adds k when the rank is positive and the low stays above Valk. It subtracts k when
      // the rank is negative and the high stays below Valk. A zero DRank gives 0 for all six.
      FormulaData PS1 = IF(TRank > WRank & L > Val1, 1, IF(TRank < WRank & H < Val1, -1, 0)); PS1.Name = "PS1";
      FormulaData PS2 = IF(TRank > WRank & L > Val2, 2, IF(TRank < WRank & H < Val2, -2, 0)); PS2.Name = "PS2";
      FormulaData PS3 = IF(TRank > WRank & L > Val3, 3, IF(TRank < WRank & H < Val3, -3, 0)); PS3.Name = "PS3";
      FormulaData PS4 = IF(TRank > WRank & L > Val4, 4, IF(TRank < WRank & H < Val4, -4, 0)); PS4.Name = "PS4";
      FormulaData PS5 = IF(TRank > WRank & L > Val5, 5, IF(TRank < WRank & H < Val5, -5, 0)); PS5.Name = "PS5";
      FormulaData PS6 = IF(TRank > WRank & L > Val6, 6, IF(TRank < WRank & H < Val6, -6, 0)); PS6.Name = "PS6";

      // Clearing one level also clears every wider one, so only cumulative sums occur: above Val6
      // alone gives 6, then 11, 15, 18, 20, and above Val1 gives 21. The negative case mirrors
      // this.
      FormulaData PointScore = PS1 + PS2 + PS3 + PS4 + PS5 + PS6; PointScore.Name = "PointScore";
      PointScore.SetAttrs("width2,ColorBlack");

      // With the default PSA of 2, PA averages the current and previous score.
      FormulaData PA = MA(PointScore, PSA); PA.Name = "PA";
      PA.SetAttrs("width2,ColorBlue");

      // P95 and N95 shade between PointScore and PA while the score is above or below its average.
      FormulaData P95 = FILLRGN(PointScore > PA, PointScore, PA);
      P95.SetAttrs("Brush#500000FF");

      FormulaData N95 = FILLRGN(PointScore < PA, PointScore, PA);
      N95.SetAttrs("Brush#50FF0000");

      // The band edges 6, 11, 15, 18, 20 and 21 match the cumulative sums, so each band fills once
      // the score reaches that many levels; a score of 15 fills P40, P20 and P5.
      FormulaData P100 = FILLRGN(PointScore > 20, 21, 20);
      P100.SetAttrs("Brush#3500FFFF");

      FormulaData P80 = FILLRGN(PointScore > 18, 20, 18);
      P80.SetAttrs("Brush#50C0C0C0");

      FormulaData P60 = FILLRGN(PointScore > 15, 18, 15);
      P60.SetAttrs("Brush#40FFFF00");

      FormulaData P40 = FILLRGN(PointScore > 11, 15, 11);
      P40.SetAttrs("Brush#70ADFF2F");

      FormulaData P20 = FILLRGN(PointScore > 6, 11, 6);
      P20.SetAttrs("Brush#35FF0000");

      FormulaData P5 = FILLRGN(PointScore > 0, 6, 0);
      P5.SetAttrs("Brush#60FF0000");

      // Mirror bands for negative scores, each filled while PointScore is below its threshold.
      FormulaData N100 = FILLRGN(PointScore < -20, -21, -20);
      N100.SetAttrs("Brush#5500FFFF");

      FormulaData N80 = FILLRGN(PointScore < -18, -20, -18);
      N80.SetAttrs("Brush#70C0C0C0");

      FormulaData N60 = FILLRGN(PointScore < -15, -18, -15);
      N60.SetAttrs("Brush#60FFFF00");

      FormulaData N40 = FILLRGN(PointScore < -11, -15, -11);
      N40.SetAttrs("Brush#99ADFF2F");

      FormulaData N20 = FILLRGN(PointScore < -6, -11, -6);
      N20.SetAttrs("Brush#55FF0000");

      FormulaData N5 = FILLRGN(PointScore < 0, -6, 0);
      N5.SetAttrs("Brush#80FF0000");
    
      // Only PointScore, PA and the fills are returned. The ranks, levels and PS terms serve as
      // inputs to them.
      return new FormulaPackage(
        new FormulaData[] { 
          PointScore, PA,
          P95, N95,
          P100, P80, P60, P40, P20, P5,
          N100, N80, N60, N40, N20, N5
        }, ""
      );
    }

    public override string LongName { get { return "Rank"; } }

    public override string Description { get { return ""; } }
  }
}
