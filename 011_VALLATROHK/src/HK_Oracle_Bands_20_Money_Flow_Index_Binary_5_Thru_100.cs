/*
 * Computes twenty money-flow index readings over windows from 5 to 100 bars and turns each into a
 * 0/1 flag that shows whether average up-flow is at least average down-flow. It also sums the
 * flags into a score line. Run first derives typical price, raw money flow and its split into up
 * and down parts, then the ratios, the flags and the score. It then builds 22 evenly spaced levels
 * from 44 down to 0. For each flag it stacks a strip between two adjacent levels, made of a pair
 * of track lines and two conditional fills, and a bottom strip follows whether the score rose.
 * Only the score, its average and the track and fill series are returned; the intermediate series
 * are named but stay inside Run. LongName and Description supply fixed display strings.
 */
namespace VALLATRO.HK
{
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Dynamic;
    
    /// <summary>
    /// Marks the class with the "HK" user category; the class keeps no fields, so each call to Run
    /// recomputes every series from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Money_Flow_Index_Binary_5_Thru_100 : FormulaBase 
    {
        /// <summary>
        /// The constructor does nothing; all work happens in Run, which needs no setup beyond the
        /// provider passed to it.
        /// </summary>
        public HK_Oracle_Bands_20_Money_Flow_Index_Binary_5_Thru_100() {}

        /// <summary>
        /// Run has no branches: it is one straight pass in which each series uses only series
        /// defined above it, so statements can be reordered only where that dependency order is
        /// kept.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
           // Assigned first, ahead of every read of HIGH, LOW, CLOSE and V that the rest of Run
           // depends on.
           DataProvider = DP;
           // Typical price is the mean of high, low and close per bar; for high 12, low 8 and
           // close 10 it is 10.
           var TP = (HIGH+LOW+CLOSE)/3; TP.Name="TP";
           // LTP shifts TP back by one bar, so each bar is compared with the previous bar's
           // typical price; the first bar has no previous bar to compare with.
           var LTP = REF(TP,1); LTP.Name="LTP";
           // Raw money flow weights the typical price by the bar's volume V: TP 10 on volume 500
           // gives 5000.
           var MF = TP*V; MF.Name="MF";
           // PMF keeps a bar's money flow only when typical price rose, and is 0 otherwise; for TP
           // 10 after 9 with MF 5000, PMF is 5000.
           var PMF = IF(TP>LTP,MF,0); PMF.Name="PMF";
           // NMF takes the opposite case, and this includes bars where TP is unchanged, so for any
           // bar with a previous TP the flow lands in exactly one of PMF or NMF and the other is
           // 0.
           var NMF = IF(TP<=LTP,MF,0); NMF.Name="NMF";
           // Each ratio divides an average of up-flow by an average of down-flow over the same
           // window. Rows 1 to 10 use lengths 5..50 in steps of 5, and rows 11 to 20 keep growing
           // from 55 to 100.
           var MR1 = MA(PMF,5)/MA(NMF,5); MR1.Name="MR1";
           // The MFI maps the ratio onto 0 to 100: a ratio of 3 gives 100-100/4 = 75, a ratio of 1
           // gives 50, and a ratio of 0.5 gives about 33.3. Every later MFI line repeats this with
           // only the window length changed.
           var MFI1 = 100-(100/(1+MR1)); MFI1.Name="MFI1";
           var MR2 = MA(PMF,10)/MA(NMF,10); MR2.Name="MR2";
           var MFI2 = 100-(100/(1+MR2)); MFI2.Name="MFI2";
           var MR3 = MA(PMF,15)/MA(NMF,15); MR3.Name="MR3";
           var MFI3 = 100-(100/(1+MR3)); MFI3.Name="MFI3";
           var MR4 = MA(PMF,20)/MA(NMF,20); MR4.Name="MR4";
           var MFI4 = 100-(100/(1+MR4)); MFI4.Name="MFI4";
           var MR5 = MA(PMF,25)/MA(NMF,25); MR5.Name="MR5";
           var MFI5 = 100-(100/(1+MR5)); MFI5.Name="MFI5";
           var MR6 = MA(PMF,30)/MA(NMF,30); MR6.Name="MR6";
           var MFI6 = 100-(100/(1+MR6)); MFI6.Name="MFI6";
           var MR7 = MA(PMF,35)/MA(NMF,35); MR7.Name="MR7";
           var MFI7 = 100-(100/(1+MR7)); MFI7.Name="MFI7";
           var MR8 = MA(PMF,40)/MA(NMF,40); MR8.Name="MR8";
           var MFI8 = 100-(100/(1+MR8)); MFI8.Name="MFI8";
           var MR9 = MA(PMF,45)/MA(NMF,45); MR9.Name="MR9";
           var MFI9 = 100-(100/(1+MR9)); MFI9.Name="MFI9";
           var MR10 = MA(PMF,50)/MA(NMF,50); MR10.Name="MR10";
           var MFI10 = 100-(100/(1+MR10)); MFI10.Name="MFI10";
           var MR11 = MA(PMF,55)/MA(NMF,55); MR11.Name="MR11";
           var MFI11 = 100-(100/(1+MR11)); MFI11.Name="MFI11";
           var MR12 = MA(PMF,60)/MA(NMF,60); MR12.Name="MR12";
           var MFI12 = 100-(100/(1+MR12)); MFI12.Name="MFI12";
           var MR13 = MA(PMF,65)/MA(NMF,65); MR13.Name="MR13";
           var MFI13 = 100-(100/(1+MR13)); MFI13.Name="MFI13";
           var MR14 = MA(PMF,70)/MA(NMF,70); MR14.Name="MR14";
           var MFI14 = 100-(100/(1+MR14)); MFI14.Name="MFI14";
           var MR15 = MA(PMF,75)/MA(NMF,75); MR15.Name="MR15";
           var MFI15 = 100-(100/(1+MR15)); MFI15.Name="MFI15";
           var MR16 = MA(PMF,80)/MA(NMF,80); MR16.Name="MR16";
           var MFI16 = 100-(100/(1+MR16)); MFI16.Name="MFI16";
           var MR17 = MA(PMF,85)/MA(NMF,85); MR17.Name="MR17";
           var MFI17 = 100-(100/(1+MR17)); MFI17.Name="MFI17";
           var MR18 = MA(PMF,90)/MA(NMF,90); MR18.Name="MR18";
           var MFI18 = 100-(100/(1+MR18)); MFI18.Name="MFI18";
           var MR19 = MA(PMF,95)/MA(NMF,95); MR19.Name="MR19";
           var MFI19 = 100-(100/(1+MR19)); MFI19.Name="MFI19";
           // The longest window averages the last 100 bars of PMF and NMF, so this ratio is the
           // slowest of the twenty to react.
           var MR20 = MA(PMF,100)/MA(NMF,100); MR20.Name="MR20";
           var MFI20 = 100-(100/(1+MR20)); MFI20.Name="MFI20";
           // Each flag is 1 when its MFI is at least 50. For a non-negative ratio this happens
           // exactly when the average up-flow is at least the average down-flow, and a ratio of
           // exactly 1 counts as 1.
           var A1 = IF(MFI1>=50,1,0); A1.Name="A1";
           var A2 = IF(MFI2>=50,1,0); A2.Name="A2";
           var A3 = IF(MFI3>=50,1,0); A3.Name="A3";
           var A4 = IF(MFI4>=50,1,0); A4.Name="A4";
           var A5 = IF(MFI5>=50,1,0); A5.Name="A5";
           var A6 = IF(MFI6>=50,1,0); A6.Name="A6";
           var A7 = IF(MFI7>=50,1,0); A7.Name="A7";
           var A8 = IF(MFI8>=50,1,0); A8.Name="A8";
           var A9 = IF(MFI9>=50,1,0); A9.Name="A9";
           var A10 = IF(MFI10>=50,1,0); A10.Name="A10";
           var A11 = IF(MFI11>=50,1,0); A11.Name="A11";
           var A12 = IF(MFI12>=50,1,0); A12.Name="A12";
           var A13 = IF(MFI13>=50,1,0); A13.Name="A13";
           var A14 = IF(MFI14>=50,1,0); A14.Name="A14";
           var A15 = IF(MFI15>=50,1,0); A15.Name="A15";
           var A16 = IF(MFI16>=50,1,0); A16.Name="A16";
           var A17 = IF(MFI17>=50,1,0); A17.Name="A17";
           var A18 = IF(MFI18>=50,1,0); A18.Name="A18";
           var A19 = IF(MFI19>=50,1,0); A19.Name="A19";
           var A20 = IF(MFI20>=50,1,0); A20.Name="A20";
           // Total counts the raised flags, doubles the count and adds 2. It runs from 2 with no
           // flag set to 42 with all twenty set, in steps of 2; with 12 flags set it is 12*2+2 =
           // 26. This span lies inside the 0 to 44 levels built below, so the line shares the
           // strips' vertical scale.
           var Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*2+2; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
           // TotalA smooths Total with a 3-bar moving average; Total values of 26, 30 and 34 give
           // 30.
           var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
           // width is the number of equal steps between highest and lowest; changing it or either
           // limit moves every band and so every strip edge.
           var width = (FormulaData)22; width.Name="width";
           var lowest = (FormulaData)0; lowest.Name="lowest";
           var highest = (FormulaData)44; highest.Name="highest";
           // With the constants above, BandWidth is (44-0)/22 = 2.
           var BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
           // Each band sits one BandWidth below the previous one, so bandk equals 44-2k: band1 is
           // 42, band11 is 22 and band22 is 0, which equals lowest.
           var band1 = highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
           var band2 = band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
           var band3 = band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
           var band4 = band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
           var band5 = band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
           var band6 = band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
           var band7 = band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
           var band8 = band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
           var band9 = band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
           var band10 = band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
           var band11 = band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
           var band12 = band11-BandWidth; band12.Name="band12"; band12.SetAttrs("Width2,ColorBlack");
           var band13 = band12-BandWidth; band13.Name="band13"; band13.SetAttrs("Width2,ColorBlack");
           var band14 = band13-BandWidth; band14.Name="band14"; band14.SetAttrs("Width2,ColorBlack");
           var band15 = band14-BandWidth; band15.Name="band15"; band15.SetAttrs("Width2,ColorBlack");
           var band16 = band15-BandWidth; band16.Name="band16"; band16.SetAttrs("Width2,ColorBlack");
           var band17 = band16-BandWidth; band17.Name="band17"; band17.SetAttrs("Width2,ColorBlack");
           var band18 = band17-BandWidth; band18.Name="band18"; band18.SetAttrs("Width2,ColorBlack");
           var band19 = band18-BandWidth; band19.Name="band19"; band19.SetAttrs("Width2,ColorBlack");
           var band20 = band19-BandWidth; band20.Name="band20"; band20.SetAttrs("Width2,ColorBlack");
           var band21 = band20-BandWidth; band21.Name="band21"; band21.SetAttrs("Width2,ColorBlack");
           // The bands are not put in the returned package, so they serve only as edges for the
           // track lines below.
           var band22 = band21-BandWidth; band22.Name="band22"; band22.SetAttrs("Width2,ColorBlack");
           // Each strip fills the gap between two adjacent bands; this top one, for the 100-bar
           // flag A20, spans band1 and band2, 42 and 40. When the flag is 1, track1 takes the
           // upper edge and track2 the lower; when it is 0 they swap, so both lines always cover
           // the same two values and only the series holding the upper edge changes.
           var track1_AR21 = IF(A20==1,band1,band2); track1_AR21.Name="track1_AR21"; track1_AR21.SetAttrs("width2,ColorBlack");
           var track2_AR21 = IF(A20==1,band2,band1); track2_AR21.Name="track2_AR21"; track2_AR21.SetAttrs("width2,ColorBlack");
           // The two fills share the same edges but have opposite conditions, A20==1 and A20==0;
           // since A20 is only ever 0 or 1, exactly one condition holds on each bar and only its
           // brush applies.
           var track1_AR21_FILL1 = FILLRGN(A20==1,track1_AR21,track2_AR21); track1_AR21_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR21_FILL2 = FILLRGN(A20==0,track1_AR21,track2_AR21); track2_AR21_FILL2.SetAttrs("Brush#70FF0000");
           // Each following strip moves one band lower and one window shorter: A19, the 95-bar
           // flag, uses band2 and band3, and the pattern continues down to A1.
           var track1_AR20 = IF(A19==1,band2,band3); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
           var track2_AR20 = IF(A19==1,band3,band2); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
           var track1_AR20_FILL1 = FILLRGN(A19==1,track1_AR20,track2_AR20); track1_AR20_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR20_FILL2 = FILLRGN(A19==0,track1_AR20,track2_AR20); track2_AR20_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR19 = IF(A18==1,band3,band4); track1_AR19.Name="track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
           var track2_AR19 = IF(A18==1,band4,band3); track2_AR19.Name="track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
           var track1_AR19_FILL1 = FILLRGN(A18==1,track1_AR19,track2_AR19); track1_AR19_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR19_FILL2 = FILLRGN(A18==0,track1_AR19,track2_AR19); track2_AR19_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR18 = IF(A17==1,band4,band5); track1_AR18.Name="track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
           var track2_AR18 = IF(A17==1,band5,band4); track2_AR18.Name="track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
           var track1_AR18_FILL1 = FILLRGN(A17==1,track1_AR18,track2_AR18); track1_AR18_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR18_FILL2 = FILLRGN(A17==0,track1_AR18,track2_AR18); track2_AR18_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR17 = IF(A16==1,band5,band6); track1_AR17.Name="track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
           var track2_AR17 = IF(A16==1,band6,band5); track2_AR17.Name="track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
           var track1_AR17_FILL1 = FILLRGN(A16==1,track1_AR17,track2_AR17); track1_AR17_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR17_FILL2 = FILLRGN(A16==0,track1_AR17,track2_AR17); track2_AR17_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR16 = IF(A15==1,band6,band7); track1_AR16.Name="track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
           var track2_AR16 = IF(A15==1,band7,band6); track2_AR16.Name="track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
           var track1_AR16_FILL1 = FILLRGN(A15==1,track1_AR16,track2_AR16); track1_AR16_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR16_FILL2 = FILLRGN(A15==0,track1_AR16,track2_AR16); track2_AR16_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR15 = IF(A14==1,band7,band8); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
           var track2_AR15 = IF(A14==1,band8,band7); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
           var track1_AR15_FILL1 = FILLRGN(A14==1,track1_AR15,track2_AR15); track1_AR15_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR15_FILL2 = FILLRGN(A14==0,track1_AR15,track2_AR15); track2_AR15_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR14 = IF(A13==1,band8,band9); track1_AR14.Name="track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
           var track2_AR14 = IF(A13==1,band9,band8); track2_AR14.Name="track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
           var track1_AR14_FILL1 = FILLRGN(A13==1,track1_AR14,track2_AR14); track1_AR14_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR14_FILL2 = FILLRGN(A13==0,track1_AR14,track2_AR14); track2_AR14_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR13 = IF(A12==1,band9,band10); track1_AR13.Name="track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
           var track2_AR13 = IF(A12==1,band10,band9); track2_AR13.Name="track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
           var track1_AR13_FILL1 = FILLRGN(A12==1,track1_AR13,track2_AR13); track1_AR13_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR13_FILL2 = FILLRGN(A12==0,track1_AR13,track2_AR13); track2_AR13_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR12 = IF(A11==1,band10,band11); track1_AR12.Name="track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
           var track2_AR12 = IF(A11==1,band11,band10); track2_AR12.Name="track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
           var track1_AR12_FILL1 = FILLRGN(A11==1,track1_AR12,track2_AR12); track1_AR12_FILL1.SetAttrs("Brush#700000FF");
           var track2_AR12_FILL2 = FILLRGN(A11==0,track1_AR12,track2_AR12); track2_AR12_FILL2.SetAttrs("Brush#70FF0000");
           var track1_AR11 = IF(A10==1,band11,band12); track1_AR11.Name="track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
           var track2_AR11 = IF(A10==1,band12,band11); track2_AR11.Name="track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
           // From this strip down, which covers flags A10 through A1 with windows of 50 bars and
           // shorter, a second pair of brushes is used, so the ten shorter windows are shaded
           // differently from the ten longer ones above.
           var track1_AR11_FILL1 = FILLRGN(A10==1,track1_AR11,track2_AR11); track1_AR11_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR11_FILL2 = FILLRGN(A10==0,track1_AR11,track2_AR11); track2_AR11_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR10 = IF(A9==1,band12,band13); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
           var track2_AR10 = IF(A9==1,band13,band12); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
           var track1_AR10_FILL1 = FILLRGN(A9==1,track1_AR10,track2_AR10); track1_AR10_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR10_FILL2 = FILLRGN(A9==0,track1_AR10,track2_AR10); track2_AR10_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR9 = IF(A8==1,band13,band14); track1_AR9.Name="track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
           var track2_AR9 = IF(A8==1,band14,band13); track2_AR9.Name="track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
           var track1_AR9_FILL1 = FILLRGN(A8==1,track1_AR9,track2_AR9); track1_AR9_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR9_FILL2 = FILLRGN(A8==0,track1_AR9,track2_AR9); track2_AR9_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR8 = IF(A7==1,band14,band15); track1_AR8.Name="track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
           var track2_AR8 = IF(A7==1,band15,band14); track2_AR8.Name="track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
           var track1_AR8_FILL1 = FILLRGN(A7==1,track1_AR8,track2_AR8); track1_AR8_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR8_FILL2 = FILLRGN(A7==0,track1_AR8,track2_AR8); track2_AR8_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR7 = IF(A6==1,band15,band16); track1_AR7.Name="track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
           var track2_AR7 = IF(A6==1,band16,band15); track2_AR7.Name="track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
           var track1_AR7_FILL1 = FILLRGN(A6==1,track1_AR7,track2_AR7); track1_AR7_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR7_FILL2 = FILLRGN(A6==0,track1_AR7,track2_AR7); track2_AR7_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR6 = IF(A5==1,band16,band17); track1_AR6.Name="track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
           var track2_AR6 = IF(A5==1,band17,band16); track2_AR6.Name="track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
           var track1_AR6_FILL1 = FILLRGN(A5==1,track1_AR6,track2_AR6); track1_AR6_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR6_FILL2 = FILLRGN(A5==0,track1_AR6,track2_AR6); track2_AR6_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR5 = IF(A4==1,band17,band18); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
           var track2_AR5 = IF(A4==1,band18,band17); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
           var track1_AR5_FILL1 = FILLRGN(A4==1,track1_AR5,track2_AR5); track1_AR5_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR5_FILL2 = FILLRGN(A4==0,track1_AR5,track2_AR5); track2_AR5_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR4 = IF(A3==1,band18,band19); track1_AR4.Name="track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
           var track2_AR4 = IF(A3==1,band19,band18); track2_AR4.Name="track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
           var track1_AR4_FILL1 = FILLRGN(A3==1,track1_AR4,track2_AR4); track1_AR4_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR4_FILL2 = FILLRGN(A3==0,track1_AR4,track2_AR4); track2_AR4_FILL2.SetAttrs("Brush#70FF00FF");
           var track1_AR3 = IF(A2==1,band19,band20); track1_AR3.Name="track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
           var track2_AR3 = IF(A2==1,band20,band19); track2_AR3.Name="track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
           var track1_AR3_FILL1 = FILLRGN(A2==1,track1_AR3,track2_AR3); track1_AR3_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR3_FILL2 = FILLRGN(A2==0,track1_AR3,track2_AR3); track2_AR3_FILL2.SetAttrs("Brush#70FF00FF");
           // The 5-bar flag A1 gets the lowest flag strip, between band20 and band21, 4 and 2.
           var track1_AR2 = IF(A1==1,band20,band21); track1_AR2.Name="track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
           var track2_AR2 = IF(A1==1,band21,band20); track2_AR2.Name="track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
           var track1_AR2_FILL1 = FILLRGN(A1==1,track1_AR2,track2_AR2); track1_AR2_FILL1.SetAttrs("Brush#7000FFFF");
           var track2_AR2_FILL2 = FILLRGN(A1==0,track1_AR2,track2_AR2); track2_AR2_FILL2.SetAttrs("Brush#70FF00FF");
           // The bottom strip, between band21 and band22 (2 and 0), is driven by whether Total is
           // at least its previous bar's value rather than by a flag; a Total of 26 after 24 picks
           // the first arrangement, and 26 after 28 picks the second.
           var track1_AR1 = IF(Total>=REF(Total,1),band21,band22); track1_AR1.Name="track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
           var track2_AR1 = IF(Total>=REF(Total,1),band22,band21); track2_AR1.Name="track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
           // The two conditions, Total at or above its previous value and Total below it, are
           // opposites, and this strip has its own brush pair, separate from both groups of flag
           // strips.
           var track1_AR1_FILL1 = FILLRGN(Total>=REF(Total,1),track1_AR1,track2_AR1); track1_AR1_FILL1.SetAttrs("Brush#7000FF00");
           var track2_AR1_FILL2 = FILLRGN(Total<REF(Total,1),track1_AR1,track2_AR1); track2_AR1_FILL2.SetAttrs("Brush#708B0000");
           // Text display is turned off for all 42 track series, both lines of each of the 21
           // strips; the fill series, Total and TotalA are not touched.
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
           SETTEXTVISIBLE(track1_AR21,false);
           SETTEXTVISIBLE(track2_AR21,false);
           // The package lists Total and TotalA first. Then, for each strip from A20's at the top
           // down to the Total-change strip, it lists the two tracks followed by the two fills,
           // for 86 series in all. TP, the ratios, the MFIs, the flags and the bands are left out.
           return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR21, track2_AR21, track1_AR21_FILL1, track2_AR21_FILL2, track1_AR20, track2_AR20, track1_AR20_FILL1, track2_AR20_FILL2, track1_AR19, track2_AR19, track1_AR19_FILL1, track2_AR19_FILL2, track1_AR18, track2_AR18, track1_AR18_FILL1, track2_AR18_FILL2, track1_AR17, track2_AR17, track1_AR17_FILL1, track2_AR17_FILL2, track1_AR16, track2_AR16, track1_AR16_FILL1, track2_AR16_FILL2, track1_AR15, track2_AR15, track1_AR15_FILL1, track2_AR15_FILL2, track1_AR14, track2_AR14, track1_AR14_FILL1, track2_AR14_FILL2, track1_AR13, track2_AR13, track1_AR13_FILL1, track2_AR13_FILL2, track1_AR12, track2_AR12, track1_AR12_FILL1, track2_AR12_FILL2, track1_AR11, track2_AR11, track1_AR11_FILL1, track2_AR11_FILL2, track1_AR10, track2_AR10, track1_AR10_FILL1, track2_AR10_FILL2, track1_AR9, track2_AR9, track1_AR9_FILL1, track2_AR9_FILL2, track1_AR8, track2_AR8, track1_AR8_FILL1, track2_AR8_FILL2, track1_AR7, track2_AR7, track1_AR7_FILL1, track2_AR7_FILL2, track1_AR6, track2_AR6, track1_AR6_FILL1, track2_AR6_FILL2, track1_AR5, track2_AR5, track1_AR5_FILL1, track2_AR5_FILL2, track1_AR4, track2_AR4, track1_AR4_FILL1, track2_AR4_FILL2, track1_AR3, track2_AR3, track1_AR3_FILL1, track2_AR3_FILL2, track1_AR2, track2_AR2, track1_AR2_FILL1, track2_AR2_FILL2, track1_AR1, track2_AR1, track1_AR1_FILL1, track2_AR1_FILL2}, "");

        }

        /// <summary>
        /// LongName returns the fixed display string "Binary".
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Binary";
            }
        }

        /// <summary>
        /// Description returns an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"";
            }
        }
   }
}
