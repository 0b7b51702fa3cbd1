/*
 * Builds a chart study of twenty-one stacked strips from closing prices. For twenty moving-average
 * periods, 4 to 80 in steps of 4, it takes the signed percent distance of CLOSE from that average
 * and reduces it to a flag that is 1 when the close is at or above the average. Each flag gets its
 * own strip on a fixed ladder of levels 2 apart, with the longest period on top. A last strip at
 * the bottom shows whether Total, the count of set flags, rose from the previous bar. Each strip
 * is two edge series plus two fills under complementary conditions, and all 84 series are returned
 * together.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Collections.Generic; using System.Linq;

namespace VALLATRO.HK
{
    /// <summary>
    /// A single formula class. All the work happens in Run, which reads price data through the
    /// provider it is given and returns the stacked strip series; the constructor and the two text
    /// properties hold no state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Bias_4_Thru_80_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_Bias_4_Thru_80_Bands() : base() { }

        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        
        /// <summary>
        /// Run builds every series in a fixed dependency order: the twenty BIAS series, their A
        /// flags, Total, the band ladder, one block of tracks and fills per strip, then the text
        /// hiding and the package. Each step reads only series built above it, so the strip blocks
        /// can be reordered among themselves but not moved above the flags or the ladder they use.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the first use of CLOSE or MA below, so keep this as the first
            // statement of Run.
            DataProvider = DP;
            
            // Each BIAS series is the signed percent distance of the close from its moving average
            // of the given period. With CLOSE 102 and a 4-bar average of 100, the value is (102 -
            // 100) / 100 * 100 = 2. Periods step by 4, so BIASk uses period 4k.
            FormulaData BIAS1 = ((CLOSE - MA(CLOSE, 4)) / MA(CLOSE, 4) * 100); BIAS1.Name = "BIAS1";
            FormulaData BIAS2 = ((CLOSE - MA(CLOSE, 8)) / MA(CLOSE, 8) * 100); BIAS2.Name = "BIAS2";
            FormulaData BIAS3 = ((CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100); BIAS3.Name = "BIAS3";
            FormulaData BIAS4 = ((CLOSE - MA(CLOSE, 16)) / MA(CLOSE, 16) * 100); BIAS4.Name = "BIAS4";
            FormulaData BIAS5 = ((CLOSE - MA(CLOSE, 20)) /MA(CLOSE, 20) * 100); BIAS5.Name = "BIAS5";
            FormulaData BIAS6 = ((CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100); BIAS6.Name = "BIAS6";
            FormulaData BIAS7 = ((CLOSE - MA(CLOSE, 28)) / MA(CLOSE, 28) * 100); BIAS7.Name = "BIAS7";
            FormulaData BIAS8 = ((CLOSE - MA(CLOSE, 32)) / MA(CLOSE, 32) * 100); BIAS8.Name = "BIAS8";
            FormulaData BIAS9 = ((CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100); BIAS9.Name = "BIAS9";
            FormulaData BIAS10 = ((CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40) * 100); BIAS10.Name = "BIAS10";
            FormulaData BIAS11 = ((CLOSE - MA(CLOSE, 44)) / MA(CLOSE, 44) * 100); BIAS11.Name = "BIAS11";
            FormulaData BIAS12 = ((CLOSE - MA(CLOSE, 48)) / MA(CLOSE, 48) * 100); BIAS12.Name = "BIAS12";
            FormulaData BIAS13 = ((CLOSE - MA(CLOSE, 52)) / MA(CLOSE, 52) * 100); BIAS13.Name = "BIAS13";
            FormulaData BIAS14 = ((CLOSE - MA(CLOSE, 56)) / MA(CLOSE, 56) * 100); BIAS14.Name = "BIAS14";
            FormulaData BIAS15 = ((CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100); BIAS15.Name = "BIAS15";
            FormulaData BIAS16 = ((CLOSE - MA(CLOSE, 64)) / MA(CLOSE, 64) * 100); BIAS16.Name = "BIAS16";
            FormulaData BIAS17 = ((CLOSE - MA(CLOSE, 68)) / MA(CLOSE, 68) * 100); BIAS17.Name = "BIAS17";
            FormulaData BIAS18 = ((CLOSE - MA(CLOSE, 72)) / MA(CLOSE, 72) * 100); BIAS18.Name = "BIAS18";
            FormulaData BIAS19 = ((CLOSE - MA(CLOSE, 76)) / MA(CLOSE, 76) * 100); BIAS19.Name = "BIAS19";
            // BIAS20 uses the longest window, 80 bars, and its flag A20 drives the top strip of
            // the ladder.
            FormulaData BIAS20 = ((CLOSE - MA(CLOSE, 80)) / MA(CLOSE, 80) * 100); BIAS20.Name = "BIAS20";
            // Each flag is 1 when its bias is zero or positive and 0 otherwise, so a close exactly
            // on the average counts as 1. In the example above, BIAS1 = 2 gives A1 = 1. Only the
            // sign survives; the size of the distance is not used anywhere below.
            FormulaData A1 = IF(BIAS1 >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(BIAS2 >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(BIAS3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(BIAS4 >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(BIAS5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(BIAS6 >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(BIAS7 >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(BIAS8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(BIAS9 >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(BIAS10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(BIAS11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(BIAS12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(BIAS13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(BIAS14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(BIAS15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(BIAS16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(BIAS17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(BIAS18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(BIAS19 >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(BIAS20 >= 0, 1, 0); A20.Name = "A20";
           
            // Total counts how many of the twenty averages the close is at or above, so it ranges
            // from 0 to 20. If the close is above the averages for periods 4 through 48 only, A1
            // to A12 are 1 and Total is 12. The bottom strip reads Total by comparing it with the
            // previous bar's value.
            FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20); Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // width is the number of equal steps the range from lowest to highest is cut into.
            FormulaData width = 21; width.Name = "width";

            FormulaData lowest = 0; lowest.Name = "lowest";
            // highest and lowest are constants, not derived from price, so the strips sit at the
            // same fixed heights whatever the instrument's price scale.
            FormulaData highest = 42; highest.Name = "highest";
            // BandWidth = (42 - 0) / 21 = 2, the height of every strip. Changing highest, lowest
            // or width moves every band level below, because each one is derived from this step.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // The ladder counts down from highest in steps of BandWidth, so bandk = 42 - 2k: band1
            // = 40, band2 = 38, and so on. band1 is one step below highest, so no strip in this
            // study covers the range from 40 to 42.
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
            // band21 = 42 - 42 = 0, equal to lowest. It is the floor of the A1 strip and the top
            // of the Total strip.
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = -2 lies one step below lowest so that the Total strip has a lower edge; the
            // twenty flag strips end at band21.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

            // Top strip, for A20. The two tracks always hold band1 and band2 between them. When
            // A20 is 1, track1 is the upper edge (40) and track2 the lower (38); when A20 is 0
            // they swap. Either way the pair spans the same 38 to 40 strip, so only which edge
            // each series carries changes, never where the strip sits.
            FormulaData Utrack1 = IF(A20 == 1, band1, band2); Utrack1.Name = "track1_AR20";
            Utrack1.SetAttrs("width2,ColorBlack");

            // track2 mirrors track1: on every bar, one of the two holds band1 and the other holds
            // band2.
            FormulaData Utrack2 = IF(A20 == 1, band2, band1); Utrack2.Name = "track2_AR20";
            Utrack2.SetAttrs("width2,ColorBlack");

            // U1 fills the strip between the two tracks on bars where A20 is 1, using the first
            // brush string of the pair. D1 below covers the bars where A20 is 0 with the second
            // brush string.
            FormulaData U1 = FILLRGN(A20 == 1, Utrack1, Utrack2);
            U1.SetAttrs("ExtendLR,Brush#FF0000FF");

            // The condition is the exact complement of U1's, because A20 comes from an IF that
            // yields only 1 or 0, so one of the two fills applies to this strip on every bar.
            FormulaData D1 = FILLRGN(A20 == 0, Utrack1, Utrack2);
            D1.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each following block repeats the pattern one step lower and one period shorter. Row
            // k uses bandk and band(k+1) with flag A(21-k), so this A19 strip spans 36 to 38.
            FormulaData U2track1 = IF(A19 == 1, band2, band3); U2track1.Name = "track1_AR19";
            U2track1.SetAttrs("width2,ColorBlack");

            FormulaData U2track2 = IF(A19 == 1, band3, band2); U2track2.Name = "track2_AR19";
            U2track2.SetAttrs("width2,ColorBlack");

            FormulaData U2 = FILLRGN(A19 == 1, U2track1, U2track2);
            U2.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData D2 = FILLRGN(A19 == 0, U2track1, U2track2);
            D2.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A18 strip, from band3 = 36 down to band4 = 34.
            FormulaData U3track1 = IF(A18 == 1, band3, band4); U3track1.Name = "track1_AR18";
            U3track1.SetAttrs("width2,ColorBlack");

            FormulaData U3track2 = IF(A18 == 1, band4, band3); U3track2.Name = "track2_AR18";
            U3track2.SetAttrs("width2,ColorBlack");

            FormulaData U3 = FILLRGN(A18 == 1, U3track1, U3track2);
            U3.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData D3 = FILLRGN(A18 == 0, U3track1, U3track2);
            D3.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData U4track1 = IF(A17 == 1, band4, band5); U4track1.Name = "track1_AR17";
            U4track1.SetAttrs("width2,ColorBlack");

            FormulaData U4track2 = IF(A17 == 1, band5, band4); U4track2.Name = "track2_AR17";
            U4track2.SetAttrs("width2,ColorBlack");

            FormulaData U4 = FILLRGN(A17 == 1, U4track1, U4track2);
            U4.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData D4 = FILLRGN(A17 == 0, U4track1, U4track2);
            D4.SetAttrs("ExtendLR,Brush#FFFF0000");
             
            FormulaData U5track1 = IF(A16 == 1, band5, band6); U5track1.Name = "track1_AR16";
            U5track1.SetAttrs("width2,ColorBlack");

            FormulaData U5track2 = IF(A16 == 1, band6, band5); U5track2.Name = "track2_AR16";
            U5track2.SetAttrs("width2,ColorBlack");

            FormulaData U5 = FILLRGN(A16 == 1, U5track1, U5track2);
            U5.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData D5 = FILLRGN(A16 == 0, U5track1, U5track2);
            D5.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A15 strip, from band6 = 30 down to band7 = 28.
            FormulaData U6track1 = IF(A15 == 1, band6, band7); U6track1.Name = "track1_AR15";
            U6track1.SetAttrs("width2,ColorBlack");

            FormulaData U6track2 = IF(A15 == 1, band7, band6); U6track2.Name = "track2_AR15";
            U6track2.SetAttrs("width2,ColorBlack");

            FormulaData U6 = FILLRGN(A15 == 1, U6track1, U6track2);
            U6.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData D6 = FILLRGN(A15 == 0, U6track1, U6track2);
            D6.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A14 strip, from band7 = 28 down to band8 = 26.
            FormulaData U7track1 = IF(A14 == 1, band7, band8); U7track1.Name = "track1_AR14";
            U7track1.SetAttrs("width2,ColorBlack");

            FormulaData U7track2 = IF(A14 == 1, band8, band7); U7track2.Name = "track2_AR14";
            U7track2.SetAttrs("width2,ColorBlack");

            FormulaData U7 = FILLRGN(A14 == 1, U7track1, U7track2);
            U7.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData D7 = FILLRGN (A14 == 0, U7track1, U7track2);
            D7.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData U8track1 = IF(A13 == 1, band8, band9); U8track1.Name = "track1_AR13";
            U8track1.SetAttrs("width2,ColorBlack");

            FormulaData U8track2 = IF(A13 == 1, band9, band8); U8track2.Name = "track2_AR13";
            U8track2.SetAttrs("width2,ColorBlack");

            FormulaData U8 = FILLRGN(A13 == 1, U8track1, U8track2);
            U8.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData D8 = FILLRGN(A13 == 0, U8track1, U8track2);
            D8.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData U9track1 = IF(A12 == 1, band9, band10); U9track1.Name = "track1_AR12";
            U9track1.SetAttrs("width2,ColorBlack");

            FormulaData U9track2 = IF(A12 == 1, band10, band9); U9track2.Name = "track2_AR12";
            U9track2.SetAttrs("width2,ColorBlack");

            FormulaData U9 = FILLRGN(A12 == 1, U9track1, U9track2);
            U9.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData D9 = FILLRGN(A12 == 0, U9track1, U9track2);
            D9.SetAttrs("ExtendLR,Brush#FFFF0000");

            // The A11 strip, from band10 = 22 down to band11 = 20, is the last to use the first
            // pair of brush strings. From the A10 strip down, covering periods of 40 and shorter,
            // the fills switch to a second pair.
            FormulaData U10track1 = IF(A11 == 1, band10, band11); U10track1.Name = "track1_AR11";
            U10track1.SetAttrs("width2,ColorBlack");

            FormulaData U10track2 = IF(A11 == 1, band11, band10); U10track2.Name = "track2_AR11";
            U10track2.SetAttrs("width2,ColorBlack");

            FormulaData U10 = FILLRGN(A11 == 1, U10track1, U10track2);
            U10.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData D10 = FILLRGN(A11 == 0, U10track1, U10track2);
            D10.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData U11track1 = IF(A10 == 1, band11, band12); U11track1.Name = "track1_AR10";
            U11track1.SetAttrs("width2,ColorBlack");

            FormulaData U11track2 = IF(A10 == 1, band12, band11); U11track2.Name = "track2_AR10";
            U11track2.SetAttrs("width2,ColorBlack");

            FormulaData U11 = FILLRGN(A10 == 1, U11track1, U11track2);
            // These brush strings differ from those of the ten strips above, so the ten shorter
            // periods (A1 to A10) are drawn with their own pair of fills, distinct from the ten
            // longer ones.
            U11.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D11 = FILLRGN(A10 == 0, U11track1, U11track2);
            D11.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData U12track1 = IF(A9 == 1, band12, band13); U12track1.Name = "track1_AR9";
            U12track1.SetAttrs("width2,ColorBlack");

            FormulaData U12track2 = IF(A9 == 1, band13, band12); U12track2.Name = "track2_AR9";
            U12track2.SetAttrs("width2,ColorBlack");

            FormulaData U12 = FILLRGN(A9 == 1, U12track1, U12track2);
            U12.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D12 = FILLRGN(A9 == 0, U12track1, U12track2);
            D12.SetAttrs("ExtendLR,Brush#FFFF00FF");
             
            FormulaData U13track1 = IF(A8 == 1, band13, band14); U13track1.Name = "track1_AR8";
            U13track1.SetAttrs("width2,ColorBlack");

            FormulaData U13track2 = IF(A8 == 1, band14, band13); U13track2.Name = "track2_AR8";
            U13track2.SetAttrs("width2,ColorBlack");

            FormulaData U13 = FILLRGN(A8 == 1, U13track1, U13track2);
            U13.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D13 = FILLRGN(A8 == 0, U13track1, U13track2);
            D13.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData U14track1 = IF(A7 == 1, band14, band15); U14track1.Name = "track1_AR7";
            U14track1.SetAttrs("width2,ColorBlack");

            FormulaData U14track2 = IF(A7 == 1, band15, band14); U14track2.Name = "track2_AR7";
            U14track2.SetAttrs("width2,ColorBlack");

            FormulaData U14 = FILLRGN(A7 == 1, U14track1, U14track2);
            U14.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D14 = FILLRGN(A7 == 0, U14track1, U14track2);
            D14.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData U15track1 = IF(A6 == 1, band15, band16); U15track1.Name = "track1_AR6";
            U15track1.SetAttrs("width2,ColorBlack");

            FormulaData U15track2 = IF(A6 == 1, band16, band15); U15track2.Name = "track2_AR6";
            U15track2.SetAttrs("width2,ColorBlack");

            FormulaData U15 = FILLRGN(A6 == 1, U15track1, U15track2);
            U15.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D15 = FILLRGN(A6 == 0, U15track1, U15track2);
            D15.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData U16track1 = IF(A5 == 1, band16, band17); U16track1.Name = "track1_AR5";
            U16track1.SetAttrs("width2,ColorBlack");

            FormulaData U16track2 = IF(A5 == 1, band17, band16); U16track2.Name = "track2_AR5";
            U16track2.SetAttrs("width2,ColorBlack");

            FormulaData U16 = FILLRGN(A5 == 1, U16track1, U16track2);
            U16.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D16 = FILLRGN(A5 == 0, U16track1, U16track2);
            D16.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData U17track1 = IF(A4 == 1, band17, band18); U17track1.Name = "track1_AR4";
            U17track1.SetAttrs("width2,ColorBlack");

            FormulaData U17track2 = IF(A4 == 1, band18, band17); U17track2.Name = "track2_AR4";
            U17track2.SetAttrs("width2,ColorBlack");

            FormulaData U17 = FILLRGN(A4 == 1, U17track1, U17track2);
            U17.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D17 = FILLRGN(A4 == 0, U17track1, U17track2);
            D17.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData U18track1 = IF(A3 == 1, band18, band19); U18track1.Name = "track1_AR3";
            U18track1.SetAttrs("width2,ColorBlack");

            FormulaData U18track2 = IF(A3 == 1, band19, band18); U18track2.Name = "track2_AR3";
            U18track2.SetAttrs("width2,ColorBlack");

            FormulaData U18 = FILLRGN(A3 == 1, U18track1, U18track2);
            U18.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D18 = FILLRGN(A3 == 0, U18track1, U18track2);
            D18.SetAttrs("ExtendLR,Brush#FFFF00FF");
             
            FormulaData U19track1 = IF(A2 == 1, band19, band20); U19track1.Name = "track1_AR2";
            U19track1.SetAttrs("width2,ColorBlack");

            FormulaData U19track2 = IF(A2 == 1, band20, band19); U19track2.Name = "track2_AR2";
            U19track2.SetAttrs("width2,ColorBlack");

            FormulaData U19 = FILLRGN(A2 == 1, U19track1, U19track2);
            U19.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D19 = FILLRGN(A2 == 0, U19track1, U19track2);
            D19.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1 strip, for the shortest period (4), from band20 = 2 down to band21 = 0. It is the
            // lowest of the twenty flag strips.
            FormulaData U20track1 = IF(A1 == 1, band20, band21); U20track1.Name = "track1_AR1";
            U20track1.SetAttrs("width2,ColorBlack");

            FormulaData U20track2 = IF(A1 == 1, band21, band20); U20track2.Name = "track2_AR1";
            U20track2.SetAttrs("width2,ColorBlack");

            FormulaData U20 = FILLRGN(A1 == 1, U20track1, U20track2);
            U20.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData D20 = FILLRGN(A1 == 0, U20track1, U20track2);
            D20.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, from band21 = 0 down to band22 = -2, uses no flag. Its condition
            // is whether Total on this bar is at least Total on the previous bar, as given by
            // REF(Total, 1). A Total going from 11 to 12, or staying at 12, selects the rising
            // case; a Total going from 12 to 11 selects the falling case.
            FormulaData U21track1 = IF(Total >= REF(Total, 1), band21, band22); U21track1.Name = "track1_AR0";
            U21track1.SetAttrs("width2,ColorBlack");

            FormulaData U21track2 = IF(Total >= REF(Total, 1), band22, band21); U21track2.Name = "track2_AR0";
            U21track2.SetAttrs("width2,ColorBlack");

            // U21 and D21 use a third pair of brush strings. Their conditions, >= and <, split the
            // comparison the same way as the tracks above, so an unchanged Total is drawn with the
            // U21 fill.
            FormulaData U21 = FILLRGN(Total>= REF(Total,1), U21track1, U21track2);
            U21.SetAttrs("ExtendLR,Brush#FF00FF00");

            FormulaData D21 = FILLRGN(Total< REF(Total,1), U21track1, U21track2);
            D21.SetAttrs("ExtendLR,Brush#FF800000");

            // Text display is switched off for all 42 track series, both tracks of each of the 21
            // strips; the fill series are not passed here.
            SETTEXTVISIBLE(U20track1, false);
            SETTEXTVISIBLE(U20track2, false);

            SETTEXTVISIBLE(U19track1, false);
            SETTEXTVISIBLE(U19track2, false);

            SETTEXTVISIBLE(U18track1, false);
            SETTEXTVISIBLE(U18track2, false);

            SETTEXTVISIBLE(U17track1, false);
            SETTEXTVISIBLE(U17track2, false);

            SETTEXTVISIBLE(U16track1, false);
            SETTEXTVISIBLE(U16track2, false);

            SETTEXTVISIBLE(U15track1, false);
            SETTEXTVISIBLE(U15track2, false);

            SETTEXTVISIBLE(U14track1, false);
            SETTEXTVISIBLE(U14track2, false);

            SETTEXTVISIBLE(U13track1, false);
            SETTEXTVISIBLE(U13track2, false);

            SETTEXTVISIBLE(U12track1, false);
            SETTEXTVISIBLE(U12track2, false);

            SETTEXTVISIBLE(U11track1, false);
            SETTEXTVISIBLE(U11track2, false);

            SETTEXTVISIBLE(U10track1, false);
            SETTEXTVISIBLE(U10track2, false);

            SETTEXTVISIBLE(U9track1, false);
            SETTEXTVISIBLE(U9track2, false);

            SETTEXTVISIBLE(U8track1, false);
            SETTEXTVISIBLE(U8track2, false);

            SETTEXTVISIBLE(U7track1, false);
            SETTEXTVISIBLE(U7track2, false);

            SETTEXTVISIBLE(U6track1, false);
            SETTEXTVISIBLE(U6track2, false);

            SETTEXTVISIBLE(U5track1, false);
            SETTEXTVISIBLE(U5track2, false);

            SETTEXTVISIBLE(U4track1, false);
            SETTEXTVISIBLE(U4track2, false);

            SETTEXTVISIBLE(U3track1, false);
            SETTEXTVISIBLE(U3track2, false);

            SETTEXTVISIBLE(U2track1, false);
            SETTEXTVISIBLE(U2track2, false);

            // Utrack1 and Utrack2 are the tracks of the top (A20) strip. Unlike the blocks from
            // U2track1 onward, their variable names carry no row number.
            SETTEXTVISIBLE(Utrack1, false);
            SETTEXTVISIBLE(Utrack2, false);

            // The Total-strip tracks are handled last, after the twenty flag strips.
            SETTEXTVISIBLE(U21track1, false);
            SETTEXTVISIBLE(U21track2, false);

            // Returns the 84 series, four per strip in the order track1, track2, rising fill,
            // falling fill, with strips listed from the A20 row at the top down to the Total row.
            // Any added strip needs its four series listed here, or it will not be part of the
            // package.
            return new FormulaPackage(new FormulaData[] { Utrack1, Utrack2, U1, D1, U2track1, U2track2, U2, D2, U3track1, U3track2, U3, D3
                , U4track1, U4track2, U4, D4, U5track1, U5track2, U5, D5, U6track1, U6track2, U6, D6,
                U7track1, U7track2, U7, D7, U8track1, U8track2, U8, D8, U9track1, U9track2, U9, D9,
                U10track1, U10track2, U10, D10, U11track1, U11track2, U11, D11, U12track1, U12track2, U12, D12,
                U13track1, U13track2, U13, D13, U14track1, U14track2, U14, D14, U15track1, U15track2, U15, D15,
                U16track1, U16track2, U16, D16, U17track1, U17track2, U17, D17, U18track1, U18track2, U18, D18,
                U19track1, U19track2, U19, D19, U20track1, U20track2, U20, D20, U21track1, U21track2, U21, D21
            }, "");
        }

    }
}
