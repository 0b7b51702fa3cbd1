/*
 * Builds a chart indicator of eleven stacked horizontal ribbons from ten Butterworth-filtered
 * lines of the bar midpoint. Run filters (OPEN + CLOSE) / 2 with ten periods that step up from BL
 * by INC, shifts each result back LB bars, and codes every bar for each line by two tests: whether
 * the line rose or held against its previous bar, and whether the fastest line is at or above the
 * slowest. Each line owns a fixed two-unit strip between 0 and 24, filled by one of four brushes
 * chosen by its code. A bottom strip is filled from the direction of the count of rising lines.
 * The returned package lists boundary and fill series ribbon by ribbon, from the top strip down.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;


namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class that the platform runs through Run; all of its output is built in that one
    /// call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_X10 : FormulaBase
    {
        /// <summary>
        /// First filter period; Run reads it as the period of B, the fastest line.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step added per line, so line k uses BL + (k - 1) * INC.
        /// </summary>
        public double INC;
        /// <summary>
        /// Number of bars every filtered line is shifted back through REF before any comparison.
        /// </summary>
        public double LB;
        public HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_X10()
        {
            AddParam("BL", "3", "2", "100", "", FormulaParamType.TEXT);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.TEXT);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.TEXT);
        }

        /// <summary>
        /// Builds every series in one pass over the provider's bars, so later steps can only use
        /// series already built above them, and returns them all in one package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the OPEN and CLOSE series read below come from this provider.
            DataProvider = DP;
            // Fastest line: a two-pole Butterworth filter of the bar midpoint with period BL,
            // shifted LB bars by REF; with LB = 0 the shift is zero bars.
            FormulaData B = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB); 
            B.Name = "B1"; 
            // Each later line adds one more INC to the period, so with BL = 3 and INC = 3 the ten
            // periods run 3, 6, 9, ..., 30, and B10 is always the slowest.
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(1d*INC)), LB); 
            B2.Name = "B2"; 
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(2d*INC)), LB); 
            B3.Name = "B3"; 
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(3d*INC)), LB); 
            B4.Name = "B4"; 
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(4d*INC)), LB); 
            B5.Name = "B5"; 
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(5d*INC)), LB); 
            B6.Name = "B6"; 
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(6d*INC)), LB); 
            B7.Name = "B7"; 
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(7d*INC)), LB); 
            B8.Name = "B8"; 
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(8d*INC)), LB); 
            B9.Name = "B9"; 
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+(9d*INC)), LB); 
            B10.Name = "B10"; 
            // 1 when B rose or held since the previous bar, otherwise 0; these flags both pick the
            // track order and feed Total.
            FormulaData A1 = IF(B >= REF(B, 1), 1, 0); 
            // The four-way code behind A1 joins the direction of this line with the position of B
            // against B10, giving 2 (rising, B at or above B10), 1 (rising, B below), -1 (falling,
            // B at or above) or -2 (falling, B below). For example, B rising from 10.0 to 10.2
            // while B is 105 and B10 is 100 gives 2. The final 0 is reached only when none of the
            // four tests holds on a bar.
            A1.Name = "A1"; FormulaData A1C = IF((B >= REF(B, 1) ) & (B >= B10), 2, IF((B >= REF(B, 1)) & (B < B10), 1, IF((B < REF(B, 1)) & (B >= B10), -1, IF((B < REF(B, 1)) & (B < B10), -2, 0)))); 
            A1C.Name="C1";

            FormulaData A2 = IF(B2 >= REF(B2, 1), 1, 0); 
            A2.Name = "A2"; 
            // Same coding as C1 but with B2's own direction; the position half still compares B
            // with B10, so on any bar it is the same for all ten codes.
            FormulaData A2C = IF((B2 >= REF(B2, 1) ) & (B >= B10), 2, IF((B2 >= REF(B2, 1)) & (B < B10), 1, IF((B2 < REF(B2, 1)) & (B >= B10), -1, IF((B2 < REF(B2, 1)) & (B < B10), -2, 0)))); 
            A2C.Name="C2";

            FormulaData A3 = IF(B3 >= REF(B3, 1), 1, 0); 
            A3.Name = "A3"; 
            FormulaData A3C = IF((B3 >= REF(B3, 1) ) & (B >= B10), 2, IF((B3 >= REF(B3, 1)) & (B < B10), 1, IF((B3 < REF(B3, 1)) & (B >= B10), -1, IF((B3 < REF(B3, 1)) & (B < B10), -2, 0)))); 
            A3C.Name="C3";

            FormulaData A4 = IF(B4 >= REF(B4, 1), 1, 0); 
            A4.Name = "A4";
            FormulaData A4C = IF((B4 >= REF(B4, 1) ) & (B >= B10), 2, IF((B4 >= REF(B4, 1)) & (B < B10), 1, IF((B4 < REF(B4, 1)) & (B >= B10), -1, IF((B4 < REF(B4, 1)) & (B < B10), -2, 0)))); 
            A4C.Name="C4";

            FormulaData A5 = IF(B5 >= REF(B5, 1), 1, 0); 
            A5.Name = "A5"; 
            FormulaData A5C = IF((B5 >= REF(B5, 1) ) & (B >= B10), 2, IF((B5 >= REF(B5, 1)) & (B < B10), 1, IF((B5 < REF(B5, 1)) & (B >= B10), -1, IF((B5 < REF(B5, 1)) & (B < B10), -2, 0)))); 
            A5C.Name="C5";

            FormulaData A6 = IF(B6 >= REF(B6, 1), 1, 0); 
            A6.Name = "A6"; 
            FormulaData A6C = IF((B6 >= REF(B6, 1) ) & (B >= B10), 2, IF((B6 >= REF(B6, 1)) & (B < B10), 1, IF((B6 < REF(B6, 1)) & (B >= B10), -1, IF((B6 < REF(B6, 1)) & (B < B10), -2, 0)))); 
            A6C.Name="C6";
            
            FormulaData A7 = IF(B7 >= REF(B7, 1), 1, 0); 
            A7.Name = "A7"; 
            FormulaData A7C = IF((B7 >= REF(B7, 1) ) & (B >= B10), 2, IF((B7 >= REF(B7, 1)) & (B < B10), 1, IF((B7 < REF(B7, 1)) & (B >= B10), -1, IF((B7 < REF(B7, 1)) & (B < B10), -2, 0)))); 
            A7C.Name="C7";
            
            FormulaData A8 = IF(B8 >= REF(B8, 1), 1, 0); 
            A8.Name = "A8"; 
            FormulaData A8C = IF((B8 >= REF(B8, 1) ) & (B >= B10), 2, IF((B8 >= REF(B8, 1)) & (B < B10), 1, IF((B8 < REF(B8, 1)) & (B >= B10), -1, IF((B8 < REF(B8, 1)) & (B < B10), -2, 0)))); 
            A8C.Name="C8";

            FormulaData A9 = IF(B9 >= REF(B9, 1), 1, 0); 
            A9.Name = "A9"; 
            FormulaData A9C = IF((B9 >= REF(B9, 1) ) & (B >= B10), 2, IF((B9 >= REF(B9, 1)) & (B < B10), 1, IF((B9 < REF(B9, 1)) & (B >= B10), -1, IF((B9 < REF (B9, 1)) & (B < B10), -2, 0)))); 
            A9C.Name="C9";

            FormulaData A10 = IF(B10 >= REF(B10, 1), 1, 0); 
            A10.Name = "A10"; 
            // For the slowest line the direction test uses B10 itself while the position test
            // still compares B with B10.
            FormulaData A10C = IF((B10 >= REF(B10, 1) ) & (B >= B10), 2, IF((B10 >= REF(B10, 1)) & (B < B10), 1, IF((B10 < REF(B10, 1)) & (B >= B10), -1, IF((B10 < REF(B10, 1)) & (B < B10), -2, 0)))); 
            A10C.Name="C10";
            


            // Number of lines that rose or held on the bar, from 0 to 10; for example, seven
            // rising lines and three falling ones give 7.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total,5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Twelve strips are laid out: ten for the lines, one for Total, and band1 as the upper
            // edge of the top strip.
            FormulaData Width = 12; // ribbon width
            Width.Name = "width";
            FormulaData lowest = 0; // bottom ribbon
            lowest.Name = "lowest";
            FormulaData highest = 24; // top ribbon
            highest.Name = "highest";
            // (24 - 0) / 12 gives 2, so every strip is two units tall.
            FormulaData BandWidth = (highest - lowest) /Width;
            BandWidth.Name = "BandWidth";
            // Each band is two below the one above, so band k = 24 - 2k: band1 = 22, band2 = 20,
            // and so on down to band12 = 0.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";
            
            // The top ribbon belongs to B10 and spans 20 to 22. When A10 is 1, track1 is the upper
            // edge (22) and track2 the lower (20); when A10 is 0 they swap, so the pair always
            // spans the same strip.
            FormulaData track1_AR10 = IF(A10==1,band1,band2);
            track1_AR10.Name="track1_AR10";

            FormulaData track2_AR10 = IF(A10==1,band2,band1);
            track2_AR10.Name="track2_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            track2_AR10.SetAttrs("width2,ColorBlack");

            // One fill per code value; each fills between the two tracks only on bars where A10C
            // equals its value, so a code of 0 leaves the strip unfilled.
            FormulaData FillUpStd10 = FILLRGN(A10C == 2, track1_AR10, track2_AR10);
            FormulaData FillUpDown10 = FILLRGN(A10C == -1, track1_AR10, track2_AR10);
            FormulaData FillDownUp10 = FILLRGN(A10C == 1, track1_AR10, track2_AR10);
            FormulaData FillDownDown10 = FILLRGN(A10C == -2, track1_AR10, track2_AR10);
            // Brushes are eight-digit hex strings with the alpha byte first; the same four brushes
            // go to the same four codes on every ribbon.
            FillUpStd10.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown10.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp10.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown10.SetAttrs("ExtendLR,Brush#50FF0000");
            

            // B9's ribbon sits one strip lower at 18 to 20; each line k below follows the same
            // pattern on band(11 - k) and band(12 - k).
            FormulaData track1_AR9 = IF(A9==1,band2,band3);
            track1_AR9.Name="track1_AR9";

            FormulaData track2_AR9 = IF(A9==1, band3, band2);
            track2_AR9.Name="track2_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            track2_AR9.SetAttrs("width2,ColorBlack");

            // Same four code-driven fills as the top ribbon, now keyed to A9C.
            FormulaData FillUpStd9 = FILLRGN(A9C == 2, track1_AR9, track2_AR9);
            FormulaData FillUpDown9 = FILLRGN(A9C == -1, track1_AR9, track2_AR9);
            FormulaData FillDownUp9 = FILLRGN(A9C == 1, track1_AR9, track2_AR9);
            FormulaData FillDownDown9 = FILLRGN(A9C == -2, track1_AR9, track2_AR9);
            FillUpStd9.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown9.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp9.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown9.SetAttrs("ExtendLR,Brush#50FF0000");

            // B8's ribbon spans 16 to 18.
            FormulaData track1_AR8 = IF(A8==1,band3,band4);
            track1_AR8.Name="track1_AR8";
            
            FormulaData track2_AR8 = IF(A8==1,band4,band3);
            track2_AR8.Name="track2_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            track2_AR8.SetAttrs("width2,ColorBlack");

            FormulaData FillUpStd8 = FILLRGN(A8C == 2, track1_AR8, track2_AR8);
            FormulaData FillUpDown8 = FILLRGN(A8C == -1, track1_AR8, track2_AR8);
            FormulaData FillDownUp8 = FILLRGN(A8C == 1, track1_AR8, track2_AR8);
            FormulaData FillDownDown8 = FILLRGN(A8C == -2, track1_AR8, track2_AR8);
            FillUpStd8.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown8.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp8.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown8.SetAttrs("ExtendLR,Brush#50FF0000");

            // B7's ribbon spans 14 to 16.
            FormulaData track1_AR7 = IF(A7==1,band4,band5);
            track1_AR7.Name="track1_AR7";
            
            FormulaData track2_AR7 = IF(A7==1,band5,band4);
            track2_AR7.Name="track2_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            track2_AR7.SetAttrs("width2,ColorBlack");

            FormulaData FillUpStd7 = FILLRGN(A7C == 2, track1_AR7, track2_AR7);
            FormulaData FillUpDown7 = FILLRGN(A7C == -1, track1_AR7, track2_AR7);
            FormulaData FillDownUp7 = FILLRGN(A7C == 1, track1_AR7, track2_AR7);
            FormulaData FillDownDown7 = FILLRGN(A7C == -2, track1_AR7, track2_AR7);
            FillUpStd7.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown7.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp7.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown7.SetAttrs("ExtendLR,Brush#50FF0000");
            
            // B6's ribbon spans 12 to 14.
            FormulaData track1_AR6 = IF(A6==1,band5,band6);
            track1_AR6.Name="track1_AR6";
            
            FormulaData track2_AR6 = IF(A6==1,band6,band5);
            track2_AR6.Name="track2_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            track2_AR6.SetAttrs("width2,ColorBlack");
            
            FormulaData FillUpStd6 = FILLRGN(A6C == 2, track1_AR6, track2_AR6);
            FormulaData FillUpDown6 = FILLRGN(A6C == -1, track1_AR6, track2_AR6);
            FormulaData FillDownUp6 = FILLRGN(A6C == 1, track1_AR6, track2_AR6);
            FormulaData FillDownDown6 = FILLRGN(A6C == -2, track1_AR6, track2_AR6);
            FillUpStd6.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown6.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp6.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown6.SetAttrs("ExtendLR,Brush#50FF0000");

            // B5's ribbon spans 10 to 12.
            FormulaData track1_AR5 = IF(A5==1,band6,band7);
            track1_AR5.Name="track1_AR5";
            
            FormulaData track2_AR5= IF(A5==1,band7,band6);
            track2_AR5.Name="track2_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            track2_AR5.SetAttrs("width2,ColorBlack");
            
            FormulaData FillUpStd5 = FILLRGN(A5C == 2, track1_AR5, track2_AR5);
            FormulaData FillUpDown5 = FILLRGN(A5C == -1, track1_AR5, track2_AR5);
            FormulaData FillDownUp5 = FILLRGN(A5C == 1, track1_AR5, track2_AR5);
            FormulaData FillDownDown5 = FILLRGN(A5C == -2, track1_AR5, track2_AR5);
            FillUpStd5.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown5.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp5.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown5.SetAttrs("ExtendLR,Brush#50FF0000");
            
            // B4's ribbon spans 8 to 10.
            FormulaData track1_AR4 = IF(A4==1,band7,band8);
            track1_AR4.Name="track1_AR4";
            
            FormulaData track2_AR4 = IF(A4==1,band8,band7);
            track2_AR4.Name="track2_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            track2_AR4.SetAttrs("width2,ColorBlack");
            
            FormulaData FillUpStd4 = FILLRGN(A4C == 2, track1_AR4, track2_AR4);
            FormulaData FillUpDown4 = FILLRGN(A4C == -1, track1_AR4, track2_AR4);
            FormulaData FillDownUp4 = FILLRGN(A4C == 1, track1_AR4, track2_AR4);
            FormulaData FillDownDown4 = FILLRGN(A4C == -2, track1_AR4, track2_AR4);
            FillUpStd4.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown4.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp4.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown4.SetAttrs("ExtendLR,Brush#50FF0000");

            // B3's ribbon spans 6 to 8.
            FormulaData track1_AR3 = IF(A3==1,band8,band9);
            track1_AR3.Name="track1_AR3";
            
            FormulaData track2_AR3 = IF(A3==1,band9,band8);
            track2_AR3.Name="track2_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            track2_AR3.SetAttrs("width2,ColorBlack");
            
            FormulaData FillUpStd3 = FILLRGN(A3C==2,track1_AR3,track2_AR3);
            FormulaData FillUpDown3 = FILLRGN(A3C==-1,track1_AR3,track2_AR3);
            FormulaData FillDownUp3 = FILLRGN(A3C==1,track1_AR3,track2_AR3);
            FormulaData FillDownDown3 = FILLRGN(A3C==-2,track1_AR3,track2_AR3);
            FillUpStd3.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp3.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown3.SetAttrs("ExtendLR,Brush#50FF0000");

            // B2's ribbon spans 4 to 6.
            FormulaData track1_AR2 = IF(A2==1,band9,band10);
            track1_AR2.Name="track1_AR2";
            
            FormulaData track2_AR2 = IF(A2==1,band10,band9);
            track2_AR2.Name="track2_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            track2_AR2.SetAttrs("width2,ColorBlack");
            
            FormulaData FillUpStd2 = FILLRGN(A2C==2,track1_AR2,track2_AR2);
            FormulaData FillUpDown2 = FILLRGN(A2C==-1,track1_AR2,track2_AR2);
            FormulaData FillDownUp2 = FILLRGN(A2C==1,track1_AR2,track2_AR2);
            FormulaData FillDownDown2 = FILLRGN(A2C==-2,track1_AR2,track2_AR2);
            FillUpStd2.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp2.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown2.SetAttrs("ExtendLR,Brush#50FF0000");


            // B, the fastest line, gets the lowest line ribbon at 2 to 4, directly above the Total
            // strip.
            FormulaData track1_AR1 = IF(A1==1,band10,band11);
            track1_AR1.Name="track1_AR1";
            
            FormulaData track2_AR1 = IF(A1==1,band11,band10);
            track2_AR1.Name="track2_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            track2_AR1.SetAttrs("width2,ColorBlack");

            FormulaData FillUpStd1 = FILLRGN(A1C==2,track1_AR1,track2_AR1);
            FormulaData FillUpDown1 = FILLRGN(A1C==-1,track1_AR1,track2_AR1);
            FormulaData FillDownUp1 = FILLRGN(A1C==1,track1_AR1,track2_AR1);
            FormulaData FillDownDown1 = FILLRGN(A1C==-2,track1_AR1,track2_AR1);
            FillUpStd1.SetAttrs("ExtendLR,Brush#757FFF00");
            FillUpDown1.SetAttrs("ExtendLR,Brush#FFFF0000");
            FillDownUp1.SetAttrs("ExtendLR,Brush#FF008000");
            FillDownDown1.SetAttrs("ExtendLR,Brush#50FF0000");
            
            // Bottom strip from 0 to 2; its track order follows whether Total rose or held against
            // the previous bar, not any single line.
            FormulaData track1_AR0 = IF(Total >= REF(Total,1), band11, band12);
            track1_AR0.Name="track1_AR0";
            FormulaData track2_AR0 = IF(Total>=REF(Total,1),band12,band11);
            track2_AR0.Name="track2_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            track2_AR0.SetAttrs("width2,ColorBlack");
            // Direction of Total: 1 when it rose, -1 when it fell, 0 when unchanged; for example,
            // Total going from 6 to 8 gives 1.
            FormulaData BSL = IF(Total > REF(Total,1),1,IF(Total < REF(Total,1),-1,0));
            BSL.Name="BSL";
            // In C# == and != bind tighter than &, so each condition reads (BSL == 1) & (REF(BSL,
            // 1) != 1), which is true only on the first bar of a run of rises (likewise for
            // falls). The buy fill passes the start of a rising run first and the start of a
            // falling run as the reset.
            FormulaData FillRegion_Buy = FILLRGN(BARSSINCEWITHRESET(BSL==1 & REF(BSL,1)!=1, BSL==-1 & REF(BSL,1)!=-1), track1_AR0, track2_AR0);
            
            // Mirror of the buy fill, with the start of a falling run passed first and the start
            // of a rising run as the reset.
            FormulaData FillRegion_Sell = FILLRGN(BARSSINCEWITHRESET(BSL==-1 & REF(BSL,1)!=-1, BSL==1 & REF(BSL,1)!=1), track1_AR0, track2_AR0);
            
            // Buy and sell get their own pair of brushes, separate from the four brushes used on
            // the line ribbons.
            FillRegion_Buy.SetAttrs("ExtendLR,Brush#FF00FF00");
            FillRegion_Sell.SetAttrs("ExtendLR,Brush#FF800000");


            // Text visibility is switched off for all 22 track series; the fill series are not
            // passed to this call.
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
            SETTEXTVISIBLE(track1_AR0,false);
            SETTEXTVISIBLE(track2_AR0,false);
            // 64 series in all: six per line ribbon from B10 down to B (two tracks, then fills for
            // codes 2, -1, 1 and -2), then the two Total tracks and the buy and sell fills.
            // Reordering a group changes only the order of the series in the package.
            return new FormulaPackage(new[] { track1_AR10,track2_AR10,FillUpStd10,FillUpDown10,FillDownUp10,FillDownDown10,
                                              track1_AR9,track2_AR9,FillUpStd9,FillUpDown9,FillDownUp9,FillDownDown9,
                                              track1_AR8,track2_AR8,FillUpStd8,FillUpDown8,FillDownUp8,FillDownDown8,
                                              track1_AR7,track2_AR7,FillUpStd7,FillUpDown7,FillDownUp7,FillDownDown7,
                                              track1_AR6,track2_AR6,FillUpStd6,FillUpDown6,FillDownUp6,FillDownDown6,
                                              track1_AR5,track2_AR5,FillUpStd5,FillUpDown5,FillDownUp5,FillDownDown5,
                                              track1_AR4,track2_AR4,FillUpStd4,FillUpDown4,FillDownUp4,FillDownDown4,
                                              track1_AR3,track2_AR3,FillUpStd3,FillUpDown3,FillDownUp3,FillDownDown3,
                                              track1_AR2,track2_AR2,FillUpStd2,FillUpDown2,FillDownUp2,FillDownDown2,
                                              track1_AR1,track2_AR1,FillUpStd1,FillUpDown1,FillDownUp1,FillDownDown1,
                                              track1_AR0,track2_AR0,FillRegion_Buy,FillRegion_Sell
            }, ""); }

        /// <summary>
        /// Display name returned to the platform for this indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Binary"; }
        }

        /// <summary>
        /// Description is returned as an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
