/*
 * Computes a balance-of-power value for each bar from its open, high, low and close, smooths it
 * with twenty exponential moving averages of lengths 4, 8, up to 80, and turns each average into a
 * 0/1 flag for whether it is at or above zero. Run then lays out twenty-one stacked horizontal
 * strips, each two units high, between the fixed levels 40 and -2: one strip per flag, plus a
 * bottom strip driven by whether the count of set flags rose or fell. Each strip is filled with
 * one of two brushes chosen by its flag, so the chart shows which lookback lengths currently have
 * a non-negative average. All work happens in a single pass through Run, whose series each depend
 * only on series built above them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
/// <summary>
/// Files the formula under the "HK" user category.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_20_Balance_of_Power_4_Thru_80_Bands :FormulaBase{
/// <summary>
/// Builds every series from the supplied data provider and returns the strips, their tracks and
/// their fills in top-to-bottom row order.
/// </summary>
public override FormulaPackage Run(IDataProvider DP){
// Assigned first, so the provider is set before any of the price series H, L, O and C or the
// functions such as EMA and REF are used below.
this.DataProvider=DP;
// The bar's high-low range, used as the divisor for all six ratios below; a zero-range bar gets
// 0.00001 instead, so nothing divides by zero. On such a bar H equals L, so if O and C lie in that
// range every numerator below is zero and bop comes out as 0.
JalveVel.Edge.Scripting.FormulaData thl=IF(H-L==0,0.00001,H-L);
thl.Name="THL"; 

// Share of the range between open and high. This and beRBoO always sum to 1 when H differs from L.
JalveVel.Edge.Scripting.FormulaData buRBoO=(H-O)/thl;
buRBoO.Name="BuRBoO"; 

JalveVel.Edge.Scripting.FormulaData beRBoO=(O-L)/thl;
beRBoO.Name="BeRBoO"; 

// Share of the range between low and close. This and beRBoC always sum to 1 when H differs from L.
JalveVel.Edge.Scripting.FormulaData buRBoC=(C-L)/thl;
buRBoC.Name="BuRBoC"; 

JalveVel.Edge.Scripting.FormulaData beRBoC=(H-C)/thl;
beRBoC.Name="BeRBoC"; 

// Body of a rising bar as a share of the range. It is zero when the close is at or below the open,
// so at most one of buRBoOC and beRBoOC is nonzero on any bar.
JalveVel.Edge.Scripting.FormulaData buRBoOC=IF(C>O,(C-O)/thl,0);
buRBoOC.Name="BuRBoOC"; 

// Body of a falling bar as a share of the range. A bar with C equal to O takes this branch but
// yields (O-C)/thl = 0.
JalveVel.Edge.Scripting.FormulaData beRBoOC=IF(C>O,0,(O-C)/thl);
beRBoOC.Name="BeRBoOC"; 

// Average of the three bullish shares minus average of the three bearish shares. Example: H=10,
// L=8, O=8.5, C=9.5 gives thl=2, shares 0.75, 0.75 and 0.5 against 0.25, 0.25 and 0, so bop = 2/3
// - 0.5/3 = 0.5.
JalveVel.Edge.Scripting.FormulaData bop=(buRBoO+buRBoC+buRBoOC)/3-(beRBoO+beRBoC+beRBoOC)/3;
bop.Name="BOP"; 

// Flag for the shortest lookback: 1 when the 4-bar EMA of bop is zero or above, else 0. The flags
// a1 to a20 repeat this with lengths 4 times their index, so a20 uses an 80-bar EMA.
JalveVel.Edge.Scripting.FormulaData a1=IF(EMA(bop,4)>=0,1,0);
a1.Name="A1"; 

JalveVel.Edge.Scripting.FormulaData a2=IF(EMA(bop,8)>=0,1,0);
a2.Name="A2"; 

JalveVel.Edge.Scripting.FormulaData a3=IF(EMA(bop,12)>=0,1,0);
a3.Name="A3"; 

JalveVel.Edge.Scripting.FormulaData a4=IF(EMA(bop,16)>=0,1,0);
a4.Name="A4"; 

JalveVel.Edge.Scripting.FormulaData a5=IF(EMA(bop,20)>=0,1,0);
a5.Name="A5"; 

JalveVel.Edge.Scripting.FormulaData a6=IF(EMA(bop,24)>=0,1,0);
a6.Name="A6"; 

JalveVel.Edge.Scripting.FormulaData a7=IF(EMA(bop,28)>=0,1,0);
a7.Name="A7"; 

JalveVel.Edge.Scripting.FormulaData a8=IF(EMA(bop,32)>=0,1,0);
a8.Name="A8"; 

JalveVel.Edge.Scripting.FormulaData a9=IF(EMA(bop,36)>=0,1,0);
a9.Name="A9"; 

JalveVel.Edge.Scripting.FormulaData a10=IF(EMA(bop,40)>=0,1,0);
a10.Name="A10"; 

JalveVel.Edge.Scripting.FormulaData a11=IF(EMA(bop,44)>=0,1,0);
a11.Name="A11"; 

JalveVel.Edge.Scripting.FormulaData a12=IF(EMA(bop,48)>=0,1,0);
a12.Name="A12"; 

JalveVel.Edge.Scripting.FormulaData a13=IF(EMA(bop,52)>=0,1,0);
a13.Name="A13"; 

JalveVel.Edge.Scripting.FormulaData a14=IF(EMA(bop,56)>=0,1,0);
a14.Name="A14"; 

JalveVel.Edge.Scripting.FormulaData a15=IF(EMA(bop,60)>=0,1,0);
a15.Name="A15"; 

JalveVel.Edge.Scripting.FormulaData a16=IF(EMA(bop,64)>=0,1,0);
a16.Name="A16"; 

JalveVel.Edge.Scripting.FormulaData a17=IF(EMA(bop,68)>=0,1,0);
a17.Name="A17"; 

JalveVel.Edge.Scripting.FormulaData a18=IF(EMA(bop,72)>=0,1,0);
a18.Name="A18"; 

JalveVel.Edge.Scripting.FormulaData a19=IF(EMA(bop,76)>=0,1,0);
a19.Name="A19"; 

JalveVel.Edge.Scripting.FormulaData a20=IF(EMA(bop,80)>=0,1,0);
a20.Name="A20"; 

// Number of flags set on this bar, from 0 to 20. It feeds the bottom strip's direction test and
// the BSL series.
JalveVel.Edge.Scripting.FormulaData total=a1+a2+a3+a4+a5+a6+a7+a8+a9+a10+a11+a12+a13+a14+a15+a16+a17+a18+a19+a20;
total.Name="Total"; 
total.SetAttrs("Width3,ColorBlack");

// Moving average of total over 5 bars, styled as a wider line.
JalveVel.Edge.Scripting.FormulaData totalA=MA(total,5);
totalA.Name="TotalA"; 
totalA.SetAttrs("Width3,ColorRed");

// Number of equal slices the range from lowest to highest is cut into.
JalveVel.Edge.Scripting.FormulaData width=21;
width.Name="width"; 

JalveVel.Edge.Scripting.FormulaData lowest=0;
lowest.Name="lowest"; 

JalveVel.Edge.Scripting.FormulaData highest=42;
highest.Name="highest"; 

// Slice height: (42 - 0) / 21 = 2.
JalveVel.Edge.Scripting.FormulaData bandWidth=(highest-lowest)/width;
bandWidth.Name="BandWidth"; 

// Band levels step down from the top by bandWidth, so bandN = 42 - 2N: band1 = 40, band2 = 38, and
// so on through band21 = 0 and band22 = -2. Twenty-two levels bound the twenty-one strips.
JalveVel.Edge.Scripting.FormulaData band1=highest-bandWidth;
band1.Name="band1"; 

JalveVel.Edge.Scripting.FormulaData band2=band1-bandWidth;
band2.Name="band2"; 

JalveVel.Edge.Scripting.FormulaData band3=band2-bandWidth;
band3.Name="band3"; 

JalveVel.Edge.Scripting.FormulaData band4=band3-bandWidth;
band4.Name="band4"; 

JalveVel.Edge.Scripting.FormulaData band5=band4-bandWidth;
band5.Name="band5"; 

JalveVel.Edge.Scripting.FormulaData band6=band5-bandWidth;
band6.Name="band6"; 

JalveVel.Edge.Scripting.FormulaData band7=band6-bandWidth;
band7.Name="band7"; 

JalveVel.Edge.Scripting.FormulaData band8=band7-bandWidth;
band8.Name="band8"; 

JalveVel.Edge.Scripting.FormulaData band9=band8-bandWidth;
band9.Name="band9"; 

JalveVel.Edge.Scripting.FormulaData band10=band9-bandWidth;
band10.Name="band10"; 

JalveVel.Edge.Scripting.FormulaData band11=band10-bandWidth;
band11.Name="band11"; 

JalveVel.Edge.Scripting.FormulaData band12=band11-bandWidth;
band12.Name="band12"; 

JalveVel.Edge.Scripting.FormulaData band13=band12-bandWidth;
band13.Name="band13"; 

JalveVel.Edge.Scripting.FormulaData band14=band13-bandWidth;
band14.Name="band14"; 

JalveVel.Edge.Scripting.FormulaData band15=band14-bandWidth;
band15.Name="band15"; 

JalveVel.Edge.Scripting.FormulaData band16=band15-bandWidth;
band16.Name="band16"; 

JalveVel.Edge.Scripting.FormulaData band17=band16-bandWidth;
band17.Name="band17"; 

JalveVel.Edge.Scripting.FormulaData band18=band17-bandWidth;
band18.Name="band18"; 

JalveVel.Edge.Scripting.FormulaData band19=band18-bandWidth;
band19.Name="band19"; 

JalveVel.Edge.Scripting.FormulaData band20=band19-bandWidth;
band20.Name="band20"; 

JalveVel.Edge.Scripting.FormulaData band21=band20-bandWidth;
band21.Name="band21"; 

JalveVel.Edge.Scripting.FormulaData band22=band21-bandWidth;
band22.Name="band22"; 

// The a20 strip spans band1 to band2, 40 down to 38, the top row. Both tracks always sit on the
// same two levels; only which track takes the upper level flips with the flag.
JalveVel.Edge.Scripting.FormulaData track1AR20=IF(a20==1,band1,band2);
track1AR20.Name="track1_AR20"; 
track1AR20.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR20=IF(a20==1,band2,band1);
track2AR20.Name="track2_AR20"; 
track2AR20.SetAttrs("width2,ColorBlack");

// The fill conditions a20==1 and a20==0 are complementary, and a20 is only ever 0 or 1, so on each
// bar exactly one of the two brushes applies to this strip.
JalveVel.Edge.Scripting.FormulaData fillUpAR20=FILLRGN(a20==1,track1AR20,track2AR20);
fillUpAR20.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR20=FILLRGN(a20==0,track1AR20,track2AR20);
fillDownAR20.SetAttrs("ExtendLR,Brush#FFFF0000");

// Each lower flag takes the next strip down: a19 spans band2 to band3, a18 spans band3 to band4,
// and so on, down to a1 spanning band20 to band21, which is 2 down to 0.
JalveVel.Edge.Scripting.FormulaData track1AR19=IF(a19==1,band2,band3);
track1AR19.Name="track1_AR19"; 
track1AR19.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR19=IF(a19==1,band3,band2);
track2AR19.Name="track2_AR19"; 
track2AR19.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR19=FILLRGN(a19==1,track1AR19,track2AR19);
fillUpAR19.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR19=FILLRGN(a19==0,track1AR19,track2AR19);
fillDownAR19.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR18=IF(a18==1,band3,band4);
track1AR18.Name="track1_AR18"; 
track1AR18.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR18=IF(a18==1,band4,band3);
track2AR18.Name="track2_AR18"; 
track2AR18.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR18=FILLRGN(a18==1,track1AR18,track2AR18);
fillUpAR18.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR18=FILLRGN(a18==0,track1AR18,track2AR18);
fillDownAR18.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR17=IF(a17==1,band4,band5);
track1AR17.Name="track1_AR17"; 
track1AR17.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR17=IF(a17==1,band5,band4);
track2AR17.Name="track2_AR17"; 
track2AR17.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR17=FILLRGN(a17==1,track1AR17,track2AR17);
fillUpAR17.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR17=FILLRGN(a17==0,track1AR17,track2AR17);
fillDownAR17.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR16=IF(a16==1,band5,band6);
track1AR16.Name="track1_AR16"; 
track1AR16.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR16=IF(a16==1,band6,band5);
track2AR16.Name="track2_AR16"; 
track2AR16.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR16=FILLRGN(a16==1,track1AR16,track2AR16);
fillUpAR16.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR16=FILLRGN(a16==0,track1AR16,track2AR16);
fillDownAR16.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR15=IF(a15==1,band6,band7);
track1AR15.Name="track1_AR15"; 
track1AR15.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR15=IF(a15==1,band7,band6);
track2AR15.Name="track2_AR15"; 
track2AR15.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR15=FILLRGN(a15==1,track1AR15,track2AR15);
fillUpAR15.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR15=FILLRGN(a15==0,track1AR15,track2AR15);
fillDownAR15.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR14=IF(a14==1,band7,band8);
track1AR14.Name="track1_AR14"; 
track1AR14.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR14=IF(a14==1,band8,band7);
track2AR14.Name="track2_AR14"; 
track2AR14.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR14=FILLRGN(a14==1,track1AR14,track2AR14);
fillUpAR14.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR14=FILLRGN(a14==0,track1AR14,track2AR14);
fillDownAR14.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR13=IF(a13==1,band8,band9);
track1AR13.Name="track1_AR13"; 
track1AR13.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR13=IF(a13==1,band9,band8);
track2AR13.Name="track2_AR13"; 
track2AR13.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR13=FILLRGN(a13==1,track1AR13,track2AR13);
fillUpAR13.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR13=FILLRGN(a13==0,track1AR13,track2AR13);
fillDownAR13.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR12=IF(a12==1,band9,band10);
track1AR12.Name="track1_AR12"; 
track1AR12.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR12=IF(a12==1,band10,band9);
track2AR12.Name="track2_AR12"; 
track2AR12.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR12=FILLRGN(a12==1,track1AR12,track2AR12);
fillUpAR12.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR12=FILLRGN(a12==0,track1AR12,track2AR12);
fillDownAR12.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR11=IF(a11==1,band10,band11);
track1AR11.Name="track1_AR11"; 
track1AR11.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR11=IF(a11==1,band11,band10);
track2AR11.Name="track2_AR11"; 
track2AR11.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR11=FILLRGN(a11==1,track1AR11,track2AR11);
fillUpAR11.SetAttrs("ExtendLR,Brush#FF0000FF");

JalveVel.Edge.Scripting.FormulaData fillDownAR11=FILLRGN(a11==0,track1AR11,track2AR11);
fillDownAR11.SetAttrs("ExtendLR,Brush#FFFF0000");

JalveVel.Edge.Scripting.FormulaData track1AR10=IF(a10==1,band11,band12);
track1AR10.Name="track1_AR10"; 
track1AR10.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR10=IF(a10==1,band12,band11);
track2AR10.Name="track2_AR10"; 
track2AR10.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR10=FILLRGN(a10==1,track1AR10,track2AR10);
// From a10 down to a1 the up and down fills use a second pair of brushes, so the ten shorter
// lookbacks are drawn in different colours from the ten longer ones.
fillUpAR10.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR10=FILLRGN(a10==0,track1AR10,track2AR10);
fillDownAR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR9=IF(a9==1,band12,band13);
track1AR9.Name="track1_AR9"; 
track1AR9.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR9=IF(a9==1,band13,band12);
track2AR9.Name="track2_AR9"; 
track2AR9.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR9=FILLRGN(a9==1,track1AR9,track2AR9);
fillUpAR9.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR9=FILLRGN(a9==0,track1AR9,track2AR9);
fillDownAR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR8=IF(a8==1,band13,band14);
track1AR8.Name="track1_AR8"; 
track1AR8.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR8=IF(a8==1,band14,band13);
track2AR8.Name="track2_AR8"; 
track2AR8.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR8=FILLRGN(a8==1,track1AR8,track2AR8);
fillUpAR8.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR8=FILLRGN(a8==0,track1AR8,track2AR8);
fillDownAR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR7=IF(a7==1,band14,band15);
track1AR7.Name="track1_AR7"; 
track1AR7.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR7=IF(a7==1,band15,band14);
track2AR7.Name="track2_AR7"; 
track2AR7.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR7=FILLRGN(a7==1,track1AR7,track2AR7);
fillUpAR7.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR7=FILLRGN(a7==0,track1AR7,track2AR7);
fillDownAR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR6=IF(a6==1,band15,band16);
track1AR6.Name="track1_AR6"; 
track1AR6.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR6=IF(a6==1,band16,band15);
track2AR6.Name="track2_AR6"; 
track2AR6.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR6=FILLRGN(a6==1,track1AR6,track2AR6);
fillUpAR6.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR6=FILLRGN(a6==0,track1AR6,track2AR6);
fillDownAR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR5=IF(a5==1,band16,band17);
track1AR5.Name="track1_AR5"; 
track1AR5.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR5=IF(a5==1,band17,band16);
track2AR5.Name="track2_AR5"; 
track2AR5.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR5=FILLRGN(a5==1,track1AR5,track2AR5);
fillUpAR5.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR5=FILLRGN(a5==0,track1AR5,track2AR5);
fillDownAR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR4=IF(a4==1,band17,band18);
track1AR4.Name="track1_AR4"; 
track1AR4.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR4=IF(a4==1,band18,band17);
track2AR4.Name="track2_AR4"; 
track2AR4.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR4=FILLRGN(a4==1,track1AR4,track2AR4);
fillUpAR4.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR4=FILLRGN(a4==0,track1AR4,track2AR4);
fillDownAR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR3=IF(a3==1,band18,band19);
track1AR3.Name="track1_AR3"; 
track1AR3.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR3=IF(a3==1,band19,band18);
track2AR3.Name="track2_AR3"; 
track2AR3.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR3=FILLRGN(a3==1,track1AR3,track2AR3);
fillUpAR3.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR3=FILLRGN(a3==0,track1AR3,track2AR3);
fillDownAR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

JalveVel.Edge.Scripting.FormulaData track1AR2=IF(a2==1,band19,band20);
track1AR2.Name="track1_AR2"; 
track1AR2.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR2=IF(a2==1,band20,band19);
track2AR2.Name="track2_AR2"; 
track2AR2.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR2=FILLRGN(a2==1,track1AR2,track2AR2);
fillUpAR2.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR2=FILLRGN(a2==0,track1AR2,track2AR2);
fillDownAR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

// Lowest flag strip, for the 4-bar EMA, between levels 2 and 0.
JalveVel.Edge.Scripting.FormulaData track1AR1=IF(a1==1,band20,band21);
track1AR1.Name="track1_AR1"; 
track1AR1.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR1=IF(a1==1,band21,band20);
track2AR1.Name="track2_AR1"; 
track2AR1.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData fillUpAR1=FILLRGN(a1==1,track1AR1,track2AR1);
fillUpAR1.SetAttrs("ExtendLR,Brush#FF00FFFF");

JalveVel.Edge.Scripting.FormulaData fillDownAR1=FILLRGN(a1==0,track1AR1,track2AR1);
fillDownAR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

// Bottom strip spans band21 to band22, 0 down to -2. Its track order flips on whether total is at
// least its previous bar's value, not on any single flag.
JalveVel.Edge.Scripting.FormulaData track1AR0=IF(total>=REF(total,1),band21,band22);
track1AR0.Name="track1_AR0"; 
track1AR0.SetAttrs("width2,ColorBlack");

JalveVel.Edge.Scripting.FormulaData track2AR0=IF(total>=REF(total,1),band22,band21);
track2AR0.Name="track2_AR0"; 
track2AR0.SetAttrs("width2,ColorBlack");

// Direction of total from the prior bar: 1 if it rose, -1 if it fell, 0 if it held.
JalveVel.Edge.Scripting.FormulaData bsl=IF(total>REF(total,1),1,IF(total<REF(total,1),-1,0));
bsl.Name="BSL"; 

// Fill condition for a rising run. The first argument is true only on the first bar of a run of
// rises, where bsl is 1 and was not 1 before. The second argument marks the first bar of a run of
// falls, the reset event. Because a flat bar makes bsl 0, a rise after a flat bar counts as a new
// start.
JalveVel.Edge.Scripting.FormulaData fillRising=FILLRGN(BARSSINCEWITHRESET(bsl==1&REF(bsl,1)!=1,bsl==-1&REF(bsl,1)!=-1),track1AR0,track2AR0);
fillRising.SetAttrs("ExtendLR,Brush#FF00FF00");

// Mirror of fillRising: a run of falls is the start event and a run of rises is the reset event,
// drawn with its own brush.
JalveVel.Edge.Scripting.FormulaData fillFalling=FILLRGN(BARSSINCEWITHRESET(bsl==-1&REF(bsl,1)!=-1,bsl==1&REF(bsl,1)!=1),track1AR0,track2AR0);
fillFalling.SetAttrs("ExtendLR,Brush#FF800000");

// Turns off the text for all 42 track series, two for each of the 21 strips from AR0 to AR20. The
// calls are not in numeric order, but each track appears exactly once.
SETTEXTVISIBLE(track1AR12,false); 
SETTEXTVISIBLE(track2AR12,false); 
SETTEXTVISIBLE(track1AR13,false); 
SETTEXTVISIBLE(track2AR13,false); 
SETTEXTVISIBLE(track1AR14,false); 
SETTEXTVISIBLE(track2AR14,false); 
SETTEXTVISIBLE(track1AR15,false); 
SETTEXTVISIBLE(track2AR15,false); 
SETTEXTVISIBLE(track1AR16,false); 
SETTEXTVISIBLE(track2AR16,false); 
SETTEXTVISIBLE(track1AR17,false); 
SETTEXTVISIBLE(track2AR17,false); 
SETTEXTVISIBLE(track1AR18,false); 
SETTEXTVISIBLE(track2AR18,false); 
SETTEXTVISIBLE(track1AR19,false); 
SETTEXTVISIBLE(track2AR19,false); 
SETTEXTVISIBLE(track1AR20,false); 
SETTEXTVISIBLE(track2AR20,false); 
SETTEXTVISIBLE(track1AR10,false); 
SETTEXTVISIBLE(track2AR10,false); 
SETTEXTVISIBLE(track1AR11,false); 
SETTEXTVISIBLE(track2AR11,false); 
SETTEXTVISIBLE(track1AR6,false); 
SETTEXTVISIBLE(track2AR6,false); 
SETTEXTVISIBLE(track1AR7,false); 
SETTEXTVISIBLE(track2AR7,false); 
SETTEXTVISIBLE(track1AR8,false); 
SETTEXTVISIBLE(track2AR8,false); 
SETTEXTVISIBLE(track1AR9,false); 
SETTEXTVISIBLE(track2AR9,false); 
SETTEXTVISIBLE(track1AR5,false); 
SETTEXTVISIBLE(track2AR5,false); 
SETTEXTVISIBLE(track1AR4,false); 
SETTEXTVISIBLE(track2AR4,false); 
SETTEXTVISIBLE(track1AR3,false); 
SETTEXTVISIBLE(track2AR3,false); 
SETTEXTVISIBLE(track1AR2,false); 
SETTEXTVISIBLE(track2AR2,false); 
SETTEXTVISIBLE(track1AR1,false); 
SETTEXTVISIBLE(track2AR1,false); 
SETTEXTVISIBLE(track1AR0,false); 
SETTEXTVISIBLE(track2AR0,false); 

// Packages the series from the top strip down, four per flag row: two tracks, then the up fill,
// then the down fill. The bottom row adds its two tracks, listed twice, followed by fillRising and
// fillFalling.
return new FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{track1AR20,track2AR20,fillUpAR20,fillDownAR20,track1AR19,track2AR19,fillUpAR19,fillDownAR19,track1AR18,track2AR18,fillUpAR18,fillDownAR18,track1AR17,track2AR17,fillUpAR17,fillDownAR17,track1AR16,track2AR16,fillUpAR16,fillDownAR16,track1AR15,track2AR15,fillUpAR15,fillDownAR15,track1AR14,track2AR14,fillUpAR14,fillDownAR14,track1AR13,track2AR13,fillUpAR13,fillDownAR13,track1AR12,track2AR12,fillUpAR12,fillDownAR12,track1AR11,track2AR11,fillUpAR11,fillDownAR11,track1AR10,track2AR10,fillUpAR10,fillDownAR10,track1AR9,track2AR9,fillUpAR9,fillDownAR9,track1AR8,track2AR8,fillUpAR8,fillDownAR8,track1AR7,track2AR7,fillUpAR7,fillDownAR7,track1AR6,track2AR6,fillUpAR6,fillDownAR6,track1AR5,track2AR5,fillUpAR5,fillDownAR5,track1AR4,track2AR4,fillUpAR4,fillDownAR4,track1AR3,track2AR3,fillUpAR3,fillDownAR3,track1AR2,track2AR2,fillUpAR2,fillDownAR2,track1AR1,track2AR1,fillUpAR1,fillDownAR1,track1AR0,track2AR0,track1AR0,track2AR0,fillRising,fillFalling},"");
}

/// <summary>
/// Name this formula reports through the overridden LongName property.
/// </summary>
public override string LongName{
get{
return "Bands";
}
}

/// <summary>
/// Returns an empty description.
/// </summary>
public override string Description{
get{
return "";
}
}
} // End of HK_Oracle_Bands_20_Balance_of_Power_4_Thru_80_Bands
} // End of Namespace
