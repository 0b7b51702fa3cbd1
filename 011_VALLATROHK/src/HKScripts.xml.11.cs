/*
 * Draws a chart of 21 stacked horizontal rows. Twenty rows show, for CCI lookbacks of 4 to 80 bars
 * in steps of 4, whether the CCI of typical price is at or above zero. The bottom row shows
 * whether the count of such lookbacks rose or held against the prior bar, or fell. Run turns each
 * lookback's CCI into a 0/1 flag and sums the flags into Total. It then lays out fixed bands 2
 * units apart from 40 down to -2. Each row is a pair of track lines plus two FILLRGN series that
 * fill the gap between them in one of two brushes, picked by the row's flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups this indicator under the LANDERA category in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_CCI_4_Thru_80_Bands : FormulaBase
    {
        #region Public methods

        /// <summary>
        /// Needs no setup, because Run builds every series from the provider it is given.
        /// </summary>
        public HK_Oracle_Bands_20_CCI_4_Thru_80_Bands()
        {
        }

        /// <summary>
        /// Builds the whole chart in one pass of straight-line code: typical price, then the twenty
        /// flags, then Total, then the fixed band levels, and then one row of tracks and fills per
        /// flag. It returns only the track and fill series; TYP, the flags, Total and the band
        /// levels feed those series but are not themselves in the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned to the inherited DataProvider property before any formula
            // line, so the HIGH, LOW and CLOSE series used below belong to this run's data.
            DataProvider = DP;
// Typical price, the mean of high, low and close; for example, high 12, low 8 and close 10 give
// 10. Every CCI below is taken on this series.
FormulaData TYP = (HIGH+LOW+CLOSE)/3;
TYP.Name = "TYP";
// Each A line is a CCI test: typical price minus its n-bar average, divided by 0.015 times its
// n-bar average deviation, compared with zero. The result is 1 when the ratio is zero or positive
// and 0 otherwise. Worked case: TYP 105, MA 100 and AVEDEV 2 give 5 / 0.03, about 166.7, so the
// flag is 1. A1 uses n = 4, and each following flag adds 4.
FormulaData A1 = IF((((TYP-MA(TYP,4))/(0.015*AVEDEV(TYP,4)))>=0),1,0);
A1.Name = "A1";
FormulaData A2 = IF((((TYP-MA(TYP,8))/(0.015*AVEDEV(TYP,8)))>=0),1,0);
A2.Name = "A2";
FormulaData A3 = IF((((TYP-MA(TYP,12))/(0.015*AVEDEV(TYP,12)))>=0),1,0);
A3.Name = "A3";
FormulaData A4 = IF((((TYP-MA(TYP,16))/(0.015*AVEDEV(TYP,16)))>=0),1,0);
A4.Name = "A4";
// A5 uses a 20-bar lookback; the flag index times 4 gives the period throughout, so A5 uses 5 × 4
// = 20.
FormulaData A5 = IF((((TYP-MA(TYP,20))/(0.015*AVEDEV(TYP,20)))>=0),1,0);
A5.Name = "A5";
FormulaData A6 = IF((((TYP-MA(TYP,24))/(0.015*AVEDEV(TYP,24)))>=0),1,0);
A6.Name = "A6";
FormulaData A7 = IF((((TYP-MA(TYP,28))/(0.015*AVEDEV(TYP,28)))>=0),1,0);
A7.Name = "A7";
FormulaData A8 = IF((((TYP-MA(TYP,32))/(0.015*AVEDEV(TYP,32)))>=0),1,0);
A8.Name = "A8";
FormulaData A9 = IF((((TYP-MA(TYP,36))/(0.015*AVEDEV(TYP,36)))>=0),1,0);
A9.Name = "A9";
FormulaData A10 = IF((((TYP-MA(TYP,40))/(0.015*AVEDEV(TYP,40)))>=0),1,0);
A10.Name = "A10";
FormulaData A11 = IF((((TYP-MA(TYP,44))/(0.015*AVEDEV(TYP,44)))>=0),1,0);
A11.Name = "A11";
FormulaData A12 = IF((((TYP-MA(TYP,48))/(0.015*AVEDEV(TYP,48)))>=0),1,0);
A12.Name = "A12";
FormulaData A13 = IF((((TYP-MA(TYP,52))/(0.015*AVEDEV(TYP,52)))>=0),1,0);
A13.Name = "A13";
FormulaData A14 = IF((((TYP-MA(TYP,56))/(0.015*AVEDEV(TYP,56)))>=0),1,0);
A14.Name = "A14";
FormulaData A15 = IF((((TYP-MA(TYP,60))/(0.015*AVEDEV(TYP,60)))>=0),1,0);
A15.Name = "A15";
FormulaData A16 = IF((((TYP-MA(TYP,64))/(0.015*AVEDEV(TYP,64)))>=0),1,0);
A16.Name = "A16";
FormulaData A17 = IF((((TYP-MA(TYP,68))/(0.015*AVEDEV(TYP,68)))>=0),1,0);
A17.Name = "A17";
FormulaData A18 = IF((((TYP-MA(TYP,72))/(0.015*AVEDEV(TYP,72)))>=0),1,0);
A18.Name = "A18";
FormulaData A19 = IF((((TYP-MA(TYP,76))/(0.015*AVEDEV(TYP,76)))>=0),1,0);
A19.Name = "A19";
// A20 has the longest lookback, 80 bars, and it is drawn in the top row of the chart.
FormulaData A20 = IF((((TYP-MA(TYP,80))/(0.015*AVEDEV(TYP,80)))>=0),1,0);
A20.Name = "A20";
// Counts how many of the twenty lookbacks currently have a non-negative CCI, so Total ranges from
// 0 to 20. For example, if thirteen flags are 1, Total is 13. The bottom row compares this value
// with the previous bar.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");
// Five-bar moving average of Total, given its own width and color attributes.
FormulaData TotalA = MA(Total,5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");
// These three constants fix the vertical layout: the range 0 to 42 is split into 21 slices.
FormulaData width = 21;
width.Name = "width";
FormulaData lowest = 0;
lowest.Name = "lowest";
FormulaData highest = 42;
highest.Name = "highest";
// (42 - 0) / 21 gives a spacing of 2, so each band sits 2 below the one above it.
FormulaData BandWidth = (highest-lowest)/width;
BandWidth.Name = "BandWidth";
// The bands step down from the top: bandk equals 42 - 2k, so band1 is 40, band20 is 2, band21 is 0
// and band22 is -2. The extra band below zero gives the Total row a slot under the twenty flag
// rows. Changing width, lowest or highest moves every row at once.
FormulaData band1 = highest-BandWidth;
band1.Name = "band1";
FormulaData band2 = band1-BandWidth;
band2.Name = "band2";
FormulaData band3 = band2-BandWidth;
band3.Name = "band3";
FormulaData band4 = band3-BandWidth;
band4.Name = "band4";
FormulaData band5 = band4-BandWidth;
band5.Name = "band5";
FormulaData band6 = band5-BandWidth;
band6.Name = "band6";
FormulaData band7 = band6-BandWidth;
band7.Name = "band7";
FormulaData band8 = band7-BandWidth;
band8.Name = "band8";
FormulaData band9 = band8-BandWidth;
band9.Name = "band9";
FormulaData band10 = band9-BandWidth;
band10.Name = "band10";
FormulaData band11 = band10-BandWidth;
band11.Name = "band11";
FormulaData band12 = band11-BandWidth;
band12.Name = "band12";
FormulaData band13 = band12-BandWidth;
band13.Name = "band13";
FormulaData band14 = band13-BandWidth;
band14.Name = "band14";
FormulaData band15 = band14-BandWidth;
band15.Name = "band15";
FormulaData band16 = band15-BandWidth;
band16.Name = "band16";
FormulaData band17 = band16-BandWidth;
band17.Name = "band17";
FormulaData band18 = band17-BandWidth;
band18.Name = "band18";
FormulaData band19 = band18-BandWidth;
band19.Name = "band19";
FormulaData band20 = band19-BandWidth;
band20.Name = "band20";
FormulaData band21 = band20-BandWidth;
band21.Name = "band21";
FormulaData band22 = band21-BandWidth;
band22.Name = "band22";
// Row for A20, spanning band1 (40) and band2 (38). In general flag Ak occupies 2k - 2 to 2k; for
// example A7 sits between 12 and 14. track1 takes the upper band when the flag is 1 and the lower
// band when it is 0.
FormulaData track1_AR20 = IF((A20==1),band1,band2);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
// track2 always takes the band that track1 did not, so the two lines bound the same 2-unit slot
// and only swap roles when the flag changes.
FormulaData track2_AR20 = IF((A20==1),band2,band1);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
// Fills between the two tracks on bars where A20 is 1, using the brush for a non-negative CCI. The
// brush and the ExtendLR option are passed as an attribute string.
FormulaData BasedFillAR20 = FILLRGN((A20==1),track1_AR20,track2_AR20);
BasedFillAR20.SetAttrs("ExtendLR,Brush#FF0000FF");
// The complementary fill for bars where the flag is 0. Because the two conditions are exact
// opposites, each bar in this row gets exactly one of the two brushes.
FormulaData BearFillAR20 = FILLRGN((A20==0),track1_AR20,track2_AR20);
BearFillAR20.SetAttrs("ExtendLR,Brush#FFFF0000");
// The remaining flag rows repeat the same four-series pattern, each stepping one band lower and
// pointing at the next shorter lookback.
FormulaData track1_AR19 = IF((A19==1),band2,band3);
track1_AR19.Name = "track1_AR19";
track1_AR19.SetAttrs("width2,ColorBlack");
FormulaData track2_AR19 = IF((A19==1),band3,band2);
track2_AR19.Name = "track2_AR19";
track2_AR19.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR19 = FILLRGN((A19==1),track1_AR19,track2_AR19);
BasedFillAR19.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR19 = FILLRGN((A19==0),track1_AR19,track2_AR19);
BearFillAR19.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR18 = IF((A18==1),band3,band4);
track1_AR18.Name = "track1_AR18";
track1_AR18.SetAttrs("width2,ColorBlack");
FormulaData track2_AR18 = IF((A18==1),band4,band3);
track2_AR18.Name = "track2_AR18";
track2_AR18.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR18 = FILLRGN((A18==1),track1_AR18,track2_AR18);
BasedFillAR18.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR18 = FILLRGN((A18==0),track1_AR18,track2_AR18);
BearFillAR18.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR17 = IF((A17==1),band4,band5);
track1_AR17.Name = "track1_AR17";
track1_AR17.SetAttrs("width2,ColorBlack");
FormulaData track2_AR17 = IF((A17==1),band5,band4);
track2_AR17.Name = "track2_AR17";
track2_AR17.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR17 = FILLRGN((A17==1),track1_AR17,track2_AR17);
BasedFillAR17.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR17 = FILLRGN((A17==0),track1_AR17,track2_AR17);
BearFillAR17.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR16 = IF((A16==1),band5,band6);
track1_AR16.Name = "track1_AR16";
track1_AR16.SetAttrs("width2,ColorBlack");
FormulaData track2_AR16 = IF((A16==1),band6,band5);
track2_AR16.Name = "track2_AR16";
track2_AR16.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR16 = FILLRGN((A16==1),track1_AR16,track2_AR16);
BasedFillAR16.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR16 = FILLRGN((A16==0),track1_AR16,track2_AR16);
BearFillAR16.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR15 = IF((A15==1),band6,band7);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF((A15==1),band7,band6);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR15 = FILLRGN((A15==1),track1_AR15,track2_AR15);
BasedFillAR15.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR15 = FILLRGN((A15==0),track1_AR15,track2_AR15);
BearFillAR15.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR14 = IF((A14==1),band7,band8);
track1_AR14.Name = "track1_AR14";
track1_AR14.SetAttrs("width2,ColorBlack");
FormulaData track2_AR14 = IF((A14==1),band8,band7);
track2_AR14.Name = "track2_AR14";
track2_AR14.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR14 = FILLRGN((A14==1),track1_AR14,track2_AR14);
BasedFillAR14.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR14 = FILLRGN((A14==0),track1_AR14,track2_AR14);
BearFillAR14.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR13 = IF((A13==1),band8,band9);
track1_AR13.Name = "track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");
FormulaData track2_AR13 = IF((A13==1),band9,band8);
track2_AR13.Name = "track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR13 = FILLRGN((A13==1),track1_AR13,track2_AR13);
BasedFillAR13.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR13 = FILLRGN((A13==0),track1_AR13,track2_AR13);
BearFillAR13.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR12 = IF((A12==1),band9,band10);
track1_AR12.Name = "track1_AR12";
track1_AR12.SetAttrs("width2,ColorBlack");
FormulaData track2_AR12 = IF((A12==1),band10,band9);
track2_AR12.Name = "track2_AR12";
track2_AR12.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR12 = FILLRGN((A12==1),track1_AR12,track2_AR12);
BasedFillAR12.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR12 = FILLRGN((A12==0),track1_AR12,track2_AR12);
BearFillAR12.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR11 = IF((A11==1),band10,band11);
track1_AR11.Name = "track1_AR11";
track1_AR11.SetAttrs("width2,ColorBlack");
FormulaData track2_AR11 = IF((A11==1),band11,band10);
track2_AR11.Name = "track2_AR11";
track2_AR11.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR11 = FILLRGN((A11==1),track1_AR11,track2_AR11);
BasedFillAR11.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData BearFillAR11 = FILLRGN((A11==0),track1_AR11,track2_AR11);
BearFillAR11.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR10 = IF((A10==1),band11,band12);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF((A10==1),band12,band11);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR10 = FILLRGN((A10==1),track1_AR10,track2_AR10);
// From A10 down to A1 the fill brushes switch to a second pair. Rows for periods 40 and below are
// drawn in different colors from rows for periods 44 to 80.
BasedFillAR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR10 = FILLRGN((A10==0),track1_AR10,track2_AR10);
BearFillAR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR9 = IF((A9==1),band12,band13);
track1_AR9.Name = "track1_AR9";
track1_AR9.SetAttrs("width2,ColorBlack");
FormulaData track2_AR9 = IF((A9==1),band13,band12);
track2_AR9.Name = "track2_AR9";
track2_AR9.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR9 = FILLRGN((A9==1),track1_AR9,track2_AR9);
BasedFillAR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR9 = FILLRGN((A9==0),track1_AR9,track2_AR9);
BearFillAR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR8 = IF((A8==1),band13,band14);
track1_AR8.Name = "track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");
FormulaData track2_AR8 = IF((A8==1),band14,band13);
track2_AR8.Name = "track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR8 = FILLRGN((A8==1),track1_AR8,track2_AR8);
BasedFillAR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR8 = FILLRGN((A8==0),track1_AR8,track2_AR8);
BearFillAR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR7 = IF((A7==1),band14,band15);
track1_AR7.Name = "track1_AR7";
track1_AR7.SetAttrs("width2,ColorBlack");
FormulaData track2_AR7 = IF((A7==1),band15,band14);
track2_AR7.Name = "track2_AR7";
track2_AR7.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR7 = FILLRGN((A7==1),track1_AR7,track2_AR7);
BasedFillAR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR7 = FILLRGN((A7==0),track1_AR7,track2_AR7);
BearFillAR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR6 = IF((A6==1),band15,band16);
track1_AR6.Name = "track1_AR6";
track1_AR6.SetAttrs("width2,ColorBlack");
FormulaData track2_AR6 = IF((A6==1),band16,band15);
track2_AR6.Name = "track2_AR6";
track2_AR6.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR6 = FILLRGN((A6==1),track1_AR6,track2_AR6);
BasedFillAR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR6 = FILLRGN((A6==0),track1_AR6,track2_AR6);
BearFillAR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR5 = IF((A5==1),band16,band17);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF((A5==1),band17,band16);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR5 = FILLRGN((A5==1),track1_AR5,track2_AR5);
BasedFillAR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR5 = FILLRGN((A5==0),track1_AR5,track2_AR5);
BearFillAR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR4 = IF((A4==1),band17,band18);
track1_AR4.Name = "track1_AR4";
track1_AR4.SetAttrs("width2,ColorBlack");
FormulaData track2_AR4 = IF((A4==1),band18,band17);
track2_AR4.Name = "track2_AR4";
track2_AR4.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR4 = FILLRGN((A4==1),track1_AR4,track2_AR4);
BasedFillAR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR4 = FILLRGN((A4==0),track1_AR4,track2_AR4);
BearFillAR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR3 = IF((A3==1),band18,band19);
track1_AR3.Name = "track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");
FormulaData track2_AR3 = IF((A3==1),band19,band18);
track2_AR3.Name = "track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR3 = FILLRGN((A3==1),track1_AR3,track2_AR3);
BasedFillAR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR3 = FILLRGN((A3==0),track1_AR3,track2_AR3);
BearFillAR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR2 = IF((A2==1),band19,band20);
track1_AR2.Name = "track1_AR2";
track1_AR2.SetAttrs("width2,ColorBlack");
FormulaData track2_AR2 = IF((A2==1),band20,band19);
track2_AR2.Name = "track2_AR2";
track2_AR2.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR2 = FILLRGN((A2==1),track1_AR2,track2_AR2);
BasedFillAR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR2 = FILLRGN((A2==0),track1_AR2,track2_AR2);
BearFillAR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
// A1, the 4-bar lookback, takes the lowest flag slot, 0 to 2.
FormulaData track1_AR1 = IF((A1==1),band20,band21);
track1_AR1.Name = "track1_AR1";
track1_AR1.SetAttrs("width2,ColorBlack");
FormulaData track2_AR1 = IF((A1==1),band21,band20);
track2_AR1.Name = "track2_AR1";
track2_AR1.SetAttrs("width2,ColorBlack");
FormulaData BasedFillAR1 = FILLRGN((A1==1),track1_AR1,track2_AR1);
BasedFillAR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData BearFillAR1 = FILLRGN((A1==0),track1_AR1,track2_AR1);
BearFillAR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The bottom row, from 0 to -2, is not driven by a flag. Its condition is whether Total is at
// least its value one bar back. For example, Total 12 after 11 picks band21 for track1, and Total
// 10 after 11 picks band22.
FormulaData track1_AR0 = IF((Total>=REF(Total,1)),band21,band22);
track1_AR0.Name = "track1_AR0";
track1_AR0.SetAttrs("width2,ColorBlack");
FormulaData track2_AR0 = IF((Total>=REF(Total,1)),band22,band21);
track2_AR0.Name = "track2_AR0";
track2_AR0.SetAttrs("width2,ColorBlack");
// A third brush pair marks this row, so it is told apart from the flag rows.
FormulaData BasedFillAR0 = FILLRGN((Total>=REF(Total,1)),track1_AR0,track2_AR0);
BasedFillAR0.SetAttrs("ExtendLR,Brush#FF00FF00");
// Uses a strict less-than, the exact negation of the >= test above, so bars where Total is
// unchanged get the same fill as rising bars.
FormulaData BearFillAR0 = FILLRGN((Total<REF(Total,1)),track1_AR0,track2_AR0);
BearFillAR0.SetAttrs("ExtendLR,Brush#FF800000");
// Text visibility is switched off for each of the 42 track lines: two per row across rows AR1 to
// AR20 and AR0. The fill series are not passed to SETTEXTVISIBLE.
SETTEXTVISIBLE(track1_AR1,false);
SETTEXTVISIBLE(track2_AR1,false);
SETTEXTVISIBLE(track1_AR2,false);
SETTEXTVISIBLE(track2_AR2,false);
SETTEXTVISIBLE(track1_AR3,false);
SETTEXTVISIBLE(track2_AR3,false);
SETTEXTVISIBLE(track1_AR4,false);
SETTEXTVISIBLE(track2_AR4,false);
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR6,false);
SETTEXTVISIBLE(track2_AR6,false);
SETTEXTVISIBLE(track1_AR7,false);
SETTEXTVISIBLE(track2_AR7,false);
SETTEXTVISIBLE(track1_AR8,false);
SETTEXTVISIBLE(track2_AR8,false);
SETTEXTVISIBLE(track1_AR9,false);
SETTEXTVISIBLE(track2_AR9,false);
SETTEXTVISIBLE(track1_AR10,false);
SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR11,false);
SETTEXTVISIBLE(track2_AR11,false);
SETTEXTVISIBLE(track1_AR12,false);
SETTEXTVISIBLE(track2_AR12,false);
SETTEXTVISIBLE(track1_AR13,false);
SETTEXTVISIBLE(track2_AR13,false);
SETTEXTVISIBLE(track1_AR14,false);
SETTEXTVISIBLE(track2_AR14,false);
SETTEXTVISIBLE(track1_AR15,false);
SETTEXTVISIBLE(track2_AR15,false);
SETTEXTVISIBLE(track1_AR16,false);
SETTEXTVISIBLE(track2_AR16,false);
SETTEXTVISIBLE(track1_AR17,false);
SETTEXTVISIBLE(track2_AR17,false);
SETTEXTVISIBLE(track1_AR18,false);
SETTEXTVISIBLE(track2_AR18,false);
SETTEXTVISIBLE(track1_AR19,false);
SETTEXTVISIBLE(track2_AR19,false);
SETTEXTVISIBLE(track1_AR20,false);
SETTEXTVISIBLE(track2_AR20,false);
SETTEXTVISIBLE(track1_AR0,false);
SETTEXTVISIBLE(track2_AR0,false);
// Returns 84 series: four per row for 21 rows, ordered from the A20 row down to the Total row.
// Within each row the order is track1, track2, the fill for the true condition and the fill for
// the false condition. Adding or reordering a row means keeping this array in step with the series
// built above.
return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,BasedFillAR20,BearFillAR20,track1_AR19,track2_AR19,BasedFillAR19,BearFillAR19,track1_AR18,track2_AR18,BasedFillAR18,BearFillAR18,track1_AR17,track2_AR17,BasedFillAR17,BearFillAR17,track1_AR16,track2_AR16,BasedFillAR16,BearFillAR16,track1_AR15,track2_AR15,BasedFillAR15,BearFillAR15,track1_AR14,track2_AR14,BasedFillAR14,BearFillAR14,track1_AR13,track2_AR13,BasedFillAR13,BearFillAR13,track1_AR12,track2_AR12,BasedFillAR12,BearFillAR12,track1_AR11,track2_AR11,BasedFillAR11,BearFillAR11,track1_AR10,track2_AR10,BasedFillAR10,BearFillAR10,track1_AR9,track2_AR9,BasedFillAR9,BearFillAR9,track1_AR8,track2_AR8,BasedFillAR8,BearFillAR8,track1_AR7,track2_AR7,BasedFillAR7,BearFillAR7,track1_AR6,track2_AR6,BasedFillAR6,BearFillAR6,track1_AR5,track2_AR5,BasedFillAR5,BearFillAR5,track1_AR4,track2_AR4,BasedFillAR4,BearFillAR4,track1_AR3,track2_AR3,BasedFillAR3,BearFillAR3,track1_AR2,track2_AR2,BasedFillAR2,BearFillAR2,track1_AR1,track2_AR1,BasedFillAR1,BearFillAR1,track1_AR0,track2_AR0,BasedFillAR0,BearFillAR0}, "");
        }

        /// <summary>
        /// Name shown for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// The description text is empty.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion
    }
}
