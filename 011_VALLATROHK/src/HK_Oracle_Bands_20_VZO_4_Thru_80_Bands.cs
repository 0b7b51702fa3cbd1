/*
 * Builds a chart overlay of 21 stacked horizontal strips from each bar's close and volume. Signed
 * volume (positive when the close rises over the previous close, negative otherwise) is smoothed
 * with EMAs of 20 lengths, from 4 to 80 in steps of 4, and divided by the EMA of plain volume of
 * the same length. The sign of each ratio becomes a 0/1 flag, and the flags are summed into a
 * count from 0 to 20. Each flag shades one strip two units tall, with length 80 at the top (40 to
 * 38) and length 4 at the bottom (2 to 0), while a last strip from 0 to -2 shows whether the count
 * rose or held against the prior bar. Everything is built once inside Run, in dependency order,
 * and returned as one package of tracks and fills.
 */
using System;using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Formula class tagged with the HK user category. It holds no fields of its own, so all state
/// lives in the series that Run builds on each call.
/// </summary>
[UserCategory("HK")] 
public  class HK_Oracle_Bands_20_VZO_4_Thru_80_Bands : FormulaBase
{ 
   /// <summary>
   /// Builds the whole chain on every call, from R through the VZOs, flags, count, bands, tracks
   /// and fills. It returns only the 84 drawing series; nothing is cached between calls.
   /// </summary>
   public   override FormulaPackage Run( IDataProvider DP)
    { 
      
       // Assigned first. Every series below is then built through the base-class members C, V,
       // REF, EMA, IF and FILLRGN rather than through DP directly.
       DataProvider = DP;

      
   // Signed volume per bar is +V when the close is above the previous close and -V otherwise, so
   // an unchanged close counts as down volume. Example: a close of 10.5 after 10.2 with volume
   // 3000 gives 3000, and a close of 10.2 after 10.2 gives -3000.
   FormulaData R=IF(C>REF(C,1),V,-V);R.Name="R";
   // Each VZO is 100 times the EMA of signed volume over the EMA of volume, using the same length
   // in both so the bars are weighted alike. With non-negative volume the numerator's size cannot
   // exceed the denominator, which keeps the value within -100..100; only its sign is used further
   // on. Equal-weight example: +1000, +1000, +1000, -1000 give 100 * 500 / 1000 = 50.
   FormulaData VZO1= 100*(EMA(R,   4)/EMA(V,  4));  VZO1.Name = "VZO1";
   FormulaData VZO2= 100*(EMA(R,   8)/EMA(V,  8));  VZO2.Name = "VZO2";
   FormulaData VZO3= 100*(EMA(R,  12)/EMA(V, 12));  VZO3.Name = "VZO3";
   FormulaData VZO4= 100*(EMA(R,  16)/EMA(V, 16));  VZO4.Name = "VZO4";
   FormulaData VZO5= 100*(EMA(R,  20)/EMA(V, 20));  VZO5.Name = "VZO5";
   FormulaData VZO6= 100*(EMA(R,  24)/EMA(V, 24));  VZO6.Name = "VZO6";
   FormulaData VZO7= 100*(EMA(R,  28)/EMA(V, 28));  VZO7.Name = "VZO7";
   FormulaData VZO8= 100*(EMA(R,  32)/EMA(V, 32));  VZO8.Name = "VZO8";
   FormulaData VZO9= 100*(EMA(R,  36)/EMA(V, 36));  VZO9.Name = "VZO9";
  // The lengths continue in steps of 4, so VZOn always uses length 4n. VZO20 at length 80 is the
  // slowest and reacts least to a single bar.
  FormulaData VZO10= 100*(EMA(R,  40)/EMA(V, 40)); VZO10.Name = "VZO10";
  FormulaData VZO11= 100*(EMA(R,  44)/EMA(V, 44)); VZO11.Name = "VZO11";
  FormulaData VZO12= 100*(EMA(R,  48)/EMA(V, 48)); VZO12.Name = "VZO12";
  FormulaData VZO13= 100*(EMA(R,  52)/EMA(V, 52)); VZO13.Name = "VZO13";
  FormulaData VZO14= 100*(EMA(R,  56)/EMA(V, 56)); VZO14.Name = "VZO14";
  FormulaData VZO15= 100*(EMA(R,  60)/EMA(V, 60)); VZO15.Name = "VZO15";
  FormulaData VZO16= 100*(EMA(R,  64)/EMA(V, 64)); VZO16.Name = "VZO16";
  FormulaData VZO17= 100*(EMA(R,  68)/EMA(V, 68)); VZO17.Name = "VZO17";
  FormulaData VZO18= 100*(EMA(R,  72)/EMA(V, 72)); VZO18.Name = "VZO18";
  FormulaData VZO19= 100*(EMA(R,  76)/EMA(V, 76)); VZO19.Name = "VZO19";
  FormulaData VZO20= 100*(EMA(R,  80)/EMA(V, 80)); VZO20.Name = "VZO20";
// A flag is 1 when its VZO is zero or positive and 0 when negative; an exact zero goes to 1
// because of >=. Each strip below tests A == 1 and A == 0, so the flags must stay strictly 0 or 1.
FormulaData A1=IF(VZO1 >= 0 ,1,0);  A1.Name = "A1";
FormulaData A2=IF(VZO2 >= 0 ,1,0);  A2.Name = "A2";
FormulaData A3=IF(VZO3 >= 0 ,1,0);  A3.Name = "A3";
FormulaData A4=IF(VZO4 >= 0 ,1,0);  A4.Name = "A4";
FormulaData A5=IF(VZO5 >= 0 ,1,0);  A5.Name = "A5";
FormulaData A6=IF(VZO6 >= 0 ,1,0);  A6.Name = "A6";
FormulaData A7=IF(VZO7 >= 0 ,1,0);  A7.Name = "A7";
FormulaData A8=IF(VZO8 >= 0 ,1,0);  A8.Name = "A8";
FormulaData A9=IF(VZO9 >= 0 ,1,0);  A9.Name = "A9";
FormulaData A10=IF(VZO10 >= 0 ,1,0); A10.Name = "A10";
FormulaData A11=IF(VZO11 >= 0 ,1,0); A11.Name = "A11";
FormulaData A12=IF(VZO12 >= 0 ,1,0); A12.Name = "A12";
FormulaData A13=IF(VZO13 >= 0 ,1,0); A13.Name = "A13";
FormulaData A14=IF(VZO14 >= 0 ,1,0); A14.Name = "A14";
FormulaData A15=IF(VZO15 >= 0 ,1,0); A15.Name = "A15";
FormulaData A16=IF(VZO16 >= 0 ,1,0); A16.Name = "A16";
FormulaData A17=IF(VZO17 >= 0 ,1,0); A17.Name = "A17";
FormulaData A18=IF(VZO18 >= 0 ,1,0); A18.Name = "A18";
FormulaData A19=IF(VZO19 >= 0 ,1,0); A19.Name = "A19";
FormulaData A20=IF(VZO20 >= 0 ,1,0); A20.Name = "A20";
// Counts how many lengths have a non-negative VZO, from 0 when all twenty are negative to 20 when
// none is. Only its change from the previous bar feeds the drawing, through the bottom strip.
FormulaData TOTAL= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+ A11+A12+A13+A14+A15+A16+A17+A18+A19+A20 ;TOTAL.Name="Total"; TOTAL.SetAttrs("Width3,ColorBlack");
FormulaData TOTALA= MA(TOTAL,5);TOTALA.Name="TotalA"; TOTALA.SetAttrs("Width3,ColorRed");
// These three values fix the strip layout: the range 0..42 is split into 21 steps. Every band line
// below is derived from them, so changing one moves all strips at once.
FormulaData WIDTH=21; WIDTH.Name="width";
FormulaData LOWEST=0; LOWEST.Name="lowest"; 
FormulaData HIGHEST=42; HIGHEST.Name="highest"; 
// (42 - 0) / 21 = 2, the height of each strip.
FormulaData BANDWIDTH= (HIGHEST-LOWEST)/WIDTH; BANDWIDTH.Name="BandWidth";
// Bands step down from HIGHEST by BANDWIDTH, so BANDk = 42 - 2k. That gives BAND1 = 40, BAND2 =
// 38, and so on down to BAND20 = 2 and BAND21 = 0.
FormulaData BAND1=HIGHEST-BANDWIDTH;                                            BAND1.Name="band1";
FormulaData BAND2=BAND1-BANDWIDTH;                                              BAND2.Name="band2";
FormulaData BAND3=BAND2-BANDWIDTH;                                              BAND3.Name="band3";
FormulaData BAND4=BAND3-BANDWIDTH;                                              BAND4.Name="band4";
FormulaData BAND5=BAND4-BANDWIDTH;                                              BAND5.Name="band5";
FormulaData BAND6=BAND5-BANDWIDTH;                                              BAND6.Name="band6";
FormulaData BAND7=BAND6-BANDWIDTH;                                              BAND7.Name="band7";
FormulaData BAND8=BAND7-BANDWIDTH;                                              BAND8.Name="band8";
FormulaData BAND9=BAND8-BANDWIDTH;                                              BAND9.Name="band9";
FormulaData BAND10=BAND9-BANDWIDTH;                                             BAND10.Name="band10";
FormulaData BAND11=BAND10-BANDWIDTH;                                            BAND11.Name="band11";
FormulaData BAND12=BAND11-BANDWIDTH;                                            BAND12.Name="band12";
FormulaData BAND13=BAND12-BANDWIDTH;                                            BAND13.Name="band13";
FormulaData BAND14=BAND13-BANDWIDTH;                                            BAND14.Name="band14";
FormulaData BAND15=BAND14-BANDWIDTH;                                            BAND15.Name="band15";
FormulaData BAND16=BAND15-BANDWIDTH;                                            BAND16.Name="band16";
FormulaData BAND17=BAND16-BANDWIDTH;                                            BAND17.Name="band17";
FormulaData BAND18=BAND17-BANDWIDTH;                                            BAND18.Name="band18";
FormulaData BAND19=BAND18-BANDWIDTH;                                            BAND19.Name="band19";
FormulaData BAND20=BAND19-BANDWIDTH;                                            BAND20.Name="band20";
FormulaData BAND21=BAND20-BANDWIDTH;                                            BAND21.Name="band21";
// BAND22 = -2 lies one step below LOWEST. It is used only as the floor of the bottom strip, which
// is driven by TOTAL.
FormulaData BAND22=BAND21-BANDWIDTH;                                                BAND22.Name="band22";
// The top strip is driven by the length-80 flag and spans BAND1 (40) to BAND2 (38). On every bar
// both tracks hold those same two values. When A20 is 1, TRACK1 is the upper edge and TRACK2 the
// lower; when A20 is 0 they trade places.
FormulaData TRACK1_AR20=IF(A20  == 1,BAND1,BAND2);TRACK1_AR20.Name="track1_AR20"; TRACK1_AR20.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR20=IF(A20  == 1,BAND2,BAND1);TRACK2_AR20.Name="track2_AR20"; TRACK2_AR20.SetAttrs("width2,ColorBlack");
// Two fills cover the same strip with complementary conditions, A20 == 1 and A20 == 0. On each bar
// exactly one applies, so the strip takes one of two brushes depending on the sign of VZO20.
FormulaData FILL1_AR20=FILLRGN(A20 ==1, TRACK1_AR20, TRACK2_AR20); FILL1_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData FILL2_AR20=FILLRGN(A20 ==0, TRACK1_AR20, TRACK2_AR20); FILL2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
// Each following strip moves down one step and one length. Row ARn uses flag An between BAND(21-n)
// and BAND(22-n); for example, AR19 lies between 38 and 36. Every row keeps the same track swap
// and paired fills.
FormulaData TRACK1_AR19=IF(A19  == 1,BAND2,BAND3);TRACK1_AR19.Name="track1_AR19"; TRACK1_AR19.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR19=IF(A19  == 1,BAND3,BAND2);TRACK2_AR19.Name="track2_AR19"; TRACK2_AR19.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR19=FILLRGN(A19 ==1,TRACK1_AR19,TRACK2_AR19); FILL1_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR19=FILLRGN(A19 ==0,TRACK1_AR19,TRACK2_AR19); FILL2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR18=IF(A18  == 1,BAND3,BAND4);TRACK1_AR18.Name="track1_AR18"; TRACK1_AR18.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR18=IF(A18  == 1,BAND4,BAND3);TRACK2_AR18.Name="track2_AR18"; TRACK2_AR18.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR18=FILLRGN(A18 ==1,TRACK1_AR18,TRACK2_AR18); FILL1_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR18=FILLRGN(A18 ==0,TRACK1_AR18,TRACK2_AR18); FILL2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR17=IF(A17  == 1,BAND4,BAND5);TRACK1_AR17.Name="track1_AR17"; TRACK1_AR17.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR17=IF(A17  == 1,BAND5,BAND4);TRACK2_AR17.Name="track2_AR17"; TRACK2_AR17.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR17=FILLRGN(A17 ==1,TRACK1_AR17,TRACK2_AR17); FILL1_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR17=FILLRGN(A17 ==0,TRACK1_AR17,TRACK2_AR17); FILL2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR16=IF(A16  == 1,BAND5,BAND6);TRACK1_AR16.Name="track1_AR16"; TRACK1_AR16.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR16=IF(A16  == 1,BAND6,BAND5);TRACK2_AR16.Name="track2_AR16"; TRACK2_AR16.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR16=FILLRGN(A16 ==1,TRACK1_AR16,TRACK2_AR16); FILL1_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR16=FILLRGN(A16 ==0,TRACK1_AR16,TRACK2_AR16); FILL2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR15=IF(A15  == 1,BAND6,BAND7);TRACK1_AR15.Name="track1_AR15"; TRACK1_AR15.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR15=IF(A15  == 1,BAND7,BAND6);TRACK2_AR15.Name="track2_AR15"; TRACK2_AR15.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR15=FILLRGN(A15 ==1,TRACK1_AR15,TRACK2_AR15); FILL1_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR15=FILLRGN(A15 ==0,TRACK1_AR15,TRACK2_AR15); FILL2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR14=IF(A14  == 1,BAND7,BAND8);TRACK1_AR14.Name="track1_AR14"; TRACK1_AR14.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR14=IF(A14  == 1,BAND8,BAND7);TRACK2_AR14.Name="track2_AR14"; TRACK2_AR14.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR14=FILLRGN(A14 ==1,TRACK1_AR14,TRACK2_AR14); FILL1_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR14=FILLRGN(A14 ==0,TRACK1_AR14,TRACK2_AR14); FILL2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR13=IF(A13  == 1,BAND8,BAND9);TRACK1_AR13.Name="track1_AR13"; TRACK1_AR13.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR13=IF(A13  == 1,BAND9,BAND8);TRACK2_AR13.Name="track2_AR13"; TRACK2_AR13.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR13=FILLRGN(A13 ==1,TRACK1_AR13,TRACK2_AR13); FILL1_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR13=FILLRGN(A13 ==0,TRACK1_AR13,TRACK2_AR13); FILL2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR12=IF(A12  == 1,BAND9,BAND10);TRACK1_AR12.Name="track1_AR12"; TRACK1_AR12.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR12=IF(A12  == 1,BAND10,BAND9);TRACK2_AR12.Name="track2_AR12"; TRACK2_AR12.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR12=FILLRGN(A12 ==1,TRACK1_AR12,TRACK2_AR12); FILL1_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR12=FILLRGN(A12 ==0,TRACK1_AR12,TRACK2_AR12); FILL2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR11=IF(A11  == 1,BAND10,BAND11);TRACK1_AR11.Name="track1_AR11"; TRACK1_AR11.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR11=IF(A11  == 1,BAND11,BAND10);TRACK2_AR11.Name="track2_AR11"; TRACK2_AR11.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR11=FILLRGN(A11 ==1,TRACK1_AR11,TRACK2_AR11); FILL1_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
					FormulaData FILL2_AR11=FILLRGN(A11 ==0,TRACK1_AR11,TRACK2_AR11); FILL2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData TRACK1_AR10=IF(A10  == 1,BAND11,BAND12);TRACK1_AR10.Name="track1_AR10"; TRACK1_AR10.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR10=IF(A10  == 1,BAND12,BAND11);TRACK2_AR10.Name="track2_AR10"; TRACK2_AR10.SetAttrs("width2,ColorBlack");
					// From AR10 down to AR1 the rows switch to a second brush pair. The strips for
					// lengths 4..40 are therefore shaded apart from those for lengths 44..80 above
					// them.
					FormulaData FILL1_AR10=FILLRGN(A10 ==1,TRACK1_AR10,TRACK2_AR10); FILL1_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR10=FILLRGN(A10 ==0,TRACK1_AR10,TRACK2_AR10); FILL2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR9=IF(A9  == 1,BAND12,BAND13);TRACK1_AR9.Name="track1_AR9"; TRACK1_AR9.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR9=IF(A9  == 1,BAND13,BAND12);TRACK2_AR9.Name="track2_AR9"; TRACK2_AR9.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR9=FILLRGN(A9 ==1,TRACK1_AR9,TRACK2_AR9); FILL1_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR9=FILLRGN(A9 ==0,TRACK1_AR9,TRACK2_AR9); FILL2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR8=IF(A8  == 1,BAND13,BAND14);TRACK1_AR8.Name="track1_AR8"; TRACK1_AR8.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR8=IF(A8  == 1,BAND14,BAND13);TRACK2_AR8.Name="track2_AR8"; TRACK2_AR8.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR8=FILLRGN(A8 ==1,TRACK1_AR8,TRACK2_AR8); FILL1_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR8=FILLRGN(A8 ==0,TRACK1_AR8,TRACK2_AR8); FILL2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR7=IF(A7  == 1,BAND14,BAND15);TRACK1_AR7.Name="track1_AR7"; TRACK1_AR7.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR7=IF(A7  == 1,BAND15,BAND14);TRACK2_AR7.Name="track2_AR7"; TRACK2_AR7.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR7=FILLRGN(A7 ==1,TRACK1_AR7,TRACK2_AR7); FILL1_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR7=FILLRGN(A7 ==0,TRACK1_AR7,TRACK2_AR7); FILL2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR6=IF(A6  == 1,BAND15,BAND16);TRACK1_AR6.Name="track1_AR6"; TRACK1_AR6.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR6=IF(A6  == 1,BAND16,BAND15);TRACK2_AR6.Name="track2_AR6"; TRACK2_AR6.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR6=FILLRGN(A6 ==1,TRACK1_AR6,TRACK2_AR6); FILL1_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR6=FILLRGN(A6 ==0,TRACK1_AR6,TRACK2_AR6); FILL2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR5=IF(A5  == 1,BAND16,BAND17);TRACK1_AR5.Name="track1_AR5"; TRACK1_AR5.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR5=IF(A5  == 1,BAND17,BAND16);TRACK2_AR5.Name="track2_AR5"; TRACK2_AR5.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR5=FILLRGN(A5 ==1,TRACK1_AR5,TRACK2_AR5); FILL1_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR5=FILLRGN(A5 ==0,TRACK1_AR5,TRACK2_AR5); FILL2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR4=IF(A4  == 1,BAND17,BAND18);TRACK1_AR4.Name="track1_AR4"; TRACK1_AR4.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR4=IF(A4  == 1,BAND18,BAND17);TRACK2_AR4.Name="track2_AR4"; TRACK2_AR4.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR4=FILLRGN(A4 ==1,TRACK1_AR4,TRACK2_AR4); FILL1_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR4=FILLRGN(A4 ==0,TRACK1_AR4,TRACK2_AR4); FILL2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR3=IF(A3  == 1,BAND18,BAND19);TRACK1_AR3.Name="track1_AR3"; TRACK1_AR3.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR3=IF(A3  == 1,BAND19,BAND18);TRACK2_AR3.Name="track2_AR3"; TRACK2_AR3.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR3=FILLRGN(A3 ==1,TRACK1_AR3,TRACK2_AR3); FILL1_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR3=FILLRGN(A3 ==0,TRACK1_AR3,TRACK2_AR3); FILL2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData TRACK1_AR2=IF(A2  == 1,BAND19,BAND20);TRACK1_AR2.Name="track1_AR2"; TRACK1_AR2.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR2=IF(A2  == 1,BAND20,BAND19);TRACK2_AR2.Name="track2_AR2"; TRACK2_AR2.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR2=FILLRGN(A2 ==1,TRACK1_AR2,TRACK2_AR2); FILL1_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR2=FILLRGN(A2 ==0,TRACK1_AR2,TRACK2_AR2); FILL2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The last flag row uses the length-4 flag and shades the strip from BAND20 (2) to BAND21 (0), the
// strip that changes most readily from bar to bar.
FormulaData TRACK1_AR1=IF(A1  == 1,BAND20,BAND21);TRACK1_AR1.Name="track1_AR1"; TRACK1_AR1.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR1=IF(A1  == 1,BAND21,BAND20);TRACK2_AR1.Name="track2_AR1"; TRACK2_AR1.SetAttrs("width2,ColorBlack");
					FormulaData FILL1_AR1=FILLRGN(A1 ==1,TRACK1_AR1,TRACK2_AR1); FILL1_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
					FormulaData FILL2_AR1=FILLRGN(A1 ==0,TRACK1_AR1,TRACK2_AR1); FILL2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
// This strip, from BAND21 (0) to BAND22 (-2), is driven by the count instead of a flag: when TOTAL
// is at least its previous value, TRACK1 is on top. Example: TOTAL 12 after 11, or after 12, takes
// the first branch; 12 after 13 takes the second.
FormulaData TRACK1_AR0=IF(TOTAL>=REF(TOTAL,1),BAND21,BAND22);TRACK1_AR0.Name="track1_AR0"; TRACK1_AR0.SetAttrs("width2,ColorBlack");
FormulaData TRACK2_AR0=IF(TOTAL>=REF(TOTAL,1),BAND22,BAND21);TRACK2_AR0.Name="track2_AR0"; TRACK2_AR0.SetAttrs("width2,ColorBlack");
					// Here the fill conditions are the comparison and its negation rather than 0/1
					// flags. They must stay complementary so each bar gets exactly one of the two
					// brushes, which form a third pair used only by this strip.
					FormulaData FILL1_AR0=FILLRGN((TOTAL>=REF(TOTAL,1)),TRACK1_AR0,TRACK2_AR0); FILL1_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
					FormulaData FILL2_AR0=FILLRGN((TOTAL<REF(TOTAL,1)),TRACK1_AR0,TRACK2_AR0); FILL2_AR0.SetAttrs("ExtendLR,Brush#FF800000");

					// Hides the text of every track series, all 42 of them across rows AR1 to AR20
					// and AR0; the fills are not passed here. A new row's tracks would need the
					// same two calls.
					SETTEXTVISIBLE(TRACK1_AR1 ,false);
					SETTEXTVISIBLE(TRACK2_AR1 ,false);
					SETTEXTVISIBLE(TRACK1_AR2 ,false);
					SETTEXTVISIBLE(TRACK2_AR2 ,false);
					SETTEXTVISIBLE(TRACK1_AR3 ,false);
					SETTEXTVISIBLE(TRACK2_AR3 ,false);
					SETTEXTVISIBLE(TRACK1_AR4 ,false);
					SETTEXTVISIBLE(TRACK2_AR4 ,false);
					SETTEXTVISIBLE(TRACK1_AR5 ,false);
					SETTEXTVISIBLE(TRACK2_AR5 ,false);
					SETTEXTVISIBLE(TRACK1_AR6 ,false);
					SETTEXTVISIBLE(TRACK2_AR6 ,false);
					SETTEXTVISIBLE(TRACK1_AR7 ,false);
					SETTEXTVISIBLE(TRACK2_AR7 ,false);
					SETTEXTVISIBLE(TRACK1_AR8 ,false);
					SETTEXTVISIBLE(TRACK2_AR8 ,false);
					SETTEXTVISIBLE(TRACK1_AR9 ,false);
					SETTEXTVISIBLE(TRACK2_AR9 ,false);
					SETTEXTVISIBLE(TRACK1_AR10 ,false);
					SETTEXTVISIBLE(TRACK2_AR10 ,false);
					SETTEXTVISIBLE(TRACK1_AR11 ,false);
					SETTEXTVISIBLE(TRACK2_AR11 ,false);
					SETTEXTVISIBLE(TRACK1_AR12 ,false);
					SETTEXTVISIBLE(TRACK2_AR12 ,false);
					SETTEXTVISIBLE(TRACK1_AR13 ,false);
					SETTEXTVISIBLE(TRACK2_AR13 ,false);
					SETTEXTVISIBLE(TRACK1_AR14 ,false);
					SETTEXTVISIBLE(TRACK2_AR14 ,false);
					SETTEXTVISIBLE(TRACK1_AR15 ,false);
					SETTEXTVISIBLE(TRACK2_AR15 ,false);
					SETTEXTVISIBLE(TRACK1_AR16 ,false);
					SETTEXTVISIBLE(TRACK2_AR16 ,false);
					SETTEXTVISIBLE(TRACK1_AR17 ,false);
					SETTEXTVISIBLE(TRACK2_AR17 ,false);
					SETTEXTVISIBLE(TRACK1_AR18 ,false);
					SETTEXTVISIBLE(TRACK2_AR18 ,false);
					SETTEXTVISIBLE(TRACK1_AR19 ,false);
					SETTEXTVISIBLE(TRACK2_AR19 ,false);
					SETTEXTVISIBLE(TRACK1_AR20 ,false);
					SETTEXTVISIBLE(TRACK2_AR20 ,false);
					SETTEXTVISIBLE(TRACK1_AR0 ,false);
					SETTEXTVISIBLE(TRACK2_AR0 ,false);
					// Output is 21 groups of four (track1, track2, fill1, fill2), ordered from the
					// top strip AR20 down to AR0, for 84 series in all. The VZO, flag, count and
					// band series serve only as inputs and are not themselves in the package.
					var fd = new FormulaData[] 
{ 

 TRACK1_AR20 , TRACK2_AR20 , FILL1_AR20 , FILL2_AR20, TRACK1_AR19, TRACK2_AR19, FILL1_AR19, FILL2_AR19,TRACK1_AR18, TRACK2_AR18, FILL1_AR18, FILL2_AR18,TRACK1_AR17, TRACK2_AR17, FILL1_AR17, FILL2_AR17,TRACK1_AR16, TRACK2_AR16, FILL1_AR16, FILL2_AR16,TRACK1_AR15, TRACK2_AR15, FILL1_AR15, FILL2_AR15,TRACK1_AR14, TRACK2_AR14, FILL1_AR14, FILL2_AR14,TRACK1_AR13, TRACK2_AR13, FILL1_AR13, FILL2_AR13,TRACK1_AR12, TRACK2_AR12, FILL1_AR12, FILL2_AR12,TRACK1_AR11, TRACK2_AR11, FILL1_AR11, FILL2_AR11,TRACK1_AR10, TRACK2_AR10, FILL1_AR10, FILL2_AR10,TRACK1_AR9, TRACK2_AR9, FILL1_AR9, FILL2_AR9,TRACK1_AR8, TRACK2_AR8, FILL1_AR8, FILL2_AR8,TRACK1_AR7, TRACK2_AR7, FILL1_AR7, FILL2_AR7,TRACK1_AR6, TRACK2_AR6, FILL1_AR6, FILL2_AR6,TRACK1_AR5, TRACK2_AR5, FILL1_AR5, FILL2_AR5,TRACK1_AR4, TRACK2_AR4, FILL1_AR4, FILL2_AR4,TRACK1_AR3, TRACK2_AR3, FILL1_AR3, FILL2_AR3,TRACK1_AR2, TRACK2_AR2, FILL1_AR2, FILL2_AR2,TRACK1_AR1, TRACK2_AR1, FILL1_AR1, FILL2_AR1,TRACK1_AR0, TRACK2_AR0, FILL1_AR0, FILL2_AR0, };
					// Returns the array to the caller in the order listed above.
					return new FormulaPackage(fd,"");


    } 


/// <summary>
/// Short name reported for the formula, which differs from the class name.
/// </summary>
public override string LongName { get { return "Bands"; } } 

public override string Description { get { return ""; } } 

} 
} 
