/*
 * Builds a chart study that compares the return of the close series C with the return of the
 * symbol SYM over 22 lookback windows, and draws the result as twelve rows of two-state filled
 * bands. Run computes one-bar percentage changes for both closes and turns them into 22 Alpha
 * series. Each Alpha series is the average per-bar gap between the own return and the Beta-scaled
 * SYM return over a window that grows from BL in steps of INC. Ten overlapping groups each copy
 * four shorter-window and four longer-window Alpha series and score how those values are ordered.
 * The short-window scores land in the units and the long-window scores in the tens. Whether each
 * group's short-window score, and the plain and weighted averages over groups, is non-negative
 * picks which band line is on top and which fill shows. Only those band tracks and fills are
 * returned.
 */
using JalveVel;
using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category. The class keeps only its three inputs as fields; every series
    /// is a local built anew inside each call to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Alpha_Rank_Binary_10X : FormulaBase
    {
        /// <summary>
        /// Base lookback in bars. Alpha1 sums exactly BL bars and divides by BL, and every longer
        /// window is BL plus whole multiples of INC, so BL has to be non-zero for Alpha1 to be
        /// defined.
        /// </summary>
        public double BL;

        /// <summary>
        /// Step between successive windows: AlphaN uses BL + (N-1)*INC bars, so with BL = 3 and INC
        /// = 3 the 22 windows are 3, 6, 9 and so on up to 66.
        /// </summary>
        public double INC;

        /// <summary>
        /// Symbol of the comparison series. FML uses it for the close lookup, and the Beta formula
        /// strings name it in their text; the constructor registers a SYM parameter with SPY as its
        /// first value.
        /// </summary>
        public string SYM = "";
        /// <summary>
        /// Registers the three inputs under the same names as the fields above. SYM is typed
        /// StringField, while BL and INC are typed Short and both receive the values 3, 2 and 100.
        /// </summary>
        public HK_Alpha_Rank_Binary_10X()
        {
            // The SYM field is passed to FML as-is for the close lookup, while the Beta strings
            // refer to SYM by name inside their text.
            AddParam("SYM", "SPY", "", "", "", FormulaParamType.StringField);
            AddParam("BL", "3", "2", "100", "", FormulaParamType.Short);
            AddParam("INC", "3", "2", "100", "", FormulaParamType.Short);
        }

        /// <summary>
        /// Builds every series in dependency order: percentage changes, the 22 Alpha series, then
        /// per-group copies, ordering scores, group totals, averages, and last the band tracks and
        /// fills. The package it returns holds twelve rows of four series each.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so every series below is built after the provider
            // passed in is in place.
            DataProvider = DP;

            // Beta1 to Beta22 are each evaluated by FML from a formula string with SYM and a
            // window argument. That argument grows by one increment per step, and BetaN is paired
            // with AlphaN, which uses BL + (N-1)*INC bars.
            FormulaData Beta1 = FML("Beta(SYM, BL)"); Beta1.Name = "Beta1";
            FormulaData Beta2 = FML("Beta(SYM, BL +(1*Inc))"); Beta2.Name = "Beta2";
            FormulaData Beta3 = FML("Beta(SYM, BL +(2*Inc))"); Beta3.Name = "Beta3";
            FormulaData Beta4 = FML("Beta(SYM, BL +(3*Inc))"); Beta4.Name = "Beta4";
            FormulaData Beta5 = FML("Beta(SYM, BL +(4*Inc))"); Beta5.Name = "Beta5";
            FormulaData Beta6 = FML("Beta(SYM, BL +(5*Inc))"); Beta6.Name = "Beta6";
            FormulaData Beta7 = FML("Beta(SYM, BL +(6*Inc))"); Beta7.Name = "Beta7";
            FormulaData Beta8 = FML("Beta(SYM, BL +(7*Inc))"); Beta8.Name = "Beta8";
            FormulaData Beta9 = FML("Beta(SYM, BL +(8*Inc))"); Beta9.Name = "Beta9";
            FormulaData Beta10 = FML("Beta(SYM, BL +(9*Inc))"); Beta10.Name = "Beta10";
            // Beta11 sits at the eleventh window. With BL = 3 and INC = 3 this is 3 + 10*3 = 33
            // bars, the window of Alpha11, which W3 and several later groups use.
            FormulaData Beta11 = FML("Beta(SYM, BL +(10*Inc))"); Beta11.Name = "Beta11";
            FormulaData Beta12 = FML("Beta(SYM, BL +(11*Inc))"); Beta12.Name = "Beta12";
            FormulaData Beta13 = FML("Beta(SYM, BL +(12*Inc))"); Beta13.Name = "Beta13";
            FormulaData Beta14 = FML("Beta(SYM, BL +(13*Inc))"); Beta14.Name = "Beta14";
            FormulaData Beta15 = FML("Beta(SYM, BL +(14*Inc))"); Beta15.Name = "Beta15";
            FormulaData Beta16 = FML("Beta(SYM, BL +(15*Inc))"); Beta16.Name = "Beta16";
            FormulaData Beta17 = FML("Beta(SYM, BL +(16*Inc))"); Beta17.Name = "Beta17";
            FormulaData Beta18 = FML("Beta(SYM, BL +(17*Inc))"); Beta18.Name = "Beta18";
            FormulaData Beta19 = FML("Beta(SYM, BL +(18*Inc))"); Beta19.Name = "Beta19";
            FormulaData Beta20 = FML("Beta(SYM, BL +(19*Inc))"); Beta20.Name = "Beta20";
            FormulaData Beta21 = FML("Beta(SYM, BL +(20*Inc))"); Beta21.Name = "Beta21";
            // Beta22 is the last and longest window, BL plus 21 increments, or 66 bars with BL = 3
            // and INC = 3.
            FormulaData Beta22 = FML("Beta(SYM, BL +(21*Inc))"); Beta22.Name = "Beta22";
   
            // One-bar percentage change of C. A move from 50 to 51 gives 100 * 1 / 50 = 2.
            FormulaData PctChg1 = 100 *(C - REF(C,1)) / REF(C,1);
            PctChg1.Name = "PctChg1";

            // Close series of SYM, fetched through FML with the field name C. This is the
            // comparison side for every Alpha below.
            FormulaData Idx = FML(SYM, "C"); Idx.Name = "Idx";

            // Same one-bar percentage change applied to SYM's close. Every Alpha subtracts this
            // series after scaling it by its Beta.
            FormulaData PctChg1Idx = 100 *(Idx - REF(Idx,1)) / REF(Idx,1);
            PctChg1Idx.Name = "PctChg1Idx";

            // AlphaN = (sum of own changes - BetaN * sum of SYM changes) / window, the average
            // per-bar return left after removing the Beta-scaled SYM return. Example with a 3-bar
            // window: own changes summing to 1.5, SYM changes summing to 1.0 and Beta1 = 1.2 give
            // (1.5 - 1.2) / 3 = 0.1.
            FormulaData Alpha1 = ((SUM(PctChg1,BL)) - (Beta1*(SUM(PctChg1Idx,BL)))) / BL; Alpha1.Name = "Alpha1"; Alpha1.SetAttrs("width2,ColorGreen");
            // From Alpha2 on, each line writes the window BL + k*INC three times, with k one less
            // than the series number: in both SUM calls and in the divisor. Any change to a window
            // must be made in all three places, and to the matching Beta string.
            FormulaData Alpha2 = ((SUM(PctChg1,BL + 1*INC)) - (Beta2*(SUM(PctChg1Idx,BL + 1*INC)))) / (BL + (1*INC)); Alpha2.Name = "Alpha2"; Alpha2.SetAttrs("Width2,ColorRed");
            FormulaData Alpha3 = ((SUM(PctChg1,BL + 2*INC)) - (Beta3*(SUM(PctChg1Idx,BL + 2*INC)))) / (BL + (2*INC)); Alpha3.Name = "Alpha3"; Alpha3.SetAttrs("Width2,ColorCyan");
            FormulaData Alpha4 = ((SUM(PctChg1,BL + 3*INC)) - (Beta4*(SUM(PctChg1Idx,BL + 3*INC)))) / (BL + (3*INC)); Alpha4.Name = "Alpha4"; Alpha4.SetAttrs("width2,ColorBlue");
            FormulaData Alpha5 = ((SUM(PctChg1,BL + 4*INC)) - (Beta5*(SUM(PctChg1Idx,BL + 4*INC)))) / (BL + (4*INC)); Alpha5.Name = "Alpha5"; Alpha5.SetAttrs("Width2,ColorBlack");
            // SetAttrs gives every Alpha the Width2 attribute and cycles five colour names. Alpha6
            // repeats Alpha1's green, Alpha7 repeats Alpha2's red, and so on through Alpha22.
            FormulaData Alpha6 = ((SUM(PctChg1,BL + 5*INC)) - (Beta6*(SUM(PctChg1Idx,BL + 5*INC)))) / (BL + (5*INC)); Alpha6.Name = "Alpha6"; Alpha6.SetAttrs("width2,ColorGreen");
            FormulaData Alpha7 = ((SUM(PctChg1,BL + 6*INC)) - (Beta7*(SUM(PctChg1Idx,BL + 6*INC)))) / (BL + (6*INC)); Alpha7.Name = "Alpha7"; Alpha7.SetAttrs("Width2,ColorRed");
            FormulaData Alpha8 = ((SUM(PctChg1,BL + 7*INC)) - (Beta8*(SUM(PctChg1Idx,BL + 7*INC)))) / (BL + (7*INC)); Alpha8.Name = "Alpha8"; Alpha8.SetAttrs("Width2,ColorCyan");
            FormulaData Alpha9 = ((SUM(PctChg1,BL + 8*INC)) - (Beta9*(SUM(PctChg1Idx,BL + 8*INC)))) / (BL + (8*INC)); Alpha9.Name = "Alpha9"; Alpha9.SetAttrs("width2,ColorBlue");
            FormulaData Alpha10 = ((SUM(PctChg1,BL + 9*INC)) - (Beta10*(SUM(PctChg1Idx,BL + 9*INC)))) / (BL + (9*INC)); Alpha10.Name = "Alpha10"; Alpha10.SetAttrs("Width2,ColorBlack");
            FormulaData Alpha11 = ((SUM(PctChg1,BL + 10*INC)) - (Beta11*(SUM(PctChg1Idx,BL + 10*INC)))) / (BL + (10*INC)); Alpha11.Name = "Alpha11"; Alpha11.SetAttrs("width2,ColorGreen");
            FormulaData Alpha12 = ((SUM(PctChg1,BL + 11*INC)) - (Beta12*(SUM(PctChg1Idx,BL + 11*INC)))) / (BL + (11*INC)); Alpha12.Name = "Alpha12"; Alpha12.SetAttrs("Width2,ColorRed");
            FormulaData Alpha13 = ((SUM(PctChg1,BL + 12*INC)) - (Beta13*(SUM(PctChg1Idx,BL + 12*INC)))) / (BL + (12*INC)); Alpha13.Name = "Alpha13"; Alpha13.SetAttrs("Width2,ColorCyan");
            FormulaData Alpha14 = ((SUM(PctChg1,BL + 13*INC)) - (Beta14*(SUM(PctChg1Idx,BL + 13*INC)))) / (BL + (13*INC)); Alpha14.Name = "Alpha14"; Alpha14.SetAttrs("width2,ColorBlue");
            FormulaData Alpha15 = ((SUM(PctChg1,BL + 14*INC)) - (Beta15*(SUM(PctChg1Idx,BL + 14*INC)))) / (BL + (14*INC)); Alpha15.Name = "Alpha15"; Alpha15.SetAttrs("Width2,ColorBlack");
            FormulaData Alpha16 = ((SUM(PctChg1,BL + 15*INC)) - (Beta16*(SUM(PctChg1Idx,BL + 15*INC)))) / (BL + (15*INC)); Alpha16.Name = "Alpha16"; Alpha16.SetAttrs("width2,ColorGreen");
            FormulaData Alpha17 = ((SUM(PctChg1,BL + 16*INC)) - (Beta17*(SUM(PctChg1Idx,BL + 16*INC)))) / (BL + (16*INC)); Alpha17.Name = "Alpha17"; Alpha17.SetAttrs("Width2,ColorRed");
            FormulaData Alpha18 = ((SUM(PctChg1,BL + 17*INC)) - (Beta18*(SUM(PctChg1Idx,BL + 17*INC)))) / (BL + (17*INC)); Alpha18.Name = "Alpha18"; Alpha18.SetAttrs("Width2,ColorCyan");
            FormulaData Alpha19 = ((SUM(PctChg1,BL + 18*INC)) - (Beta19*(SUM(PctChg1Idx,BL + 18*INC)))) / (BL + (18*INC)); Alpha19.Name = "Alpha19"; Alpha19.SetAttrs("width2,ColorBlue");
            FormulaData Alpha20 = ((SUM(PctChg1,BL + 19*INC)) - (Beta20*(SUM(PctChg1Idx,BL + 19*INC)))) / (BL + (19*INC)); Alpha20.Name = "Alpha20"; Alpha20.SetAttrs("Width2,ColorBlack");
            FormulaData Alpha21 = ((SUM(PctChg1,BL + 20*INC)) - (Beta21*(SUM(PctChg1Idx,BL + 20*INC)))) / (BL + (20*INC)); Alpha21.Name = "Alpha21"; Alpha21.SetAttrs("width2,ColorGreen");
            // Alpha22 is the last Alpha and the highest one any group copies; it appears only as
            // JW4.
            FormulaData Alpha22 = ((SUM(PctChg1,BL + 21*INC)) - (Beta22*(SUM(PctChg1Idx,BL + 21*INC)))) / (BL + (21*INC)); Alpha22.Name = "Alpha22"; Alpha22.SetAttrs("Width2,ColorRed");

            // Ten groups follow, named by a letter prefix (none, then B to J). Each holds four D
            // and four W copies of Alpha series in rising window order. Here D1-D4 are
            // Alpha1-Alpha4 (3, 6, 9, 12 bars with BL = 3 and INC = 3), and W1-W4 are Alpha6, 8,
            // 11 and 13 (18, 24, 33, 39 bars). The copies carry their own Name, so the Alpha
            // series keep the names set above.
            FormulaData D1 = Alpha1.Clone(); D1.Name = "D1";
            FormulaData W1 = Alpha6.Clone(); W1.Name = "W1";
            FormulaData D2 = Alpha2.Clone(); D2.Name = "D2";
            FormulaData W2 = Alpha8.Clone(); W2.Name = "W2";
            FormulaData D3 = Alpha3.Clone(); D3.Name = "D3";
            FormulaData W3 = Alpha11.Clone(); W3.Name = "W3";
            FormulaData D4 = Alpha4.Clone(); D4.Name = "D4";
            FormulaData W4 = Alpha13.Clone(); W4.Name = "W4";

            // Group B moves the D set one step longer, to Alpha2-Alpha5. Its W set reuses Alpha8,
            // 11 and 13 from the base group's W set and adds Alpha14, so 24, 33, 39 and 42 bars
            // with the example values.
            FormulaData BD1 = Alpha2.Clone(); BD1.Name = "BD1";
            FormulaData BW1 = Alpha8.Clone(); BW1.Name = "BW1";
            FormulaData BD2 = Alpha3.Clone(); BD2.Name = "BD2";
            FormulaData BW2 = Alpha11.Clone(); BW2.Name = "BW2";
            FormulaData BD3 = Alpha4.Clone(); BD3.Name = "BD3";
            FormulaData BW3 = Alpha13.Clone(); BW3.Name = "BW3";
            FormulaData BD4 = Alpha5.Clone(); BD4.Name = "BD4";
            FormulaData BW4 = Alpha14.Clone(); BW4.Name = "BW4";

            // Group C takes Alpha3-Alpha6 as D (9 to 18 bars in the example) and Alpha11, 13, 14
            // and 15 as W, so its W set still skips Alpha12.
            FormulaData CD1 = Alpha3.Clone(); CD1.Name = "CD1";
            FormulaData CW1 = Alpha11.Clone(); CW1.Name = "CW1";
            FormulaData CD2 = Alpha4.Clone(); CD2.Name = "CD2";
            FormulaData CW2 = Alpha13.Clone(); CW2.Name = "CW2";
            FormulaData CD3 = Alpha5.Clone(); CD3.Name = "CD3";
            FormulaData CW3 = Alpha14.Clone(); CW3.Name = "CW3";
            FormulaData CD4 = Alpha6.Clone(); CD4.Name = "CD4";
            FormulaData CW4 = Alpha15.Clone(); CW4.Name = "CW4";

            // From group D on, both sets are four consecutive Alpha series, and each later group
            // shifts both by one. Here D is Alpha4-Alpha7 and W is Alpha13-Alpha16.
            FormulaData DD1 = Alpha4.Clone(); DD1.Name = "DD1";
            FormulaData DW1 = Alpha13.Clone(); DW1.Name = "DW1";
            FormulaData DD2 = Alpha5.Clone(); DD2.Name = "DD2";
            FormulaData DW2 = Alpha14.Clone(); DW2.Name = "DW2";
            FormulaData DD3 = Alpha6.Clone(); DD3.Name = "DD3";
            FormulaData DW3 = Alpha15.Clone(); DW3.Name = "DW3";
            FormulaData DD4 = Alpha7.Clone(); DD4.Name = "DD4";
            FormulaData DW4 = Alpha16.Clone(); DW4.Name = "DW4";

            FormulaData ED1 = Alpha5.Clone(); ED1.Name = "ED1";
            FormulaData EW1 = Alpha14.Clone(); EW1.Name = "EW1";
            FormulaData ED2 = Alpha6.Clone(); ED2.Name = "ED2";
            FormulaData EW2 = Alpha15.Clone(); EW2.Name = "EW2";
            FormulaData ED3 = Alpha7.Clone(); ED3.Name = "ED3";
            FormulaData EW3 = Alpha16.Clone(); EW3.Name = "EW3";
            FormulaData ED4 = Alpha8.Clone(); ED4.Name = "ED4";
            FormulaData EW4 = Alpha17.Clone(); EW4.Name = "EW4";

            FormulaData FD1 = Alpha6.Clone(); FD1.Name = "FD1";
            FormulaData FW1 = Alpha15.Clone(); FW1.Name = "FW1";
            FormulaData FD2 = Alpha7.Clone(); FD2.Name = "FD2";
            FormulaData FW2 = Alpha16.Clone(); FW2.Name = "FW2";
            FormulaData FD3 = Alpha8.Clone(); FD3.Name = "FD3";
            FormulaData FW3 = Alpha17.Clone(); FW3.Name = "FW3";
            FormulaData FD4 = Alpha9.Clone(); FD4.Name = "FD4";
            FormulaData FW4 = Alpha18.Clone(); FW4.Name = "FW4";

            // In every group all four D windows are shorter than all four W windows. From group D
            // on, each W series sits nine steps after the D series with the same number; for
            // example, GD1 is Alpha7 and GW1 is Alpha16.
            FormulaData GD1 = Alpha7.Clone(); GD1.Name = "GD1";
            FormulaData GW1 = Alpha16.Clone(); GW1.Name = "GW1";
            FormulaData GD2 = Alpha8.Clone(); GD2.Name = "GD2";
            FormulaData GW2 = Alpha17.Clone(); GW2.Name = "GW2";
            FormulaData GD3 = Alpha9.Clone(); GD3.Name = "GD3";
            FormulaData GW3 = Alpha18.Clone(); GW3.Name = "GW3";
            FormulaData GD4 = Alpha10.Clone(); GD4.Name = "GD4";
            FormulaData GW4 = Alpha19.Clone(); GW4.Name = "GW4";

            FormulaData HD1 = Alpha8.Clone(); HD1.Name = "HD1";
            FormulaData HW1 = Alpha17.Clone(); HW1.Name = "HW1";
            FormulaData HD2 = Alpha9.Clone(); HD2.Name = "HD2";
            FormulaData HW2 = Alpha18.Clone(); HW2.Name = "HW2";
            FormulaData HD3 = Alpha10.Clone(); HD3.Name = "HD3";
            FormulaData HW3 = Alpha19.Clone(); HW3.Name = "HW3";
            FormulaData HD4 = Alpha11.Clone(); HD4.Name = "HD4";
            FormulaData HW4 = Alpha20.Clone(); HW4.Name = "HW4";

            FormulaData ID1 = Alpha9.Clone(); ID1.Name = "ID1";
            FormulaData IW1 = Alpha18.Clone(); IW1.Name = "IW1";
            FormulaData ID2 = Alpha10.Clone(); ID2.Name = "ID2";
            FormulaData IW2 = Alpha19.Clone(); IW2.Name = "IW2";
            FormulaData ID3 = Alpha11.Clone(); ID3.Name = "ID3";
            FormulaData IW3 = Alpha20.Clone(); IW3.Name = "IW3";
            FormulaData ID4 = Alpha12.Clone(); ID4.Name = "ID4";
            FormulaData IW4 = Alpha21.Clone(); IW4.Name = "IW4";

            // Group J is the last shift: D is Alpha10-Alpha13 and W is Alpha19-Alpha22, or 30 to
            // 39 and 57 to 66 bars in the example.
            FormulaData JD1 = Alpha10.Clone(); JD1.Name = "JD1";
            FormulaData JW1 = Alpha19.Clone(); JW1.Name = "JW1";
            FormulaData JD2 = Alpha11.Clone(); JD2.Name = "JD2";
            FormulaData JW2 = Alpha20.Clone(); JW2.Name = "JW2";
            FormulaData JD3 = Alpha12.Clone(); JD3.Name = "JD3";
            FormulaData JW3 = Alpha21.Clone(); JW3.Name = "JW3";
            FormulaData JD4 = Alpha13.Clone(); JD4.Name = "JD4";
            FormulaData JW4 = Alpha22.Clone(); JW4.Name = "JW4";

            // Scores how close D1-D4 are to descending order, with the shortest window highest.
            // Each branch tests complete orderings with strict >, and C# precedence reads a & b &
            // c | d & e & f as (a & b & c) | (d & e & f). Fully descending scores 5 and each of
            // the three single adjacent swaps scores 4. D2>D1>D4>D3 scores 3, four orderings score
            // 2 and two score 1, so 11 of the 24 orderings are listed. Any other ordering, or any
            // tie between two values, falls through to 0.
            FormulaData DCondition1 = IF((D1>D2 & D2>D3 & D3>D4),5
                                    ,IF((D1>D2 & D2>D4 & D4>D3 | D1>D3 & D3>D2 & D2>D4 | D2>D1 & D1>D3 & D3>D4),4
                                    ,IF((D2>D1 & D1>D4 & D4>D3),3
                                    ,IF((D1>D3 & D3>D4 & D4>D2 | D1>D4 & D4>D2 & D2>D3 | D2>D3 & D3>D1 & D1>D4 | D3>D1 & D1>D2 & D2>D4),2
                                    ,IF((D1>D4 & D4>D3 & D3>D2 | D3>D2 & D2>D1 & D1>D4),1,0)))));
            DCondition1.Name = "DCondition1";

            // Mirror of DCondition1. Each ordering here is one from DCondition1 with D1 and D4
            // swapped and D2 and D3 swapped, and it scores the negated value, so D4>D3>D2>D1 gives
            // -5. The two sets of eleven orderings do not overlap, so at most one of the pair is
            // non-zero and their sum lies in -5..5. D2>D4>D1>D3 and D3>D1>D4>D2 appear in neither
            // and score 0.
            FormulaData DCondition2 = IF((D4>D3 & D3>D2 & D2>D1),-5
                    ,IF((D3>D4 & D4>D2 & D2>D1 | D4>D2 & D2>D3 & D3>D1 | D4>D3 & D3>D1 & D1>D2),-4
                    ,IF((D3>D4 & D4>D1 & D1>D2),-3
                    ,IF((D2>D4 & D4>D3 & D3>D1 | D3>D2 & D2>D4 & D4>D1 | D4>D1 & D1>D3 & D3>D2 | D4>D2 & D2>D1 & D1>D3),-2
                    ,IF((D2>D3 & D3>D4 & D4>D1 | D4>D1 & D1>D2 & D2>D3),-1,0)))));
            // Worked case: D1 = 0.4, D2 = 0.3, D3 = 0.5, D4 = 0.1 orders as D3>D1>D2>D4. That
            // misses the 5, 4 and 3 branches and matches the fourth test of the 2 branch, so
            // DCondition1 is 2 and DCondition2 is 0.
            DCondition2.Name = "DCondition2";

            // Same eleven orderings and ranking as DCondition1, applied to W1-W4 with values 50,
            // 40, 30, 20 and 10. In TT the W score therefore occupies the tens and never overlaps
            // the D score's -5..5 range.
            FormulaData WCondition1 = IF((W1>W2 & W2>W3 & W3>W4),50
                    ,IF((W1>W2 & W2>W4 & W4>W3 | W1>W3 & W3>W2 & W2>W4 | W2>W1 & W1>W3 & W3>W4),40
                    ,IF((W2>W1 & W1>W4 & W4>W3),30
                    ,IF((W1>W3 & W3>W4 & W4>W2 | W1>W4 & W4>W2 & W2>W3 | W2>W3 & W3>W1 & W1>W4 | W3>W1 & W1>W2 & W2>W4),20
                    ,IF((W1>W4 & W4>W3 & W3>W2 | W3>W2 & W2>W1 & W1>W4),10,0)))));
            WCondition1.Name = "WCondition1";

            // Negative mirror of WCondition1, built the same way DCondition2 mirrors DCondition1.
            // W values 0.2, 0.6, 0.1 and 0.4 order as W2>W4>W1>W3, one of the two orderings
            // neither W condition lists, so both give 0.
            FormulaData WCondition2 = IF((W4>W3 & W3>W2 & W2>W1),-50
                    ,IF((W3>W4 & W4>W2 & W2>W1 | W4>W2 & W2>W3 & W3>W1 | W4>W3 & W3>W1 & W1>W2),-40
                    ,IF((W3>W4 & W4>W1 & W1>W2),-30
                    ,IF((W2>W4 & W4>W3 & W3>W1 | W3>W2 & W2>W4 & W4>W1 | W4>W1 & W1>W3 & W3>W2 | W4>W2 & W2>W1 & W1>W3),-20
                    ,IF((W2>W3 & W3>W4 & W4>W1 | W4>W1 & W1>W2 & W2>W3),-10,0)))));
            WCondition2.Name = "WCondition2";

            // Groups B to J repeat these four scoring formulas word for word on their own copies.
            // An edit to the ordering table has to be made in all ten groups, in both the positive
            // and the negative form, and in both the D and the W versions.
            FormulaData BDCondition1 = IF((BD1>BD2 & BD2>BD3 & BD3>BD4),5
                        ,IF((BD1>BD2 & BD2>BD4 & BD4>BD3 | BD1>BD3 & BD3>BD2 & BD2>BD4 | BD2>BD1 & BD1>BD3 & BD3>BD4),4
                        ,IF((BD2>BD1 & BD1>BD4 & BD4>BD3),3
                        ,IF((BD1>BD3 & BD3>BD4 & BD4>BD2 | BD1>BD4 & BD4>BD2 & BD2>BD3 | BD2>BD3 & BD3>BD1 & BD1>BD4 | BD3>BD1 & BD1>BD2 & BD2>BD4),2
                        ,IF((BD1>BD4 & BD4>BD3 & BD3>BD2 | BD3>BD2 & BD2>BD1 & BD1>BD4),1,0)))));
            BDCondition1.Name = "BDCondition1";

            FormulaData BDCondition2 = IF((BD4>BD3 & BD3>BD2 & BD2>BD1),-5
                    ,IF((BD3>BD4 & BD4>BD2 & BD2>BD1 | BD4>BD2 & BD2>BD3 & BD3>BD1 | BD4>BD3 & BD3>BD1 & BD1>BD2),-4
                    ,IF((BD3>BD4 & BD4>BD1 & BD1>BD2),-3
                    ,IF((BD2>BD4 & BD4>BD3 & BD3>BD1 | BD3>BD2 & BD2>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD3 & BD3>BD2 | BD4>BD2 & BD2>BD1 & BD1>BD3),-2
                    ,IF((BD2>BD3 & BD3>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD2 & BD2>BD3),-1,0)))));
            BDCondition2.Name = "BDCondition2";

            // Group B's long-window ranking compares Alpha8, 11, 13 and 14.
            FormulaData BWCondition1 = IF((BW1>BW2 & BW2>BW3 & BW3>BW4),50
                                     ,IF((BW1>BW2 & BW2>BW4 & BW4>BW3 | BW1>BW3 & BW3>BW2 & BW2>BW4 | BW2>BW1 & BW1>BW3 & BW3>BW4),40
                                     ,IF((BW2>BW1 & BW1>BW4 & BW4>BW3),30
                                     ,IF((BW1>BW3 & BW3>BW4 & BW4>BW2 | BW1>BW4 & BW4>BW2 & BW2>BW3 | BW2>BW3 & BW3>BW1 & BW1>BW4 | BW3>BW1 & BW1>BW2 & BW2>BW4),20
                                     ,IF((BW1>BW4 & BW4>BW3 & BW3>BW2 | BW3>BW2 & BW2>BW1 & BW1>BW4),10,0)))));
            BWCondition1.Name = "BWCondition1";

            FormulaData BWCondition2 = IF((BW4>BW3 & BW3>BW2 & BW2>BW1),-50
                                     ,IF((BW3>BW4 & BW4>BW2 & BW2>BW1 | BW4>BW2 & BW2>BW3 & BW3>BW1 | BW4>BW3 & BW3>BW1 & BW1>BW2),-40
                                     ,IF((BW3>BW4 & BW4>BW1 & BW1>BW2),-30
                                     ,IF((BW2>BW4 & BW4>BW3 & BW3>BW1 | BW3>BW2 & BW2>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW3 & BW3>BW2 | BW4>BW2 & BW2>BW1 & BW1>BW3),-20
                                     ,IF((BW2>BW3 & BW3>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW2 & BW2>BW3),-10,0)))));
            BWCondition2.Name = "BWCondition2";

            FormulaData CDCondition1 = IF((CD1>CD2 & CD2>CD3 & CD3>CD4),5
                                     ,IF((CD1>CD2 & CD2>CD4 & CD4>CD3 | CD1>CD3 & CD3>CD2 & CD2>CD4 | CD2>CD1 & CD1>CD3 & CD3>CD4),4
                                     ,IF((CD2>CD1 & CD1>CD4 & CD4>CD3),3
                                     ,IF((CD1>CD3 & CD3>CD4 & CD4>CD2 | CD1>CD4 & CD4>CD2 & CD2>CD3 | CD2>CD3 & CD3>CD1 & CD1>CD4 | CD3>CD1 & CD1>CD2 & CD2>CD4),2
                                     ,IF((CD1>CD4 & CD4>CD3 & CD3>CD2 | CD3>CD2 & CD2>CD1 & CD1>CD4),1,0)))));
            CDCondition1.Name = "CDCondition1";

            FormulaData CDCondition2 = IF((CD4>CD3 & CD3>CD2 & CD2>CD1),-5
                    ,IF((CD3>CD4 & CD4>CD2 & CD2>CD1 | CD4>CD2 & CD2>CD3 & CD3>CD1 | CD4>CD3 & CD3>CD1 & CD1>CD2),-4
                    ,IF((CD3>CD4 & CD4>CD1 & CD1>CD2),-3
                    ,IF((CD2>CD4 & CD4>CD3 & CD3>CD1 | CD3>CD2 & CD2>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD3 & CD3>CD2 | CD4>CD2 & CD2>CD1 & CD1>CD3),-2
                    ,IF((CD2>CD3 & CD3>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD2 & CD2>CD3),-1,0)))));
            CDCondition2.Name = "CDCondition2";

            // Group C's long-window ranking compares Alpha11, 13, 14 and 15.
            FormulaData CWCondition1 = IF((CW1>CW2 & CW2>CW3 & CW3>CW4),50
                    ,IF((CW1>CW2 & CW2>CW4 & CW4>CW3 | CW1>CW3 & CW3>CW2 & CW2>CW4 | CW2>CW1 & CW1>CW3 & CW3>CW4),40
                    ,IF((CW2>CW1 & CW1>CW4 & CW4>CW3),30
                    ,IF((CW1>CW3 & CW3>CW4 & CW4>CW2 | CW1>CW4 & CW4>CW2 & CW2>CW3 | CW2>CW3 & CW3>CW1 & CW1>CW4 | CW3>CW1 & CW1>CW2 & CW2>CW4),20
                    ,IF((CW1>CW4 & CW4>CW3 & CW3>CW2 | CW3>CW2 & CW2>CW1 & CW1>CW4),10,0)))));
            CWCondition1.Name = "CWCondition1";

            FormulaData CWCondition2 = IF((CW4>CW3 & CW3>CW2 & CW2>CW1),-50
                    ,IF((CW3>CW4 & CW4>CW2 & CW2>CW1 | CW4>CW2 & CW2>CW3 & CW3>CW1 | CW4>CW3 & CW3>CW1 & CW1>CW2),-40
                    ,IF((CW3>CW4 & CW4>CW1 & CW1>CW2),-30
                    ,IF((CW2>CW4 & CW4>CW3 & CW3>CW1 | CW3>CW2 & CW2>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW3 & CW3>CW2 | CW4>CW2 & CW2>CW1 & CW1>CW3),-20
                    ,IF((CW2>CW3 & CW3>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW2 & CW2>CW3),-10,0)))));
            CWCondition2.Name = "CWCondition2";

            FormulaData DDCondition1 = IF((DD1>DD2 & DD2>DD3 & DD3>DD4),5
                    ,IF((DD1>DD2 & DD2>DD4 & DD4>DD3 | DD1>DD3 & DD3>DD2 & DD2>DD4 | DD2>DD1 & DD1>DD3 & DD3>DD4),4
                    ,IF((DD2>DD1 & DD1>DD4 & DD4>DD3),3
                    ,IF((DD1>DD3 & DD3>DD4 & DD4>DD2 | DD1>DD4 & DD4>DD2 & DD2>DD3 | DD2>DD3 & DD3>DD1 & DD1>DD4 | DD3>DD1 & DD1>DD2 & DD2>DD4),2
                    ,IF((DD1>DD4 & DD4>DD3 & DD3>DD2 | DD3>DD2 & DD2>DD1 & DD1>DD4),1,0)))));
            DDCondition1.Name = "DDCondition1";

            FormulaData DDCondition2 = IF((DD4>DD3 & DD3>DD2 & DD2>DD1),-5
                                     ,IF((DD3>DD4 & DD4>DD2 & DD2>DD1 | DD4>DD2 & DD2>DD3 & DD3>DD1 | DD4>DD3 & DD3>DD1 & DD1>DD2),-4
                                     ,IF((DD3>DD4 & DD4>DD1 & DD1>DD2),-3
                                     ,IF((DD2>DD4 & DD4>DD3 & DD3>DD1 | DD3>DD2 & DD2>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD3 & DD3>DD2 | DD4>DD2 & DD2>DD1 & DD1>DD3),-2
                                     ,IF((DD2>DD3 & DD3>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD2 & DD2>DD3),-1,0)))));
            DDCondition2.Name = "DDCondition2";

            // Group D's long-window ranking compares Alpha13 to Alpha16, the first group whose W
            // set is four consecutive windows.
            FormulaData DWCondition1 = IF((DW1>DW2 & DW2>DW3 & DW3>DW4),50
                    ,IF((DW1>DW2 & DW2>DW4 & DW4>DW3 | DW1>DW3 & DW3>DW2 & DW2>DW4 | DW2>DW1 & DW1>DW3 & DW3>DW4),40
                    ,IF((DW2>DW1 & DW1>DW4 & DW4>DW3),30
                    ,IF((DW1>DW3 & DW3>DW4 & DW4>DW2 | DW1>DW4 & DW4>DW2 & DW2>DW3 | DW2>DW3 & DW3>DW1 & DW1>DW4 | DW3>DW1 & DW1>DW2 & DW2>DW4),20
                    ,IF((DW1>DW4 & DW4>DW3 & DW3>DW2 | DW3>DW2 & DW2>DW1 & DW1>DW4),10,0)))));
            DWCondition1.Name = "DWCondition1";

            FormulaData DWCondition2 = IF((DW4>DW3 & DW3>DW2 & DW2>DW1),-50
                    ,IF((DW3>DW4 & DW4>DW2 & DW2>DW1 | DW4>DW2 & DW2>DW3 & DW3>DW1 | DW4>DW3 & DW3>DW1 & DW1>DW2),-40
                    ,IF((DW3>DW4 & DW4>DW1 & DW1>DW2),-30
                    ,IF((DW2>DW4 & DW4>DW3 & DW3>DW1 | DW3>DW2 & DW2>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW3 & DW3>DW2 | DW4>DW2 & DW2>DW1 & DW1>DW3),-20
                    ,IF((DW2>DW3 & DW3>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW2 & DW2>DW3),-10,0)))));
            DWCondition2.Name = "DWCondition2";

            FormulaData EDCondition1 = IF((ED1>ED2 & ED2>ED3 & ED3>ED4),5
                    ,IF((ED1>ED2 & ED2>ED4 & ED4>ED3 | ED1>ED3 & ED3>ED2 & ED2>ED4 | ED2>ED1 & ED1>ED3 & ED3>ED4),4
                    ,IF((ED2>ED1 & ED1>ED4 & ED4>ED3),3
                    ,IF((ED1>ED3 & ED3>ED4 & ED4>ED2 | ED1>ED4 & ED4>ED2 & ED2>ED3 | ED2>ED3 & ED3>ED1 & ED1>ED4 | ED3>ED1 & ED1>ED2 & ED2>ED4),2
                    ,IF((ED1>ED4 & ED4>ED3 & ED3>ED2 | ED3>ED2 & ED2>ED1 & ED1>ED4),1,0)))));
            EDCondition1.Name = "EDCondition1";

            FormulaData EDCondition2 = IF((ED4>ED3 & ED3>ED2 & ED2>ED1),-5 
                                     ,IF((ED3>ED4 & ED4>ED2 & ED2>ED1 | ED4>ED2 & ED2>ED3 & ED3>ED1 | ED4>ED3 & ED3>ED1 & ED1>ED2),-4
                                     ,IF((ED3>ED4 & ED4>ED1 & ED1>ED2),-3
                                     ,IF((ED2>ED4 & ED4>ED3 & ED3>ED1 | ED3>ED2 & ED2>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED3 & ED3>ED2 | ED4>ED2 & ED2>ED1 & ED1>ED3),-2
                                     ,IF((ED2>ED3 & ED3>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED2 & ED2>ED3),-1,0)))));
            EDCondition2.Name = "EDCondition2";

            // Group E compares Alpha14 to Alpha17 here, 42 to 51 bars with BL = 3 and INC = 3.
            FormulaData EWCondition1 = IF((EW1>EW2 & EW2>EW3 & EW3>EW4),50
                                     ,IF((EW1>EW2 & EW2>EW4 & EW4>EW3 | EW1>EW3 & EW3>EW2 & EW2>EW4 | EW2>EW1 & EW1>EW3 & EW3>EW4),40
                                     ,IF((EW2>EW1 & EW1>EW4 & EW4>EW3),30
                                     ,IF((EW1>EW3 & EW3>EW4 & EW4>EW2 | EW1>EW4 & EW4>EW2 & EW2>EW3 | EW2>EW3 & EW3>EW1 & EW1>EW4 | EW3>EW1 & EW1>EW2 & EW2>EW4),20
                                     ,IF((EW1>EW4 & EW4>EW3 & EW3>EW2 | EW3>EW2 & EW2>EW1 & EW1>EW4),10,0)))));
            EWCondition1.Name = "EWCondition1";

            FormulaData EWCondition2 = IF((EW4>EW3 & EW3>EW2 & EW2>EW1),-50
                                     ,IF((EW3>EW4 & EW4>EW2 & EW2>EW1 | EW4>EW2 & EW2>EW3 & EW3>EW1 | EW4>EW3 & EW3>EW1 & EW1>EW2),-40
                                     ,IF((EW3>EW4 & EW4>EW1 & EW1>EW2),-30
                                     ,IF((EW2>EW4 & EW4>EW3 & EW3>EW1 | EW3>EW2 & EW2>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW3 & EW3>EW2 | EW4>EW2 & EW2>EW1 & EW1>EW3),-20
                                     ,IF((EW2>EW3 & EW3>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW2 & EW2>EW3),-10,0)))));
            EWCondition2.Name = "EWCondition2";

            FormulaData FDCondition1 = IF((FD1>FD2 & FD2>FD3 & FD3>FD4),5
                                     ,IF((FD1>FD2 & FD2>FD4 & FD4>FD3 | FD1>FD3 & FD3>FD2 & FD2>FD4 | FD2>FD1 & FD1>FD3 & FD3>FD4),4
                                     ,IF((FD2>FD1 & FD1>FD4 & FD4>FD3),3
                                     ,IF((FD1>FD3 & FD3>FD4 & FD4>FD2 | FD1>FD4 & FD4>FD2 & FD2>FD3 | FD2>FD3 & FD3>FD1 & FD1>FD4 | FD3>FD1 & FD1>FD2 & FD2>FD4),2
                                     ,IF((FD1>FD4 & FD4>FD3 & FD3>FD2 | FD3>FD2 & FD2>FD1 & FD1>FD4),1,0)))));
            FDCondition1.Name = "FDCondition1";

            FormulaData FDCondition2 = IF((FD4>FD3 & FD3>FD2 & FD2>FD1),-5
                                        ,IF((FD3>FD4 & FD4>FD2 & FD2>FD1 | FD4>FD2 & FD2>FD3 & FD3>FD1 | FD4>FD3 & FD3>FD1 & FD1>FD2),-4
                                        ,IF((FD3>FD4 & FD4>FD1 & FD1>FD2),-3
                                        ,IF((FD2>FD4 & FD4>FD3 & FD3>FD1 | FD3>FD2 & FD2>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD3 & FD3>FD2 | FD4>FD2 & FD2>FD1 & FD1>FD3),-2
                                        ,IF((FD2>FD3 & FD3>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD2 & FD2>FD3),-1,0)))));
            FDCondition2.Name = "FDCondition2";

            // Group F compares Alpha15 to Alpha18 here, 45 to 54 bars in the example.
            FormulaData FWCondition1 = IF((FW1>FW2 & FW2>FW3 & FW3>FW4),50
                                     ,IF((FW1>FW2 & FW2>FW4 & FW4>FW3 | FW1>FW3 & FW3>FW2 & FW2>FW4 | FW2>FW1 & FW1>FW3 & FW3>FW4),40
                                     ,IF((FW2>FW1 & FW1>FW4 & FW4>FW3),30
                                     ,IF((FW1>FW3 & FW3>FW4 & FW4>FW2 | FW1>FW4 & FW4>FW2 & FW2>FW3 | FW2>FW3 & FW3>FW1 & FW1>FW4 | FW3>FW1 & FW1>FW2 & FW2>FW4),20
                                     ,IF((FW1>FW4 & FW4>FW3 & FW3>FW2 | FW3>FW2 & FW2>FW1 & FW1>FW4),10,0)))));
            FWCondition1.Name = "FWCondition1";

            FormulaData FWCondition2 = IF((FW4>FW3 & FW3>FW2 & FW2>FW1),-50
                                     ,IF((FW3>FW4 & FW4>FW2 & FW2>FW1 | FW4>FW2 & FW2>FW3 & FW3>FW1 | FW4>FW3 & FW3>FW1 & FW1>FW2),-40
                                     ,IF((FW3>FW4 & FW4>FW1 & FW1>FW2),-30
                                     ,IF((FW2>FW4 & FW4>FW3 & FW3>FW1 | FW3>FW2 & FW2>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW3 & FW3>FW2 | FW4>FW2 & FW2>FW1 & FW1>FW3),-20
                                     ,IF((FW2>FW3 & FW3>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW2 & FW2>FW3),-10,0)))));
            FWCondition2.Name = "FWCondition2";

            FormulaData GDCondition1 = IF((GD1>GD2 & GD2>GD3 & GD3>GD4),5
                                     ,IF((GD1>GD2 & GD2>GD4 & GD4>GD3 | GD1>GD3 & GD3>GD2 & GD2>GD4 | GD2>GD1 & GD1>GD3 & GD3>GD4),4
                                     ,IF((GD2>GD1 & GD1>GD4 & GD4>GD3),3
                                     ,IF((GD1>GD3 & GD3>GD4 & GD4>GD2 | GD1>GD4 & GD4>GD2 & GD2>GD3 | GD2>GD3 & GD3>GD1 & GD1>GD4 | GD3>GD1 & GD1>GD2 & GD2>GD4),2
                                     ,IF((GD1>GD4 & GD4>GD3 & GD3>GD2 | GD3>GD2 & GD2>GD1 & GD1>GD4),1,0)))));
            GDCondition1.Name = "GDCondition1";

            FormulaData GDCondition2 = IF((GD4>GD3 & GD3>GD2 & GD2>GD1),-5
                                        ,IF((GD3>GD4 & GD4>GD2 & GD2>GD1 | GD4>GD2 & GD2>GD3 & GD3>GD1 | GD4>GD3 & GD3>GD1 & GD1>GD2),-4
                                        ,IF((GD3>GD4 & GD4>GD1 & GD1>GD2),-3
                                        ,IF((GD2>GD4 & GD4>GD3 & GD3>GD1 | GD3>GD2 & GD2>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD3 & GD3>GD2 | GD4>GD2 & GD2>GD1 & GD1>GD3),-2
                                        ,IF((GD2>GD3 & GD3>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD2 & GD2>GD3),-1,0)))));
            GDCondition2.Name = "GDCondition2";

            // Group G compares Alpha16 to Alpha19 here, 48 to 57 bars in the example.
            FormulaData GWCondition1 = IF((GW1>GW2 & GW2>GW3 & GW3>GW4),50
                                     ,IF((GW1>GW2 & GW2>GW4 & GW4>GW3 | GW1>GW3 & GW3>GW2 & GW2>GW4 | GW2>GW1 & GW1>GW3 & GW3>GW4),40
                                     ,IF((GW2>GW1 & GW1>GW4 & GW4>GW3),30
                                     ,IF((GW1>GW3 & GW3>GW4 & GW4>GW2 | GW1>GW4 & GW4>GW2 & GW2>GW3 | GW2>GW3 & GW3>GW1 & GW1>GW4 | GW3>GW1 & GW1>GW2 & GW2>GW4),20
                                     ,IF((GW1>GW4 & GW4>GW3 & GW3>GW2 | GW3>GW2 & GW2>GW1 & GW1>GW4),10,0)))));
            GWCondition1.Name = "GWCondition1";

            FormulaData GWCondition2 = IF((GW4>GW3 & GW3>GW2 & GW2>GW1),-50
                    ,IF((GW3>GW4 & GW4>GW2 & GW2>GW1 | GW4>GW2 & GW2>GW3 & GW3>GW1 | GW4>GW3 & GW3>GW1 & GW1>GW2),-40
                    ,IF((GW3>GW4 & GW4>GW1 & GW1>GW2),-30
                    ,IF((GW2>GW4 & GW4>GW3 & GW3>GW1 | GW3>GW2 & GW2>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW3 & GW3>GW2 | GW4>GW2 & GW2>GW1 & GW1>GW3),-20
                    ,IF((GW2>GW3 & GW3>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW2 & GW2>GW3),-10,0)))));
            GWCondition2.Name = "GWCondition2";

            FormulaData HDCondition1 = IF((HD1>HD2 & HD2>HD3 & HD3>HD4),5
                                     ,IF((HD1>HD2 & HD2>HD4 & HD4>HD3 | HD1>HD3 & HD3>HD2 & HD2>HD4 | HD2>HD1 & HD1>HD3 & HD3>HD4),4
                                     ,IF((HD2>HD1 & HD1>HD4 & HD4>HD3),3
                                     ,IF((HD1>HD3 & HD3>HD4 & HD4>HD2 | HD1>HD4 & HD4>HD2 & HD2>HD3 | HD2>HD3 & HD3>HD1 & HD1>HD4 | HD3>HD1 & HD1>HD2 & HD2>HD4),2
                                     ,IF((HD1>HD4 & HD4>HD3 & HD3>HD2 | HD3>HD2 & HD2>HD1 & HD1>HD4),1,0)))));
            HDCondition1.Name = "HDCondition1";

            FormulaData HDCondition2 = IF((HD4>HD3 & HD3>HD2 & HD2>HD1),-5
                                         ,IF((HD3>HD4 & HD4>HD2 & HD2>HD1 | HD4>HD2 & HD2>HD3 & HD3>HD1 | HD4>HD3 & HD3>HD1 & HD1>HD2),-4
                                         ,IF((HD3>HD4 & HD4>HD1 & HD1>HD2),-3
                                         ,IF((HD2>HD4 & HD4>HD3 & HD3>HD1 | HD3>HD2 & HD2>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD3 & HD3>HD2 | HD4>HD2 & HD2>HD1 & HD1>HD3),-2
                                         ,IF((HD2>HD3 & HD3>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD2 & HD2>HD3),-1,0)))));
            HDCondition2.Name = "HDCondition2";

            // Group H compares Alpha17 to Alpha20 here, 51 to 60 bars in the example.
            FormulaData HWCondition1 = IF((HW1>HW2 & HW2>HW3 & HW3>HW4),50
                                     ,IF((HW1>HW2 & HW2>HW4 & HW4>HW3 | HW1>HW3 & HW3>HW2 & HW2>HW4 | HW2>HW1 & HW1>HW3 & HW3>HW4),40
                                     ,IF((HW2>HW1 & HW1>HW4 & HW4>HW3),30
                                     ,IF((HW1>HW3 & HW3>HW4 & HW4>HW2 | HW1>HW4 & HW4>HW2 & HW2>HW3 | HW2>HW3 & HW3>HW1 & HW1>HW4 | HW3>HW1 & HW1>HW2 & HW2>HW4),20
                                     ,IF((HW1>HW4 & HW4>HW3 & HW3>HW2 | HW3>HW2 & HW2>HW1 & HW1>HW4),10,0)))));
            HWCondition1.Name = "HWCondition1";

            FormulaData HWCondition2 = IF((HW4>HW3 & HW3>HW2 & HW2>HW1),-50
                                     ,IF((HW3>HW4 & HW4>HW2 & HW2>HW1 | HW4>HW2 & HW2>HW3 & HW3>HW1 | HW4>HW3 & HW3>HW1 & HW1>HW2),-40
                                     ,IF((HW3>HW4 & HW4>HW1 & HW1>HW2),-30
                                     ,IF((HW2>HW4 & HW4>HW3 & HW3>HW1 | HW3>HW2 & HW2>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW3 & HW3>HW2 | HW4>HW2 & HW2>HW1 & HW1>HW3),-20
                                     ,IF((HW2>HW3 & HW3>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW2 & HW2>HW3),-10,0)))));
            HWCondition2.Name = "HWCondition2";

            FormulaData IDCondition1 = IF((ID1>ID2 & ID2>ID3 & ID3>ID4),5
                                     ,IF((ID1>ID2 & ID2>ID4 & ID4>ID3 | ID1>ID3 & ID3>ID2 & ID2>ID4 | ID2>ID1 & ID1>ID3 & ID3>ID4),4
                                     ,IF((ID2>ID1 & ID1>ID4 & ID4>ID3),3
                                     ,IF((ID1>ID3 & ID3>ID4 & ID4>ID2 | ID1>ID4 & ID4>ID2 & ID2>ID3 | ID2>ID3 & ID3>ID1 & ID1>ID4 | ID3>ID1 & ID1>ID2 & ID2>ID4),2
                                     ,IF((ID1>ID4 & ID4>ID3 & ID3>ID2 | ID3>ID2 & ID2>ID1 & ID1>ID4),1,0)))));
            IDCondition1.Name = "IDCondition1";

            FormulaData IDCondition2 = IF((ID4>ID3 & ID3>ID2 & ID2>ID1),-5
                                         ,IF((ID3>ID4 & ID4>ID2 & ID2>ID1 | ID4>ID2 & ID2>ID3 & ID3>ID1 | ID4>ID3 & ID3>ID1 & ID1>ID2),-4
                                         ,IF((ID3>ID4 & ID4>ID1 & ID1>ID2),-3
                                         ,IF((ID2>ID4 & ID4>ID3 & ID3>ID1 | ID3>ID2 & ID2>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID3 & ID3>ID2 | ID4>ID2 & ID2>ID1 & ID1>ID3),-2
                                         ,IF((ID2>ID3 & ID3>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID2 & ID2>ID3),-1,0)))));
            IDCondition2.Name = "IDCondition2";

            FormulaData IWCondition1 = IF((IW1>IW2 & IW2>IW3 & IW3>IW4),50
                                     ,IF((IW1>IW2 & IW2>IW4 & IW4>IW3 | IW1>IW3 & IW3>IW2 & IW2>IW4 | IW2>IW1 & IW1>IW3 & IW3>IW4),40
                                     ,IF((IW2>IW1 & IW1>IW4 & IW4>IW3),30
                                     ,IF((IW1>IW3 & IW3>IW4 & IW4>IW2 | IW1>IW4 & IW4>IW2 & IW2>IW3 | IW2>IW3 & IW3>IW1 & IW1>IW4 | IW3>IW1 & IW1>IW2 & IW2>IW4),20
                                     ,IF((IW1>IW4 & IW4>IW3 & IW3>IW2 | IW3>IW2 & IW2>IW1 & IW1>IW4),10,0)))));
            IWCondition1.Name = "IWCondition1";

            FormulaData IWCondition2 = IF((IW4>IW3 & IW3>IW2 & IW2>IW1),-50
                                     ,IF((IW3>IW4 & IW4>IW2 & IW2>IW1 | IW4>IW2 & IW2>IW3 & IW3>IW1 | IW4>IW3 & IW3>IW1 & IW1>IW2),-40
                                     ,IF((IW3>IW4 & IW4>IW1 & IW1>IW2),-30
                                     ,IF((IW2>IW4 & IW4>IW3 & IW3>IW1 | IW3>IW2 & IW2>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW3 & IW3>IW2 | IW4>IW2 & IW2>IW1 & IW1>IW3),-20
                                     ,IF((IW2>IW3 & IW3>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW2 & IW2>IW3),-10,0)))));
            IWCondition2.Name = "IWCondition2";

            FormulaData JDCondition1 = IF((JD1>JD2 & JD2>JD3 & JD3>JD4),5
                                     ,IF((JD1>JD2 & JD2>JD4 & JD4>JD3 | JD1>JD3 & JD3>JD2 & JD2>JD4 | JD2>JD1 & JD1>JD3 & JD3>JD4),4
                                     ,IF((JD2>JD1 & JD1>JD4 & JD4>JD3),3
                                     ,IF((JD1>JD3 & JD3>JD4 & JD4>JD2 | JD1>JD4 & JD4>JD2 & JD2>JD3 | JD2>JD3 & JD3>JD1 & JD1>JD4 | JD3>JD1 & JD1>JD2 & JD2>JD4),2
                                     ,IF((JD1>JD4 & JD4>JD3 & JD3>JD2 | JD3>JD2 & JD2>JD1 & JD1>JD4),1,0)))));
            JDCondition1.Name = "JDCondition1";

            FormulaData JDCondition2 = IF((JD4>JD3 & JD3>JD2 & JD2>JD1),-5
                                         ,IF((JD3>JD4 & JD4>JD2 & JD2>JD1 | JD4>JD2 & JD2>JD3 & JD3>JD1 | JD4>JD3 & JD3>JD1 & JD1>JD2),-4
                                         ,IF((JD3>JD4 & JD4>JD1 & JD1>JD2),-3
                                         ,IF((JD2>JD4 & JD4>JD3 & JD3>JD1 | JD3>JD2 & JD2>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD3 & JD3>JD2 | JD4>JD2 & JD2>JD1 & JD1>JD3),-2
                                         ,IF((JD2>JD3 & JD3>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD2 & JD2>JD3),-1,0)))));
            JDCondition2.Name = "JDCondition2";

            // Group J compares the four longest windows, Alpha19 to Alpha22, or 57 to 66 bars in
            // the example.
            FormulaData JWCondition1 = IF((JW1>JW2 & JW2>JW3 & JW3>JW4),50
                                     ,IF((JW1>JW2 & JW2>JW4 & JW4>JW3 | JW1>JW3 & JW3>JW2 & JW2>JW4 | JW2>JW1 & JW1>JW3 & JW3>JW4),40
                                     ,IF((JW2>JW1 & JW1>JW4 & JW4>JW3),30
                                     ,IF((JW1>JW3 & JW3>JW4 & JW4>JW2 | JW1>JW4 & JW4>JW2 & JW2>JW3 | JW2>JW3 & JW3>JW1 & JW1>JW4 | JW3>JW1 & JW1>JW2 & JW2>JW4),20
                                     ,IF((JW1>JW4 & JW4>JW3 & JW3>JW2 | JW3>JW2 & JW2>JW1 & JW1>JW4),10,0)))));
            JWCondition1.Name = "JWCondition1";

            FormulaData JWCondition2 = IF((JW4>JW3 & JW3>JW2 & JW2>JW1),-50
                                         ,IF((JW3>JW4 & JW4>JW2 & JW2>JW1 | JW4>JW2 & JW2>JW3 & JW3>JW1 | JW4>JW3 & JW3>JW1 & JW1>JW2),-40
                                         ,IF((JW3>JW4 & JW4>JW1 & JW1>JW2),-30
                                         ,IF((JW2>JW4 & JW4>JW3 & JW3>JW1 | JW3>JW2 & JW2>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW3 & JW3>JW2 | JW4>JW2 & JW2>JW1 & JW1>JW3),-20
                                         ,IF((JW2>JW3 & JW3>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW2 & JW2>JW3),-10,0)))));
                JWCondition2.Name = "JWCondition2";

            // Long-window score alone, a multiple of 10 from -50 to 50, since at most one of the
            // two W conditions is non-zero on a bar.
            FormulaData WT = WCondition1 + WCondition2;  WT.Name = "WT";
            // Adds the short-window score, so the tens carry the W result and the units the D
            // result: a D score of 2 with a W score of -30 gives TT = -28. Because TT - WT equals
            // the D score, TT >= WT holds exactly when the D score is 0 or more.
            FormulaData TT = DCondition1 + DCondition2 + WCondition1 + WCondition2;  TT.Name = "TT";

            // Every later group builds its WT and TT the same way, so each XTT >= XWT test below
            // reduces to that group's D score not being negative.
            FormulaData BWT = BWCondition1 + BWCondition2;  BWT.Name = "BWT";
            FormulaData BTT = BDCondition1 + BDCondition2 + BWCondition1 + BWCondition2; BTT.Name = "BTT";

            FormulaData CWT = CWCondition1 + CWCondition2;  CWT.Name = "CWT";
            FormulaData CTT = CDCondition1 + CDCondition2 + CWCondition1 + CWCondition2; CTT.Name = "CTT";

            FormulaData DWT = DWCondition1 + DWCondition2;  DWT.Name = "DWT";
            FormulaData DTT = DDCondition1 + DDCondition2 + DWCondition1 + DWCondition2; DTT.Name = "DTT";

            FormulaData EWT = EWCondition1 + EWCondition2; EWT.Name = "EWT";
            FormulaData ETT = EDCondition1 + EDCondition2 + EWCondition1 + EWCondition2; ETT.Name = "ETT";

            FormulaData FWT = FWCondition1 + FWCondition2; FWT.Name = "FWT";
            FormulaData FTT = FDCondition1 + FDCondition2 + FWCondition1 + FWCondition2; FTT.Name = "FTT";

            FormulaData GWT = GWCondition1 + GWCondition2; GWT.Name = "GWT";
            FormulaData GTT = GDCondition1 + GDCondition2 + GWCondition1 + GWCondition2; GTT.Name = "GTT";

            FormulaData HWT = HWCondition1 + HWCondition2; HWT.Name = "HWT";
            FormulaData HTT = HDCondition1 + HDCondition2 + HWCondition1 + HWCondition2; HTT.Name = "HTT";

            FormulaData IWT = IWCondition1 + IWCondition2; IWT.Name = "IWT";
            FormulaData ITT = IDCondition1 + IDCondition2 + IWCondition1 + IWCondition2; ITT.Name = "ITT";

            FormulaData JWT = JWCondition1 + JWCondition2; JWT.Name = "JWT";
            FormulaData JTT = JDCondition1 + JDCondition2 + JWCondition1 + JWCondition2; JTT.Name = "JTT";

            // Plain mean of the ten group totals, ranging from -55 to 55. TTTotal - WTTotal equals
            // the sum of the ten D scores divided by 10, so comparing the two tests whether that
            // sum is 0 or more, and the W scores cancel out.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10; TTTotal.Name = "TTTotal";
            // Mean of the ten WT values on the same scale, the counterpart TTTotal is compared
            // with.
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10; WTTotal.Name = "WTTotal";

            // Weighted mean with weights 10 down to 1, which sum to 55, so the base group with the
            // shortest windows counts ten times as much as group J. Example: if TT is 5 and every
            // other group total is 0, TTTotalW = 50 / 55, about 0.91.
            FormulaData TTTotalW = ((10*TT) + (9*BTT) + (8*CTT) + (7*DTT) + (6*ETT) + (5*FTT) + (4*GTT) + (3*HTT) + (2*ITT) + (1*JTT)) / 55; TTTotalW.Name = "TTTotalW";
            // Uses the same weights, so TTTotalW >= WTTotalW depends only on the weighted sum of
            // the D scores.
            FormulaData WTTotalW = ((10*WT) + (9*BWT) + (8*CWT) + (7*DWT) + (6*EWT) + (5*FWT) + (4*GWT) + (3*HWT) + (2*IWT) + (1*JWT)) / 55; WTTotalW.Name = "WTTotalW";

            // A1 to A10 are per-group flags, 1 when that group's D score is 0 or more and 0
            // otherwise, running from the base group to group J. They are named without being kept
            // in a variable; the track code below evaluates the same comparisons itself.
            IF((TT>=WT),1,0).Name = "A1";
            IF((BTT>=BWT),1,0).Name = "A2";
            IF((CTT>=CWT),1,0).Name = "A3";
            IF((DTT>=DWT),1,0).Name = "A4";
            IF((ETT>=EWT),1,0).Name = "A5";
            IF((FTT>=FWT),1,0).Name = "A6";
            IF((GTT>=GWT),1,0).Name = "A7";
            IF((HTT>=HWT),1,0).Name = "A8";
            IF((ITT>=IWT),1,0).Name = "A9";
            IF((JTT>=JWT),1,0).Name = "A10";

            // A11 applies the same test to the plain averages and A12 to the weighted ones.
            IF((TTTotal>=WTTotal),1,0).Name = "A11";  
            IF((TTTotalW>=WTTotalW),1,0).Name = "A12";

            // Band geometry: twelve rows between 0 and 24, so BandWidth = (24 - 0) / 12 = 2.
            FormulaData width = 12; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 24; highest.Name = "highest";
            FormulaData BandWidth = (highest-lowest) / width; BandWidth.Name = "BandWidth";
            // Each band line is one BandWidth below the one above it: band1 = 22, band2 = 20, and
            // so on down to band12 = 0 and band13 = -2.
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
            // Row 12 spans band12 to band13, so its strip lies from 0 down to -2, below the lowest
            // value.
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";

            // Row 1 (band1 to band2, 22 to 20) shows group J. When JTT >= JWT, track1 takes the
            // upper line and track2 the lower; otherwise they swap. The two lines always bound the
            // same strip, and only their roles change.
            FormulaData track1_BR1 = IF((JTT>=JWT), band1, band2);track1_BR1.Name = "track1_BR1"; track1_BR1.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR1 = IF((JTT>=JWT), band2, band1);track2_BR1.Name = "track2_BR1"; track2_BR1.SetAttrs("Width2,ColorBlack");

            // Value text is turned off for both edge lines of the row.
            SETTEXTVISIBLE(track1_BR1,false);
            SETTEXTVISIBLE(track2_BR1,false);

            // Two fills over the same strip with complementary conditions, so on each bar one of
            // them applies. The strip takes the first brush when group J's D score is 0 or more,
            // and the second otherwise.
            FormulaData PlotBR1 = FILLRGN((JTT>=JWT), track1_BR1, track2_BR1); PlotBR1.SetAttrs("Brush#FF0000FF"); 
            FormulaData PlotBR2 = FILLRGN((JTT<JWT), track1_BR1, track2_BR1); PlotBR2.SetAttrs("Brush#FFFF0000");

            // Rows go down through the groups in reverse order: row 2 is group I (20 to 18), then
            // H, G and F in rows 3 to 5. Each row copies row 1 with the band pair moved down one
            // step.
            FormulaData track1_BR2 = IF((ITT>=IWT), band2, band3);track1_BR2.Name = "track1_BR2"; track1_BR2.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR2 = IF((ITT>=IWT), band3, band2);track2_BR2.Name = "track2_BR2"; track2_BR2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR2,false);
            SETTEXTVISIBLE(track2_BR2,false);

            FormulaData PlotBR3 = FILLRGN((ITT>=IWT), track1_BR2, track2_BR2); PlotBR3.SetAttrs("Brush#FF0000FF");
            FormulaData PlotBR4 = FILLRGN((ITT<IWT), track1_BR2, track2_BR2); PlotBR4.SetAttrs("Brush#FFFF0000");

            FormulaData track1_BR3 = IF((HTT>=HWT), band3, band4);track1_BR3.Name = "track1_BR3"; track1_BR3.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR3 = IF((HTT>=HWT), band4, band3);track2_BR3.Name = "track2_BR3"; track2_BR3.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR3,false);
            SETTEXTVISIBLE(track2_BR3,false);

            FormulaData PlotBR5 = FILLRGN((HTT>=HWT), track1_BR3, track2_BR3); PlotBR5.SetAttrs("Brush#FF0000FF");
            FormulaData PlotBR6 = FILLRGN((HTT<HWT), track1_BR3, track2_BR3); PlotBR6.SetAttrs("Brush#FFFF0000");

            FormulaData track1_BR4 = IF((GTT>=GWT), band4, band5);track1_BR4.Name = "track1_BR4"; track1_BR4.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR4 = IF((GTT>=GWT), band5, band4);track2_BR4.Name = "track2_BR4"; track2_BR4.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR4,false);
            SETTEXTVISIBLE(track2_BR4,false);

            FormulaData PlotBR7 = FILLRGN((GTT>=GWT), track1_BR4, track2_BR4); PlotBR7.SetAttrs("Brush#FF0000FF");
            FormulaData PlotBR8 = FILLRGN((GTT<GWT), track1_BR4, track2_BR4); PlotBR8.SetAttrs("Brush#FFFF0000");

            FormulaData track1_BR5 = IF((FTT>=FWT), band5, band6);track1_BR5.Name = "track1_BR5"; track1_BR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR5 = IF((FTT>=FWT), band6, band5);track2_BR5.Name = "track2_BR5"; track2_BR5.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR5,false);
            SETTEXTVISIBLE(track2_BR5,false);

            FormulaData PlotBR9 = FILLRGN((FTT>=FWT), track1_BR5, track2_BR5); PlotBR9.SetAttrs("Brush#FF0000FF");
            FormulaData PlotBR10 = FILLRGN((FTT<FWT), track1_BR5, track2_BR5); PlotBR10.SetAttrs("Brush#FFFF0000");

            FormulaData track1_BR6 = IF((ETT>=EWT), band6, band7);track1_BR6.Name = "track1_BR6"; track1_BR6.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR6 = IF((ETT>=EWT), band7, band6);track2_BR6.Name = "track2_BR6"; track2_BR6.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR6,false);
            SETTEXTVISIBLE(track2_BR6,false);

            // From row 6 (group E, 14 to 12) through row 10, a second brush pair replaces the one
            // used in rows 1 to 5.
            FormulaData PlotBR11 = FILLRGN((ETT>=EWT), track1_BR6, track2_BR6); PlotBR11.SetAttrs("Brush#FF00FFFF");
            FormulaData PlotBR12 = FILLRGN((ETT<EWT), track1_BR6, track2_BR6); PlotBR12.SetAttrs("Brush#FFFF00FF");

            FormulaData track1_BR7 = IF((DTT>=DWT), band7, band8);track1_BR7.Name = "track1_BR7"; track1_BR7.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR7 = IF((DTT>=DWT), band8, band7);track2_BR7.Name = "track2_BR7"; track2_BR7.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR7,false);
            SETTEXTVISIBLE(track2_BR7,false);

            FormulaData PlotBR13 = FILLRGN((DTT>=DWT), track1_BR7, track2_BR7); PlotBR13.SetAttrs("Brush#FF00FFFF");
            FormulaData PlotBR14 = FILLRGN((DTT<DWT), track1_BR7, track2_BR7); PlotBR14.SetAttrs("Brush#FFFF00FF");

            FormulaData track1_BR8 = IF((CTT>=CWT), band8, band9);track1_BR8.Name = "track1_BR8"; track1_BR8.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR8 = IF((CTT>=CWT), band9, band8);track2_BR8.Name = "track2_BR8"; track2_BR8.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR8,false);
            SETTEXTVISIBLE(track2_BR8,false);

            FormulaData PlotBR15 = FILLRGN((CTT>=CWT), track1_BR8, track2_BR8); PlotBR15.SetAttrs("Brush#FF00FFFF");
            FormulaData PlotBR16 = FILLRGN((CTT<CWT), track1_BR8, track2_BR8); PlotBR16.SetAttrs("Brush#FFFF00FF");

            FormulaData track1_BR9 = IF((BTT>=BWT), band9, band10);track1_BR9.Name = "track1_BR9"; track1_BR9.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR9 = IF((BTT>=BWT), band10, band9);track2_BR9.Name = "track2_BR9"; track2_BR9.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR9,false);
            SETTEXTVISIBLE(track2_BR9,false);

            FormulaData PlotBR17 = FILLRGN((BTT>=BWT), track1_BR9, track2_BR9); PlotBR17.SetAttrs("Brush#FF00FFFF");
            FormulaData PlotBR18 = FILLRGN((BTT<BWT), track1_BR9, track2_BR9); PlotBR18.SetAttrs("Brush#FFFF00FF");

            // Row 10 (band10 to band11, 4 to 2) shows the base group with the shortest windows,
            // directly above the two summary rows.
            FormulaData track1_BR10 = IF((TT>=WT), band10, band11);track1_BR10.Name = "track1_BR10"; track1_BR10.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR10 = IF((TT>=WT), band11, band10);track2_BR10.Name = "track2_BR10"; track2_BR10.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR10,false);
            SETTEXTVISIBLE(track2_BR10,false);

            FormulaData PlotBR19 = FILLRGN((TT>=WT), track1_BR10, track2_BR10); PlotBR19.SetAttrs("Brush#FF00FFFF");
            FormulaData PlotBR20 = FILLRGN((TT<WT), track1_BR10, track2_BR10); PlotBR20.SetAttrs("Brush#FFFF00FF");

            // Row 11 (2 to 0) shows whether the summed D scores are non-negative, via the plain
            // averages, and has its own brush pair.
            FormulaData track1_BR11 = IF((TTTotal>=WTTotal), band11, band12);track1_BR11.Name = "track1_BR11"; track1_BR11.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR11 = IF((TTTotal>=WTTotal), band12, band11);track2_BR11.Name = "track2_BR11"; track2_BR11.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR11,false);
            SETTEXTVISIBLE(track2_BR11,false);

            FormulaData PlotBR21 = FILLRGN((TTTotal>=WTTotal), track1_BR11, track2_BR11); PlotBR21.SetAttrs("Brush#FF00FF00");
            FormulaData PlotBR22 = FILLRGN((TTTotal<WTTotal), track1_BR11, track2_BR11); PlotBR22.SetAttrs("Brush#FFFF0000");

            // Row 12 (0 to -2) does the same for the weighted averages, so the groups with the
            // shortest windows weigh most here.
            FormulaData track1_BR12 = IF((TTTotalW>=WTTotalW), band12, band13);track1_BR12.Name = "track1_BR12"; track1_BR12.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR12 = IF((TTTotalW>=WTTotalW), band13, band12);track2_BR12.Name = "track2_BR12"; track2_BR12.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR12,false);
            SETTEXTVISIBLE(track2_BR12,false);

            FormulaData PlotBR23 = FILLRGN((TTTotalW>=WTTotalW), track1_BR12, track2_BR12); PlotBR23.SetAttrs("Brush#95008000");
            FormulaData PlotBR24 = FILLRGN((TTTotalW<WTTotalW), track1_BR12, track2_BR12); PlotBR24.SetAttrs("Brush#958B0000");

            // Returns 48 series, four per row in order from row 1 to row 12: track1, track2, the
            // fill for the non-negative case and the fill for the negative case. The Alpha, score
            // and total series are not placed in the package.
            return new FormulaPackage(new FormulaData[] {track1_BR1,track2_BR1,PlotBR1,PlotBR2,track1_BR2,track2_BR2,PlotBR3,PlotBR4,track1_BR3,track2_BR3,PlotBR5,PlotBR6,track1_BR4,track2_BR4,
                PlotBR7,PlotBR8,track1_BR5,track2_BR5,PlotBR9,PlotBR10,track1_BR6,track2_BR6,PlotBR11,PlotBR12,track1_BR7,track2_BR7,PlotBR13,PlotBR14,track1_BR8,track2_BR8,PlotBR15,PlotBR16,
                track1_BR9,track2_BR9,PlotBR17,PlotBR18,track1_BR10,track2_BR10,PlotBR19,PlotBR20,track1_BR11,track2_BR11,PlotBR21,PlotBR22,track1_BR12,track2_BR12,
                PlotBR23,PlotBR24
            }, "");
        }
        /// <summary>
        /// Long name reported for the study.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Rank";
            }
        }

        /// <summary>
        /// The study reports an empty description.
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
