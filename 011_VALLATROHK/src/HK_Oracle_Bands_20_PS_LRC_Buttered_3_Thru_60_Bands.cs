/*
 * Builds a chart of twenty stacked horizontal stripes plus one summary stripe from price bars.
 * Twenty two-pole Butterworth filters of the open/close midpoint, with periods 3 through 60 in
 * steps of 3, are each compared with LRC(C, n) of the same period. Each comparison is reduced to a
 * 0/1 state according to whether "above" or "below" held most recently. Each state picks the fill
 * for its own fixed-height stripe between two constant band levels. The sum of the states drives a
 * bottom stripe that shows whether that sum rose or fell since the previous bar. Run computes
 * everything in one pass and returns all track lines and fills to the platform as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The attribute files the formula under the user category "HK".
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_PS_LRC_Buttered_3_Thru_60_Bands : FormulaBase
	{
        /// <summary>
        /// The constructor only defers to FormulaBase. No state is prepared here, because every
        /// series is created inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_PS_LRC_Buttered_3_Thru_60_Bands() : base()
        { }

        /// <summary>
        /// Builds the series in dependency order: filters, comparisons, states, their sum, band
        /// levels, then the tracks and fills that use them. Each FormulaData holds a whole series,
        /// so comparisons, IF and arithmetic below are evaluated per bar. The lines must keep this
        /// order because each one reads variables made above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else because OPEN, CLOSE and the functions used below read
            // their bars through the base class's DataProvider.
            this.DataProvider = DP;
            // Each filter takes the midpoint of open and close; for example, open 10 and close 12
            // give 11. Filter Bk uses period 3k, so B1 uses 3 and B20 uses 60. Names are set so
            // each series can be identified by name.
            FormulaData B1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3); B1.Name = "B1";
            FormulaData B2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6); B2.Name = "B2";
            FormulaData B3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9); B3.Name = "B3";
            FormulaData B4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); B4.Name = "B4";
            FormulaData B5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); B5.Name = "B5";
            FormulaData B6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18); B6.Name = "B6";
            FormulaData B7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21); B7.Name = "B7";
            FormulaData B8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); B8.Name = "B8";
            FormulaData B9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27); B9.Name = "B9";
            FormulaData B10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); B10.Name = "B10";
            FormulaData B11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33); B11.Name = "B11";
            FormulaData B12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); B12.Name = "B12";
            FormulaData B13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39); B13.Name = "B13";
            FormulaData B14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42); B14.Name = "B14";
            FormulaData B15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); B15.Name = "B15";
            FormulaData B16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); B16.Name = "B16";
            FormulaData B17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51); B17.Name = "B17";
            FormulaData B18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54); B18.Name = "B18";
            FormulaData B19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57); B19.Name = "B19";
            // B20, with period 60, is the longest filter; its state feeds the top stripe.
            FormulaData B20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B20.Name = "B20";
            // Each filter is compared with LRC(C, n) at the same period n = 3k. D is true on bars
            // where LRC is strictly above Bk, and E on bars where it is strictly below. On a bar
            // where the two are equal neither is true, so that bar does not update either count
            // used in the A lines.
            FormulaData D1=LRC(C,3)>B1; D1.Name = "D1";
            FormulaData E1=LRC(C,3)<B1; E1.Name = "E1";
            FormulaData D2=LRC(C,6)>B2; D2.Name = "D2";
            FormulaData E2=LRC(C,6)<B2; E2.Name = "E2";
            FormulaData D3=LRC(C,9)>B3; D3.Name = "D3";
            FormulaData E3=LRC(C,9)<B3; E3.Name = "E3";
            FormulaData D4=LRC(C,12)>B4; D4.Name = "D4";
            FormulaData E4=LRC(C,12)<B4; E4.Name = "E4";
            FormulaData D5=LRC(C,15)>B5; D5.Name = "D5";
            FormulaData E5=LRC(C,15)<B5; E5.Name = "E5";
            FormulaData D6=LRC(C,18)>B6; D6.Name = "D6";
            FormulaData E6=LRC(C,18)<B6; E6.Name = "E6";
            FormulaData D7=LRC(C,21)>B7; D7.Name = "D7";
            FormulaData E7=LRC(C,21)<B7; E7.Name = "E7";
            FormulaData D8=LRC(C,24)>B8; D8.Name = "D8";
            FormulaData E8=LRC(C,24)<B8; E8.Name = "E8";
            FormulaData D9=LRC(C,27)>B9; D9.Name = "D9";
            FormulaData E9=LRC(C,27)<B9; E9.Name = "E9";
            FormulaData D10=LRC(C,30)>B10; D10.Name = "D10";
            FormulaData E10=LRC(C,30)<B10; E10.Name = "E10";
            FormulaData D11=LRC(C,33)>B11; D11.Name = "D11";
            FormulaData E11=LRC(C,33)<B11; E11.Name = "E11";
            FormulaData D12=LRC(C,36)>B12; D12.Name = "D12";
            FormulaData E12=LRC(C,36)<B12; E12.Name = "E12";
            FormulaData D13=LRC(C,39)>B13; D13.Name = "D13";
            FormulaData E13=LRC(C,39)<B13; E13.Name = "E13";
            FormulaData D14=LRC(C,42)>B14; D14.Name = "D14";
            FormulaData E14=LRC(C,42)<B14; E14.Name = "E14";
            FormulaData D15=LRC(C,45)>B15; D15.Name = "D15";
            FormulaData E15=LRC(C,45)<B15; E15.Name = "E15";
            FormulaData D16=LRC(C,48)>B16; D16.Name = "D16";
            FormulaData E16=LRC(C,48)<B16; E16.Name = "E16";
            FormulaData D17=LRC(C,51)>B17; D17.Name = "D17";
            FormulaData E17=LRC(C,51)<B17; E17.Name = "E17";
            FormulaData D18=LRC(C,54)>B18; D18.Name = "D18";
            FormulaData E18=LRC(C,54)<B18; E18.Name = "E18";
            FormulaData D19=LRC(C,57)>B19; D19.Name = "D19";
            FormulaData E19=LRC(C,57)<B19; E19.Name = "E19";
            // Last comparison pair, for period 60. Adding a period means adding a filter, a D/E
            // pair, an A line, a stripe and package entries, and moving the band levels.
            FormulaData D20=LRC(C,60)>B20; D20.Name = "D20";
            FormulaData E20=LRC(C,60)<B20; E20.Name = "E20";
            // A is 1 when D held more recently than E. BARSSINCE gives the bars since its
            // condition was last true. If LRC was above 2 bars ago and below 5 bars ago, then 2 <
            // 5 and A1 is 1. If LRC is above on the current bar, BARSSINCE(D) is 0. D and E can
            // never hold on the same bar, so their counts differ whenever both have occurred. Any
            // tie falls to the else branch and gives 0.
            FormulaData A1=IF(BARSSINCE(D1)<BARSSINCE(E1), 1, 0); A1.Name = "A1";
            FormulaData A2=IF(BARSSINCE(D2)<BARSSINCE(E2), 1, 0); A2.Name = "A2";
            FormulaData A3=IF(BARSSINCE(D3)<BARSSINCE(E3), 1, 0); A3.Name = "A3";
            FormulaData A4=IF(BARSSINCE(D4)<BARSSINCE(E4), 1, 0); A4.Name = "A4";
            FormulaData A5=IF(BARSSINCE(D5)<BARSSINCE(E5), 1, 0); A5.Name = "A5";
            FormulaData A6=IF(BARSSINCE(D6)<BARSSINCE(E6), 1, 0); A6.Name = "A6";
            FormulaData A7=IF(BARSSINCE(D7)<BARSSINCE(E7), 1, 0); A7.Name = "A7";
            FormulaData A8=IF(BARSSINCE(D8)<BARSSINCE(E8), 1, 0); A8.Name = "A8";
            FormulaData A9=IF(BARSSINCE(D9)<BARSSINCE(E9), 1, 0); A9.Name = "A9";
            FormulaData A10=IF(BARSSINCE(D10)<BARSSINCE(E10), 1, 0); A10.Name = "A10";
            FormulaData A11=IF(BARSSINCE(D11)<BARSSINCE(E11), 1, 0); A11.Name = "A11";
            FormulaData A12=IF(BARSSINCE(D12)<BARSSINCE(E12), 1, 0); A12.Name = "A12";
            FormulaData A13=IF(BARSSINCE(D13)<BARSSINCE(E13), 1, 0); A13.Name = "A13";
            FormulaData A14=IF(BARSSINCE(D14)<BARSSINCE(E14), 1, 0); A14.Name = "A14";
            FormulaData A15=IF(BARSSINCE(D15)<BARSSINCE(E15), 1, 0); A15.Name = "A15";
            FormulaData A16=IF(BARSSINCE(D16)<BARSSINCE(E16), 1, 0); A16.Name = "A16";
            FormulaData A17=IF(BARSSINCE(D17)<BARSSINCE(E17), 1, 0); A17.Name = "A17";
            FormulaData A18=IF(BARSSINCE(D18)<BARSSINCE(E18), 1, 0); A18.Name = "A18";
            FormulaData A19=IF(BARSSINCE(D19)<BARSSINCE(E19), 1, 0); A19.Name = "A19";
            // A20 belongs to the period-60 pair and is drawn at the top of the chart.
            FormulaData A20=IF(BARSSINCE(D20)<BARSSINCE(E20), 1, 0); A20.Name = "A20";
            // Total counts how many of the twenty periods are in state 1, so it ranges from 0 to
            // 20. For example, A1 through A13 equal to 1 and the rest 0 give 13. Its bar-to-bar
            // change selects the fill of the summary stripe further down.
            FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA=MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Layout constants for the stripes. width is the number of equal steps between highest
            // and lowest, not a line width.
            FormulaData width=21; width.Name = "width";
            FormulaData lowest=0; lowest.Name = "lowest";
            FormulaData highest=42; highest.Name = "highest";
            // With the current constants, BandWidth = (42 - 0) / 21 = 2, which is the height of
            // every stripe.
            FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name = "BandWidth";
            // Each level sits one BandWidth below the previous one: band1 = 40, band2 = 38, and in
            // general bandN = 42 - 2N. Changing lowest, highest or width shifts or rescales all 22
            // levels together. The number of levels is fixed by these lines, not by width.
            FormulaData band1=highest-BandWidth; band1.Name = "band1";
            FormulaData band2=band1-BandWidth; band2.Name = "band2";
            FormulaData band3=band2-BandWidth; band3.Name = "band3";
            FormulaData band4=band3-BandWidth; band4.Name = "band4";
            FormulaData band5=band4-BandWidth; band5.Name = "band5";
            FormulaData band6=band5-BandWidth; band6.Name = "band6";
            FormulaData band7=band6-BandWidth; band7.Name = "band7";
            FormulaData band8=band7-BandWidth; band8.Name = "band8";
            FormulaData band9=band8-BandWidth; band9.Name = "band9";
            FormulaData band10=band9-BandWidth; band10.Name = "band10";
            FormulaData band11=band10-BandWidth; band11.Name = "band11";
            FormulaData band12=band11-BandWidth; band12.Name = "band12";
            FormulaData band13=band12-BandWidth; band13.Name = "band13";
            FormulaData band14=band13-BandWidth; band14.Name = "band14";
            FormulaData band15=band14-BandWidth; band15.Name = "band15";
            FormulaData band16=band15-BandWidth; band16.Name = "band16";
            FormulaData band17=band16-BandWidth; band17.Name = "band17";
            FormulaData band18=band17-BandWidth; band18.Name = "band18";
            FormulaData band19=band18-BandWidth; band19.Name = "band19";
            FormulaData band20=band19-BandWidth; band20.Name = "band20";
            // band21 works out to 0, equal to lowest. It is the bottom edge of the period-3 stripe
            // and the top edge of the summary stripe.
            FormulaData band21=band20-BandWidth; band21.Name = "band21";
            // band22 lies one step below lowest, at -2 with the current values, so the summary
            // stripe is drawn below zero.
            FormulaData band22=band21-BandWidth; band22.Name = "band22";
            // Top stripe, between band1 and band2 (40 and 38), shows A20. Each later stripe is one
            // step lower, ending with A1 between band20 and band21. When A20 is 1, track1 sits on
            // the upper edge and track2 on the lower edge; when it is 0 they swap. The two lines
            // trade places at each flip but always bound the same stripe.
            FormulaData track1_AR20=IF(A20==1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20=IF(A20==1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A20 is 1. The next line fills the same
            // stripe where A20 is 0 with a different brush string. Since A20 is only ever 0 or 1,
            // each bar of the stripe gets one of the two fills.
            FormulaData UPlong1=FILLRGN(A20==1, track1_AR20, track2_AR20); UPlong1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong1=FILLRGN(A20==0, track1_AR20, track2_AR20); DNlong1.SetAttrs("ExtendLR,Brush#FFFF0000");
            // The same pattern repeats for A19 down to A1. State A(21-k) fills the stripe from
            // band k to band k+1 using UPlong k and DNlong k. For example, k = 2 gives A19 between
            // band2 and band3 (38 to 36).
            FormulaData track1_AR19=IF(A19==1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19=IF(A19==1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData UPlong2=FILLRGN(A19==1, track1_AR19, track2_AR19); UPlong2.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong2=FILLRGN(A19==0, track1_AR19, track2_AR19); DNlong2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18=IF(A18==1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18=IF(A18==1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData UPlong3=FILLRGN(A18==1, track1_AR18, track2_AR18); UPlong3.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong3=FILLRGN(A18==0, track1_AR18, track2_AR18); DNlong3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17=IF(A17==1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17=IF(A17==1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData UPlong4=FILLRGN(A17==1, track1_AR17, track2_AR17); UPlong4.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong4=FILLRGN(A17==0, track1_AR17, track2_AR17); DNlong4.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16=IF(A16==1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16=IF(A16==1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData UPlong5=FILLRGN(A16==1, track1_AR16, track2_AR16); UPlong5.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong5=FILLRGN(A16==0, track1_AR16, track2_AR16); DNlong5.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15=IF(A15==1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15=IF(A15==1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData UPlong6=FILLRGN(A15==1, track1_AR15, track2_AR15); UPlong6.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong6=FILLRGN(A15==0, track1_AR15, track2_AR15); DNlong6.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14=IF(A14==1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14=IF(A14==1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData UPlong7=FILLRGN(A14==1, track1_AR14, track2_AR14); UPlong7.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong7=FILLRGN(A14==0, track1_AR14, track2_AR14); DNlong7.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13=IF(A13==1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13=IF(A13==1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData UPlong8=FILLRGN(A13==1, track1_AR13, track2_AR13); UPlong8.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong8=FILLRGN(A13==0, track1_AR13, track2_AR13); DNlong8.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12=IF(A12==1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12=IF(A12==1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData UPlong9=FILLRGN(A12==1, track1_AR12, track2_AR12); UPlong9.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong9=FILLRGN(A12==0, track1_AR12, track2_AR12); DNlong9.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11=IF(A11==1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11=IF(A11==1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData UPlong10=FILLRGN(A11==1, track1_AR11, track2_AR11); UPlong10.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DNlong10=FILLRGN(A11==0, track1_AR11, track2_AR11); DNlong10.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10=IF(A10==1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10=IF(A10==1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 downward, the two fills use a second pair of brush strings. The ten shorter
            // periods (3 to 30) are therefore drawn with different brushes from the ten longer
            // ones (33 to 60).
            FormulaData UPlong11=FILLRGN(A10==1, track1_AR10, track2_AR10); UPlong11.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong11=FILLRGN(A10==0, track1_AR10, track2_AR10); DNlong11.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9=IF(A9==1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9=IF(A9==1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData UPlong12=FILLRGN(A9==1, track1_AR9, track2_AR9); UPlong12.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong12=FILLRGN(A9==0, track1_AR9, track2_AR9); DNlong12.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8=IF(A8==1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8=IF(A8==1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData UPlong13=FILLRGN(A8==1, track1_AR8, track2_AR8); UPlong13.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong13=FILLRGN(A8==0, track1_AR8, track2_AR8); DNlong13.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7=IF(A7==1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7=IF(A7==1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData UPlong14=FILLRGN(A7==1, track1_AR7, track2_AR7); UPlong14.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong14=FILLRGN(A7==0, track1_AR7, track2_AR7); DNlong14.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6=IF(A6==1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6=IF(A6==1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData UPlong15=FILLRGN(A6==1, track1_AR6, track2_AR6); UPlong15.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong15=FILLRGN(A6==0, track1_AR6, track2_AR6); DNlong15.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5=IF(A5==1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5=IF(A5==1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData UPlong16=FILLRGN(A5==1, track1_AR5, track2_AR5); UPlong16.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong16=FILLRGN(A5==0, track1_AR5, track2_AR5); DNlong16.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4=IF(A4==1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4=IF(A4==1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData UPlong17=FILLRGN(A4==1, track1_AR4, track2_AR4); UPlong17.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong17=FILLRGN(A4==0, track1_AR4, track2_AR4); DNlong17.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3=IF(A3==1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3=IF(A3==1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData UPlong18=FILLRGN(A3==1, track1_AR3, track2_AR3); UPlong18.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong18=FILLRGN(A3==0, track1_AR3, track2_AR3); DNlong18.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2=IF(A2==1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2=IF(A2==1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData UPlong19=FILLRGN(A2==1, track1_AR2, track2_AR2); UPlong19.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong19=FILLRGN(A2==0, track1_AR2, track2_AR2); DNlong19.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Lowest state stripe, between band20 and band21 (2 down to 0), for the period-3 pair.
            FormulaData track1_AR1=IF(A1==1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1=IF(A1==1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData UPlong20=FILLRGN(A1==1, track1_AR1, track2_AR1); UPlong20.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DNlong20=FILLRGN(A1==0, track1_AR1, track2_AR1); DNlong20.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Summary stripe between band21 and band22 (0 to -2). It compares Total with its value
            // one bar back via REF. If Total goes from 12 to 12 or to 13, the >= branch applies,
            // so an unchanged sum counts as rising. A drop from 12 to 11 takes the other branch.
            // The track swap works as in the stripes above.
            FormulaData track1_AR0=IF(Total>=REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0=IF(Total>=REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // This fill and the next use conditions that are exact opposites, >= and <, so they
            // never overlap on a bar. They use a third pair of brush strings, distinct from the
            // state stripes.
            FormulaData UPlong=FILLRGN(Total>=REF(Total, 1), track1_AR0, track2_AR0); UPlong.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData DNlong=FILLRGN(Total<REF(Total, 1), track1_AR0, track2_AR0); DNlong.SetAttrs("ExtendLR,Brush#FF800000");
            // Each of the 21 track pairs, including the summary pair, is passed to SETTEXTVISIBLE
            // with false. A new stripe needs its own pair of calls here to behave like the others.
            this.SETTEXTVISIBLE(track1_AR1, false); this.SETTEXTVISIBLE(track2_AR1, false);
            this.SETTEXTVISIBLE(track1_AR2, false); this.SETTEXTVISIBLE(track2_AR2, false);
            this.SETTEXTVISIBLE(track1_AR3, false); this.SETTEXTVISIBLE(track2_AR3, false);
            this.SETTEXTVISIBLE(track1_AR4, false); this.SETTEXTVISIBLE(track2_AR4, false);
            this.SETTEXTVISIBLE(track1_AR5, false); this.SETTEXTVISIBLE(track2_AR5, false);
            this.SETTEXTVISIBLE(track1_AR6, false); this.SETTEXTVISIBLE(track2_AR6, false);
            this.SETTEXTVISIBLE(track1_AR7, false); this.SETTEXTVISIBLE(track2_AR7, false);
            this.SETTEXTVISIBLE(track1_AR8, false); this.SETTEXTVISIBLE(track2_AR8, false);
            this.SETTEXTVISIBLE(track1_AR9, false); this.SETTEXTVISIBLE(track2_AR9, false);
            this.SETTEXTVISIBLE(track1_AR10, false); this.SETTEXTVISIBLE(track2_AR10, false);
            this.SETTEXTVISIBLE(track1_AR11, false); this.SETTEXTVISIBLE(track2_AR11, false);
            this.SETTEXTVISIBLE(track1_AR12, false); this.SETTEXTVISIBLE(track2_AR12, false);
            this.SETTEXTVISIBLE(track1_AR13, false); this.SETTEXTVISIBLE(track2_AR13, false);
            this.SETTEXTVISIBLE(track1_AR14, false); this.SETTEXTVISIBLE(track2_AR14, false);
            this.SETTEXTVISIBLE(track1_AR15, false); this.SETTEXTVISIBLE(track2_AR15, false);
            this.SETTEXTVISIBLE(track1_AR16, false); this.SETTEXTVISIBLE(track2_AR16, false);
            this.SETTEXTVISIBLE(track1_AR17, false); this.SETTEXTVISIBLE(track2_AR17, false);
            this.SETTEXTVISIBLE(track1_AR18, false); this.SETTEXTVISIBLE(track2_AR18, false);
            this.SETTEXTVISIBLE(track1_AR19, false); this.SETTEXTVISIBLE(track2_AR19, false);
            this.SETTEXTVISIBLE(track1_AR20, false); this.SETTEXTVISIBLE(track2_AR20, false);
            this.SETTEXTVISIBLE(track1_AR0, false); this.SETTEXTVISIBLE(track2_AR0, false);
            // Lists the series from the top stripe (period 60) down to the summary stripe, four
            // per stripe: the two tracks, the up fill, then the down fill, for 84 entries. The
            // filters, comparisons, states and band levels are used only to build these. A new
            // track or fill must be added to this array to be returned. The second argument is an
            // empty string.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, UPlong1, DNlong1,  
track1_AR19, track2_AR19, UPlong2, DNlong2,  track1_AR18, track2_AR18, UPlong3, DNlong3,  
track1_AR17, track2_AR17, UPlong4, DNlong4,  track1_AR16, track2_AR16, UPlong5, DNlong5,  
track1_AR15, track2_AR15, UPlong6, DNlong6,  track1_AR14, track2_AR14, UPlong7, DNlong7,  
track1_AR13, track2_AR13, UPlong8, DNlong8,  track1_AR12, track2_AR12, UPlong9, DNlong9,  
track1_AR11, track2_AR11, UPlong10, DNlong10,  track1_AR10, track2_AR10, UPlong11, DNlong11,  
track1_AR9, track2_AR9, UPlong12, DNlong12,  track1_AR8, track2_AR8, UPlong13, DNlong13,  
track1_AR7, track2_AR7, UPlong14, DNlong14,  track1_AR6, track2_AR6, UPlong15, DNlong15,  
track1_AR5, track2_AR5, UPlong16, DNlong16,  track1_AR4, track2_AR4, UPlong17, DNlong17,  
track1_AR3, track2_AR3, UPlong18, DNlong18,  track1_AR2, track2_AR2, UPlong19, DNlong19,  
track1_AR1, track2_AR1, UPlong20, DNlong20,  track1_AR0, track2_AR0, UPlong, DNlong }, "");
        }

        /// <summary>
        /// Display name reported for the formula is the constant "Bands".
        /// </summary>
        public override string LongName
		{
            get { return "Bands"; }
        }

        /// <summary>
        /// No description text is supplied; the property returns an empty string.
        /// </summary>
        public override string Description
		{
            get { return ""; }
        }
	}
}
