/*
 * Builds a chart formula that turns seven percentage price oscillators into a stack of coloured
 * horizontal strips plus a breadth line. Each oscillator compares exponential moving averages of
 * the close over consecutive Fibonacci periods. Run computes every series in one pass. Each
 * oscillator is reduced to a 1/0 flag for being at or above zero, and the flags are summed into a
 * scaled total and its three-bar average. Each flag also picks the fill of its own strip between
 * two fixed band levels. The returned package lists the two total lines first, then four series
 * per strip, from the fastest pair down to the slowest.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FD = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
  /// <summary>
  /// Listed under the HK category; the constructor does no setup, so every series is built inside
  /// Run.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PPO_v1 : FormulaBase
  {
    
    // Formula Constructor
    public HK_Oracle_Bands_PPO_v1()
    {

    }

    /// <summary>
    /// Each call rebuilds every series from the given provider; apart from storing it in
    /// DataProvider, nothing from a previous call is reused.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Stored before any series is built so that the series below are computed from this
      // provider's data.
      DataProvider = DP;

      // Each PPO is the fast EMA's excess over the slow EMA as a percent of the slow one; for
      // example, EMA3 = 101 and EMA5 = 100 give (101 - 100) / 100 * 100 = 1. The periods step
      // along 3, 5, 8, 13, 21, 34, 55, 89, so each line's slow period is the next line's fast one.
      FD PPO3 = (EMA(CLOSE, 3) - EMA(CLOSE, 5)) / EMA(CLOSE, 5) * 100; PPO3.Name = "PPO3";
      FD PPO5 = (EMA(CLOSE, 5) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * 100; PPO5.Name = "PPO5";
      FD PPO8 = (EMA(CLOSE, 8) - EMA(CLOSE,13)) /EMA(CLOSE,13) * 100; PPO8.Name = "PPO8";
      FD PPO13 = (EMA(CLOSE, 13) - EMA(CLOSE, 21)) / EMA(CLOSE, 21) * 100; PPO13.Name = "PPO13";
      FD PPO21 = (EMA(CLOSE, 21) - EMA(CLOSE, 34)) / EMA(CLOSE, 34) * 100; PPO21.Name = "PPO21";
      FD PPO34 = (EMA(CLOSE, 34) - EMA(CLOSE, 55)) / EMA(CLOSE, 55) * 100; PPO34.Name = "PPO34";
      FD PPO55 = (EMA(CLOSE, 55) - EMA(CLOSE, 89)) / EMA(CLOSE, 89) * 100; PPO55.Name = "PPO55";

      // The levels are constants, not taken from price data. Splitting 0 to 114.24 into eight
      // gives BandWidth = 14.28, so band1 to band8 sit at 99.96, 85.68, 71.4, 57.12, 42.84, 28.56,
      // 14.28 and 0. Only the seven gaps from band1 down to band8 get strips, and the slice above
      // band1 stays empty.
      FD width = 8;                                     width.Name = "width";
      FD lowest = 0;                                    lowest.Name = "lowest";
      FD highest = 114.24;                              highest.Name = "highest";
      FD BandWidth = (highest - lowest) / width;        BandWidth.Name = "BandWidth";
      FD band1 = highest - BandWidth;                   band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
      FD band2 = band1 - BandWidth;                     band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
      FD band3 = band2 - BandWidth;                     band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
      FD band4 = band3 - BandWidth;                     band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
      FD band5 = band4 - BandWidth;                     band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
      FD band6 = band5 - BandWidth;                     band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
      FD band7 = band6 - BandWidth;                     band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
      FD band8 = band7 - BandWidth;                     band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
      
      // Each flag is 1 on bars where its PPO is zero or above and 0 otherwise, so a pair whose
      // EMAs are exactly equal counts as up.
      FD A3 = IF(PPO3 >= 0, 1, 0); A3.Name = "A3";
      FD A5 = IF(PPO5 >= 0, 1, 0); A5.Name = "A5";
      FD A8 = IF(PPO8 >= 0, 1, 0); A8.Name = "A8";
      FD A13 = IF(PPO13 >= 0, 1, 0); A13.Name = "A13";
      FD A21 = IF(PPO21 >= 0, 1, 0); A21.Name = "A21";
      FD A34 = IF(PPO34 >= 0, 1, 0); A34.Name = "A34";
      FD A55 = IF(PPO55 >= 0, 1, 0); A55.Name = "A55";

      // Seven flags worth 12.5 each make total run from 0 to 87.5; for example, four rising
      // oscillators give 4 * 12.5 = 50. Its maximum therefore stays below band1 at 99.96.
      FD total = (A3 + A5 + A8 + A13 + A21+A34+A55) * 12.5; total.SetAttrs("Width2,ColorBlack"); total.Name = "Total";
      // TotalA is a three-bar average of total; for example, totals of 50, 62.5 and 75 average to
      // 62.5.
      FD totalA = MA(total,3); totalA.SetAttrs("Width2,ColorRed"); totalA.Name = "TotalA";

      // The fastest flag owns the top strip, band1 to band2. Both tracks always hold those same
      // two levels, and the flag only swaps them: at A3 = 1 track1 is the upper band, and at 0 it
      // is the lower band. The fill therefore spans the same strip either way.
      FD track1_AR3 = IF(A3 == 1.0, band1, band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
      FD track2_AR3 = IF(A3 == 1.0, band2, band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
      // Because A3 is always 1 or 0, exactly one of the two fills is active on any bar: T1 draws
      // with its brush on up bars and T2 with a different brush on down bars.
      FD FILLRGN_A3_T1 = FILLRGN((A3 == 1.0), track1_AR3, track2_AR3); FILLRGN_A3_T1.SetAttrs("ExpandLR,Brush#70008000");
      FD FILLRGN_A3_T2 = FILLRGN((A3 == 0.0), track1_AR3, track2_AR3); FILLRGN_A3_T2.SetAttrs("ExpandLLR,Brush#70800000");

      // The same pattern repeats one strip lower for each slower pair: A5 uses band2 to band3, and
      // so on down to A55, which fills band7 to band8.
      FD track1_AR5 = IF(A5 == 1.0, band2, band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
      FD track2_AR5 = IF(A5 == 1.0, band3, band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
      FD FILLRGN_A5_T1 = FILLRGN((A5 == 1.0), track1_AR5, track2_AR5); FILLRGN_A5_T1.SetAttrs("ExpandLR,Brush#70008000");
      FD FILLRGN_A5_T2 = FILLRGN((A5 == 0.0), track1_AR5, track2_AR5); FILLRGN_A5_T2.SetAttrs("ExpandLR,Brush#70800000");

      FD track1_AR8 = IF(A8 == 1.0, band3, band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
      FD track2_AR8 = IF(A8 == 1.0, band4, band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
      FD FILLRGN_A8_T1 = FILLRGN((A8 == 1.0), track1_AR8, track2_AR8); FILLRGN_A8_T1.SetAttrs("ExpandLR,Brush#70008000");
      FD FILLRGN_A8_T2 = FILLRGN((A8 == 0.0), track1_AR8, track2_AR8); FILLRGN_A8_T2.SetAttrs("ExpandLR,Brush#70800000");

      FD track1_AR13 = IF(A13 == 1.0, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
      FD track2_AR13 = IF(A13 == 1.0, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
      FD FILLRGN_A13_T1 = FILLRGN((A13 == 1.0), track1_AR13, track2_AR13); FILLRGN_A13_T1.SetAttrs("ExpandLR,Brush#70008000");
      FD FILLRGN_A13_T2 = FILLRGN((A13 == 0.0), track1_AR13, track2_AR13); FILLRGN_A13_T2.SetAttrs("ExpandLR,Brush#70800000");

      FD track1_AR21 = IF(A21 == 1.0, band5, band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
      FD track2_AR21 = IF(A21 == 1.0, band6, band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
      FD FILLRGN_A21_T1 = FILLRGN((A21 == 1.0), track1_AR21, track2_AR21); FILLRGN_A21_T1.SetAttrs("ExpandLR,Brush#70008000");
      FD FILLRGN_A21_T2 = FILLRGN((A21 == 0.0), track1_AR21, track2_AR21); FILLRGN_A21_T2.SetAttrs("ExpandLR,Brush#70800000");

      FD track1_AR34 = IF(A34 == 1.0, band6, band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
      FD track2_AR34 = IF(A34 == 1.0, band7, band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
      FD FILLRGN_A34_T1 = FILLRGN((A34 == 1.0), track1_AR34, track2_AR34); FILLRGN_A34_T1.SetAttrs("ExpandLR,Brush#70008000");
      FD FILLRGN_A34_T2 = FILLRGN((A34 == 0.0), track1_AR34, track2_AR34); FILLRGN_A34_T2.SetAttrs("ExpandLR,Brush#70800000");
      
      FD track1_AR55 = IF(A55 == 1.0, band7, band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
      FD track2_AR55 = IF(A55 == 1.0, band8, band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
      FD FILLRGN_A55_T1 = FILLRGN((A55 == 1.0), track1_AR55, track2_AR55); FILLRGN_A55_T1.SetAttrs("ExpandLR,Brush#70008000");
      FD FILLRGN_A55_T2 = FILLRGN((A55 == 0.0), track1_AR55, track2_AR55); FILLRGN_A55_T2.SetAttrs("ExpandLR,Brush#70800000");

      // Hides the value text of all fourteen track lines, which only outline the fixed strips;
      // total and totalA are not hidden here.
      SETTEXTVISIBLE(track1_AR3,  false);
      SETTEXTVISIBLE(track2_AR3, false);
      SETTEXTVISIBLE(track1_AR5, false);
      SETTEXTVISIBLE(track2_AR5, false);
      SETTEXTVISIBLE(track1_AR8, false);
      SETTEXTVISIBLE(track2_AR8, false);
      SETTEXTVISIBLE(track1_AR13, false);
      SETTEXTVISIBLE(track2_AR13, false);
      SETTEXTVISIBLE(track1_AR21, false);
      SETTEXTVISIBLE(track2_AR21, false);
      SETTEXTVISIBLE(track1_AR34, false);
      SETTEXTVISIBLE(track2_AR34, false);
      SETTEXTVISIBLE(track1_AR55, false);
      SETTEXTVISIBLE(track2_AR55, false);

      // Return the FormulaPackage with the array of FormulaData and string Signal
      return new FormulaPackage(new FormulaData[] { total,
                                                    totalA,

                                                    track1_AR3,
                                                    track2_AR3,
                                                    FILLRGN_A3_T1,
                                                    FILLRGN_A3_T2,

                                                    track1_AR5,
                                                    track2_AR5,
                                                    FILLRGN_A5_T1,
                                                    FILLRGN_A5_T2,

                                                    track1_AR8,
                                                    track2_AR8,
                                                    FILLRGN_A8_T1,
                                                    FILLRGN_A8_T2,

                                                    track1_AR13,
                                                    track2_AR13,
                                                    FILLRGN_A13_T1,
                                                    FILLRGN_A13_T2,

                                                    track1_AR21,
                                                    track2_AR21,
                                                    FILLRGN_A21_T1,
                                                    FILLRGN_A21_T2,

                                                    track1_AR34,
                                                    track2_AR34,
                                                    FILLRGN_A34_T1,
                                                    FILLRGN_A34_T2,

                                                    track1_AR55,
                                                    track2_AR55,
                                                    FILLRGN_A55_T1,
                                                    FILLRGN_A55_T2
        }, "");

    }

    // Long name of formula
    public override string LongName
    {
      // Name under which the formula is listed.
      get { return "Bands"; }
    }

    // Description of formula
    public override string Description
    {
      get { return ""; }
    }
  }
}
