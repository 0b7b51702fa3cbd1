/*
 * Scores trend direction over ten lookback lengths, from 12 to 120 bars, and returns a signal for
 * when that score turns mostly positive. For each length n, a buying pressure is the current n-bar
 * high minus the n-bar low from n bars earlier. A selling pressure is the n-bar high from n bars
 * earlier minus the current n-bar low. Their difference over their mean gives a percentage. Each
 * non-negative percentage adds 10 to a total from 0 to 100, and the returned series marks where
 * that total crosses above 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_Trend_Trigger_Factor_12_thru_120_XA50 : FormulaBase
  {
    public HK_Oracle_Bands_Trend_Trigger_Factor_12_thru_120_XA50() : base()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      // The current window is compared with the window exactly one window length earlier. With n =
      // 12, bars 0 to 11 back are compared with bars 12 to 23 back.
      FormulaData bp5 = HHV(H, 12) - REF(LLV(L, 12), 12); bp5.Name = "bp5";
      FormulaData sp5 = REF(HHV(H, 12), 12) - LLV(L, 12); sp5.Name = "sp5";
      // The difference is divided by the mean of the two pressures, so the result is a percentage
      // of their average. For example, bp5 = 6 and sp5 = 4 give (6 - 4) / 5 * 100 = 40.
      FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";

      // The same three-step block repeats with the length stepping by 12 each time, up to 120.
      FormulaData bp10 = HHV(H, 24) - REF(LLV(L, 24), 24); bp10.Name = "bp10";
      FormulaData sp10 = REF(HHV(H, 24), 24) - LLV(L, 24); sp10.Name = "sp10";
      FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";


      FormulaData bp15 = HHV(H, 36) - REF(LLV(L, 36), 36); bp15.Name = "bp15";
      FormulaData sp15 = REF(HHV(H, 36), 36) - LLV(L, 36); sp15.Name = "sp15";
      FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100; ttf15.Name = "ttf15";


      FormulaData bp20 = HHV(H, 48) - REF(LLV(L, 48), 48); bp20.Name = "bp20";
      FormulaData sp20 = REF(HHV(H, 48), 48) - LLV(L, 48); sp20.Name = "sp20";
      FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100; ttf20.Name = "ttf20";


      FormulaData bp25 = HHV(H, 60) - REF(LLV(L, 60), 60); bp25.Name = "bp25";
      FormulaData sp25 = REF(HHV(H, 60), 60) - LLV(L, 60); sp25.Name = "sp25";
      FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100; ttf25.Name = "ttf25";


      FormulaData bp30 = HHV(H, 72) - REF(LLV(L, 72), 72); bp30.Name = "bp30";
      FormulaData sp30 = REF(HHV(H, 72), 72) - LLV(L, 72); sp30.Name = "sp30";
      FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100; ttf30.Name = "ttf30";


      FormulaData bp35 = HHV(H, 84) - REF(LLV(L, 84), 84); bp35.Name = "bp35";
      FormulaData sp35 = REF(HHV(H, 84), 84) - LLV(L, 84); sp35.Name = "sp35";
      FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100; ttf35.Name = "ttf35";

      FormulaData bp40 = HHV(H, 96) - REF(LLV(L, 96), 96); bp40.Name = "bp40";
      FormulaData sp40 = REF(HHV(H, 96), 96) - LLV(L, 96); sp40.Name = "sp40";
      FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100; ttf40.Name = "ttf40";


      FormulaData bp45 = HHV(H, 108) - REF(LLV(L, 108), 108); bp45.Name = "bp45";
      FormulaData sp45 = REF(HHV(H, 108), 108) - LLV(L, 108); sp45.Name = "sp45";
      FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100; ttf45.Name = "ttf45";


      FormulaData bp50 = HHV(H, 120) - REF(LLV(L, 120), 120); bp50.Name = "bp50";
      FormulaData sp50 = REF(HHV(H, 120), 120) - LLV(L, 120); sp50.Name = "sp50";
      FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";


      FormulaData width = 11; width.Name = "width";
      FormulaData lowest = 0; lowest.Name = "lowest";
      FormulaData highest = 110; highest.Name = "highest";
      // With these constants, (110 - 0) / 11 gives a spacing of 10.
      FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

      // Each band sits one spacing below the previous one, so band1 through band11 fall at 100,
      // 90, and so on down to 0.
      FormulaData band1 = highest - BandWidth; band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");
      FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");
      FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");
      FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");
      FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");
      FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");
      FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");

      FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");
      FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");
      FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");
      FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");

      // A value of exactly 0 counts as 1, so a length is counted whenever its buying pressure is
      // at least its selling pressure.
      FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
      FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
      FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
      FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
      FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
      FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
      FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
      FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
      FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
      FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";
      // Each length adds 10, so Total is a multiple of 10 from 0 to 100. For example, seven
      // non-negative lengths give 70.
      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // This is a 3-bar moving average of Total. It is styled in red alongside Total.
      FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

      // Total only moves in steps of 10, so crossing above 50 means the count went from five or
      // fewer non-negative lengths to six or more.
      FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
      Event.SetAttrs("width2,ColorGreen");


      // Only the Event series is placed in the returned package, so it is the single output of
      // Run.
      return new FormulaPackage(new FormulaData[] { Event }, "");
    }
    /// <summary>
    /// The display name matches the name given to the returned series.
    /// </summary>
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
  }
}
