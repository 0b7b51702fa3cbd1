/*
 * Builds a stacked ribbon chart from a Trend Trigger Factor computed over twenty lookbacks, 3 to
 * 60 bars in steps of 3. Each lookback's factor is reduced to a 0/1 flag. The flags are summed
 * into Total. Every flag gets its own horizontal strip, two bands tall, with the 60-bar lookback
 * at the top and the 3-bar lookback at the bottom. A last strip below them shows whether Total
 * held or rose against the previous bar. For each strip, Run returns the two boundary lines and
 * two conditional fills, so the chart can colour every bar by that strip's state.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System.Drawing;
namespace VALLATRO.HK
{
    /// <summary>
    /// Files the indicator under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_Trend_Trigger_Factor_3_Thru_60_Bands : FormulaBase
    {

        public HK_Oracle_Bands_20_Trend_Trigger_Factor_3_Thru_60_Bands() { }

        /// <summary>
        /// Builds every series in one pass and returns only the strip lines and fills. The TTF
        /// series, the flags, Total and the band levels are intermediates and are not part of the
        /// returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series expression below is
            // evaluated.
            DataProvider = DP;
// Buy pressure for the 3-bar lookback. It is the highest high of the last 3 bars minus the lowest
// low of the 3-bar window that ended 3 bars earlier. This compares two adjacent, non-overlapping
// windows, so the first valid value needs about twice the period of history.
FormulaData Bp1 = HHV(H,3.0)-REF(LLV(L,3.0),3.0); Bp1.Name="Bp1";
// Sell pressure is the mirror of Bp1: the earlier window's highest high minus the current window's
// lowest low.
FormulaData Sp1 = REF(HHV(H,3.0),3.0)-LLV(L,3.0); Sp1.Name="Sp1";
// Bp−Sp reduces to (current high+low) − (earlier high+low), and Bp+Sp is the sum of the two
// windows' ranges, which is never negative. So, when that sum is positive, the sign of Ttf is the
// sign of the midpoint shift between the windows. Example: current window high 110, low 100;
// earlier window high 105, low 95. Then Bp=15, Sp=5, and Ttf=(10/(0.5·20))·100=100.
FormulaData Ttf1 = ( (Bp1-Sp1)/((FormulaData)0.5*(Bp1+Sp1)) ) * (FormulaData)100.0; Ttf1.Name="Ttf1";
// The same three formulas repeat for every lookback. Only the period changes, and it is used for
// both the HHV/LLV window and the REF shift.
FormulaData Bp2 = HHV(H,6.0)-REF(LLV(L,6.0),6.0); Bp2.Name="Bp2";
FormulaData Sp2 = REF(HHV(H,6.0),6.0)-LLV(L,6.0); Sp2.Name="Sp2";
FormulaData Ttf2 = ( (Bp2-Sp2)/((FormulaData)0.5*(Bp2+Sp2)) ) * (FormulaData)100.0; Ttf2.Name="Ttf2";
FormulaData Bp3 = HHV(H,9.0)-REF(LLV(L,9.0),9.0); Bp3.Name="Bp3";
FormulaData Sp3 = REF(HHV(H,9.0),9.0)-LLV(L,9.0); Sp3.Name="Sp3";
FormulaData Ttf3 = ( (Bp3-Sp3)/((FormulaData)0.5*(Bp3+Sp3)) ) * (FormulaData)100.0; Ttf3.Name="Ttf3";
FormulaData Bp4 = HHV(H,12.0)-REF(LLV(L,12.0),12.0); Bp4.Name="Bp4";
FormulaData Sp4 = REF(HHV(H,12.0),12.0)-LLV(L,12.0); Sp4.Name="Sp4";
FormulaData Ttf4 = ( (Bp4-Sp4)/((FormulaData)0.5*(Bp4+Sp4)) ) * (FormulaData)100.0; Ttf4.Name="Ttf4";
// Lookbacks 5 to 10 use lowercase variable and series names; the formulas are identical to the
// others.
FormulaData bp5 = HHV(H,15.0)-REF(LLV(L,15.0),15.0); bp5.Name="bp5";
FormulaData sp5 = REF(HHV(H,15.0),15.0)-LLV(L,15.0); sp5.Name="sp5";
FormulaData ttf5 = ( (bp5-sp5)/((FormulaData)0.5*(bp5+sp5)) ) * (FormulaData)100.0; ttf5.Name="ttf5";
FormulaData bp6 = HHV(H,18.0)-REF(LLV(L,18.0),18.0); bp6.Name="bp6";
FormulaData sp6 = REF(HHV(H,18.0),18.0)-LLV(L,18.0); sp6.Name="sp6";
FormulaData ttf6 = ( (bp6-sp6)/((FormulaData)0.5*(bp6+sp6)) ) * (FormulaData)100.0; ttf6.Name="ttf6";
FormulaData bp7 = HHV(H,21.0)-REF(LLV(L,21.0),21.0); bp7.Name="bp7";
FormulaData sp7 = REF(HHV(H,21.0),21.0)-LLV(L,21.0); sp7.Name="sp7";
FormulaData ttf7 = ( (bp7-sp7)/((FormulaData)0.5*(bp7+sp7)) ) * (FormulaData)100.0; ttf7.Name="ttf7";
FormulaData bp8 = HHV(H,24.0)-REF(LLV(L,24.0),24.0); bp8.Name="bp8";
FormulaData sp8 = REF(HHV(H,24.0),24.0)-LLV(L,24.0); sp8.Name="sp8";
FormulaData ttf8 = ( (bp8-sp8)/((FormulaData)0.5*(bp8+sp8)) ) * (FormulaData)100.0; ttf8.Name="ttf8";
FormulaData bp9 = HHV(H,27.0)-REF(LLV(L,27.0),27.0); bp9.Name="bp9";
FormulaData sp9 = REF(HHV(H,27.0),27.0)-LLV(L,27.0); sp9.Name="sp9";
FormulaData ttf9 = ( (bp9-sp9)/((FormulaData)0.5*(bp9+sp9)) ) * (FormulaData)100.0; ttf9.Name="ttf9";
FormulaData bp10 = HHV(H,30.0)-REF(LLV(L,30.0),30.0); bp10.Name="bp10";
FormulaData sp10 = REF(HHV(H,30.0),30.0)-LLV(L,30.0); sp10.Name="sp10";
FormulaData ttf10 = ( (bp10-sp10)/((FormulaData)0.5*(bp10+sp10)) ) * (FormulaData)100.0; ttf10.Name="ttf10";
FormulaData Bp11 = HHV(H,33.0)-REF(LLV(L,33.0),33.0); Bp11.Name="Bp11";
FormulaData Sp11 = REF(HHV(H,33.0),33.0)-LLV(L,33.0); Sp11.Name="Sp11";
FormulaData Ttf11 = ( (Bp11-Sp11)/((FormulaData)0.5*(Bp11+Sp11)) ) * (FormulaData)100.0; Ttf11.Name="Ttf11";
FormulaData Bp12 = HHV(H,36.0)-REF(LLV(L,36.0),36.0); Bp12.Name="Bp12";
FormulaData Sp12 = REF(HHV(H,36.0),36.0)-LLV(L,36.0); Sp12.Name="Sp12";
FormulaData Ttf12 = ( (Bp12-Sp12)/((FormulaData)0.5*(Bp12+Sp12)) ) * (FormulaData)100.0; Ttf12.Name="Ttf12";
FormulaData Bp13 = HHV(H,39.0)-REF(LLV(L,39.0),39.0); Bp13.Name="Bp13";
FormulaData Sp13 = REF(HHV(H,39.0),39.0)-LLV(L,39.0); Sp13.Name="Sp13";
FormulaData Ttf13 = ( (Bp13-Sp13)/((FormulaData)0.5*(Bp13+Sp13)) ) * (FormulaData)100.0; Ttf13.Name="Ttf13";
FormulaData Bp14 = HHV(H,42.0)-REF(LLV(L,42.0),42.0); Bp14.Name="Bp14";
FormulaData Sp14 = REF(HHV(H,42.0),42.0)-LLV(L,42.0); Sp14.Name="Sp14";
FormulaData Ttf14 = ( (Bp14-Sp14)/((FormulaData)0.5*(Bp14+Sp14)) ) * (FormulaData)100.0; Ttf14.Name="Ttf14";
FormulaData Bp15 = HHV(H,45.0)-REF(LLV(L,45.0),45.0); Bp15.Name="Bp15";
FormulaData Sp15 = REF(HHV(H,45.0),45.0)-LLV(L,45.0); Sp15.Name="Sp15";
FormulaData Ttf15 = ( (Bp15-Sp15)/((FormulaData)0.5*(Bp15+Sp15)) ) * (FormulaData)100.0; Ttf15.Name="Ttf15";
FormulaData Bp16 = HHV(H,48.0)-REF(LLV(L,48.0),48.0); Bp16.Name="Bp16";
FormulaData Sp16 = REF(HHV(H,48.0),48.0)-LLV(L,48.0); Sp16.Name="Sp16";
FormulaData Ttf16 = ( (Bp16-Sp16)/((FormulaData)0.5*(Bp16+Sp16)) ) * (FormulaData)100.0; Ttf16.Name="Ttf16";
FormulaData Bp17 = HHV(H,51.0)-REF(LLV(L,51.0),51.0); Bp17.Name="Bp17";
FormulaData Sp17 = REF(HHV(H,51.0),51.0)-LLV(L,51.0); Sp17.Name="Sp17";
FormulaData Ttf17 = ( (Bp17-Sp17)/((FormulaData)0.5*(Bp17+Sp17)) ) * (FormulaData)100.0; Ttf17.Name="Ttf17";
FormulaData Bp18 = HHV(H,54.0)-REF(LLV(L,54.0),54.0); Bp18.Name="Bp18";
FormulaData Sp18 = REF(HHV(H,54.0),54.0)-LLV(L,54.0); Sp18.Name="Sp18";
FormulaData Ttf18 = ( (Bp18-Sp18)/((FormulaData)0.5*(Bp18+Sp18)) ) * (FormulaData)100.0; Ttf18.Name="Ttf18";
FormulaData Bp19 = HHV(H,57.0)-REF(LLV(L,57.0),57.0); Bp19.Name="Bp19";
FormulaData Sp19 = REF(HHV(H,57.0),57.0)-LLV(L,57.0); Sp19.Name="Sp19";
FormulaData Ttf19 = ( (Bp19-Sp19)/((FormulaData)0.5*(Bp19+Sp19)) ) * (FormulaData)100.0; Ttf19.Name="Ttf19";
// The longest lookback, 60 bars. It compares the latest 60 bars with the 60 before them, so it is
// the last series to produce values on a short history.
FormulaData Bp20 = HHV(H,60.0)-REF(LLV(L,60.0),60.0); Bp20.Name="Bp20";
FormulaData Sp20 = REF(HHV(H,60.0),60.0)-LLV(L,60.0); Sp20.Name="Sp20";
FormulaData Ttf20 = ( (Bp20-Sp20)/((FormulaData)0.5*(Bp20+Sp20)) ) * (FormulaData)100.0; Ttf20.Name="Ttf20";

// Turns each Ttf into a flag: 1 when Ttf is zero or above, otherwise 0. A Ttf of exactly 0,
// meaning an unchanged midpoint, counts as 1.
FormulaData A1 = IF(Ttf1>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A1.Name="A1";
FormulaData A2 = IF(Ttf2>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A2.Name="A2";
FormulaData A3 = IF(Ttf3>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A3.Name="A3";
FormulaData A4 = IF(Ttf4>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A4.Name="A4";
FormulaData A5 = IF(ttf5>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A5.Name="A5";
FormulaData A6 = IF(ttf6>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A6.Name="A6";
FormulaData A7 = IF(ttf7>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A7.Name="A7";
FormulaData A8 = IF(ttf8>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A8.Name="A8";
FormulaData A9 = IF(ttf9>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A9.Name="A9";
FormulaData A10 = IF(ttf10>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A10.Name="A10";
FormulaData A11 = IF(Ttf11>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A11.Name="A11";
FormulaData A12 = IF(Ttf12>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A12.Name="A12";
FormulaData A13 = IF(Ttf13>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A13.Name="A13";
FormulaData A14 = IF(Ttf14>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A14.Name="A14";
FormulaData A15 = IF(Ttf15>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A15.Name="A15";
FormulaData A16 = IF(Ttf16>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A16.Name="A16";
FormulaData A17 = IF(Ttf17>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A17.Name="A17";
FormulaData A18 = IF(Ttf18>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A18.Name="A18";
FormulaData A19 = IF(Ttf19>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A19.Name="A19";
FormulaData A20 = IF(Ttf20>=((FormulaData)0.0),(FormulaData)1.0,(FormulaData)0.0); A20.Name="A20";
// Counts how many of the twenty lookbacks are flagged, giving a value from 0 to 20. Only its
// bar-to-bar change is used further down, in the bottom strip.
FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20); Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
// Five-bar moving average of Total, given red width-3 line attributes.
FormulaData TotalA = MA(Total,5.0); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");

// Fixed strip geometry: 42 units split into 21 equal steps.
FormulaData width = (FormulaData)21.0; width.Name="width";
FormulaData lowest = (FormulaData)0.0; lowest.Name="lowest";
FormulaData highest = (FormulaData)42.0; highest.Name="highest";
// (42−0)/21 gives a step of 2.
FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
// Each level is one step below the last, so band_k = 42 − 2k. That gives band1=40, band2=38,
// band20=2, band21=0 and band22=−2. The span from highest (42) down to band1 (40) gets no strip,
// and band22 sits one step below lowest. Changing width, highest or lowest shifts every strip,
// because the 22 levels are chained from these values.
FormulaData band1 = highest-BandWidth; band1.Name="band1";
FormulaData band2 = band1-BandWidth; band2.Name="band2";
FormulaData band3 = band2-BandWidth; band3.Name="band3";
FormulaData band4 = band3-BandWidth; band4.Name="band4";
FormulaData band5 = band4-BandWidth; band5.Name="band5";
FormulaData band6 = band5-BandWidth; band6.Name="band6";
FormulaData band7 = band6-BandWidth; band7.Name="band7";
FormulaData band8 = band7-BandWidth; band8.Name="band8";
FormulaData band9 = band8-BandWidth; band9.Name="band9";
FormulaData band10 = band9-BandWidth; band10.Name="band10";
FormulaData band11 = band10-BandWidth; band11.Name="band11";
FormulaData band12 = band11-BandWidth; band12.Name="band12";
FormulaData band13 = band12-BandWidth; band13.Name="band13";
FormulaData band14 = band13-BandWidth; band14.Name="band14";
FormulaData band15 = band14-BandWidth; band15.Name="band15";
FormulaData band16 = band15-BandWidth; band16.Name="band16";
FormulaData band17 = band16-BandWidth; band17.Name="band17";
FormulaData band18 = band17-BandWidth; band18.Name="band18";
FormulaData band19 = band18-BandWidth; band19.Name="band19";
FormulaData band20 = band19-BandWidth; band20.Name="band20";
FormulaData band21 = band20-BandWidth; band21.Name="band21";
FormulaData band22 = band21-BandWidth; band22.Name="band22";
// Strip for flag k lies between band(21−k) and band(22−k). For flag 20, that is 40 and 38. When
// the flag is 1, track1 takes the upper level and track2 the lower; otherwise they swap. Either
// way, the pair always covers the same two levels.
FormulaData track1_AR20 = IF(A20==(FormulaData)1.0,band1,band2); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20==(FormulaData)1.0,band2,band1); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
// Fills between the two tracks only on bars where A20 is 1, using this strip's first brush.
FormulaData FILLRGN_20_1 = FILLRGN(A20==(FormulaData)1.0,track1_AR20,track2_AR20); FILLRGN_20_1.SetAttrs("ExtendLR,Brush#FF0000FF");
// Complementary fill for bars where A20 is 0. Because A20 is only ever 0 or 1, each bar of the
// strip matches exactly one of the two fills.
FormulaData FILLRGN_20_0 = FILLRGN(A20==(FormulaData)0.0,track1_AR20,track2_AR20); FILLRGN_20_0.SetAttrs("ExtendLR,Brush#FFFF0000");
// Same pattern one strip lower; flag 19 occupies levels 38 to 36.
FormulaData track1_AR19 = IF(A19==(FormulaData)1.0,band2,band3); track1_AR19.Name="track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
FormulaData track2_AR19 = IF(A19==(FormulaData)1.0,band3,band2); track2_AR19.Name="track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_19_1 = FILLRGN(A19==(FormulaData)1.0,track1_AR19,track2_AR19); FILLRGN_19_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_19_0 = FILLRGN(A19==(FormulaData)0.0,track1_AR19,track2_AR19); FILLRGN_19_0.SetAttrs("ExtendLR,Brush#FFFF0000");
// Each following block drops one strip per lower flag index. Blocks for flags 11 to 20 share one
// pair of brushes.
FormulaData track1_AR18 = IF(A18==(FormulaData)1.0,band3,band4); track1_AR18.Name="track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
FormulaData track2_AR18 = IF(A18==(FormulaData)1.0,band4,band3); track2_AR18.Name="track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_18_1 = FILLRGN(A18==(FormulaData)1.0,track1_AR18,track2_AR18); FILLRGN_18_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_18_0 = FILLRGN(A18==(FormulaData)0.0,track1_AR18,track2_AR18); FILLRGN_18_0.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR17 = IF(A17==(FormulaData)1.0,band4,band5); track1_AR17.Name="track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
FormulaData track2_AR17 = IF(A17==(FormulaData)1.0,band5,band4); track2_AR17.Name="track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_17_1 = FILLRGN(A17==(FormulaData)1.0,track1_AR17,track2_AR17); FILLRGN_17_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_17_0 = FILLRGN(A17==(FormulaData)0.0,track1_AR17,track2_AR17); FILLRGN_17_0.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR16 = IF(A16==(FormulaData)1.0,band5,band6); track1_AR16.Name="track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
FormulaData track2_AR16 = IF(A16==(FormulaData)1.0,band6,band5); track2_AR16.Name="track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_16_1 = FILLRGN(A16==(FormulaData)1.0,track1_AR16,track2_AR16); FILLRGN_16_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_16_0 = FILLRGN(A16==(FormulaData)0.0,track1_AR16,track2_AR16); FILLRGN_16_0.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR15 = IF(A15==(FormulaData)1.0,band6,band7); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15==(FormulaData)1.0,band7,band6); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_15_1 = FILLRGN(A15==(FormulaData)1.0,track1_AR15,track2_AR15); FILLRGN_15_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_15_0 = FILLRGN(A15==(FormulaData)0.0,track1_AR15,track2_AR15); FILLRGN_15_0.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR14 = IF(A14==(FormulaData)1.0,band7,band8); track1_AR14.Name="track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
FormulaData track2_AR14 = IF(A14==(FormulaData)1.0,band8,band7); track2_AR14.Name="track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_14_1 = FILLRGN(A14==(FormulaData)1.0,track1_AR14,track2_AR14); FILLRGN_14_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_14_0 = FILLRGN(A14==(FormulaData)0.0,track1_AR14,track2_AR14); FILLRGN_14_0.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR13 = IF(A13==(FormulaData)1.0,band8,band9); track1_AR13.Name="track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
FormulaData track2_AR13 = IF(A13==(FormulaData)1.0,band9,band8); track2_AR13.Name="track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_13_1 = FILLRGN(A13==(FormulaData)1.0,track1_AR13,track2_AR13); FILLRGN_13_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_13_0 = FILLRGN(A13==(FormulaData)0.0,track1_AR13,track2_AR13); FILLRGN_13_0.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR12 = IF(A12==(FormulaData)1.0,band9,band10); track1_AR12.Name="track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
FormulaData track2_AR12 = IF(A12==(FormulaData)1.0,band10,band9); track2_AR12.Name="track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_12_1 = FILLRGN(A12==(FormulaData)1.0,track1_AR12,track2_AR12); FILLRGN_12_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_12_0 = FILLRGN(A12==(FormulaData)0.0,track1_AR12,track2_AR12); FILLRGN_12_0.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR11 = IF(A11==(FormulaData)1.0,band10,band11); track1_AR11.Name="track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
FormulaData track2_AR11 = IF(A11==(FormulaData)1.0,band11,band10); track2_AR11.Name="track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_11_1 = FILLRGN(A11==(FormulaData)1.0,track1_AR11,track2_AR11); FILLRGN_11_1.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILLRGN_11_0 = FILLRGN(A11==(FormulaData)0.0,track1_AR11,track2_AR11); FILLRGN_11_0.SetAttrs("ExtendLR,Brush#FFFF0000");
// From flag 10 down to flag 1, the strips use a second pair of brushes. This visually separates
// the ten shorter lookbacks from the ten longer ones.
FormulaData track1_AR10 = IF(A10==(FormulaData)1.0,band11,band12); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10==(FormulaData)1.0,band12,band11); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_10_1 = FILLRGN(A10==(FormulaData)1.0,track1_AR10,track2_AR10); FILLRGN_10_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_10_0 = FILLRGN(A10==(FormulaData)0.0,track1_AR10,track2_AR10); FILLRGN_10_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR9 = IF(A9==(FormulaData)1.0,band12,band13); track1_AR9.Name="track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
FormulaData track2_AR9 = IF(A9==(FormulaData)1.0,band13,band12); track2_AR9.Name="track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_9_1 = FILLRGN(A9==(FormulaData)1.0,track1_AR9,track2_AR9); FILLRGN_9_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_9_0 = FILLRGN(A9==(FormulaData)0.0,track1_AR9,track2_AR9); FILLRGN_9_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR8 = IF(A8==(FormulaData)1.0,band13,band14); track1_AR8.Name="track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
FormulaData track2_AR8 = IF(A8==(FormulaData)1.0,band14,band13); track2_AR8.Name="track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_8_1 = FILLRGN(A8==(FormulaData)1.0,track1_AR8,track2_AR8); FILLRGN_8_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_8_0 = FILLRGN(A8==(FormulaData)0.0,track1_AR8,track2_AR8); FILLRGN_8_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR7 = IF(A7==(FormulaData)1.0,band14,band15); track1_AR7.Name="track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
FormulaData track2_AR7 = IF(A7==(FormulaData)1.0,band15,band14); track2_AR7.Name="track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_7_1 = FILLRGN(A7==(FormulaData)1.0,track1_AR7,track2_AR7); FILLRGN_7_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_7_0 = FILLRGN(A7==(FormulaData)0.0,track1_AR7,track2_AR7); FILLRGN_7_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR6 = IF(A6==(FormulaData)1.0,band15,band16); track1_AR6.Name="track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
FormulaData track2_AR6 = IF(A6==(FormulaData)1.0,band16,band15); track2_AR6.Name="track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_6_1 = FILLRGN(A6==(FormulaData)1.0,track1_AR6,track2_AR6); FILLRGN_6_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_6_0 = FILLRGN(A6==(FormulaData)0.0,track1_AR6,track2_AR6); FILLRGN_6_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR5 = IF(A5==(FormulaData)1.0,band16,band17); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5==(FormulaData)1.0,band17,band16); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_5_1 = FILLRGN(A5==(FormulaData)1.0,track1_AR5,track2_AR5); FILLRGN_5_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_5_0 = FILLRGN(A5==(FormulaData)0.0,track1_AR5,track2_AR5); FILLRGN_5_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR4 = IF(A4==(FormulaData)1.0,band17,band18); track1_AR4.Name="track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
FormulaData track2_AR4 = IF(A4==(FormulaData)1.0,band18,band17); track2_AR4.Name="track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_4_1 = FILLRGN(A4==(FormulaData)1.0,track1_AR4,track2_AR4); FILLRGN_4_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_4_0 = FILLRGN(A4==(FormulaData)0.0,track1_AR4,track2_AR4); FILLRGN_4_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR3 = IF(A3==(FormulaData)1.0,band18,band19); track1_AR3.Name="track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
FormulaData track2_AR3 = IF(A3==(FormulaData)1.0,band19,band18); track2_AR3.Name="track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_3_1 = FILLRGN(A3==(FormulaData)1.0,track1_AR3,track2_AR3); FILLRGN_3_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_3_0 = FILLRGN(A3==(FormulaData)0.0,track1_AR3,track2_AR3); FILLRGN_3_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR2 = IF(A2==(FormulaData)1.0,band19,band20); track1_AR2.Name="track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
FormulaData track2_AR2 = IF(A2==(FormulaData)1.0,band20,band19); track2_AR2.Name="track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_2_1 = FILLRGN(A2==(FormulaData)1.0,track1_AR2,track2_AR2); FILLRGN_2_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_2_0 = FILLRGN(A2==(FormulaData)0.0,track1_AR2,track2_AR2); FILLRGN_2_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
// Flag 1, the 3-bar lookback, gets the lowest flag strip: band20 to band21, or 2 down to 0.
FormulaData track1_AR1 = IF(A1==(FormulaData)1.0,band20,band21); track1_AR1.Name="track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
FormulaData track2_AR1 = IF(A1==(FormulaData)1.0,band21,band20); track2_AR1.Name="track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
FormulaData FILLRGN_1_1 = FILLRGN(A1==(FormulaData)1.0,track1_AR1,track2_AR1); FILLRGN_1_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData FILLRGN_1_0 = FILLRGN(A1==(FormulaData)0.0,track1_AR1,track2_AR1); FILLRGN_1_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
// Bottom strip between band21 (0) and band22 (−2), driven by Total against its previous bar. An
// unchanged Total takes the same branch as a rising one. Example: Total 12 after 12 picks band21
// for track1, and Total 11 after 12 picks band22.
FormulaData track1_AR0 = IF(Total>=REF(Total,1.0),band21,band22); track1_AR0.Name="track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
FormulaData track2_AR0 = IF(Total>=REF(Total,1.0),band22,band21); track2_AR0.Name="track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
// Filled on bars where Total is at or above the previous bar's Total, with a brush separate from
// the flag strips.
FormulaData FILLRGN_0_1 = FILLRGN(Total>=REF(Total,1.0),track1_AR0,track2_AR0); FILLRGN_0_1.SetAttrs("ExtendLR,Brush#FF00FF00");
// Uses the strict opposite comparison, so every bar with a previous Total gets exactly one of the
// two bottom-strip fills.
FormulaData FILLRGN_0_0 = FILLRGN(Total<REF(Total,1.0),track1_AR0,track2_AR0); FILLRGN_0_0.SetAttrs("ExtendLR,Brush#FF800000");
 // Turns off text display for all 42 track series, which is both lines of each of the 21 strips.
 SETTEXTVISIBLE(track1_AR1,false); SETTEXTVISIBLE(track2_AR1,false);SETTEXTVISIBLE(track1_AR2,false); SETTEXTVISIBLE(track2_AR2,false);SETTEXTVISIBLE(track1_AR3,false); SETTEXTVISIBLE(track2_AR3,false);SETTEXTVISIBLE(track1_AR4,false); SETTEXTVISIBLE(track2_AR4,false);SETTEXTVISIBLE(track1_AR5,false); SETTEXTVISIBLE(track2_AR5,false);SETTEXTVISIBLE(track1_AR6,false); SETTEXTVISIBLE(track2_AR6,false);SETTEXTVISIBLE(track1_AR7,false); SETTEXTVISIBLE(track2_AR7,false);SETTEXTVISIBLE(track1_AR8,false); SETTEXTVISIBLE(track2_AR8,false);SETTEXTVISIBLE(track1_AR9,false); SETTEXTVISIBLE(track2_AR9,false);SETTEXTVISIBLE(track1_AR10,false); SETTEXTVISIBLE(track2_AR10,false);SETTEXTVISIBLE(track1_AR11,false); SETTEXTVISIBLE(track2_AR11,false);SETTEXTVISIBLE(track1_AR12,false); SETTEXTVISIBLE(track2_AR12,false);SETTEXTVISIBLE(track1_AR13,false); SETTEXTVISIBLE(track2_AR13,false);SETTEXTVISIBLE(track1_AR14,false); SETTEXTVISIBLE(track2_AR14,false);SETTEXTVISIBLE(track1_AR15,false); SETTEXTVISIBLE(track2_AR15,false);SETTEXTVISIBLE(track1_AR16,false); SETTEXTVISIBLE(track2_AR16,false);SETTEXTVISIBLE(track1_AR17,false); SETTEXTVISIBLE(track2_AR17,false);SETTEXTVISIBLE(track1_AR18,false); SETTEXTVISIBLE(track2_AR18,false);SETTEXTVISIBLE(track1_AR19,false); SETTEXTVISIBLE(track2_AR19,false);SETTEXTVISIBLE(track1_AR20,false); SETTEXTVISIBLE(track2_AR20,false);SETTEXTVISIBLE(track1_AR0,false); SETTEXTVISIBLE(track2_AR0,false);



            // Package order runs strip by strip from flag 20 down to the Total strip. Each strip
            // contributes track1, track2, the flag-1 or rising fill, and then the flag-0 or
            // falling fill, for 84 entries in all. Only these 84 series reach the chart.
            return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,FILLRGN_20_1,FILLRGN_20_0,track1_AR19,track2_AR19,FILLRGN_19_1,FILLRGN_19_0,track1_AR18,track2_AR18,FILLRGN_18_1,FILLRGN_18_0,track1_AR17,track2_AR17,FILLRGN_17_1,FILLRGN_17_0,track1_AR16,track2_AR16,FILLRGN_16_1,FILLRGN_16_0,track1_AR15,track2_AR15,FILLRGN_15_1,FILLRGN_15_0,track1_AR14,track2_AR14,FILLRGN_14_1,FILLRGN_14_0,track1_AR13,track2_AR13,FILLRGN_13_1,FILLRGN_13_0,track1_AR12,track2_AR12,FILLRGN_12_1,FILLRGN_12_0,track1_AR11,track2_AR11,FILLRGN_11_1,FILLRGN_11_0,track1_AR10,track2_AR10,FILLRGN_10_1,FILLRGN_10_0,track1_AR9,track2_AR9,FILLRGN_9_1,FILLRGN_9_0,track1_AR8,track2_AR8,FILLRGN_8_1,FILLRGN_8_0,track1_AR7,track2_AR7,FILLRGN_7_1,FILLRGN_7_0,track1_AR6,track2_AR6,FILLRGN_6_1,FILLRGN_6_0,track1_AR5,track2_AR5,FILLRGN_5_1,FILLRGN_5_0,track1_AR4,track2_AR4,FILLRGN_4_1,FILLRGN_4_0,track1_AR3,track2_AR3,FILLRGN_3_1,FILLRGN_3_0,track1_AR2,track2_AR2,FILLRGN_2_1,FILLRGN_2_0,track1_AR1,track2_AR1,FILLRGN_1_1,FILLRGN_1_0,track1_AR0,track2_AR0,FILLRGN_0_1,FILLRGN_0_0}, "");
        }

        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Description is left empty.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
