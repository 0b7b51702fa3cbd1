/*
 * Builds one signal series from ten parallel bands computed on the close series C. Each band
 * divides SLOPELR(C, n) by C, sets one flag when that ratio is above MA of itself over 3 and
 * another when it is below, and counts the band as long when the above-flag was set more recently.
 * Run adds up the ten long flags, scales the sum by 10 into Total, and returns only Event, which
 * marks where Total crosses below the fixed level 50. Each line reads series built on earlier
 * lines, so the order of steps matters.
 */
using System.Collections.Generic;
using System.Windows;
using System.Data.SqlClient;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK {
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PS_Division_v4_3_Thru_30_XB50 : FormulaBase {
    public HK_Oracle_Bands_PS_Division_v4_3_Thru_30_XB50() {

    }
    /// <summary>
    /// Run returns a package holding only the Event series; the band, Total and TotalA series are
    /// built and named on the way but are not passed out.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      // Assigned before any series call, so C and the helper functions read their bars from this
      // provider.
      DataProvider = DP;
      // Band periods rise by 3, from 3 up to 30, so the number in each name is five thirds of the
      // period (Var5 uses 3 bars, Var25 uses 15). Dividing by C turns the slope into a share of
      // the price, so readings from different price levels can be compared.
      var Var5 = SLOPELR(C, 3) / C; Var5.Name = "Var5";
      // A5 and B5 use strict comparisons, so on a bar where Var5 equals its MA over 3 neither flag
      // is set.
      var A5 = Var5 > MA(Var5, 3); A5.Name = "A5";
      var B5 = Var5 < MA(Var5, 3); B5.Name = "B5";
      // Long5 holds while the last A5 bar is nearer than the last B5 bar. For example, A5 two bars
      // back and B5 five bars back gives 2 < 5, so Long5 is true. When both counts are equal,
      // Long5 and Short5 are both false.
      var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen" );
      var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed" );
      var Var10 = SLOPELR(C, 6) / C; Var10.Name = "Var10";
      var A10 = Var10 > MA(Var10, 3); A10.Name = "A10";
      var B10 = Var10 < MA(Var10, 3); B10.Name = "B10";
      var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen" );
      var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed" );
      var Var15 = SLOPELR(C, 9) / C; Var15.Name = "Var15";
      var A15 = Var15 > MA(Var15, 3); A15.Name = "A15";
      var B15 = Var15 < MA(Var15, 3); B15.Name = "B15";
      var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen" );
      var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed" );
      var Var20 = SLOPELR(C, 12) / C; Var20.Name = "Var20";
      var A20 = Var20 > MA(Var20, 3); A20.Name = "A20";
      var B20 = Var20 < MA(Var20, 3); B20.Name = "B20";
      var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen" );
      var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed" );
      var Var25 = SLOPELR(C, 15) / C; Var25.Name = "Var25";
      var A25 = Var25 > MA(Var25, 3); A25.Name = "A25";
      var B25 = Var25 < MA(Var25, 3); B25.Name = "B25";
      var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen" );
      var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed" );
      var Var30 = SLOPELR(C, 18) / C; Var30.Name = "Var30";
      var A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
      var B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
      var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen" );
      var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed" );
      var Var35 = SLOPELR(C, 21) / C; Var35.Name = "Var35";
      var A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
      var B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
      var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen" );
      var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed" );
      var Var40 = SLOPELR(C, 24) / C; Var40.Name = "Var40";
      var A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
      var B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
      var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen" );
      var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed" );
      var Var45 = SLOPELR(C, 27) / C; Var45.Name = "Var45";
      var A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
      var B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
      var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen" );
      var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed" );
      var Var50 = SLOPELR(C, 30) / C; Var50.Name = "Var50";
      var A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
      var B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
      var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen" );
      var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed" );
      // If each long flag counts as 1 when set and 0 otherwise, Total moves in steps of 10 between
      // 0 and 100; seven long bands give 70.
      var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack" );
      var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed" );
      // Event marks where Total crosses below the fixed level 50. For instance, a move from 60 to
      // 40 means a net loss of two long bands.
      var Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed" );
      return new FormulaPackage(new FormulaData[] { Event }, "");
    }
    /// <summary>
    /// LongName reports Event, the same name as the only series Run returns.
    /// </summary>
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
  }
}
