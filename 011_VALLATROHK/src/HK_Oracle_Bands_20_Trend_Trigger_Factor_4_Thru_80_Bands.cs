/*
 * Builds a chart indicator that computes a trend trigger factor for twenty look-back lengths, 4
 * through 80 bars in steps of 4. Each factor becomes a 0/1 flag for whether it is at or above
 * zero, and each flag is drawn as one horizontal strip in a stack. For a length n, the factor
 * compares the n-bar window ending at the current bar with the n-bar window just before it, so the
 * longest length reaches back 160 bars. The flags are summed into Total, and Total's rise or fall
 * from the prior bar colours one extra strip at the bottom. The strips sit on fixed band levels
 * from 40 down to -2, spaced 2 apart, with the 4-bar flag lowest and the 80-bar flag at the top.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the user category HK.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Trend_Trigger_Factor_4_Thru_80_Bands : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_20_Trend_Trigger_Factor_4_Thru_80_Bands() 
        {
        }

        /// <summary>
        /// Builds all series in one call from the given provider and returns four series for each
        /// of the 21 strips, the top strip AR20 first and the Total strip AR0 last.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, ahead of the first use of H and
            // L.
            this.DataProvider = DP;
                
            //****************** 20 START

            FormulaData Bp1 = HHV(H, 4) - REF(LLV(L, 4), 4); Bp1.Name = "Bp1";
            // Sp1 mirrors Bp1: the highest high of the earlier 4-bar window minus the lowest low
            // of the latest 4 bars.
            FormulaData Sp1 = REF(HHV(H, 4), 4) - LLV(L, 4); Sp1.Name = "Sp1";
            // Bp1 + Sp1 equals the high-low range of the latest window plus the range of the
            // earlier one, so the divisor is never negative and is zero only when both windows are
            // flat. Bp1 - Sp1 equals the rise in the highest high plus the rise in the lowest low
            // between the windows, which alone sets the sign. Example: latest high 110 and low
            // 102, earlier high 106 and low 100 give Bp1 = 10, Sp1 = 4 and Ttf1 = 6 / 7 * 100 ≈
            // 85.7.
            FormulaData Ttf1 = (Bp1 - Sp1) / (0.5 * (Bp1 + Sp1)) * 100; Ttf1.Name = "Ttf1";
            
            // Each further block repeats the same three formulas with the length raised by 4.
            // Block k uses length 4k, and its earlier window is shifted back by the same 4k bars.
            FormulaData Bp2 = HHV(H, 8) - REF(LLV(L, 8), 8); Bp2.Name = "Bp2";

            FormulaData Sp2 = REF(HHV(H, 8), 8) - LLV(L, 8); Sp2.Name = "Sp2";
            FormulaData Ttf2 = (Bp2 - Sp2) / (0.5 * (Bp2 + Sp2)) * 100; Ttf2.Name = "Ttf2";
            
            FormulaData Bp3 = HHV(H, 12) - REF(LLV(L, 12), 12); Bp3.Name = "Bp3";
            
            FormulaData Sp3 = REF(HHV(H, 12), 12) - LLV(L, 12); Sp3.Name = "Sp3";
            FormulaData Ttf3 = (Bp3 - Sp3) / (0.5 * (Bp3 + Sp3)) * 100; Ttf3.Name = "Ttf3";
            
            FormulaData Bp4 = HHV(H, 16) - REF(LLV(L, 16), 16); Bp4.Name = "Bp4";
            
            FormulaData Sp4 = REF(HHV(H, 16), 16) - LLV(L, 16); Sp4.Name = "Sp4";
            FormulaData Ttf4 = (Bp4 - Sp4) / (0.5 * (Bp4 + Sp4)) * 100; Ttf4.Name = "Ttf4";
            
            // Blocks 5 to 10 use lower-case names (bp5 to ttf10) with the same formulas, and A5 to
            // A10 below refer to them by these names.
            FormulaData bp5 = HHV(H, 20) - REF(LLV(L, 20), 20); bp5.Name = "bp5";
            
            FormulaData sp5 = REF(HHV(H, 20), 20) - LLV(L, 20); sp5.Name = "sp5";

            FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";
            
            FormulaData bp6 = HHV(H, 24) - REF(LLV(L, 24), 24); bp6.Name = "bp6";
            
            FormulaData sp6 = REF(HHV(H, 24), 24) - LLV(L, 24); sp6.Name = "sp6";
            
            FormulaData ttf6 = (bp6 - sp6) / (0.5 * (bp6 + sp6)) * 100; ttf6.Name = "ttf6";
            
            FormulaData bp7 = HHV(H, 28) - REF(LLV(L, 28), 28); bp7.Name = "bp7";
            
            FormulaData sp7 = REF(HHV(H, 28), 28) - LLV(L, 28); sp7.Name = "sp7";
            
            FormulaData ttf7 = (bp7 - sp7) / (0.5 * (bp7 + sp7)) * 100; ttf7.Name = "ttf7";

            FormulaData bp8 = HHV(H, 32) - REF(LLV(L, 32), 32); bp8.Name = "bp8";
            
            FormulaData sp8 = REF(HHV(H, 32), 32) - LLV(L, 32); sp8.Name = "sp8";
            
            FormulaData ttf8 = (bp8 - sp8) / (0.5 * (bp8 + sp8)) * 100; ttf8.Name = "ttf8";
            
            FormulaData bp9 = HHV(H, 36) - REF(LLV(L, 36), 36); bp9.Name = "bp9";
            
            FormulaData sp9 = REF(HHV(H, 36), 36) - LLV(L, 36); sp9.Name = "sp9";
            
            FormulaData ttf9 = (bp9 - sp9) / (0.5 * (bp9 + sp9)) * 100; ttf9.Name = "ttf9";
            
            FormulaData bp10 = HHV(H, 40) - REF(LLV(L, 40), 40); bp10.Name = "bp10";
            
            FormulaData sp10 = REF(HHV(H, 40), 40) - LLV(L, 40); sp10.Name = "sp10";
            
            FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";
            
            // From block 11 on, the names are capitalised again, up to Ttf20.
            FormulaData Bp11 = HHV(H, 44) - REF(LLV(L, 44), 44); Bp11.Name = "Bp11";
            
            FormulaData Sp11 = REF(HHV(H, 44), 44) - LLV(L, 44); Sp11.Name = "Sp11";
            
            FormulaData Ttf11 = (Bp11 - Sp11) / (0.5 * (Bp11 + Sp11)) * 100; Ttf11.Name = "Ttf11";
            
            FormulaData Bp12 = HHV(H, 48) - REF(LLV(L, 48), 48); Bp12.Name = "Bp12";
            FormulaData Sp12 = REF(HHV(H, 48), 48) - LLV(L, 48); Sp12.Name = "Sp12";
            FormulaData Ttf12 = (Bp12 - Sp12) / (0.5 * (Bp12 + Sp12)) * 100; Ttf12.Name = "Ttf12";
            
            FormulaData Bp13 = HHV(H, 52) - REF(LLV(L, 52), 52); Bp13.Name = "Bp13";
            FormulaData Sp13 = REF(HHV(H, 52), 52) - LLV(L, 52); Sp13.Name = "Sp13";
            FormulaData Ttf13 = (Bp13 - Sp13) / (0.5 * (Bp13 + Sp13)) * 100; Ttf13.Name = "Ttf13";
            
                FormulaData Bp14 = HHV(H, 56) - REF(LLV(L, 56), 56); Bp14.Name = "Bp14";
                FormulaData Sp14 = REF(HHV(H, 56), 56) - LLV(L, 56); Sp14.Name = "Sp14";
                FormulaData Ttf14 = (Bp14 - Sp14) / (0.5 * (Bp14 + Sp14)) * 100; Ttf14.Name = "Ttf14";
                
                    FormulaData Bp15 = HHV(H, 60) - REF(LLV(L, 60), 60); Bp15.Name = "Bp15";
                    FormulaData Sp15 = REF(HHV(H, 60), 60) - LLV(L, 60); Sp15.Name = "Sp15";
                    FormulaData Ttf15 = (Bp15 - Sp15) / (0.5 * (Bp15 + Sp15)) * 100; Ttf15.Name = "Ttf15";
                        
                    FormulaData Bp16 = HHV(H, 64) - REF(LLV(L, 64), 64); Bp16.Name = "Bp16";
                    FormulaData Sp16 = REF(HHV(H, 64), 64) - LLV(L, 64); Sp16.Name = "Sp16";
                    FormulaData Ttf16 = (Bp16 - Sp16) / (0.5 * (Bp16 + Sp16)) * 100; Ttf16.Name = "Ttf16";
                    
                        FormulaData Bp17 = HHV(H, 68) - REF(LLV(L, 68), 68); Bp17.Name = "Bp17";
                        FormulaData Sp17 = REF(HHV(H, 68), 68) - LLV(L, 68); Sp17.Name = "Sp17";
                        FormulaData Ttf17 = (Bp17 - Sp17) / (0.5 * (Bp17 + Sp17)) * 100; Ttf17.Name = "Ttf17";
                        
                            FormulaData Bp18 = HHV(H, 72) - REF(LLV(L, 72), 72); Bp18.Name = "Bp18";
                            FormulaData Sp18 = REF(HHV(H, 72), 72) - LLV(L, 72); Sp18.Name = "Sp18";
                            FormulaData Ttf18 = (Bp18 - Sp18) / (0.5 * (Bp18 + Sp18)) * 100; Ttf18.Name = "Ttf18";
                            
                                FormulaData Bp19 = HHV(H, 76) - REF(LLV(L, 76), 76); Bp19.Name = "Bp19";
                                FormulaData Sp19 = REF(HHV(H, 76), 76) - LLV(L, 76); Sp19.Name = "Sp19";
                                FormulaData Ttf19 = (Bp19 - Sp19) / (0.5 * (Bp19 + Sp19)) * 100; Ttf19.Name = "Ttf19";

                                // The 80-bar block needs the 80 bars ending now plus the 80 before
                                // them, so Ttf20, and with it A20, rests on 160 bars of history.
                                FormulaData Bp20 = HHV(H, 80) - REF(LLV(L, 80), 80); Bp20.Name = "Bp20";
                                FormulaData Sp20 = REF(HHV(H, 80), 80) - LLV(L, 80); Sp20.Name = "Sp20";
                                FormulaData Ttf20 = (Bp20 - Sp20) / (0.5 * (Bp20 + Sp20)) * 100; Ttf20.Name = "Ttf20";

            // Each flag is 1 when its factor is zero or above and 0 otherwise. A factor of exactly
            // zero, as when the highest high and the lowest low shift by equal and opposite
            // amounts, counts as 1. A1 holds the 4-bar result and A20 the 80-bar one.
            FormulaData A1 = IF(Ttf1 >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(Ttf2 >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(Ttf3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(Ttf4 >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(ttf6 >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(ttf7 >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(ttf8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(ttf9 >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(Ttf11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(Ttf12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(Ttf13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(Ttf14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(Ttf15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(Ttf16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(Ttf17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(Ttf18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(Ttf19 >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(Ttf20 >= 0, 1, 0); A20.Name = "A20";

            // Total counts how many of the twenty lengths read at or above zero, from 0 to 20. For
            // example, if only the lengths 4, 8 and 12 are up, Total is 3. Its change from the
            // prior bar drives the bottom strip AR0.
            FormulaData Total=  A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
            					A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            					
            // Sets a width-3 line style on Total.
            Total.SetAttrs("Width3,ColorBlack");
            
            // TotalA smooths Total with a 5-bar moving average. For example, Totals of 10, 12, 12,
            // 14 and 12 over the last five bars give 60 / 5 = 12.
            FormulaData TotalA = MA(Total, 5); TotalA.SetAttrs("Width3,ColorRed"); TotalA.Name = "TotalA";
            
            //****************** 20 END
            
            //**************Bands Start
            FormulaData width = 21; width.Name = "width";
            // The band grid runs from lowest up to highest in width equal steps. These are
            // constants, so the grid is the same on every bar whatever the prices.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            
            // With the values above, BandWidth = (42 - 0) / 21 = 2. Changing highest, lowest or
            // width moves every band level together.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            
            // Each band sits one BandWidth below the one before it: band1 = 40, band2 = 38, and in
            // general bandk = 42 - 2k, so band21 = 0.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1";
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2";
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3";
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4";
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5";
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6";
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7";
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8";
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9";
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10";
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11";
            FormulaData band12 = (band11 - BandWidth); band12.Name = "band12";
            FormulaData band13 = (band12 - BandWidth); band13.Name = "band13";
            FormulaData band14 = (band13 - BandWidth); band14.Name = "band14";
            FormulaData band15 = (band14 - BandWidth); band15.Name = "band15";
            FormulaData band16 = (band15 - BandWidth); band16.Name = "band16";
            FormulaData band17 = (band16 - BandWidth); band17.Name = "band17";
            FormulaData band18 = (band17 - BandWidth); band18.Name = "band18";
            FormulaData band19 = (band18 - BandWidth); band19.Name = "band19";
            FormulaData band20 = (band19 - BandWidth); band20.Name = "band20";
            FormulaData band21 = (band20 - BandWidth); band21.Name = "band21";
            // band22 = -2 lies below lowest and gives the Total strip its own slot under the
            // twenty flag strips.
            FormulaData band22 = (band21 - BandWidth); band22.Name = "band22";
            
            
            // Strip AR20, for the 80-bar flag, takes the top slot between band1 (40) and band2
            // (38). When A20 is 1, track1 takes the upper level and track2 the lower; when A20 is
            // 0 they swap, so the pair always spans the same slot.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // Both tracks get the same style string, so swapping them leaves the drawn lines
            // looking the same.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fills test A20 == 1 and A20 == 0, which cannot hold together, so on any bar
            // at most one of them covers the strip and its brush shows the flag state.
            FormulaData subchart_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); subchart_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR20_2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); subchart_AR20_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            // Each lower strip moves down one band step and uses the next shorter length. AR19
            // spans band2 to band3 (38 to 36); in general strip ARk spans band(21 - k) to band(22
            // - k).
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name="track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name="track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); subchart_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR19_2 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); subchart_AR19_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name="track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name="track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); subchart_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR18_2 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); subchart_AR18_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name="track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name="track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); subchart_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR17_2 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); subchart_AR17_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name="track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name="track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); subchart_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR16_2 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); subchart_AR16_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); subchart_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR15_2 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); subchart_AR15_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name="track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name="track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); subchart_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR14_2 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); subchart_AR14_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name="track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name="track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); subchart_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR13_2 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); subchart_AR13_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name="track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name="track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); subchart_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR12_2 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); subchart_AR12_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name="track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name="track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); subchart_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData subchart_AR11_2 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); subchart_AR11_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From AR10 down to AR1 the fills use a second pair of brushes. The strips for lengths
            // 4 to 40 are therefore painted differently from those for lengths 44 to 80 above
            // them.
            FormulaData subchart_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); subchart_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR10_2 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); subchart_AR10_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name="track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name="track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); subchart_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR9_2 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); subchart_AR9_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name="track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name="track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); subchart_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR8_2 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); subchart_AR8_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name="track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name="track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); subchart_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR7_2 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); subchart_AR7_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name="track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name="track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); subchart_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR6_2 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); subchart_AR6_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); subchart_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR5_2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); subchart_AR5_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name="track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name="track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); subchart_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR4_2 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); subchart_AR4_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name="track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name="track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); subchart_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR3_2 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); subchart_AR3_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name="track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name="track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); subchart_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR2_2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); subchart_AR2_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            // AR1, for the 4-bar flag, is the lowest flag strip, lying between band20 (2) and
            // band21 (0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name="track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name="track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData subchart_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); subchart_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData subchart_AR1_2 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); subchart_AR1_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR0 fills band21 to band22 (0 to -2) and follows Total instead of a single flag. Its
            // tracks and fills depend on whether Total is at or above its value on the previous
            // bar. For example, Total going from 12 to 12 or from 12 to 14 picks the first case,
            // and 12 to 11 picks the second.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); 
            track1_AR0.Name="track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name="track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // Total >= REF(Total, 1) and Total < REF(Total, 1) are opposite tests, so
            // rising-or-flat bars and falling bars get two different brushes.
            FormulaData subchart_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); subchart_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData subchart_AR0_2 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); subchart_AR0_2.SetAttrs("ExtendLR,Brush#FF800000");

            // Hides the text of all 42 track lines, two for each of the 21 strips; the lines and
            // fills themselves are still returned below.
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
            // The AR0 pair comes last, matching its place at the end of the returned array.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            
            //**************Bands End
            
            return new FormulaPackage(
							new FormulaData[] { 
							track1_AR20, track2_AR20, subchart_AR20, subchart_AR20_2,
							track1_AR19, track2_AR19, subchart_AR19, subchart_AR19_2,
							track1_AR18, track2_AR18, subchart_AR18, subchart_AR18_2,
							track1_AR17, track2_AR17, subchart_AR17, subchart_AR17_2,
							track1_AR16, track2_AR16, subchart_AR16, subchart_AR16_2,
							track1_AR15, track2_AR15, subchart_AR15, subchart_AR15_2,
							track1_AR14, track2_AR14, subchart_AR14, subchart_AR14_2,
							track1_AR13, track2_AR13, subchart_AR13, subchart_AR13_2,
							track1_AR12, track2_AR12, subchart_AR12, subchart_AR12_2,
							track1_AR11, track2_AR11, subchart_AR11, subchart_AR11_2,
							track1_AR10, track2_AR10, subchart_AR10, subchart_AR10_2,
							track1_AR9, track2_AR9, subchart_AR9, subchart_AR9_2,
							track1_AR8, track2_AR8, subchart_AR8, subchart_AR8_2,
							track1_AR7, track2_AR7, subchart_AR7, subchart_AR7_2,
							track1_AR6, track2_AR6, subchart_AR6, subchart_AR6_2,
							track1_AR5, track2_AR5, subchart_AR5, subchart_AR5_2,
							track1_AR4, track2_AR4, subchart_AR4, subchart_AR4_2,
							track1_AR3, track2_AR3, subchart_AR3, subchart_AR3_2,
							track1_AR2, track2_AR2, subchart_AR2, subchart_AR2_2,
							track1_AR1, track2_AR1, subchart_AR1, subchart_AR1_2,
							track1_AR0, track2_AR0, subchart_AR0, subchart_AR0_2,
						}, "");
        }

        /// <summary>
        /// The long name is only Bands and does not mention the lengths or the Total strip.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        
        /// <summary>
        /// Returns an empty description.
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
