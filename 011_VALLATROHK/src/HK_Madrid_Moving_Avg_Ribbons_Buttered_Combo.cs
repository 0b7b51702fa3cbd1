/*
 * Turns a ribbon of twenty Butterworth-smoothed copies of each bar's open-close midpoint into two
 * oscillators; the ribbon periods step up from BL by INC. Run builds the ribbon and flags each
 * line's one-bar slope. It also gives each line a signed score that depends on that slope and on
 * whether the fastest line (B1) is at or above the slowest (B20). The flags and scores are summed
 * into ATotal and CTotal, and each total gets an ALEN-bar moving average. Shaded regions mark
 * where a total is above or below its average, and where CTotal and its average are both on one
 * side of zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator grouped under the "HK" category; the constructor declares its integer inputs and
    /// Run returns the plotted series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered_Combo : FormulaBase
    {
        /// <summary>
        /// Period of the fastest ribbon line, B1. Together with INC it fixes all twenty periods as
        /// BL + k*INC for k from 0 to 19.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step between consecutive ribbon periods; with BL = 3 and INC = 3 the periods run 3, 6, 9
        /// up to 3 + 19*3 = 60.
        /// </summary>
        public double INC;
        /// <summary>
        /// Bars by which every ribbon line is shifted back through REF before any comparison; 0
        /// leaves the lines unshifted.
        /// </summary>
        public double LB;
        /// <summary>
        /// Length of the moving averages applied to both ATotal and CTotal.
        /// </summary>
        public double ALEN;

        /// <summary>
        /// Registers the four integer inputs; nothing here reads the public fields, which are used
        /// only in Run.
        /// </summary>
        public HK_Madrid_Moving_Avg_Ribbons_Buttered_Combo()
            : base()
        {
            // The worked examples in Run take the first value after each name as the input: BL =
            // 3, INC = 3, LB = 0, ALEN = 5.
            AddParam("BL", "3", "2", "100", "", FormulaParamType.eFormulaParamInt);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.eFormulaParamInt);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.eFormulaParamInt);
            AddParam("ALen", "5", "2", "100", "", FormulaParamType.eFormulaParamInt);

        }

        /// <summary>
        /// Sets DataProvider before any series is built. The remaining steps run in a fixed order
        /// (ribbon, per-line flags and scores, totals, averages, envelopes, fills) because each
        /// step reads series made by the one before.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            //Global Data....
            DataProvider = DP;

            // All twenty lines filter the same input, the midpoint (OPEN + CLOSE) / 2, with a
            // 2-pole Butterworth filter and differ only in period, so B1 is the fastest and B20
            // the slowest. Each is then delayed by LB bars.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB); B1.Name = "B1";
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC), LB); B2.Name = "B2";
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC), LB); B3.Name = "B3";
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC), LB); B4.Name = "B4";
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC), LB); B5.Name = "B5";
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC), LB); B6.Name = "B6";
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC), LB); B7.Name = "B7";
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC), LB); B8.Name = "B8";
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC), LB); B9.Name = "B9";
            // B10 uses period BL + 9*INC, which is 30 with the example inputs; B20 reaches BL +
            // 19*INC = 60.
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC), LB); B10.Name = "B10";
            FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC), LB); B11.Name = "B11";
            FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC), LB); B12.Name = "B12";
            FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC), LB); B13.Name = "B13";
            FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC), LB); B14.Name = "B14";
            FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC), LB); B15.Name = "B15";
            FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC), LB); B16.Name = "B16";
            FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC), LB); B17.Name = "B17";
            FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC), LB); B18.Name = "B18";
            FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC), LB); B19.Name = "B19";
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC), LB); B20.Name = "B20";

            // Slope flag: 1 when the line is at or above its own value one bar earlier (rising or
            // flat), otherwise 0. Its Name is "A1", while the signed score below carries the name
            // "C1".
            FormulaData C1 = IF(B1 >= REF(B1, 1), 1, 0); C1.Name = "A1";
            // Signed score for B1: the sign follows the line's own slope and the size follows the
            // regime B1 >= B20. Rising in the up regime gives 2, rising in the down regime 1,
            // falling in the up regime -1, falling in the down regime -2. The four tests cover
            // every pair of ordinary numbers, so the trailing 0 is reached only when none of the
            // comparisons hold.
            FormulaData C1b = IF(
                (B1 >= REF(B1, 1) & B1 >= B20), 2, 
                IF((B1 >= REF(B1, 1) & B1 < B20), 1, 
                IF((B1 < REF(B1, 1) & B1 >= B20), -1, 
                IF((B1 < REF(B1, 1) & B1 < B20), -2, 0)))); 
            C1b.Name = "C1";
            // B2 through B20 repeat the same two formulas on their own line. Only the slope test
            // changes; the regime test stays B1 against B20 for every line.
            FormulaData C2 = IF(B2>=REF(B2,1),1,0); C2.Name = "A2";
            FormulaData C2b = IF((B2 >= REF(B2, 1) & B1 >= B20), 2,
                IF((B2 >= REF(B2, 1) & B1 < B20), 1,
                IF((B2 < REF(B2, 1) & B1 >= B20), -1,
                IF((B2 < REF(B2, 1) & B1 < B20), -2, 0))));
            C2b.Name = "C2";
            FormulaData C3 = IF(B3 >= REF(B3, 1), 1, 0); C3.Name = "A3";
            FormulaData C3b = IF((B3 >= REF(B3, 1) & B1 >= B20), 2,
                 IF((B3 >= REF(B3, 1) & B1 < B20), 1,
                 IF((B3 < REF(B3, 1) & B1 >= B20), -1,
                 IF((B3 < REF(B3, 1) & B1 < B20), -2, 0))));
            C3b.Name = "C3";
            FormulaData C4 = IF(B4 >= REF(B4, 1), 1, 0); C4.Name = "A4";
            FormulaData C4b = IF((B4 >= REF(B4, 1) & B1 >= B20), 2,
                         IF((B4 >= REF(B4, 1) & B1 < B20), 1,
                         IF((B4 < REF(B4, 1) & B1 >= B20), -1,
                         IF((B4 < REF(B4, 1) & B1 < B20), -2, 0))));
            C4b.Name = "C4";
            FormulaData C5 = IF(B5>=REF(B5,1),1,0); C5.Name = "A5";
            FormulaData C5b = IF((B5 >= REF(B5, 1) & B1 >= B20), 2,
                                     IF((B5 >= REF(B5, 1) & B1 < B20), 1,
                                     IF((B5 < REF(B5, 1) & B1 >= B20), -1,
                                     IF((B5 < REF(B5, 1) & B1 < B20), -2, 0))));
            C5b.Name = "C5";
            FormulaData C6 = IF(B6 >= REF(B6, 1), 1, 0); C6.Name = "A6";
            FormulaData C6b = IF((B6 >= REF(B6, 1) & B1 >= B20), 2,
                                         IF((B6 >= REF(B6, 1) & B1 < B20), 1,
                                         IF((B6 < REF(B6, 1) & B1 >= B20), -1,
                                         IF((B6 < REF(B6, 1) & B1 < B20), -2, 0))));
            C6b.Name = "C6";
            FormulaData C7 = IF(B7>=REF(B7,1),1,0); C7.Name = "A7";
            FormulaData C7b = IF((B7 >= REF(B7, 1) & B1 >= B20), 2,
                                             IF((B7 >= REF(B7, 1) & B1 < B20), 1,
                                             IF((B7 < REF(B7, 1) & B1 >= B20), -1,
                                             IF((B7 < REF(B7, 1) & B1 < B20), -2, 0))));
            C7b.Name = "C7";
            FormulaData C8 = IF(B8 >= REF(B8, 1), 1, 0); C8.Name = "A8";
            FormulaData C8b = IF((B8 >= REF(B8, 1) & B1 >= B20), 2,
                                                  IF((B8 >= REF(B8, 1) & B1 < B20), 1,
                                                  IF((B8 < REF(B8, 1) & B1 >= B20), -1,
                                                  IF((B8 < REF(B8, 1) & B1 < B20), -2, 0))));
            C8b.Name = "C8";
            FormulaData C9 = IF(B9>=REF(B9,1),1,0); C9.Name = "A9";
            FormulaData C9b = IF((B9 >= REF(B9, 1) & B1 >= B20), 2,
                                  IF((B9 >= REF(B9, 1) & B1 < B20), 1,
                                  IF((B9 < REF(B9, 1) & B1 >= B20), -1,
                                  IF((B9 < REF(B9, 1) & B1 < B20), -2, 0))));
            C9b.Name = "C9";
            FormulaData C10 = IF(B10 >= REF(B10, 1), 1, 0); C10.Name = "A10";
            FormulaData C10b = IF((B10 >= REF(B10, 1) & B1 >= B20), 2,
                                       IF((B10 >= REF(B10, 1) & B1 < B20), 1,
                                       IF((B10 < REF(B10, 1) & B1 >= B20), -1,
                                       IF((B10 < REF(B10, 1) & B1 < B20), -2, 0))));
            C10b.Name = "C10";
            FormulaData C11 = IF(B11>=REF(B11,1),1,0); C11.Name = "A11";
            FormulaData C11b = IF((B11 >= REF(B11, 1) & B1 >= B20), 2,
                           IF((B11 >= REF(B11, 1) & B1 < B20), 1,
                           IF((B11 < REF(B11, 1) & B1 >= B20), -1,
                           IF((B11 < REF(B11, 1) & B1 < B20), -2, 0))));
            C11b.Name = "C11";
            FormulaData C12 = IF(B12 >= REF(B12, 1), 1, 0); C12.Name = "A12";
            FormulaData C12b = IF((B12 >= REF(B12, 1) & B1 >= B20), 2,
                               IF((B12 >= REF(B12, 1) & B1 < B20), 1,
                               IF((B12 < REF(B12, 1) & B1 >= B20), -1,
                               IF((B12 < REF(B12, 1) & B1 < B20), -2, 0))));
            C12b.Name = "C12";
            FormulaData C13 = IF(B13>=REF(B13,1),1,0); C13.Name = "A13";
            FormulaData C13b = IF((B13 >= REF(B13, 1) & B1 >= B20), 2,
                               IF((B13 >= REF(B13, 1) & B1 < B20), 1,
                               IF((B13 < REF(B13, 1) & B1 >= B20), -1,
                               IF((B13 < REF(B13, 1) & B1 < B20), -2, 0))));
            C13b.Name = "C13";
            FormulaData C14 = IF(B14 >= REF(B14, 1), 1, 0); C14.Name = "A14";
            FormulaData C14b = IF((B14 >= REF(B14, 1) & B1 >= B20), 2,
                              IF((B14 >= REF(B14, 1) & B1 < B20), 1,
                              IF((B14 < REF(B14, 1) & B1 >= B20), -1,
                              IF((B14 < REF(B14, 1) & B1 < B20), -2, 0))));
            C14b.Name = "C14";
            FormulaData C15 = IF(B15>=REF(B15,1),1,0); C15.Name = "A15";
            FormulaData C15b = IF((B15 >= REF(B15, 1) & B1 >= B20), 2,
                                              IF((B15 >= REF(B15, 1) & B1 < B20), 1,
                                              IF((B15 < REF(B15, 1) & B1 >= B20), -1,
                                              IF((B15 < REF(B15, 1) & B1 < B20), -2, 0))));
            C15b.Name = "C15";
            FormulaData C16 = IF(B16 >= REF(B16, 1), 1, 0); C16.Name = "A16";
            FormulaData C16b = IF((B16 >= REF(B16, 1) & B1 >= B20), 2,
                                              IF((B16 >= REF(B16, 1) & B1 < B20), 1,
                                              IF((B16 < REF(B16, 1) & B1 >= B20), -1,
                                              IF((B16 < REF(B16, 1) & B1 < B20), -2, 0))));
            C16b.Name = "C16";
            FormulaData C17 = IF(B17>=REF(B17,1),1,0); C17.Name = "A17";
            FormulaData C17b = IF((B17 >= REF(B17, 1) & B1 >= B20), 2,
                                              IF((B17 >= REF(B17, 1) & B1 < B20), 1,
                                              IF((B17 < REF(B17, 1) & B1 >= B20), -1,
                                              IF((B17 < REF(B17, 1) & B1 < B20), -2, 0))));
            C17b.Name = "C17";
            FormulaData C18 = IF(B18 >= REF(B18, 1), 1, 0); C18.Name = "A18";
            FormulaData C18b = IF((B18 >= REF(B18, 1) & B1 >= B20), 2,
                                              IF((B18 >= REF(B18, 1) & B1 < B20), 1,
                                              IF((B18 < REF(B18, 1) & B1 >= B20), -1,
                                              IF((B18 < REF(B18, 1) & B1 < B20), -2, 0))));
            C18b.Name = "C18";
            FormulaData C19 = IF(B19>=REF(B19,1),1,0); C19.Name = "A19";
            FormulaData C19b = IF((B19 >= REF(B19, 1) & B1 >= B20), 2,
                                              IF((B19 >= REF(B19, 1) & B1 < B20), 1,
                                              IF((B19 < REF(B19, 1) & B1 >= B20), -1,
                                              IF((B19 < REF(B19, 1) & B1 < B20), -2, 0))));
            C19b.Name = "C19";
            FormulaData C20 = IF(B20 >= REF(B20, 1), 1, 0); C20.Name = "A20";
            // For B20 the regime test compares B1 with B20 itself, so this score combines B20's
            // slope with the same fast-over-slow check used by every other line.
            FormulaData C20b = IF((B20 >= REF(B20, 1) & B1 >= B20), 2,
                                              IF((B20 >= REF(B20, 1) & B1 < B20), 1,
                                              IF((B20 < REF(B20, 1) & B1 >= B20), -1,
                                              IF((B20 < REF(B20, 1) & B1 < B20), -2, 0))));
            C20b.Name = "C20";
            // Counts how many of the twenty lines are at or above their previous value, so ATotal
            // runs from 0 to 20.
            FormulaData ATotal = C1 + C2 + C3 + C4 + C5 + C6 + C7 + C8 + C9 + C10 + C11 + C12 + C13 + C14 + C15 + C16 + C17 + C18 + C19 + C20;
            ATotal.Name = "ATotal";
            ATotal.SetAttrs("Width3,ColorBlack");

            // Moving average of ATotal over ALEN bars, drawn in red against ATotal's black.
            FormulaData ATotalAvg = MA(ATotal, ALEN);
            ATotalAvg.Name = "ATotalAvg";
            ATotalAvg.SetAttrs("Width3,ColorRed");

            // Sums the twenty signed scores, so CTotal runs from -40 to 40. Example: with B1 >=
            // B20 and 12 lines rising, CTotal = 12*2 + 8*(-1) = 16. With the same 12 rising but B1
            // < B20, it is 12*1 + 8*(-2) = -4.
            FormulaData CTotal = C1b + C2b + C3b + C4b + C5b + C6b + C7b + C8b + C9b + C10b + C11b + C12b + C13b + C14b + C15b + C16b + C17b + C18b + C19b + C20b;
            CTotal.Name = "CTotal";
            CTotal.SetAttrs("Width3,ColorBlue");

            // Same ALEN-bar moving average applied to CTotal, drawn in cyan against CTotal's blue.
            FormulaData CTotalAvg = MA(CTotal, ALEN);
            CTotalAvg.Name = "CTotalAvg";
            CTotalAvg.SetAttrs("Width3,ColorCyan");

            // Upper and lower envelopes of CTotal and its average; they feed only the two
            // zero-line fills below.
            FormulaData CTotal_Max = MAX(CTotal, CTotalAvg);
            CTotal_Max.Name = "Cmx";
            FormulaData CTotal_Min = MIN(CTotal, CTotalAvg);
            CTotal_Min.Name = "Cmn";

            // CTotal_Min > 0 holds only when both CTotal and CTotalAvg are above zero. In that
            // case the region from the lower of the two down to zero is shaded.
            FormulaData Fill = FILLRGN(CTotal_Min > 0, CTotal_Min, 0);
            Fill.SetAttrs("Brush#100000FF");

            // Mirror of the fill above: CTotal_Max < 0 means both are below zero, and the region
            // from the higher one up to zero is shaded.
            FormulaData Fill2 = FILLRGN(CTotal_Max < 0, CTotal_Max, 0);
            Fill2.SetAttrs("Brush#10FF0000");

            // Shades the gap between CTotal and its average with one brush while CTotal is above
            // and another while it is below. Bars where the two are equal match neither condition
            // and stay unshaded.
            FormulaData Fill_C = FILLRGN(CTotal > CTotalAvg, CTotal, CTotalAvg);
            Fill_C.SetAttrs("Brush#400000FF");

            FormulaData Fill2_C = FILLRGN(CTotal < CTotalAvg, CTotal, CTotalAvg);
            Fill2_C.SetAttrs("Brush#40FF0000");

            // Same pair of fills for ATotal against ATotalAvg. Across the six fills the leading
            // byte of the brush string rises from 10 to 40 to 80, so in ARGB terms the ATotal
            // bands are drawn most opaque.
            FormulaData Fill_A = FILLRGN(ATotal > ATotalAvg, ATotal, ATotalAvg);
            Fill_A.SetAttrs("Brush#800000FF");

            FormulaData Fill2_A = FILLRGN(ATotal < ATotalAvg, ATotal, ATotalAvg);
            Fill2_A.SetAttrs("Brush#80FF0000");

            // Returns four lines and six fills. The per-line B, A and C series and the two
            // envelopes are not part of the package; they only feed the totals and fills.
            return new FormulaPackage(new[] {
                                             ATotal,ATotalAvg, CTotal, CTotalAvg,
                                             Fill, Fill2, Fill_C, Fill2_C, Fill_A, Fill2_A }, "");
        }
        /// <summary>
        /// Short display name for the indicator; Description is left empty.
        /// </summary>
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
