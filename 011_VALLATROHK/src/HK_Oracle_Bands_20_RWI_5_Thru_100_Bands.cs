/*
 * Builds a stacked strip chart from twenty paired RWI_H and RWI_L series, each pair taken over a
 * consecutive window of periods from 2–5 up to 95–100. Each pair is turned into a 0/1 flag, and
 * the twenty flags are summed into Total. Every flag gets its own horizontal strip two units tall
 * on a fixed scale running from 40 down to -2, with window 1 at the bottom and window 20 at the
 * top. Each strip is drawn as two boundary lines plus two fill regions, and only one fill applies
 * on any bar, chosen by the flag. A further base strip is filled according to whether Total rose
 * or fell against the previous bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    
    /// <summary>
    /// Declares no fields of its own, so every value comes from the provider handed to Run and from
    /// the base class, and each run rebuilds everything.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_RWI_5_Thru_100_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_RWI_5_Thru_100_Bands()
        {
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Fixed display name; it does not depend on any input or state.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Builds all series in dependency order: raw pairs, flags, Total, band levels, then
        /// strips. Each group reads only series made above it, so a statement cannot be moved above
        /// anything it uses. Only the strip lines and fills go into the returned package;
        /// everything else serves as an input.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the first base series call so that each later base call in this run
            // works against the provider passed in here.
            base.DataProvider = DP;
            // Window 1 starts at 2 rather than 0, so it spans 2–5, while every later window spans
            // exactly five (5–10, 10–15 and so on). Each H and L call in a pair uses the same two
            // arguments, which is what makes the flag comparison below line up like with like.
            FormulaData RWIH1 = base.RWI_H(2, 5); RWIH1.Name="RWIH1"; RWIH1.SetAttrs("colorblue");
            FormulaData RWIL1 = base.RWI_L(2, 5); RWIL1.Name="RWIL1"; RWIL1.SetAttrs("colorred");
            // From pair 2 on, both arguments step by 5, and pair n uses (5(n - 1), 5n). For
            // example, pair 2 is (5, 10) and pair 20 is (95, 100).
            FormulaData RWIH2 = base.RWI_H(5, 10); RWIH2.Name="RWIH2"; RWIH2.SetAttrs("colorblue");
            FormulaData RWIL2 = base.RWI_L(5, 10); RWIL2.Name="RWIL2"; RWIL2.SetAttrs("colorred");
            FormulaData RWIH3 = base.RWI_H(10, 15); RWIH3.Name="RWIH3"; RWIH3.SetAttrs("colorblue");
            FormulaData RWIL3 = base.RWI_L(10, 15); RWIL3.Name="RWIL3"; RWIL3.SetAttrs("colorred");
            FormulaData RWIH4 = base.RWI_H(15, 20); RWIH4.Name="RWIH4"; RWIH4.SetAttrs("colorblue");
            FormulaData RWIL4 = base.RWI_L(15, 20); RWIL4.Name="RWIL4"; RWIL4.SetAttrs("colorred");
            FormulaData RWIH5 = base.RWI_H(20, 25); RWIH5.Name="RWIH5"; RWIH5.SetAttrs("colorblue");
            FormulaData RWIL5 = base.RWI_L(20, 25); RWIL5.Name="RWIL5"; RWIL5.SetAttrs("colorred");
            FormulaData RWIH6 = base.RWI_H(25, 30); RWIH6.Name="RWIH6"; RWIH6.SetAttrs("colorblue");
            FormulaData RWIL6 = base.RWI_L(25, 30); RWIL6.Name="RWIL6"; RWIL6.SetAttrs("colorred");
            FormulaData RWIH7 = base.RWI_H(30, 35); RWIH7.Name="RWIH7"; RWIH7.SetAttrs("colorblue");
            FormulaData RWIL7 = base.RWI_L(30, 35); RWIL7.Name="RWIL7"; RWIL7.SetAttrs("colorred");
            FormulaData RWIH8 = base.RWI_H(35, 40); RWIH8.Name="RWIH8"; RWIH8.SetAttrs("colorblue");
            FormulaData RWIL8 = base.RWI_L(35, 40); RWIL8.Name="RWIL8"; RWIL8.SetAttrs("colorred");
            FormulaData RWIH9 = base.RWI_H(40, 45); RWIH9.Name="RWIH9"; RWIH9.SetAttrs("colorblue");
            FormulaData RWIL9 = base.RWI_L(40, 45); RWIL9.Name="RWIL9"; RWIL9.SetAttrs("colorred");
            FormulaData RWIH10 = base.RWI_H(45, 50); RWIH10.Name="RWIH10"; RWIH10.SetAttrs("colorblue");
            FormulaData RWIL10 = base.RWI_L(45, 50); RWIL10.Name="RWIL10"; RWIL10.SetAttrs("colorred");
            FormulaData RWIH11 = base.RWI_H(50, 55); RWIH11.Name="RWIH11"; RWIH11.SetAttrs("colorblue");
            FormulaData RWIL11 = base.RWI_L(50, 55); RWIL11.Name="RWIL11"; RWIL11.SetAttrs("colorred");
            FormulaData RWIH12 = base.RWI_H(55, 60); RWIH12.Name="RWIH12"; RWIH12.SetAttrs("colorblue");
            FormulaData RWIL12 = base.RWI_L(55, 60); RWIL12.Name="RWIL12"; RWIL12.SetAttrs("colorred");
            FormulaData RWIH13 = base.RWI_H(60, 65); RWIH13.Name="RWIH13"; RWIH13.SetAttrs("colorblue");
            FormulaData RWIL13 = base.RWI_L(60, 65); RWIL13.Name="RWIL13"; RWIL13.SetAttrs("colorred");
            FormulaData RWIH14 = base.RWI_H(65, 70); RWIH14.Name="RWIH14"; RWIH14.SetAttrs("colorblue");
            FormulaData RWIL14 = base.RWI_L(65, 70); RWIL14.Name="RWIL14"; RWIL14.SetAttrs("colorred");
            FormulaData RWIH15 = base.RWI_H(70, 75); RWIH15.Name="RWIH15"; RWIH15.SetAttrs("colorblue");
            FormulaData RWIL15 = base.RWI_L(70, 75); RWIL15.Name="RWIL15"; RWIL15.SetAttrs("colorred");
            FormulaData RWIH16 = base.RWI_H(75, 80); RWIH16.Name="RWIH16"; RWIH16.SetAttrs("colorblue");
            FormulaData RWIL16 = base.RWI_L(75, 80); RWIL16.Name="RWIL16"; RWIL16.SetAttrs("colorred");
            FormulaData RWIH17 = base.RWI_H(80, 85); RWIH17.Name="RWIH17"; RWIH17.SetAttrs("colorblue");
            FormulaData RWIL17 = base.RWI_L(80, 85); RWIL17.Name="RWIL17"; RWIL17.SetAttrs("colorred");
            FormulaData RWIH18 = base.RWI_H(85, 90); RWIH18.Name="RWIH18"; RWIH18.SetAttrs("colorblue");
            FormulaData RWIL18 = base.RWI_L(85, 90); RWIL18.Name="RWIL18"; RWIL18.SetAttrs("colorred");
            FormulaData RWIH19 = base.RWI_H(90, 95); RWIH19.Name="RWIH19"; RWIH19.SetAttrs("colorblue");
            FormulaData RWIL19 = base.RWI_L(90, 95); RWIL19.Name="RWIL19"; RWIL19.SetAttrs("colorred");
            // The last pair (95, 100) closes the range; A20 and the topmost strip are built from
            // it.
            FormulaData RWIH20 = base.RWI_H(95, 100); RWIH20.Name="RWIH20"; RWIH20.SetAttrs("colorblue");
            FormulaData RWIL20 = base.RWI_L(95, 100); RWIL20.Name="RWIL20"; RWIL20.SetAttrs("colorred");
            // The flag is 1 on a bar where the H series is at or above the L series, and 0
            // otherwise, so a tie counts as 1. Because IF yields only 1 or 0, each flag has
            // exactly two states, and the strips below test for equality against those two values.
            // A1 pairs with RWIH1 and RWIL1, and the same holds for every other number; the number
            // later fixes the strip's height.
            FormulaData A1 = IF((RWIH1 >= RWIL1), 1, 0); A1.Name="A1";
            FormulaData A2 = IF((RWIH2 >= RWIL2), 1, 0); A2.Name="A2";
            FormulaData A3 = IF((RWIH3 >= RWIL3), 1, 0); A3.Name="A3";
            FormulaData A4 = IF((RWIH4 >= RWIL4), 1, 0); A4.Name="A4";
            FormulaData A5 = IF((RWIH5 >= RWIL5), 1, 0); A5.Name="A5";
            FormulaData A6 = IF((RWIH6 >= RWIL6), 1, 0); A6.Name="A6";
            FormulaData A7 = IF((RWIH7 >= RWIL7), 1, 0); A7.Name="A7";
            FormulaData A8 = IF((RWIH8 >= RWIL8), 1, 0); A8.Name="A8";
            FormulaData A9 = IF((RWIH9 >= RWIL9), 1, 0); A9.Name="A9";
            FormulaData A10 = IF((RWIH10 >= RWIL10), 1, 0); A10.Name="A10";
            FormulaData A11 = IF((RWIH11 >= RWIL11), 1, 0); A11.Name="A11";
            FormulaData A12 = IF((RWIH12 >= RWIL12), 1, 0); A12.Name="A12";
            FormulaData A13 = IF((RWIH13 >= RWIL13), 1, 0); A13.Name="A13";
            FormulaData A14 = IF((RWIH14 >= RWIL14), 1, 0); A14.Name="A14";
            FormulaData A15 = IF((RWIH15 >= RWIL15), 1, 0); A15.Name="A15";
            FormulaData A16 = IF((RWIH16 >= RWIL16), 1, 0); A16.Name="A16";
            FormulaData A17 = IF((RWIH17 >= RWIL17), 1, 0); A17.Name="A17";
            FormulaData A18 = IF((RWIH18 >= RWIL18), 1, 0); A18.Name="A18";
            FormulaData A19 = IF((RWIH19 >= RWIL19), 1, 0); A19.Name="A19";
            FormulaData A20 = IF((RWIH20 >= RWIL20), 1, 0); A20.Name="A20";
            // Sums the twenty flags, so on each bar Total is a whole number from 0 to 20. For
            // example, if windows 1–12 have H ≥ L and windows 13–20 do not, Total is 12. Below,
            // only its change from one bar to the next is used, to drive the base strip.
            FormulaData Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20)); Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Fixed scale constants. With highest 42, lowest 0 and width 21, the step is (42 - 0)
            // / 21 = 2. Changing any of the three rescales every strip, since all band levels
            // derive from BandWidth.
            FormulaData width = 21; width.Name="width";
            FormulaData lowest = 0; lowest.Name="lowest";
            FormulaData highest = 42; highest.Name="highest";
            // BandWidth is the height of one strip. Every band below is derived from it by
            // repeated subtraction, so a change here moves all twenty-two levels.
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name="BandWidth";
            // Each band sits one step below the one before it, so bandN = 42 - 2N: band1 = 40,
            // band2 = 38, band20 = 2, band21 = 0 and band22 = -2. These twenty-two levels bound
            // twenty-one adjacent strips, and the gap from 42 down to 40 is left empty.
            FormulaData band1 = (highest - BandWidth); band1.Name="band1";
            FormulaData band2 = (band1 - BandWidth); band2.Name="band2";
            FormulaData band3 = (band2 - BandWidth); band3.Name="band3";
            FormulaData band4 = (band3 - BandWidth); band4.Name="band4";
            FormulaData band5 = (band4 - BandWidth); band5.Name="band5";
            FormulaData band6 = (band5 - BandWidth); band6.Name="band6";
            FormulaData band7 = (band6 - BandWidth); band7.Name="band7";
            FormulaData band8 = (band7 - BandWidth); band8.Name="band8";
            FormulaData band9 = (band8 - BandWidth); band9.Name="band9";
            FormulaData band10 = (band9 - BandWidth); band10.Name="band10";
            FormulaData band11 = (band10 - BandWidth); band11.Name="band11";
            FormulaData band12 = (band11 - BandWidth); band12.Name="band12";
            FormulaData band13 = (band12 - BandWidth); band13.Name="band13";
            FormulaData band14 = (band13 - BandWidth); band14.Name="band14";
            FormulaData band15 = (band14 - BandWidth); band15.Name="band15";
            FormulaData band16 = (band15 - BandWidth); band16.Name="band16";
            FormulaData band17 = (band16 - BandWidth); band17.Name="band17";
            FormulaData band18 = (band17 - BandWidth); band18.Name="band18";
            FormulaData band19 = (band18 - BandWidth); band19.Name="band19";
            FormulaData band20 = (band19 - BandWidth); band20.Name="band20";
            // band21 (0) is both the lower edge of the window 1 strip and the upper edge of the
            // base strip, so those two rows share a boundary.
            FormulaData band21 = (band20 - BandWidth); band21.Name="band21";
            // band22 (-2) is used only by the base strip, which is why that row sits below zero.
            FormulaData band22 = (band21 - BandWidth); band22.Name="band22";
            // The strip for window 20 is the highest row, between band1 (40) and band2 (38). The
            // two boundary lines always take the same two levels; the flag only decides which
            // series holds the upper one. For example, A20 = 1 gives track1 = 40 and track2 = 38,
            // while A20 = 0 gives track1 = 38 and track2 = 40.
            FormulaData track1_AR20 = IF((A20 == 1), band1, band2); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // track2 mirrors track1 with the two levels swapped, so on every bar one of them is 40
            // and the other is 38, whatever the flag.
            FormulaData track2_AR20 = IF((A20 == 1), band2, band1); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // FILLRGN shades between the two boundary lines on bars where its condition holds. The
            // two calls for a strip use complementary conditions (A20 == 1 and A20 == 0), so on
            // each bar one brush covers the strip and the other does not. ExtendLR is passed with
            // the brush on every fill in this method.
            FormulaData track3_AR20 = base.FILLRGN((A20 == 1), track1_AR20, track2_AR20); track3_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            // This is the counterpart fill for bars where the flag is 0. It uses the same two
            // boundary series, so both fills cover exactly the same band and differ only in brush.
            FormulaData track4_AR20 = base.FILLRGN((A20 == 0), track1_AR20, track2_AR20); track4_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each lower window moves down by one band: window n uses band(21 - n) and band(22 -
            // n). So window 19 spans 38 to 36, and window 1 spans 2 to 0. Keeping this offset
            // consistent is what stops strips from overlapping or leaving gaps.
            FormulaData track1_AR19 = IF((A19 == 1), band2, band3); track1_AR19.Name="track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF((A19 == 1), band3, band2); track2_AR19.Name="track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR19 = base.FILLRGN((A19 == 1), track1_AR19, track2_AR19); track3_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR19 = base.FILLRGN((A19 == 0), track1_AR19, track2_AR19); track4_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF((A18 == 1), band3, band4); track1_AR18.Name="track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF((A18 == 1), band4, band3); track2_AR18.Name="track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR18 = base.FILLRGN((A18 == 1), track1_AR18, track2_AR18); track3_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR18 = base.FILLRGN((A18 == 0), track1_AR18, track2_AR18); track4_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF((A17 == 1), band4, band5); track1_AR17.Name="track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF((A17 == 1), band5, band4); track2_AR17.Name="track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR17 = base.FILLRGN((A17 == 1), track1_AR17, track2_AR17); track3_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR17 = base.FILLRGN((A17 == 0), track1_AR17, track2_AR17); track4_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF((A16 == 1), band5, band6); track1_AR16.Name="track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF((A16 == 1), band6, band5); track2_AR16.Name="track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR16 = base.FILLRGN((A16 == 1), track1_AR16, track2_AR16); track3_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR16 = base.FILLRGN((A16 == 0), track1_AR16, track2_AR16); track4_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF((A15 == 1), band6, band7); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band7, band6); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR15 = base.FILLRGN((A15 == 1), track1_AR15, track2_AR15); track3_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR15 = base.FILLRGN((A15 == 0), track1_AR15, track2_AR15); track4_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF((A14 == 1), band7, band8); track1_AR14.Name="track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF((A14 == 1), band8, band7); track2_AR14.Name="track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR14 = base.FILLRGN((A14 == 1), track1_AR14, track2_AR14); track3_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR14 = base.FILLRGN((A14 == 0), track1_AR14, track2_AR14); track4_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF((A13 == 1), band8, band9); track1_AR13.Name="track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF((A13 == 1), band9, band8); track2_AR13.Name="track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR13 = base.FILLRGN((A13 == 1), track1_AR13, track2_AR13); track3_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR13 = base.FILLRGN((A13 == 0), track1_AR13, track2_AR13); track4_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF((A12 == 1), band9, band10); track1_AR12.Name="track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF((A12 == 1), band10, band9); track2_AR12.Name="track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR12 = base.FILLRGN((A12 == 1), track1_AR12, track2_AR12); track3_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR12 = base.FILLRGN((A12 == 0), track1_AR12, track2_AR12); track4_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF((A11 == 1), band10, band11); track1_AR11.Name="track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF((A11 == 1), band11, band10); track2_AR11.Name="track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR11 = base.FILLRGN((A11 == 1), track1_AR11, track2_AR11); track3_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData track4_AR11 = base.FILLRGN((A11 == 0), track1_AR11, track2_AR11); track4_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Window 10 uses band11 (20) and band12 (18), the first row below the brush change
            // that follows.
            FormulaData track1_AR10 = IF((A10 == 1), band11, band12); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band12, band11); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From window 10 down, the fills use a second pair of brush values. Windows 1–10 and
            // windows 11–20 are therefore shaded differently, while the flag logic stays the same.
            FormulaData track3_AR10 = base.FILLRGN((A10 == 1), track1_AR10, track2_AR10); track3_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR10 = base.FILLRGN((A10 == 0), track1_AR10, track2_AR10); track4_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF((A9 == 1), band12, band13); track1_AR9.Name="track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF((A9 == 1), band13, band12); track2_AR9.Name="track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR9 = base.FILLRGN((A9 == 1), track1_AR9, track2_AR9); track3_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR9 = base.FILLRGN((A9 == 0), track1_AR9, track2_AR9); track4_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF((A8 == 1), band13, band14); track1_AR8.Name="track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF((A8 == 1), band14, band13); track2_AR8.Name="track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR8 = base.FILLRGN((A8 == 1), track1_AR8, track2_AR8); track3_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR8 = base.FILLRGN((A8 == 0), track1_AR8, track2_AR8); track4_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF((A7 == 1), band14, band15); track1_AR7.Name="track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF((A7 == 1), band15, band14); track2_AR7.Name="track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR7 = base.FILLRGN((A7 == 1), track1_AR7, track2_AR7); track3_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR7 = base.FILLRGN((A7 == 0), track1_AR7, track2_AR7); track4_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF((A6 == 1), band15, band16); track1_AR6.Name="track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF((A6 == 1), band16, band15); track2_AR6.Name="track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR6 = base.FILLRGN((A6 == 1), track1_AR6, track2_AR6); track3_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR6 = base.FILLRGN((A6 == 0), track1_AR6, track2_AR6); track4_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF((A5 == 1), band16, band17); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band17, band16); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR5 = base.FILLRGN((A5 == 1), track1_AR5, track2_AR5); track3_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR5 = base.FILLRGN((A5 == 0), track1_AR5, track2_AR5); track4_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF((A4 == 1), band17, band18); track1_AR4.Name="track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF((A4 == 1), band18, band17); track2_AR4.Name="track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR4 = base.FILLRGN((A4 == 1), track1_AR4, track2_AR4); track3_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR4 = base.FILLRGN((A4 == 0), track1_AR4, track2_AR4); track4_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF((A3 == 1), band18, band19); track1_AR3.Name="track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF((A3 == 1), band19, band18); track2_AR3.Name="track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR3 = base.FILLRGN((A3 == 1), track1_AR3, track2_AR3); track3_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR3 = base.FILLRGN((A3 == 0), track1_AR3, track2_AR3); track4_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF((A2 == 1), band19, band20); track1_AR2.Name="track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF((A2 == 1), band20, band19); track2_AR2.Name="track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR2 = base.FILLRGN((A2 == 1), track1_AR2, track2_AR2); track3_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR2 = base.FILLRGN((A2 == 0), track1_AR2, track2_AR2); track4_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Window 1 is the lowest flag strip, between band20 (2) and band21 (0), directly above
            // the base strip.
            FormulaData track1_AR1 = IF((A1 == 1), band20, band21); track1_AR1.Name="track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF((A1 == 1), band21, band20); track2_AR1.Name="track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR1 = base.FILLRGN((A1 == 1), track1_AR1, track2_AR1); track3_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData track4_AR1 = base.FILLRGN((A1 == 0), track1_AR1, track2_AR1); track4_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The base strip, between band21 (0) and band22 (-2), depends on no single flag.
            // Instead it tests Total against REF(Total, 1), the previous bar's Total. A tie counts
            // as the rising case: for example, Total 12 after 12 gives track1 = 0, track2 = -2 and
            // the first fill.
            FormulaData track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22); track1_AR0.Name="track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21); track2_AR0.Name="track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // The condition matches the one that ordered the two lines above, so this fill shows
            // on bars where Total held or rose.
            FormulaData track3_AR0 = base.FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0); track3_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Uses < so the condition is the complement of the >= above, leaving one fill per bar
            // as in the other strips. Its brush value differs from those of all the flag strips.
            FormulaData track4_AR0 = base.FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0); track4_AR0.SetAttrs("ExtendLR,Brush#FF800000");
            // Text is hidden only for boundary lines. The forty-two calls cover track1 and track2
            // of every strip (windows 1–20 and the base row), while the fill series are left as
            // they are.
            base.SETTEXTVISIBLE(track1_AR1, false);
            base.SETTEXTVISIBLE(track2_AR1, false);
            base.SETTEXTVISIBLE(track1_AR2, false);
            base.SETTEXTVISIBLE(track2_AR2, false);
            base.SETTEXTVISIBLE(track1_AR3, false);
            base.SETTEXTVISIBLE(track2_AR3, false);
            base.SETTEXTVISIBLE(track1_AR4, false);
            base.SETTEXTVISIBLE(track2_AR4, false);
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);
            base.SETTEXTVISIBLE(track1_AR6, false);
            base.SETTEXTVISIBLE(track2_AR6, false);
            base.SETTEXTVISIBLE(track1_AR7, false);
            base.SETTEXTVISIBLE(track2_AR7, false);
            base.SETTEXTVISIBLE(track1_AR8, false);
            base.SETTEXTVISIBLE(track2_AR8, false);
            base.SETTEXTVISIBLE(track1_AR9, false);
            base.SETTEXTVISIBLE(track2_AR9, false);
            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);
            base.SETTEXTVISIBLE(track1_AR11, false);
            base.SETTEXTVISIBLE(track2_AR11, false);
            base.SETTEXTVISIBLE(track1_AR12, false);
            base.SETTEXTVISIBLE(track2_AR12, false);
            base.SETTEXTVISIBLE(track1_AR13, false);
            base.SETTEXTVISIBLE(track2_AR13, false);
            base.SETTEXTVISIBLE(track1_AR14, false);
            base.SETTEXTVISIBLE(track2_AR14, false);
            base.SETTEXTVISIBLE(track1_AR15, false);
            base.SETTEXTVISIBLE(track2_AR15, false);
            base.SETTEXTVISIBLE(track1_AR16, false);
            base.SETTEXTVISIBLE(track2_AR16, false);
            base.SETTEXTVISIBLE(track1_AR17, false);
            base.SETTEXTVISIBLE(track2_AR17, false);
            base.SETTEXTVISIBLE(track1_AR18, false);
            base.SETTEXTVISIBLE(track2_AR18, false);
            base.SETTEXTVISIBLE(track1_AR19, false);
            base.SETTEXTVISIBLE(track2_AR19, false);
            base.SETTEXTVISIBLE(track1_AR20, false);
            base.SETTEXTVISIBLE(track2_AR20, false);
            // The base strip's two lines get the same treatment as the flag strips' lines.
            base.SETTEXTVISIBLE(track1_AR0, false);
            base.SETTEXTVISIBLE(track2_AR0, false);
            // Series are returned in groups of four per strip, with the top strip (window 20)
            // first and the base strip last. Each group is ordered line, line, fill, fill. The raw
            // pairs, flags, Total and band levels are not in the package and serve only as inputs
            // to these eighty-four entries.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, track3_AR20, track4_AR20, track1_AR19, track2_AR19, track3_AR19, track4_AR19, track1_AR18, track2_AR18, track3_AR18, track4_AR18, track1_AR17, track2_AR17, track3_AR17, track4_AR17, track1_AR16, track2_AR16, track3_AR16, track4_AR16, track1_AR15, track2_AR15, track3_AR15, track4_AR15, track1_AR14, track2_AR14, track3_AR14, track4_AR14, track1_AR13, track2_AR13, track3_AR13, track4_AR13, track1_AR12, track2_AR12, track3_AR12, track4_AR12, track1_AR11, track2_AR11, track3_AR11, track4_AR11, track1_AR10, track2_AR10, track3_AR10, track4_AR10, track1_AR9, track2_AR9, track3_AR9, track4_AR9, track1_AR8, track2_AR8, track3_AR8, track4_AR8, track1_AR7, track2_AR7, track3_AR7, track4_AR7, track1_AR6, track2_AR6, track3_AR6, track4_AR6, track1_AR5, track2_AR5, track3_AR5, track4_AR5, track1_AR4, track2_AR4, track3_AR4, track4_AR4, track1_AR3, track2_AR3, track3_AR3, track4_AR3, track1_AR2, track2_AR2, track3_AR2, track4_AR2, track1_AR1, track2_AR1, track3_AR1, track4_AR1, track1_AR0, track2_AR0, track3_AR0, track4_AR0 }, "");
        }
    }
}
