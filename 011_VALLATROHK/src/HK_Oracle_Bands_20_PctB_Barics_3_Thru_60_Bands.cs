/*
 * Builds a stacked strip chart of buying pressure. Each bar gets a buying-pressure percentage,
 * which is smoothed by twenty moving averages with periods 3, 6, ..., 60, and each average becomes
 * a 0/1 flag by testing it against 50. Each flag gets a horizontal strip two units tall between
 * fixed levels, with the 60-bar flag at the top and the 3-bar flag at the bottom. Each strip is
 * two track lines that swap places plus two region fills with opposite conditions, and a last
 * strip below them shows whether the flag count rose or fell. Run does all of this in one pass and
 * returns the tracks and fills as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
  /// <summary>
  /// An indicator that keeps no fields of its own: all output is built inside Run from the bar
  /// series and functions inherited from FormulaBase.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_20_PctB_Barics_3_Thru_60_Bands : FormulaBase
  {
    public HK_Oracle_Bands_20_PctB_Barics_3_Thru_60_Bands() : base()
    {}

    ///<Summary>
    ///Given a context, calculate and return the resulting formula
    ///</Summary>
    ///<Param name="DP">
    ///A context from which to look up prerequisite formula values
    ///</Param>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // The context is stored on the base class before any series is built, because nothing below
      // reads DP directly; H, O, L, C, MA, IF, REF and FILLRGN are all reached through the
      // inherited members.
      this.DataProvider = DP;

      // Buying-pressure percentage per bar. The numerator is the bull part: (H - O) + (C - L) when
      // the bar opened below its high, otherwise just C - L. The denominator is the bull part plus
      // the bear part: (O - L) + (H - C) when the open is above the low, otherwise H - C. Example
      // with O=10, H=12, L=9, C=11: bull = 2 + 2 = 4, bear = 1 + 1 = 2, so pb = 100 * 4 / 6 =
      // 66.7. With L <= O, C <= H every term is non-negative, so pb stays in 0..100 and 50 is the
      // point where bull and bear parts are equal. A bar with H = O = L = C makes the denominator
      // zero, so pb is 50 there.
      FormulaData pb = IF(H > L, 100 * (IF((H > O),(((H - O) + C) - L),(C - L)) / (IF((H > O),(((H - O) + C) - L),(C - L)) + IF((O > L),(((O - L) + H) - C),(H - C)))), 50);
      pb.Name = "PB";
      // Each average has a period of three times its index, so pb1 averages 3 bars and pb20
      // averages 60. Adding or removing an average means renumbering the flags and strips below,
      // because the strip positions depend on these indexes.
      FormulaData pb1 = MA(pb, 3);
      pb1.Name = "PB1";
      FormulaData pb2 = MA(pb, 6);
      pb2.Name = "PB2";
      FormulaData pb3 = MA(pb, 9);
      pb3.Name = "PB3";
      FormulaData pb4 = MA(pb, 12);
      pb4.Name = "PB4";
      FormulaData pb5 = MA(pb, 15);
      pb5.Name = "PB5";
      FormulaData pb6 = MA(pb, 18);
      pb6.Name = "PB6";
      FormulaData pb7 = MA(pb, 21);
      pb7.Name = "PB7";
      FormulaData pb8 = MA(pb, 24);
      pb8.Name = "PB8";
      FormulaData pb9 = MA(pb, 27);
      pb9.Name = "PB9";
      FormulaData pb10 = MA(pb, 30);
      pb10.Name = "PB10";
      FormulaData pb11 = MA(pb, 33);
      pb11.Name = "PB11";
      FormulaData pb12 = MA(pb, 36);
      pb12.Name = "PB12";
      FormulaData pb13 = MA(pb, 39);
      pb13.Name = "PB13";
      FormulaData pb14 = MA(pb, 42);
      pb14.Name = "PB14";
      FormulaData pb15 = MA(pb, 45);
      pb15.Name = "PB15";
      FormulaData pb16 = MA(pb, 48);
      pb16.Name = "PB16";
      FormulaData pb17 = MA(pb, 51);
      pb17.Name = "PB17";
      FormulaData pb18 = MA(pb, 54);
      pb18.Name = "PB18";
      FormulaData pb19 = MA(pb, 57);
      pb19.Name = "PB19";
      FormulaData pb20 = MA(pb, 60);
      pb20.Name = "PB20";
      // The flag is 1 when the average is at or above 50, the point where bull and bear parts
      // balance, and 0 otherwise. Example: pb values of 60, 40 and 55 give pb1 = 51.7, so a1 = 1.
      // The test is inclusive, so an average of exactly 50 counts as 1.
      FormulaData a1 = IF((pb1 >= 50),1,0);
      a1.Name = "A1";
      FormulaData a2 = IF((pb2 >= 50),1,0);
      a2.Name = "A2";
      FormulaData a3 = IF((pb3 >= 50),1,0);
      a3.Name = "A3";
      FormulaData a4 = IF((pb4 >= 50),1,0);
      a4.Name = "A4";
      FormulaData a5 = IF((pb5 >= 50),1,0);
      a5.Name = "A5";
      FormulaData a6 = IF((pb6 >= 50),1,0);
      a6.Name = "A6";
      FormulaData a7 = IF((pb7 >= 50),1,0);
      a7.Name = "A7";
      FormulaData a8 = IF((pb8 >= 50),1,0);
      a8.Name = "A8";
      FormulaData a9 = IF((pb9 >= 50),1,0);
      a9.Name = "A9";
      FormulaData a10 = IF((pb10 >= 50),1,0);
      a10.Name = "A10";
      FormulaData a11 = IF((pb11 >= 50),1,0);
      a11.Name = "A11";
      FormulaData a12 = IF((pb12 >= 50),1,0);
      a12.Name = "A12";
      FormulaData a13 = IF((pb13 >= 50),1,0);
      a13.Name = "A13";
      FormulaData a14 = IF((pb14 >= 50),1,0);
      a14.Name = "A14";
      FormulaData a15 = IF((pb15 >= 50),1,0);
      a15.Name = "A15";
      FormulaData a16 = IF((pb16 >= 50),1,0);
      a16.Name = "A16";
      FormulaData a17 = IF((pb17 >= 50),1,0);
      a17.Name = "A17";
      FormulaData a18 = IF((pb18 >= 50),1,0);
      a18.Name = "A18";
      FormulaData a19 = IF((pb19 >= 50),1,0);
      a19.Name = "A19";
      FormulaData a20 = IF((pb20 >= 50),1,0);
      a20.Name = "A20";
      // Counts how many of the twenty averages sit at or above 50, so total ranges from 0 to 20.
      // Example: if a1 through a12 are 1 and a13 through a20 are 0, total is 12. Its bar-to-bar
      // change drives the bottom strip.
      FormulaData total = ((((((((((((((((((((a1 + a2) + a3) + a4) + a5) + a6) + a7) + a8) + a9) + a10) + a11) + a12) + a13) + a14) + a15) + a16) + a17) + a18) + a19) + a20));
      total.Name = "Total";
      total.SetAttrs("Width3,ColorBlack");
      // A 5-bar moving average of the flag count, styled separately from total.
      FormulaData totala = MA(total, 5);
      totala.Name = "TotalA";
      totala.SetAttrs("Width3,ColorRed");
      // These three values fix the vertical layout. bandwidth = (42 - 0) / 21 = 2, so each strip
      // is two units tall. band21 lands exactly on lowest only because width equals the 21 steps
      // from highest down to band21. Changing one of these without the others shifts the strips
      // away from 0.
      FormulaData width = 21;
      width.Name = "width";
      FormulaData lowest = 0;
      lowest.Name = "lowest";
      FormulaData highest = 42;
      highest.Name = "highest";
      FormulaData bandwidth = ((highest - lowest) / width);
      bandwidth.Name = "BandWidth";
      // Each level steps down by bandwidth from highest, so bandk = 42 - 2k. That gives band1 =
      // 40, band2 = 38, ..., band20 = 2, band21 = 0 and band22 = -2. The 22 levels bound 21
      // strips, one for each flag and one for the rise/fall row.
      FormulaData band1 = (highest - bandwidth);
      band1.Name = "band1";
      FormulaData band2 = (band1 - bandwidth);
      band2.Name = "band2";
      FormulaData band3 = (band2 - bandwidth);
      band3.Name = "band3";
      FormulaData band4 = (band3 - bandwidth);
      band4.Name = "band4";
      FormulaData band5 = (band4 - bandwidth);
      band5.Name = "band5";
      FormulaData band6 = (band5 - bandwidth);
      band6.Name = "band6";
      FormulaData band7 = (band6 - bandwidth);
      band7.Name = "band7";
      FormulaData band8 = (band7 - bandwidth);
      band8.Name = "band8";
      FormulaData band9 = (band8 - bandwidth);
      band9.Name = "band9";
      FormulaData band10 = (band9 - bandwidth);
      band10.Name = "band10";
      FormulaData band11 = (band10 - bandwidth);
      band11.Name = "band11";
      FormulaData band12 = (band11 - bandwidth);
      band12.Name = "band12";
      FormulaData band13 = (band12 - bandwidth);
      band13.Name = "band13";
      FormulaData band14 = (band13 - bandwidth);
      band14.Name = "band14";
      FormulaData band15 = (band14 - bandwidth);
      band15.Name = "band15";
      FormulaData band16 = (band15 - bandwidth);
      band16.Name = "band16";
      FormulaData band17 = (band16 - bandwidth);
      band17.Name = "band17";
      FormulaData band18 = (band17 - bandwidth);
      band18.Name = "band18";
      FormulaData band19 = (band18 - bandwidth);
      band19.Name = "band19";
      FormulaData band20 = (band19 - bandwidth);
      band20.Name = "band20";
      FormulaData band21 = (band20 - bandwidth);
      band21.Name = "band21";
      FormulaData band22 = (band21 - bandwidth);
      band22.Name = "band22";
      // Flag ak uses the strip between band(21-k) and band(22-k). For a20 that is band1 to band2,
      // which is 40 down to 38, and for a1 it is band20 to band21, which is 2 down to 0. Both
      // tracks always cover the same two levels. Only which one is upper depends on the flag:
      // track1 is upper when the flag is 1 and lower when it is 0.
      FormulaData track1_AR20 = IF((a20 == 1),band1,band2);
      track1_AR20.Name = "track1_AR20";
      track1_AR20.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR20 = IF((a20 == 1),band2,band1);
      track2_AR20.Name = "track2_AR20";
      track2_AR20.SetAttrs("width2,ColorBlack");
      // Fills the strip between the two tracks on bars where the flag is 1. The next fill uses the
      // opposite test with a different brush. Because a20 comes from IF(..., 1, 0), the two
      // conditions never hold together, so a bar shows at most one of the two brushes.
      FormulaData ar20 = FILLRGN((a20 == 1),track1_AR20,track2_AR20);
      ar20.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar20_1 = FILLRGN((a20 == 0),track1_AR20,track2_AR20);
      ar20_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      // This and each later block repeats the pattern one strip lower, with the band indexes and
      // flag index shifted by one. A change to one row's layout or brushes must be copied to every
      // other row to keep the strips aligned.
      FormulaData track1_AR19 = IF((a19 == 1),band2,band3);
      track1_AR19.Name = "track1_AR19";
      track1_AR19.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR19 = IF((a19 == 1),band3,band2);
      track2_AR19.Name = "track2_AR19";
      track2_AR19.SetAttrs("width2,ColorBlack");
      FormulaData ar19 = FILLRGN((a19 == 1),track1_AR19,track2_AR19);
      ar19.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar19_1 = FILLRGN((a19 == 0),track1_AR19,track2_AR19);
      ar19_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR18 = IF((a18 == 1),band3,band4);
      track1_AR18.Name = "track1_AR18";
      track1_AR18.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR18 = IF((a18 == 1),band4,band3);
      track2_AR18.Name = "track2_AR18";
      track2_AR18.SetAttrs("width2,ColorBlack");
      FormulaData ar18 = FILLRGN((a18 == 1),track1_AR18,track2_AR18);
      ar18.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar18_1 = FILLRGN((a18 == 0),track1_AR18,track2_AR18);
      ar18_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR17 = IF((a17 == 1),band4,band5);
      track1_AR17.Name = "track1_AR17";
      track1_AR17.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR17 = IF((a17 == 1),band5,band4);
      track2_AR17.Name = "track2_AR17";
      track2_AR17.SetAttrs("width2,ColorBlack");
      FormulaData ar17 = FILLRGN((a17 == 1),track1_AR17,track2_AR17);
      ar17.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar17_1 = FILLRGN((a17 == 0),track1_AR17,track2_AR17);
      ar17_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR16 = IF((a16 == 1),band5,band6);
      track1_AR16.Name = "track1_AR16";
      track1_AR16.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR16 = IF((a16 == 1),band6,band5);
      track2_AR16.Name = "track2_AR16";
      track2_AR16.SetAttrs("width2,ColorBlack");
      FormulaData ar16 = FILLRGN((a16 == 1),track1_AR16,track2_AR16);
      ar16.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar16_1 = FILLRGN((a16 == 0),track1_AR16,track2_AR16);
      ar16_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR15 = IF((a15 == 1),band6,band7);
      track1_AR15.Name = "track1_AR15";
      track1_AR15.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR15 = IF((a15 == 1),band7,band6);
      track2_AR15.Name = "track2_AR15";
      track2_AR15.SetAttrs("width2,ColorBlack");
      FormulaData ar15 = FILLRGN((a15 == 1),track1_AR15,track2_AR15);
      ar15.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar15_1 = FILLRGN((a15 == 0),track1_AR15,track2_AR15);
      ar15_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR14 = IF((a14 == 1),band7,band8);
      track1_AR14.Name = "track1_AR14";
      track1_AR14.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR14 = IF((a14 == 1),band8,band7);
      track2_AR14.Name = "track2_AR14";
      track2_AR14.SetAttrs("width2,ColorBlack");
      FormulaData ar14 = FILLRGN((a14 == 1),track1_AR14,track2_AR14);
      ar14.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar14_1 = FILLRGN((a14 == 0),track1_AR14,track2_AR14);
      ar14_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR13 = IF((a13 == 1),band8,band9);
      track1_AR13.Name = "track1_AR13";
      track1_AR13.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR13 = IF((a13 == 1),band9,band8);
      track2_AR13.Name = "track2_AR13";
      track2_AR13.SetAttrs("width2,ColorBlack");
      FormulaData ar13 = FILLRGN((a13 == 1),track1_AR13,track2_AR13);
      ar13.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar13_1 = FILLRGN((a13 == 0),track1_AR13,track2_AR13);
      ar13_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR12 = IF((a12 == 1),band9,band10);
      track1_AR12.Name = "track1_AR12";
      track1_AR12.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR12 = IF((a12 == 1),band10,band9);
      track2_AR12.Name = "track2_AR12";
      track2_AR12.SetAttrs("width2,ColorBlack");
      FormulaData ar12 = FILLRGN((a12 == 1),track1_AR12,track2_AR12);
      ar12.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar12_1 = FILLRGN((a12 == 0),track1_AR12,track2_AR12);
      ar12_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR11 = IF((a11 == 1),band10,band11);
      track1_AR11.Name = "track1_AR11";
      track1_AR11.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR11 = IF((a11 == 1),band11,band10);
      track2_AR11.Name = "track2_AR11";
      track2_AR11.SetAttrs("width2,ColorBlack");
      FormulaData ar11 = FILLRGN((a11 == 1),track1_AR11,track2_AR11);
      ar11.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData ar11_1 = FILLRGN((a11 == 0),track1_AR11,track2_AR11);
      ar11_1.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR10 = IF((a10 == 1),band11,band12);
      track1_AR10.Name = "track1_AR10";
      track1_AR10.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR10 = IF((a10 == 1),band12,band11);
      track2_AR10.Name = "track2_AR10";
      track2_AR10.SetAttrs("width2,ColorBlack");
      FormulaData ar10 = FILLRGN((a10 == 1),track1_AR10,track2_AR10);
      // From the 30-bar flag down to the 3-bar flag, the rows use a different pair of brush
      // strings than rows 20 to 11. The chart therefore splits into an upper half for periods 33
      // to 60 and a lower half for periods 3 to 30.
      ar10.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar10_1 = FILLRGN((a10 == 0),track1_AR10,track2_AR10);
      ar10_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR9 = IF((a9 == 1),band12,band13);
      track1_AR9.Name = "track1_AR9";
      track1_AR9.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR9 = IF((a9 == 1),band13,band12);
      track2_AR9.Name = "track2_AR9";
      track2_AR9.SetAttrs("width2,ColorBlack");
      FormulaData ar9 = FILLRGN((a9 == 1),track1_AR9,track2_AR9);
      ar9.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar9_1 = FILLRGN((a9 == 0),track1_AR9,track2_AR9);
      ar9_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR8 = IF((a8 == 1),band13,band14);
      track1_AR8.Name = "track1_AR8";
      track1_AR8.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR8 = IF((a8 == 1),band14,band13);
      track2_AR8.Name = "track2_AR8";
      track2_AR8.SetAttrs("width2,ColorBlack");
      FormulaData ar8 = FILLRGN((a8 == 1),track1_AR8,track2_AR8);
      ar8.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar8_1 = FILLRGN((a8 == 0),track1_AR8,track2_AR8);
      ar8_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR7 = IF((a7 == 1),band14,band15);
      track1_AR7.Name = "track1_AR7";
      track1_AR7.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR7 = IF((a7 == 1),band15,band14);
      track2_AR7.Name = "track2_AR7";
      track2_AR7.SetAttrs("width2,ColorBlack");
      FormulaData ar7 = FILLRGN((a7 == 1),track1_AR7,track2_AR7);
      ar7.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar7_1 = FILLRGN((a7 == 0),track1_AR7,track2_AR7);
      ar7_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR6 = IF((a6 == 1),band15,band16);
      track1_AR6.Name = "track1_AR6";
      track1_AR6.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR6 = IF((a6 == 1),band16,band15);
      track2_AR6.Name = "track2_AR6";
      track2_AR6.SetAttrs("width2,ColorBlack");
      FormulaData ar6 = FILLRGN((a6 == 1),track1_AR6,track2_AR6);
      ar6.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar6_1 = FILLRGN((a6 == 0),track1_AR6,track2_AR6);
      ar6_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR5 = IF((a5 == 1),band16,band17);
      track1_AR5.Name = "track1_AR5";
      track1_AR5.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR5 = IF((a5 == 1),band17,band16);
      track2_AR5.Name = "track2_AR5";
      track2_AR5.SetAttrs("width2,ColorBlack");
      FormulaData ar5 = FILLRGN((a5 == 1),track1_AR5,track2_AR5);
      ar5.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar5_1 = FILLRGN((a5 == 0),track1_AR5,track2_AR5);
      ar5_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR4 = IF((a4 == 1),band17,band18);
      track1_AR4.Name = "track1_AR4";
      track1_AR4.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR4 = IF((a4 == 1),band18,band17);
      track2_AR4.Name = "track2_AR4";
      track2_AR4.SetAttrs("width2,ColorBlack");
      FormulaData ar4 = FILLRGN((a4 == 1),track1_AR4,track2_AR4);
      ar4.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar4_1 = FILLRGN((a4 == 0),track1_AR4,track2_AR4);
      ar4_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR3 = IF((a3 == 1),band18,band19);
      track1_AR3.Name = "track1_AR3";
      track1_AR3.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR3 = IF((a3 == 1),band19,band18);
      track2_AR3.Name = "track2_AR3";
      track2_AR3.SetAttrs("width2,ColorBlack");
      FormulaData ar3 = FILLRGN((a3 == 1),track1_AR3,track2_AR3);
      ar3.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar3_1 = FILLRGN((a3 == 0),track1_AR3,track2_AR3);
      ar3_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR2 = IF((a2 == 1),band19,band20);
      track1_AR2.Name = "track1_AR2";
      track1_AR2.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR2 = IF((a2 == 1),band20,band19);
      track2_AR2.Name = "track2_AR2";
      track2_AR2.SetAttrs("width2,ColorBlack");
      FormulaData ar2 = FILLRGN((a2 == 1),track1_AR2,track2_AR2);
      ar2.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar2_1 = FILLRGN((a2 == 0),track1_AR2,track2_AR2);
      ar2_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      // The 3-bar flag's strip is the lowest flag row and runs from band20 = 2 to band21 = 0.
      FormulaData track1_AR1 = IF((a1 == 1),band20,band21);
      track1_AR1.Name = "track1_AR1";
      track1_AR1.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR1 = IF((a1 == 1),band21,band20);
      track2_AR1.Name = "track2_AR1";
      track2_AR1.SetAttrs("width2,ColorBlack");
      FormulaData ar1 = FILLRGN((a1 == 1),track1_AR1,track2_AR1);
      ar1.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData ar1_1 = FILLRGN((a1 == 0),track1_AR1,track2_AR1);
      ar1_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
      // The bottom row sits between band21 = 0 and band22 = -2, below all flag strips. It compares
      // total with its value one bar back. A tie counts with the rising case, so totals of 12 then
      // 12 take the first brush, while 12 then 11 takes the second.
      FormulaData track1_AR0 = IF((total >= REF(total,1)),band21,band22);
      track1_AR0.Name = "track1_AR0";
      track1_AR0.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR0 = IF((total >= REF(total,1)),band22,band21);
      track2_AR0.Name = "track2_AR0";
      track2_AR0.SetAttrs("width2,ColorBlack");
      // The rising fill uses >= and the falling fill uses <, so on a bar where both totals exist
      // exactly one of them applies.
      FormulaData ar0 = FILLRGN((total >= REF(total,1)),track1_AR0,track2_AR0);
      ar0.SetAttrs("ExtendLR,Brush#FF00FF00");
      FormulaData ar0_1 = FILLRGN((total < REF(total,1)),track1_AR0,track2_AR0);
      ar0_1.SetAttrs("ExtendLR,Brush#FF800000");
      // Hides the text of all 42 track series, two for each of the 21 rows. The region fills are
      // not passed here.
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
      // Returns 84 series, four for each row in top-to-bottom order: track1, track2, the fill for
      // flag 1, then the fill for flag 0, with the rise/fall row last. A series built above is
      // part of the output only if it is listed here, so a new row needs its four series added to
      // this array.
      return new FormulaPackage(new []{track1_AR20,track2_AR20,ar20,ar20_1,track1_AR19,track2_AR19,ar19,ar19_1,track1_AR18,track2_AR18,ar18,ar18_1,track1_AR17,track2_AR17,ar17,ar17_1,track1_AR16,track2_AR16,ar16,ar16_1,track1_AR15,track2_AR15,ar15,ar15_1,track1_AR14,track2_AR14,ar14,ar14_1,track1_AR13,track2_AR13,ar13,ar13_1,track1_AR12,track2_AR12,ar12,ar12_1,track1_AR11,track2_AR11,ar11,ar11_1,track1_AR10,track2_AR10,ar10,ar10_1,track1_AR9,track2_AR9,ar9,ar9_1,track1_AR8,track2_AR8,ar8,ar8_1,track1_AR7,track2_AR7,ar7,ar7_1,track1_AR6,track2_AR6,ar6,ar6_1,track1_AR5,track2_AR5,ar5,ar5_1,track1_AR4,track2_AR4,ar4,ar4_1,track1_AR3,track2_AR3,ar3,ar3_1,track1_AR2,track2_AR2,ar2,ar2_1,track1_AR1,track2_AR1,ar1,ar1_1,track1_AR0,track2_AR0,ar0,ar0_1}, "");
    }

    /// <summary>
    /// Display name reported for the indicator; the description is an empty string.
    /// </summary>
    public override string LongName { get => "Bands"; }
    public override string Description { get => ""; }


  }
}
