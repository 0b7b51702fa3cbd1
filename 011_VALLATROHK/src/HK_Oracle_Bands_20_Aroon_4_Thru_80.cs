/*
 * Builds a chart of stacked horizontal strips, one per Aroon period from 4 to 80 in steps of 4.
 * Each strip is filled with one of two brushes depending on whether that period's Aroon UP line is
 * at or above its DOWN line. Run fetches the 20 Aroon pairs through FML, turns each into a 0/1
 * series, sums them into a 0–100 score, and derives 22 fixed band levels from 42 down to -2. Each
 * strip lies between two adjacent levels, with period 80 at the top and period 4 at the bottom. An
 * extra strip beneath them is filled by the score's bar-to-bar direction, and every boundary and
 * fill is returned in one FormulaPackage.
 */
using JalveVel.Edge;
using System.Data.SqlTypes;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   // FML.HK.HK_Oracle_Bands_20_Aroon_4_Thru_80
   [UserCategory("HK")]
   public class HK_Oracle_Bands_20_Aroon_4_Thru_80 : FormulaBase
   {
      /// <summary>
      /// Takes no arguments and sets no state of its own; every series is built anew on each call
      /// to Run.
      /// </summary>
      public HK_Oracle_Bands_20_Aroon_4_Thru_80() : base()
      {
      }
      
      /// <summary>
      /// Builds every series in dependency order: first the 0/1 Aroon flags, then the summed score,
      /// then the band levels, then the per-strip boundary pairs and fills that read them. Each
      /// statement uses only values defined above it, so reordering blocks breaks compilation
      /// rather than behaviour.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP)
      {
         // Sets the inherited DataProvider to the caller's provider before any series is built, so
         // the FML lookups below all run after this assignment.
         DataProvider = DP;
         
         // Each flag is 1 when UP minus DOWN is zero or more and 0 otherwise, so a tie counts as
         // 1. For example, UP 75 and DOWN 25 give 50, which is at least 0, so A1 is 1 on that bar;
         // UP 20 and DOWN 60 give -40, so A1 is 0. Flag An uses period 4n, so A1 uses 4, A2 uses
         // 8, and so on.
         FormulaData A1 = IF(FML("Aroon(4)[UP]")-FML("Aroon(4)[DOWN]")>=0,1,0); A1.Name = "A1";
         FormulaData A2 = IF(FML("Aroon(8)[UP]")-FML("Aroon(8)[DOWN]")>=0,1,0); A2.Name = "A2";
         FormulaData A3 = IF(FML("Aroon(12)[UP]")-FML("Aroon(12)[DOWN]")>=0,1,0); A3.Name = "A3";
         FormulaData A4 = IF(FML("Aroon(16)[UP]")-FML("Aroon(16)[DOWN]")>=0,1,0); A4.Name = "A4";
         FormulaData A5 = IF(FML("Aroon(20)[UP]")-FML("Aroon(20)[DOWN]")>=0,1,0); A5.Name = "A5";
         FormulaData A6 = IF(FML("Aroon(24)[UP]")-FML("Aroon(24)[DOWN]")>=0,1,0); A6.Name = "A6";
         FormulaData A7 = IF(FML("Aroon(28)[UP]")-FML("Aroon(28)[DOWN]")>=0,1,0); A7.Name = "A7";
         FormulaData A8 = IF(FML("Aroon(32)[UP]")-FML("Aroon(32)[DOWN]")>=0,1,0); A8.Name = "A8";
         FormulaData A9 = IF(FML("Aroon(36)[UP]")-FML("Aroon(36)[DOWN]")>=0,1,0); A9.Name = "A9";
         FormulaData A10 = IF(FML("Aroon(40)[UP]")-FML("Aroon(40)[DOWN]")>=0,1,0); A10.Name = "A10";
         FormulaData A11 = IF(FML("Aroon(44)[UP]")-FML("Aroon(44)[DOWN]")>=0,1,0); A11.Name = "A11";
         FormulaData A12 = IF(FML("Aroon(48)[UP]")-FML("Aroon(48)[DOWN]")>=0,1,0); A12.Name = "A12";
         FormulaData A13 = IF(FML("Aroon(52)[UP]")-FML("Aroon(52)[DOWN]")>=0,1,0); A13.Name = "A13";
         FormulaData A14 = IF(FML("Aroon(56)[UP]")-FML("Aroon(56)[DOWN]")>=0,1,0); A14.Name = "A14";
         FormulaData A15 = IF(FML("Aroon(60)[UP]")-FML("Aroon(60)[DOWN]")>=0,1,0); A15.Name = "A15";
         FormulaData A16 = IF(FML("Aroon(64)[UP]")-FML("Aroon(64)[DOWN]")>=0,1,0); A16.Name = "A16";
         FormulaData A17 = IF(FML("Aroon(68)[UP]")-FML("Aroon(68)[DOWN]")>=0,1,0); A17.Name = "A17";
         FormulaData A18 = IF(FML("Aroon(72)[UP]")-FML("Aroon(72)[DOWN]")>=0,1,0); A18.Name = "A18";
         FormulaData A19 = IF(FML("Aroon(76)[UP]")-FML("Aroon(76)[DOWN]")>=0,1,0); A19.Name = "A19";
         // A20 uses the longest period, 80, and drives the topmost strip below.
         FormulaData A20 = IF(FML("Aroon(80)[UP]")-FML("Aroon(80)[DOWN]")>=0,1,0); A20.Name = "A20";
         // Sums the 20 flags and scales by 5, so Total ranges from 0 (no period has UP at or above
         // DOWN) to 100 (all 20 do). For example, 13 flags at 1 give 13 × 5 = 65. One flag
         // changing moves Total by exactly 5.
         FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20) * 5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
         FormulaData TotalA = MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
                  
         // These three constants set the vertical scale: width strips are spread evenly from
         // lowest to highest.
         FormulaData width = 21; width.Name = "width";
         FormulaData lowest = 0; lowest.Name = "lowest";
         FormulaData highest = 42; highest.Name = "highest";
         // BandWidth is (42 - 0) / 21 = 2, the height of every strip. Changing width, lowest or
         // highest moves all 22 band levels, because each level below is derived from the one
         // above it.
         FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
         // Each band sits one BandWidth below the previous one, so bandk = 42 - 2k. For example,
         // band1 is 40, band2 is 38 and band10 is 22.
         FormulaData band1 = highest - BandWidth; band1.Name = "band1";
         FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
         FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
         FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
         FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
         FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
         FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
         FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
         FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
         FormulaData band10 = band9 - BandWidth; band10.Name = "band10";   
         FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
         FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
         FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
         FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
         FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
         FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
         FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
         FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
         FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
         FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
         // band21 lands exactly on lowest, at 42 - 2 × 21 = 0, closing the 21 strips that span
         // lowest to highest.
         FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
         // band22 is -2, one strip below lowest. It serves only as the bottom edge of the extra
         // score-direction strip.
         FormulaData band22 = band21 - BandWidth; band22.Name = "band22";    
         
  
         // The A20 strip lies between band1 (40) and band2 (38). Its two boundaries always take
         // the same pair of levels, and the flag only decides which one is upper. When A20 is 1,
         // track1 is the upper edge and track2 the lower; when A20 is 0, the two are swapped.
         FormulaData track1_AR20 = IF(A20==1,band1,band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR20 = IF(A20==1,band2,band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
         // The two fills cover the same strip under complementary conditions, A20 == 1 and A20 ==
         // 0. On each bar exactly one of the two brushes is applied between the boundaries.
         FormulaData AR20Track = FILLRGN(A20==1,track1_AR20,track2_AR20); AR20Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR20Track1 = FILLRGN(A20==0,track1_AR20,track2_AR20); AR20Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         // Every row below repeats the same four statements one strip lower: the flag index drops
         // by one and both band indices rise by one. For example, A19 sits between band2 (38) and
         // band3 (36).
         FormulaData track1_AR19 = IF(A19==1,band2,band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR19 = IF(A19==1,band3,band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
         FormulaData AR19Track = FILLRGN(A19==1,track1_AR19,track2_AR19); AR19Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR19Track1 = FILLRGN(A19==0,track1_AR19,track2_AR19); AR19Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR18 = IF(A18==1,band3,band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR18 = IF(A18==1,band4,band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
         FormulaData AR18Track = FILLRGN(A18==1,track1_AR18,track2_AR18); AR18Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR18Track1 = FILLRGN(A18==0,track1_AR18,track2_AR18); AR18Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR17 = IF(A17==1,band4,band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR17 = IF(A17==1,band5,band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
         FormulaData AR17Track = FILLRGN(A17==1,track1_AR17,track2_AR17); AR17Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR17Track1 = FILLRGN(A17==0,track1_AR17,track2_AR17); AR17Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR16 = IF(A16==1,band5,band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR16 = IF(A16==1,band6,band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
         FormulaData AR16Track = FILLRGN(A16==1,track1_AR16,track2_AR16); AR16Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR16Track1 = FILLRGN(A16==0,track1_AR16,track2_AR16); AR16Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR15 = IF(A15==1,band6,band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR15 = IF(A15==1,band7,band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
         FormulaData AR15Track = FILLRGN(A15==1,track1_AR15,track2_AR15); AR15Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR15Track1 = FILLRGN(A15==0,track1_AR15,track2_AR15); AR15Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR14 = IF(A14==1,band7,band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR14 = IF(A14==1,band8,band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
         FormulaData AR14Track = FILLRGN(A14==1,track1_AR14,track2_AR14); AR14Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR14Track1 = FILLRGN(A14==0,track1_AR14,track2_AR14); AR14Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR13 = IF(A13==1,band8,band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR13 = IF(A13==1,band9,band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
         FormulaData AR13Track = FILLRGN(A13==1,track1_AR13,track2_AR13); AR13Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR13Track1 = FILLRGN(A13==0,track1_AR13,track2_AR13); AR13Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR12 = IF(A12==1,band9,band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR12 = IF(A12==1,band10,band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
         FormulaData AR12Track = FILLRGN(A12==1,track1_AR12,track2_AR12); AR12Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR12Track1 = FILLRGN(A12==0,track1_AR12,track2_AR12); AR12Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         FormulaData track1_AR11 = IF(A11==1,band10,band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR11 = IF(A11==1,band11,band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
         FormulaData AR11Track = FILLRGN(A11==1,track1_AR11,track2_AR11); AR11Track.SetAttrs("ExtendLR,Brush#FF0000FF");
         FormulaData AR11Track1 = FILLRGN(A11==0,track1_AR11,track2_AR11); AR11Track1.SetAttrs("ExtendLR,Brush#FFFF0000");
         // From A10 down to A1, the fills use a second pair of brushes, different from the pair
         // used for A20 through A11. This shades the shorter periods apart from the longer ones.
         FormulaData track1_AR10 = IF(A10==1,band11,band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR10 = IF(A10==1,band12,band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
         FormulaData AR10Track = FILLRGN(A10==1,track1_AR10,track2_AR10); AR10Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR10Track1 = FILLRGN(A10==0,track1_AR10,track2_AR10); AR10Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         FormulaData track1_AR9 = IF(A9==1,band12,band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR9 = IF(A9==1,band13,band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
         FormulaData AR9Track = FILLRGN(A9==1,track1_AR9,track2_AR9); AR9Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR9Track1 = FILLRGN(A9==0,track1_AR9,track2_AR9); AR9Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         FormulaData track1_AR8 = IF(A8==1,band13,band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR8 = IF(A8==1,band14,band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
         FormulaData AR8Track = FILLRGN(A8==1,track1_AR8,track2_AR8); AR8Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR8Track1 = FILLRGN(A8==0,track1_AR8,track2_AR8); AR8Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         FormulaData track1_AR7 = IF(A7==1,band14,band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR7 = IF(A7==1,band15,band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
         FormulaData AR7Track = FILLRGN(A7==1,track1_AR7,track2_AR7); AR7Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR7Track1 = FILLRGN(A7==0,track1_AR7,track2_AR7); AR7Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         FormulaData track1_AR6 = IF(A6==1,band15,band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR6 = IF(A6==1,band16,band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
         FormulaData AR6Track = FILLRGN(A6==1,track1_AR6,track2_AR6); AR6Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR6Track1 = FILLRGN(A6==0,track1_AR6,track2_AR6); AR6Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         FormulaData track1_AR5 = IF(A5==1,band16,band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR5 = IF(A5==1,band17,band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
         FormulaData AR5Track = FILLRGN(A5==1,track1_AR5,track2_AR5); AR5Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR5Track1 = FILLRGN(A5==0,track1_AR5,track2_AR5); AR5Track1.SetAttrs("Brush#FFFF00FF");
         FormulaData track1_AR4 = IF(A4==1,band17,band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR4 = IF(A4==1,band18,band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
         FormulaData AR4Track = FILLRGN(A4==1,track1_AR4,track2_AR4); AR4Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR4Track1 = FILLRGN(A4==0,track1_AR4,track2_AR4); AR4Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         FormulaData track1_AR3 = IF(A3==1,band18,band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR3 = IF(A3==1,band19,band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
         FormulaData AR3Track = FILLRGN(A3==1,track1_AR3,track2_AR3); AR3Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR3Track1 = FILLRGN(A3==0,track1_AR3,track2_AR3); AR3Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         FormulaData track1_AR2 = IF(A2==1,band19,band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR2 = IF(A2==1,band20,band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
         FormulaData AR2Track = FILLRGN(A2==1,track1_AR2,track2_AR2); AR2Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR2Track1 = FILLRGN(A2==0,track1_AR2,track2_AR2); AR2Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         // A1, the 4-period flag, fills the lowest Aroon strip, between band20 (2) and band21 (0).
         FormulaData track1_AR1 = IF(A1==1,band20,band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR1 = IF(A1==1,band21,band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
         FormulaData AR1Track = FILLRGN(A1==1,track1_AR1,track2_AR1); AR1Track.SetAttrs("ExtendLR,Brush#FF00FFFF");
         FormulaData AR1Track1 = FILLRGN(A1==0,track1_AR1,track2_AR1); AR1Track1.SetAttrs("ExtendLR,Brush#FFFF00FF");
         // The extra bottom strip, between band21 (0) and band22 (-2), orders its edges by the
         // score instead of a flag. track1 is the upper edge when Total is at or above its value
         // one bar back, and the lower edge when Total has fallen. For example, Total 60 after 55
         // puts track1 at 0 and track2 at -2.
         FormulaData track1_AR0 = IF(Total>=REF(Total,1),band21,band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR0 = IF(Total>=REF(Total,1),band22,band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
         
         // BSL classifies each bar's change in Total as 1 for a rise, -1 for a fall and 0 when
         // unchanged. Because Total moves in steps of 5, any change is at least 5 in size. For
         // example, 65 after 60 gives 1, 60 after 65 gives -1, and 60 after 60 gives 0.
         FormulaData BSL = IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0)); BSL.Name = "BSL";
         // BSL==1 & REF(BSL,1)!=1 holds only on the first bar of a run of rises, and BSL==-1 &
         // REF(BSL,1)!=-1 holds only on the first bar of a run of falls. This fill passes the
         // rise-start as the first condition and the fall-start as the reset to
         // BARSSINCEWITHRESET, then uses the returned count as the fill condition for the bottom
         // strip. Bars where BSL is 0 are neither a start bar nor a reset bar.
         FormulaData up = FILLRGN(BARSSINCEWITHRESET(BSL==1 & REF(BSL,1)!=1,BSL==-1 & REF(BSL,1)!=-1),track1_AR0,track2_AR0); up.SetAttrs("ExtendLR,Brush#FF00FF00");
         // Mirror of up with the two conditions swapped: the first fall starts the count and the
         // first rise resets it. A different brush is applied over the same bottom strip.
         FormulaData down = FILLRGN(BARSSINCEWITHRESET(BSL==-1 & REF(BSL,1)!=-1,BSL==1 & REF(BSL,1)!=1),track1_AR0,track2_AR0); down.SetAttrs("ExtendLR,Brush#FF800000");

         // Hide the track labels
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
         // The score strip's boundaries are hidden as well, so all 42 boundary series (two per
         // strip over 21 strips) get this call. Adding or removing a strip above needs a matching
         // pair of calls here.
         SETTEXTVISIBLE(track1_AR0,false);
         SETTEXTVISIBLE(track2_AR0,false);

         // The package holds 84 series, four per strip for 21 strips: the two boundaries, then the
         // two fills. The top strip (A20) comes first and the score strip last, so each fill is
         // listed right after the boundaries it reads.
         return new FormulaPackage(new FormulaData[] {track1_AR20, track2_AR20, AR20Track, AR20Track1,
         track1_AR19, track2_AR19, AR19Track, AR19Track1,
         track1_AR18, track2_AR18, AR18Track, AR18Track1,
         track1_AR17, track2_AR17, AR17Track, AR17Track1,
         track1_AR16, track2_AR16, AR16Track, AR16Track1,
         track1_AR15, track2_AR15, AR15Track, AR15Track1,
         track1_AR14, track2_AR14, AR14Track, AR14Track1,
         track1_AR13, track2_AR13, AR13Track, AR13Track1,
         track1_AR12, track2_AR12, AR12Track, AR12Track1,
         track1_AR11, track2_AR11, AR11Track, AR11Track1,
         track1_AR10, track2_AR10, AR10Track, AR10Track1,
         track1_AR9, track2_AR9, AR9Track, AR9Track1,
         track1_AR8, track2_AR8, AR8Track, AR8Track1,
         track1_AR7, track2_AR7, AR7Track, AR7Track1,
         track1_AR6, track2_AR6, AR6Track, AR6Track1,
         track1_AR5, track2_AR5, AR5Track, AR5Track1,
         track1_AR4, track2_AR4, AR4Track, AR4Track1,
         track1_AR3, track2_AR3, AR3Track, AR3Track1,
         track1_AR2, track2_AR2, AR2Track, AR2Track1,
         track1_AR1, track2_AR1, AR1Track, AR1Track1,
         track1_AR0, track2_AR0, up, down}, "");
      }
      /// <summary>
      /// Short display name for this formula, the fixed text Bands.
      /// </summary>
      public override string LongName
      {
         get
         {
            return "Bands";
         }
      }
      
      /// <summary>
      /// Returns an empty string, so no description text is supplied with the formula.
      /// </summary>
      public override string Description
      {
         get { return ""; }
      }
   }
}
