/*
 * Builds a chart study that reduces each bar's open, high, low and close to a balance-of-power
 * value, smooths it with twenty exponential averages of periods 5 through 100, and draws a stack
 * of fixed horizontal strips, one per period. Each strip's fill shows whether its average is at or
 * above zero. A bottom strip reflects whether the count of non-negative averages rose or fell
 * against the previous bar. Run builds each series in one pass from those defined above it, hides
 * the text of the track lines and returns the lines and fills as one package. Strip heights are
 * constants on a 0 to 42 scale and do not follow price.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class placed in the HK category; all of its behaviour is in Run and the two name
    /// properties below.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Balance_of_Power_5_Thru_100_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_Balance_of_Power_5_Thru_100_Bands() : base() { }

        /// <summary>
        /// Each FormulaData is a whole series over the bars, as the EMA and REF calls on them show,
        /// so every arithmetic, IF and FILLRGN line below is evaluated bar by bar. The order of
        /// definitions matters only in that each series must exist before a later line uses it.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the base before any price series or function below is evaluated.
            DataProvider = DP;
            // Bar range with a tiny floor: when high equals low the range becomes 0.00001 instead
            // of zero, so none of the six divisions below divide by zero. If open and close also
            // equal that price, every numerator is zero and the bar's ratios all come out 0.
            FormulaData THL = IF(H - L == 0.0, .00001, H - L); THL.Name = "THL";
            // The ratios come in complementary pairs. BuRBoO plus BeRBoO and BuRBoC plus BeRBoC
            // each equal (H - L) / THL, which is 1 whenever the range was not floored.
            FormulaData BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
            // Only one of this pair can be nonzero on a bar. When close equals open, both are 0,
            // because the else branch of BeRBoOC gives (O - O) / THL.
            FormulaData BuRBoOC = IF((C > O), (C - O) / THL, 0); BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF((C > O), 0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
            // Average of the three bull ratios minus average of the three bear ratios.
            // Algebraically this collapses to (C - O) / THL in both the C > O and C <= O branches.
            // Example O=10, H=12, L=9, C=11: THL=3, bull average (2/3+2/3+1/3)/3=5/9, bear average
            // (1/3+1/3+0)/3=2/9, so BOP=3/9=1/3, which equals (11-10)/3. For bars whose open and
            // close lie within the range, the result stays between -1 and 1.
            FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3); BOP.Name = "BOP";
            // A1 to A20 are 0/1 flags for EMA periods 5, 10, … 100 in steps of 5. An average of
            // exactly zero counts as 1, so a flat series reads as positive on every period.
            FormulaData A1 = IF((EMA(BOP, 5) >= 0), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((EMA(BOP, 10) >= 0), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((EMA(BOP, 15) >= 0), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((EMA(BOP, 20) >= 0), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((EMA(BOP, 25) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((EMA(BOP, 30) >= 0), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((EMA(BOP, 35) >= 0), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((EMA(BOP, 40) >= 0), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((EMA(BOP, 45) >= 0), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((EMA(BOP, 50) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((EMA(BOP, 55) >= 0), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((EMA(BOP, 60) >= 0), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((EMA(BOP, 65) >= 0), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((EMA(BOP, 70) >= 0), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((EMA(BOP, 75) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((EMA(BOP, 80) >= 0), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((EMA(BOP, 85) >= 0), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((EMA(BOP, 90) >= 0), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((EMA(BOP, 95) >= 0), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((EMA(BOP, 100) >= 0), 1, 0); A20.Name = "A20";
            // Number of periods whose average is at or above zero, always an integer from 0 to 20
            // on each bar. It drives the bottom strip below.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Five-bar moving average of Total, given its own width and colour attributes.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // The band scale spans 0 to 42 in 21 steps, so BandWidth is (42 - 0) / 21 = 2.
            // Changing any of these three constants moves every strip at once.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one, so bandN = 42 - 2N: band1=40,
            // band2=38, … band21=0, band22=-2. These 22 levels bound 21 strips, one for each flag
            // plus the Total strip at the bottom.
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
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
            // The A20 (period 100) strip is the top one, between band1 (40) and band2 (38). Both
            // tracks always cover the same two levels, so the strip keeps its height; the flag
            // only decides which track is the upper one. With A20=1, track1 is 40 and track2 is
            // 38; with A20=0 they swap.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // Two fills share the same pair of tracks with opposite conditions. Because A20 is
            // only ever 0 or 1, exactly one of them applies on each bar, giving each strip one of
            // two brushes.
            FormulaData Extend_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); Extend_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); nothing_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each lower strip repeats the same four-line pattern one band further down. The
            // period falls by 5 per strip, ending with the A1 (period 5) strip between band20 (2)
            // and band21 (0).
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); Extend_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); nothing_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); Extend_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); nothing_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); Extend_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); nothing_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); Extend_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); nothing_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); Extend_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); nothing_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); Extend_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); nothing_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); Extend_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); nothing_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); Extend_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); nothing_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); Extend_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData nothing_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); nothing_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From the A10 strip (period 50) downward, the two fills use a different pair of
            // brushes from the A11 to A20 strips above. The ten shortest periods are therefore
            // drawn in colours distinct from the ten longest.
            FormulaData Extend_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); Extend_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); nothing_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); Extend_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); nothing_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); Extend_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); nothing_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); Extend_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); nothing_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); Extend_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); nothing_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); Extend_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); nothing_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); Extend_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); nothing_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); Extend_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); nothing_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); Extend_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); nothing_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData Extend_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); Extend_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData nothing_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); nothing_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, between band21 (0) and band22 (-2), is ordered by whether Total is
            // at least its value on the previous bar. A tie takes the same ordering as a rise.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // Direction of Total as a three-state value: 1 when it rose, -1 when it fell, 0 when
            // unchanged. Example: Total 12, then 14, then 14 gives BSL 1 on the second bar and 0
            // on the third. Unlike the track ordering above, a tie is kept separate here.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name = "BSL";
            // The first condition passed to BARSSINCEWITHRESET is true only on the bar where BSL
            // turns to 1 from anything else. The second is true only where it turns to -1. A run
            // of unchanged bars (BSL 0) triggers neither, so a pause between two rises does not
            // restart the count. The result is used as the fill condition between the bottom
            // tracks.
            FormulaData Extended = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0); Extended.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Mirror of the previous fill, with the start and reset conditions swapped so that it
            // counts from a turn down and resets on a turn up. It draws with its own brush between
            // the same two tracks.
            FormulaData nothing = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0); nothing.SetAttrs("ExtendLR,Brush#FF800000");

            // Text is hidden on all 42 track lines, two for each of the 21 strips. Only the fills
            // and lines show; the named values are not drawn as text.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            // Series are packaged strip by strip from the top (AR20) down to AR1. Each strip
            // contributes its two tracks and then its two fills, followed by the bottom strip's
            // tracks and its two fills. Total, TotalA and the BOP series are not in the array, so
            // they are computed only as inputs.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, Extend_AR20, nothing_AR20, track1_AR19, track2_AR19, Extend_AR19, nothing_AR19, track1_AR18, track2_AR18, Extend_AR18, nothing_AR18, track1_AR17, track2_AR17, Extend_AR17, nothing_AR17, track1_AR16, track2_AR16, Extend_AR16, nothing_AR16, track1_AR15, track2_AR15, Extend_AR15, nothing_AR15, track1_AR14, track2_AR14, Extend_AR14, nothing_AR14, track1_AR13, track2_AR13, Extend_AR13, nothing_AR13, track1_AR12, track2_AR12, Extend_AR12, nothing_AR12, track1_AR11, track2_AR11, Extend_AR11, nothing_AR11, track1_AR10, track2_AR10, Extend_AR10, nothing_AR10, track1_AR9, track2_AR9, Extend_AR9, nothing_AR9, track1_AR8, track2_AR8, Extend_AR8, nothing_AR8, track1_AR7, track2_AR7, Extend_AR7, nothing_AR7, track1_AR6, track2_AR6, Extend_AR6, nothing_AR6, track1_AR5, track2_AR5, Extend_AR5, nothing_AR5, track1_AR4, track2_AR4, Extend_AR4, nothing_AR4, track1_AR3, track2_AR3, Extend_AR3, nothing_AR3, track1_AR2, track2_AR2, Extend_AR2, nothing_AR2, track1_AR1, track2_AR1, Extend_AR1, nothing_AR1, track1_AR0, track2_AR0, track1_AR0, track2_AR0, Extended, nothing }, "");
        }
        /// <summary>
        /// Name the host shows for this formula.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
    }
}
