/*
 * Builds ten trend-trigger readings from H and L over windows of 11 to 110 bars, in steps of 11.
 * Each reading becomes a 0-or-1 vote on its sign, and the vote count is scaled to a 0-to-100 score
 * named Total. Band levels every 10 points and a smoothed copy of Total are also built, but Run
 * hands back only Event, which marks where Total crosses below 50. All work happens in one pass
 * through Run, after the provider is stored in DataProvider.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110_XB50 : FormulaBase
{
public HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110_XB50() {}
#region Auto Generated Code, Do Not Modify 
#pragma warning disable

/// <summary>
/// Every series is built only from series defined above it, so the statements must keep their order
/// when one is added or moved.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;
// bp5 takes HHV of H over 11 bars, less the LLV of L run through REF with the same 11. sp5 on the
// next line mirrors this, so the two weigh the current window against a shifted one. Each later
// length repeats the pattern with its own number in all three places.
FormulaData bp5 = (FormulaData)(HHV(H, 11) - REF(LLV(L, 11), 11)); bp5.Name="bp5";
FormulaData sp5 = (FormulaData)(REF(HHV(H, 11), 11) - LLV(L, 11)); sp5.Name="sp5";
// The gap between the pair is divided by their mean and scaled to percent. For example, bp5 = 30
// and sp5 = 10 give 20 / 20 * 100 = 100, and equal values give 0.
FormulaData ttf5 = (FormulaData)((bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100); ttf5.Name="ttf5";
FormulaData bp10 = (FormulaData)(HHV(H, 22) - REF(LLV(L, 22), 22)); bp10.Name="bp10";
FormulaData sp10 = (FormulaData)(REF(HHV(H, 22), 22) - LLV(L, 22)); sp10.Name="sp10";
FormulaData ttf10 = (FormulaData)((bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100); ttf10.Name="ttf10";
FormulaData bp15 = (FormulaData)(HHV(H, 33) - REF(LLV(L, 33), 33)); bp15.Name="bp15";
FormulaData sp15 = (FormulaData)(REF(HHV(H, 33), 33) - LLV(L, 33)); sp15.Name="sp15";
FormulaData ttf15 = (FormulaData)((bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100); ttf15.Name="ttf15";
FormulaData bp20 = (FormulaData)(HHV(H, 44) - REF(LLV(L, 44), 44)); bp20.Name="bp20";
FormulaData sp20 = (FormulaData)(REF(HHV(H, 44), 44) - LLV(L, 44)); sp20.Name="sp20";
FormulaData ttf20 = (FormulaData)((bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100); ttf20.Name="ttf20";
FormulaData bp25 = (FormulaData)(HHV(H, 55) - REF(LLV(L, 55), 55)); bp25.Name="bp25";
FormulaData sp25 = (FormulaData)(REF(HHV(H, 55), 55) - LLV(L, 55)); sp25.Name="sp25";
FormulaData ttf25 = (FormulaData)((bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100); ttf25.Name="ttf25";
FormulaData bp30 = (FormulaData)(HHV(H, 66) - REF(LLV(L, 66), 66)); bp30.Name="bp30";
FormulaData sp30 = (FormulaData)(REF(HHV(H, 66), 66) - LLV(L, 66)); sp30.Name="sp30";
FormulaData ttf30 = (FormulaData)((bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100); ttf30.Name="ttf30";
FormulaData bp35 = (FormulaData)(HHV(H, 77) - REF(LLV(L, 77), 77)); bp35.Name="bp35";
FormulaData sp35 = (FormulaData)(REF(HHV(H, 77), 77) - LLV(L, 77)); sp35.Name="sp35";
FormulaData ttf35 = (FormulaData)((bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100); ttf35.Name="ttf35";
FormulaData bp40 = (FormulaData)(HHV(H, 88) - REF(LLV(L, 88), 88)); bp40.Name="bp40";
FormulaData sp40 = (FormulaData)(REF(HHV(H, 88), 88) - LLV(L, 88)); sp40.Name="sp40";
FormulaData ttf40 = (FormulaData)((bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100); ttf40.Name="ttf40";
FormulaData bp45 = (FormulaData)(HHV(H, 99) - REF(LLV(L, 99), 99)); bp45.Name="bp45";
FormulaData sp45 = (FormulaData)(REF(HHV(H, 99), 99) - LLV(L, 99)); sp45.Name="sp45";
FormulaData ttf45 = (FormulaData)((bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100); ttf45.Name="ttf45";
FormulaData bp50 = (FormulaData)(HHV(H, 110) - REF(LLV(L, 110), 110)); bp50.Name="bp50";
FormulaData sp50 = (FormulaData)(REF(HHV(H, 110), 110) - LLV(L, 110)); sp50.Name="sp50";
FormulaData ttf50 = (FormulaData)((bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100); ttf50.Name="ttf50";
// width, lowest and highest are constant series, so BandWidth = (110 - 0) / 11 = 10.
FormulaData width = (FormulaData)11; width.Name="width";
FormulaData lowest = (FormulaData)0; lowest.Name="lowest";
FormulaData highest = (FormulaData)110; highest.Name="highest";
FormulaData BandWidth = (FormulaData)((highest - lowest) / width); BandWidth.Name="BandWidth";
// Each band steps down by BandWidth from highest. That puts band1 at 100, band2 at 90 and so on to
// band11 at 0, matching the steps Total can take.
FormulaData band1 = (FormulaData)(highest - 1 * BandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = (FormulaData)(band1 - BandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = (FormulaData)(band2 - BandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = (FormulaData)(band3 - BandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = (FormulaData)(band4 - BandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = (FormulaData)(band5 - BandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = (FormulaData)(band6 - BandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = (FormulaData)(band7 - BandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = (FormulaData)(band8 - BandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = (FormulaData)(band9 - BandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = (FormulaData)(band10 - BandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
// A ttf of exactly zero counts as a vote of 1, the same as a positive one.
FormulaData A5 = (FormulaData)(IF((ttf5 >= 0), 1, 0)); A5.Name="A5";
FormulaData A10 = (FormulaData)(IF((ttf10 >= 0), 1, 0)); A10.Name="A10";
FormulaData A15 = (FormulaData)(IF((ttf15 >= 0), 1, 0)); A15.Name="A15";
FormulaData A20 = (FormulaData)(IF((ttf20 >= 0), 1, 0)); A20.Name="A20";
FormulaData A25 = (FormulaData)(IF((ttf25 >= 0), 1, 0)); A25.Name="A25";
FormulaData A30 = (FormulaData)(IF((ttf30 >= 0), 1, 0)); A30.Name="A30";
FormulaData A35 = (FormulaData)(IF((ttf35 >= 0), 1, 0)); A35.Name="A35";
FormulaData A40 = (FormulaData)(IF((ttf40 >= 0), 1, 0)); A40.Name="A40";
FormulaData A45 = (FormulaData)(IF((ttf45 >= 0), 1, 0)); A45.Name="A45";
FormulaData A50 = (FormulaData)(IF((ttf50 >= 0), 1, 0)); A50.Name="A50";
// The ten votes sum to 0 through 10, so Total takes only multiples of 10 from 0 to 100. For
// example, seven non-negative readings give 70.
FormulaData Total = (FormulaData)((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
// TotalA feeds Total to MA with 3 as its length and is styled red, but it is not part of the
// returned package.
FormulaData TotalA = (FormulaData)MA(Total, 3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Total falls below 50 only when at most four of the ten readings are non-negative, so Event marks
// bars where the votes turn against a majority. It is the only series returned.
FormulaData Event = (FormulaData)CROSSBELOW(Total, 50); Event.Name="Event"; Event.SetAttrs("width2,colorRed");
return new FormulaPackage(new[] { Event}, "");
}

/// <summary>
/// LongName reuses the name of the single returned series.
/// </summary>
public override string LongName => "Event";
public override string Description => "";
#endregion   // Auto Generated Code
}
}
