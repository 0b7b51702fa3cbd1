/*
 * Builds a stacked strip chart of trend direction from twenty smoothed price series. Each bar's
 * open/close midpoint goes through a two-pole Butterworth filter at periods 5, 10, …, 100. Each
 * filter is reduced to a per-bar flag: 1 when it is at or above its previous value, else 0. The
 * flags are summed into Total. A fixed ladder of 22 levels, two units apart, is then built. Each
 * filter gets one row, longest period at the top, and that row is filled with one of two brushes
 * depending on its flag. The bottom row follows the bar-to-bar change of Total.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
/// <summary>
/// A formula with no fields of its own: every series is rebuilt from the data provider on each call
/// to Run, so repeated runs do not carry state between them.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_Buttered_MA_5_Thru_100_Bands : FormulaBase
{
   /// <summary>
   /// Nothing to initialise here; the only state the formula uses, DataProvider, is assigned at the
   /// start of Run.
   /// </summary>
   public HK_Oracle_Bands_20_Buttered_MA_5_Thru_100_Bands()
        {
        }
        /// <summary>
        /// Produces 84 plot series, four per row for 21 rows, from the bars supplied by DP. All
        /// intermediate series (filters, flags, levels) are built before the tracks that depend on
        /// them, so the statement order below follows the data dependencies and cannot be freely
        /// rearranged.
        /// </summary>
        public override FormulaPackage Run (IDataProvider DP)
        {
            // The inherited DataProvider is assigned before OPEN and CLOSE are read on the next
            // line, so this must remain the first step of Run.
            DataProvider = DP;
             // The filter input is the per-bar midpoint of open and close, e.g. open 10 and close
             // 12 give 11. Periods rise in steps of 5, so B1 (period 5) reacts fastest and B20
             // (period 100) slowest; the numeric suffix maps to period as suffix × 5.
             FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 5); B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 10); B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 15); B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 20); B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 25); B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 30); B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 35); B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 40); B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 45); B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 50); B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 55); B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 60); B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 65); B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 70); B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 75); B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 80); B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 85); B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 90); B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 95); B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 100); B20.Name = "B20";
            // A flag is 1 when the filter's current value is greater than or equal to its value
            // one bar back, and 0 otherwise, so a flat filter counts as rising. For example, B1 at
            // 101.2 after 101.0 gives 1, and 100.8 after 101.0 gives 0. Every later comparison
            // tests these flags against exactly 1 or 0, so they must stay two-valued.
            FormulaData A1 = FormulaBase.IF((B1 >= FormulaBase.REF(B1, 1)), 1, 0); A1.Name = "A1";
            FormulaData A2 = FormulaBase.IF((B2 >= FormulaBase.REF(B2, 1)), 1, 0); A2.Name = "A2";
            FormulaData A3 = FormulaBase.IF((B3 >= FormulaBase.REF(B3, 1)), 1, 0); A3.Name = "A3";
            FormulaData A4 = FormulaBase.IF((B4 >= FormulaBase.REF(B4, 1)), 1, 0); A4.Name = "A4";
            FormulaData A5 = FormulaBase.IF((B5 >= FormulaBase.REF(B5, 1)), 1, 0); A5.Name = "A5";
            FormulaData A6 = FormulaBase.IF((B6 >= FormulaBase.REF(B6, 1)), 1, 0); A6.Name = "A6";
            FormulaData A7 = FormulaBase.IF((B7 >= FormulaBase.REF(B7, 1)), 1, 0); A7.Name = "A7";
            FormulaData A8 = FormulaBase.IF((B8 >= FormulaBase.REF(B8, 1)), 1, 0); A8.Name = "A8";
            FormulaData A9 = FormulaBase.IF((B9 >= FormulaBase.REF(B9, 1)), 1, 0); A9.Name = "A9";
            FormulaData A10 = FormulaBase.IF((B10 >= FormulaBase.REF(B10, 1)), 1, 0); A10.Name = "A10";
            FormulaData A11 = FormulaBase.IF((B11 >= FormulaBase.REF(B11, 1)), 1, 0); A11.Name = "A11";
            FormulaData A12 = FormulaBase.IF((B12 >= FormulaBase.REF(B12, 1)), 1, 0); A12.Name = "A12";
            FormulaData A13 = FormulaBase.IF((B13 >= FormulaBase.REF(B13, 1)), 1, 0); A13.Name = "A13";
            FormulaData A14 = FormulaBase.IF((B14 >= FormulaBase.REF(B14, 1)), 1, 0); A14.Name = "A14";
            FormulaData A15 = FormulaBase.IF((B15 >= FormulaBase.REF(B15, 1)), 1, 0); A15.Name = "A15";
            FormulaData A16 = FormulaBase.IF((B16 >= FormulaBase.REF(B16, 1)), 1, 0); A16.Name = "A16";
            FormulaData A17 = FormulaBase.IF((B17 >= FormulaBase.REF(B17, 1)), 1, 0); A17.Name = "A17";
            FormulaData A18 = FormulaBase.IF((B18 >= FormulaBase.REF(B18, 1)), 1, 0); A18.Name = "A18";
            FormulaData A19 = FormulaBase.IF((B19 >= FormulaBase.REF(B19, 1)), 1, 0); A19.Name = "A19";
            FormulaData A20 = FormulaBase.IF((B20 >= FormulaBase.REF(B20, 1)), 1, 0); A20.Name = "A20";
            // Total counts how many of the twenty filters are flagged rising on this bar, so it
            // ranges from 0 to 20. For example, if 13 filters are at or above their previous
            // value, Total is 13. It drives the bottom row through track1_AR0, track2_AR0 and BSL.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = FormulaBase.MA(Total,5);TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
            // width, lowest and highest are constant series that fix the vertical layout of the
            // strip; they do not depend on price.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // BandWidth = (42 − 0) / 21 = 2, the height of every row. If width or highest changes,
            // every band level below moves with it, because each level is derived from the one
            // above.
            FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
            // Levels step down from the top: band1 = 42 − 2 = 40, band2 = 38, and in general bandN
            // = 42 − 2N, so band21 = 0 and band22 = −2. Each line reads the previous band, so the
            // order of this chain matters; the 22 levels bound 21 rows.
            FormulaData band1 = highest-BandWidth; band1.Name = "band1";
            FormulaData band2 = band1-BandWidth; band2.Name = "band2";
            FormulaData band3 = band2-BandWidth; band3.Name = "band3";
            FormulaData band4 = band3-BandWidth; band4.Name = "band4";
            FormulaData band5 = band4-BandWidth; band5.Name = "band5";
            FormulaData band6 = band5-BandWidth; band6.Name = "band6";
            FormulaData band7 = band6-BandWidth; band7.Name = "band7";
            FormulaData band8 = band7-BandWidth; band8.Name = "band8";
            FormulaData band9 = band8-BandWidth; band9.Name = "band9";
            FormulaData band10 = band9-BandWidth; band10.Name = "band10";
            FormulaData band11 = band10-BandWidth; band11.Name = "band11";
            FormulaData band12 = band11-BandWidth; band12.Name = "band12";
            FormulaData band13 = band12-BandWidth; band13.Name = "band13";
            FormulaData band14 = band13-BandWidth; band14.Name = "band14";
            FormulaData band15 = band14-BandWidth; band15.Name = "band15";
            FormulaData band16 = band15-BandWidth; band16.Name = "band16";
            FormulaData band17 = band16-BandWidth; band17.Name = "band17";
            FormulaData band18 = band17-BandWidth; band18.Name = "band18";
            FormulaData band19 = band18-BandWidth; band19.Name = "band19";
            FormulaData band20 = band19-BandWidth; band20.Name = "band20";
            FormulaData band21 = band20-BandWidth; band21.Name = "band21";
            FormulaData band22 = band21-BandWidth; band22.Name = "band22";
            // Filter k's row lies between band(21−k) above and band(22−k) below. For A20 that is
            // band1 = 40 and band2 = 38. When the flag is 1, track1 sits on the upper level and
            // track2 on the lower; when it is 0 they swap. The row therefore always spans the same
            // two levels, and only which track is on top changes.
            FormulaData track1_AR20 = FormulaBase.IF((A20==1), band1, band2); track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = FormulaBase.IF((A20==1), band2, band1); track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fills cover the same row with complementary conditions: A20 == 1 selects one
            // brush and A20 == 0 the other. Because A20 is always 0 or 1, exactly one of the two
            // fills applies on each bar.
            FormulaData Direction=FILLRGN((A20==1),track1_AR20,track2_AR20);Direction.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction2=FILLRGN((A20==0),track1_AR20,track2_AR20);Direction2.SetAttrs("ExtendLR,Brush#FFFF0000");
            // The next filter down (period 95) takes the next row, band2 = 38 to band3 = 36. Each
            // following block shifts one level lower in the same way.
            FormulaData track1_AR19 = FormulaBase.IF((A19==1), band2, band3); track1_AR19.Name = "track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = FormulaBase.IF((A19==1), band3, band2); track2_AR19.Name = "track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData Direction3=FILLRGN((A19==1),track1_AR19,track2_AR19);Direction3.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction4=FILLRGN((A19==0),track1_AR19,track2_AR19);Direction4.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = FormulaBase.IF((A18==1), band3, band4); track1_AR18.Name = "track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = FormulaBase.IF((A18==1), band4, band3); track2_AR18.Name = "track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData Direction5=FILLRGN((A18==1),track1_AR18,track2_AR18);Direction5.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction6=FILLRGN((A18==0),track1_AR18,track2_AR18);Direction6.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = FormulaBase.IF((A17==1), band4, band5); track1_AR17.Name = "track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = FormulaBase.IF((A17==1), band5, band4); track2_AR17.Name = "track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData Direction7=FILLRGN((A17==1),track1_AR17,track2_AR17);Direction7.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction8=FILLRGN((A17==0),track1_AR17,track2_AR17);Direction8.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = FormulaBase.IF((A16==1), band5, band6); track1_AR16.Name = "track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = FormulaBase.IF((A16==1), band6, band5); track2_AR16.Name = "track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData Direction9=FILLRGN((A16==1),track1_AR16,track2_AR16);Direction9.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction10=FILLRGN((A16==0),track1_AR16,track2_AR16);Direction10.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = FormulaBase.IF((A15==1), band6, band7); track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = FormulaBase.IF((A15==1), band7, band6); track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData Direction11=FILLRGN((A15==1),track1_AR15,track2_AR15);Direction11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction12=FILLRGN((A15==0),track1_AR15,track2_AR15);Direction12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = FormulaBase.IF((A14==1), band7, band8); track1_AR14.Name = "track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = FormulaBase.IF((A14==1), band8, band7); track2_AR14.Name = "track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData Direction13=FILLRGN((A14==1),track1_AR14,track2_AR14);Direction13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction14=FILLRGN((A14==0),track1_AR14,track2_AR14);Direction14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = FormulaBase.IF((A13==1), band8, band9); track1_AR13.Name = "track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = FormulaBase.IF((A13==1), band9, band8); track2_AR13.Name = "track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData Direction15=FILLRGN((A13==1),track1_AR13,track2_AR13);Direction15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction16=FILLRGN((A13==0),track1_AR13,track2_AR13);Direction16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = FormulaBase.IF((A12==1), band9, band10); track1_AR12.Name = "track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = FormulaBase.IF((A12==1), band10, band9); track2_AR12.Name = "track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData Direction17=FILLRGN((A12==1),track1_AR12,track2_AR12);Direction17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction18=FILLRGN((A12==0),track1_AR12,track2_AR12);Direction18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = FormulaBase.IF((A11==1), band10, band11); track1_AR11.Name = "track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = FormulaBase.IF((A11==1), band11, band10); track2_AR11.Name = "track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData Direction19=FILLRGN((A11==1),track1_AR11,track2_AR11);Direction19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData Direction20=FILLRGN((A11==0),track1_AR11,track2_AR11);Direction20.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10 = FormulaBase.IF((A10==1), band11, band12); track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = FormulaBase.IF((A10==1), band12, band11); track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 (period 50) down to A1 (period 5) the fills use a different brush pair from
            // the upper ten rows. This visually separates the ten shorter periods from the ten
            // longer ones. The track and condition logic is otherwise identical.
            FormulaData Direction21=FILLRGN((A10==1),track1_AR10,track2_AR10);Direction21.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction22=FILLRGN((A10==0),track1_AR10,track2_AR10);Direction22.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = FormulaBase.IF((A9==1), band12, band13); track1_AR9.Name = "track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = FormulaBase.IF((A9==1), band13, band12); track2_AR9.Name = "track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData Direction23=FILLRGN((A9==1),track1_AR9,track2_AR9);Direction23.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction24=FILLRGN((A9==0),track1_AR9,track2_AR9);Direction24.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = FormulaBase.IF((A8==1), band13, band14); track1_AR8.Name = "track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = FormulaBase.IF((A8==1), band14, band13); track2_AR8.Name = "track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData Direction25=FILLRGN((A8==1),track1_AR8,track2_AR8);Direction25.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction26=FILLRGN((A8==0),track1_AR8,track2_AR8);Direction26.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = FormulaBase.IF((A7==1), band14, band15); track1_AR7.Name = "track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = FormulaBase.IF((A7==1), band15, band14); track2_AR7.Name = "track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData Direction27=FILLRGN((A7==1),track1_AR7,track2_AR7);Direction27.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction28=FILLRGN((A7==0),track1_AR7,track2_AR7);Direction28.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = FormulaBase.IF((A6==1), band15, band16); track1_AR6.Name = "track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = FormulaBase.IF((A6==1), band16, band15); track2_AR6.Name = "track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData Direction29=FILLRGN((A6==1),track1_AR6,track2_AR6);Direction29.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction30=FILLRGN((A6==0),track1_AR6,track2_AR6);Direction30.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = FormulaBase.IF((A5==1), band16, band17); track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = FormulaBase.IF((A5==1), band17, band16); track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData Direction31=FILLRGN((A5==1),track1_AR5,track2_AR5);Direction31.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction32=FILLRGN((A5==0),track1_AR5,track2_AR5);Direction32.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = FormulaBase.IF((A4==1), band17, band18); track1_AR4.Name = "track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = FormulaBase.IF((A4==1), band18, band17); track2_AR4.Name = "track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData Direction33=FILLRGN((A4==1),track1_AR4,track2_AR4);Direction33.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction34=FILLRGN((A4==0),track1_AR4,track2_AR4);Direction34.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = FormulaBase.IF((A3==1), band18, band19); track1_AR3.Name = "track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = FormulaBase.IF((A3==1), band19, band18); track2_AR3.Name = "track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData Direction35=FILLRGN((A3==1),track1_AR3,track2_AR3);Direction35.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction36=FILLRGN((A3==0),track1_AR3,track2_AR3);Direction36.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = FormulaBase.IF((A2==1), band19, band20); track1_AR2.Name = "track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = FormulaBase.IF((A2==1), band20, band19); track2_AR2.Name = "track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData Direction37=FILLRGN((A2==1),track1_AR2,track2_AR2);Direction37.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction38=FILLRGN((A2==0),track1_AR2,track2_AR2);Direction38.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The fastest filter (period 5) takes the lowest filter row, band20 = 2 to band21 = 0,
            // just above the Total row.
            FormulaData track1_AR1 = FormulaBase.IF((A1==1), band20, band21); track1_AR1.Name = "track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = FormulaBase.IF((A1==1), band21, band20); track2_AR1.Name = "track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData Direction39=FILLRGN((A1==1),track1_AR1,track2_AR1);Direction39.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData Direction40=FILLRGN((A1==0),track1_AR1,track2_AR1);Direction40.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom row, band21 = 0 to band22 = −2, swaps its tracks on Total instead of a
            // single flag. Total at or above its previous value, including unchanged, puts track1
            // on the upper level. For example, Total going 12 → 12 keeps track1 at 0, while 12 →
            // 11 moves it to −2.
            FormulaData track1_AR0 = FormulaBase.IF(((Total >= FormulaBase.REF(Total,1))), band21, band22); track1_AR0.Name = "track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = FormulaBase.IF(((Total >= FormulaBase.REF(Total,1))), band22, band21); track2_AR0.Name = "track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");
            // BSL classifies the change in Total as +1 for a rise, −1 for a fall and 0 for no
            // change. For example, 12 → 14 gives 1, 14 → 14 gives 0 and 14 → 9 gives −1. Unlike
            // the track comparison above, it keeps "unchanged" separate from "rising".
            FormulaData BSL=FormulaBase.IF((Total) > (FormulaBase.REF(Total,1)),1,FormulaBase.IF((Total) < (FormulaBase.REF(Total,1)),-1,0));BSL.Name = "BSL";
            // The first condition is true only on the bar where BSL becomes 1 after not being 1.
            // The second is true only where BSL becomes −1 after not being −1. Those are the start
            // and reset arguments, and the result is used directly as the fill condition. Bars
            // with BSL = 0 match neither argument.
            FormulaData Direction41=FILLRGN(FormulaBase.BARSSINCEWITHRESET((BSL==1 & (FormulaBase.REF(BSL, 1) != 1)),(BSL==-1 & (FormulaBase.REF(BSL, 1) != -1))),track1_AR0,track2_AR0);Direction41.SetAttrs("ExtendLR,Brush#FF00FF00");
            // This is the mirror of the previous fill, with start and reset swapped: it keys on
            // BSL turning to −1 and resets when BSL turns to 1. It is drawn between the same two
            // bottom-row tracks with its own brush.
            FormulaData Direction42=FILLRGN(FormulaBase.BARSSINCEWITHRESET((BSL==-1 & (FormulaBase.REF(BSL, 1) != -1)),(BSL==1 & (FormulaBase.REF(BSL, 1) != 1))),track1_AR0,track2_AR0);Direction42.SetAttrs("ExtendLR,Brush#FF800000");
            // Text display is turned off for all 42 track series, one pair per row from AR1 to
            // AR0. A new row added above would need its own pair of calls here to match.
            SETTEXTVISIBLE(track1_AR1, false);SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);SETTEXTVISIBLE(track2_AR0, false);
// The package holds 21 groups of four, top row (AR20) first and the Total row (AR0) last. Each
// group is track1, track2, the fill for the flag being 1 (or the rising-start condition) and the
// fill for it being 0. Downstream consumers see these by position, so reordering or inserting
// series shifts every later index.
return new FormulaPackage(new FormulaData[] {track1_AR20,track2_AR20,Direction,Direction2,track1_AR19,track2_AR19,Direction3,Direction4,track1_AR18,track2_AR18,Direction5,Direction6,track1_AR17,track2_AR17,Direction7,Direction8,track1_AR16,track2_AR16,Direction9,Direction10,track1_AR15,track2_AR15,Direction11,Direction12,track1_AR14,track2_AR14,Direction13,Direction14,track1_AR13,track2_AR13,Direction15,Direction16,track1_AR12,track2_AR12,Direction17,Direction18,track1_AR11,track2_AR11,Direction19,Direction20,track1_AR10,track2_AR10,Direction21,Direction22,track1_AR9,track2_AR9,Direction23,Direction24,track1_AR8,track2_AR8,Direction25,Direction26,track1_AR7,track2_AR7,Direction27,Direction28,track1_AR6,track2_AR6,Direction29,Direction30,track1_AR5,track2_AR5,Direction31,Direction32,track1_AR4,track2_AR4,Direction33,Direction34,track1_AR3,track2_AR3,Direction35,Direction36,track1_AR2,track2_AR2,Direction37,Direction38,track1_AR1,track2_AR1,Direction39,Direction40,track1_AR0,track2_AR0,Direction41,Direction42},"");
     }
     /// <summary>
     /// Short display name of the formula; it is fixed text and does not depend on the data.
     /// </summary>
     public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// The description is left empty; it is a constant and not computed from any series.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
}
}
