/*
 * Two chart formulas build the same two-state series from the bars' close, high and low, and
 * differ only in which flip of that series they mark as an event. Each Run sets the data provider
 * and derives ten-bar high and low levels. It then finds closes crossing those levels and compares
 * how long ago each kind of cross happened. It returns the state series together with the event
 * series.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using static JalveVel.Edge.Scripting.FormulaBase;

    [UserCategory("HK")]
    public class HK_PS_10_Day_Range_Switch_Long : FormulaBase
    {
        public HK_PS_10_Day_Range_Switch_Long()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since C, H and L below are read through this
            // provider.
            DataProvider = DP;
            // The nested MAX over H and REF(H,1) through REF(H,9) spans ten highs, and the nested
            // MIN spans ten lows. When the close is above the previous bar's ten-bar high, this
            // level becomes the ten-bar low; otherwise it stays at the ten-bar high.
            FormulaData D17F = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))));
            D17F.Name = "D17";
            // Mirror of D17: a close below the previous bar's ten-bar low switches this level to
            // the ten-bar high; otherwise it is the ten-bar low.
            FormulaData D18F = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))));
            D18F.Name = "D18";
            FormulaData A10F = CROSS(C, D17F);
            A10F.Name = "A10";
            FormulaData B10F = CROSS(D18F, C);
            B10F.Name = "B10";
            // True where the latest upward cross of D17 is more recent than the latest downward
            // cross of D18. For example, A10 three bars ago and B10 seven bars ago gives 3 < 7,
            // which is true.
            FormulaData CO = BARSSINCE(A10F) < BARSSINCE(B10F);
            CO.Name = "Long10";
            CO.SetAttrs("ColorGreen");
            // Marks the bar where CO rises through 0.5, that is, its switch from false to true.
            FormulaData CrossO = CROSS(CO, 0.5);
            CrossO.Name = "Event";
            // The state series comes first in the package, followed by the event series.
            return new FormulaPackage(new FormulaData[] { CO, CrossO }, "");
        }
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    [UserCategory("HK")]
    public class HK_PS_10_Day_Range_Switch_Short : FormulaBase
    {
        public HK_PS_10_Day_Range_Switch_Short()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData D17F = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))));
            D17F.Name = "D17";

            FormulaData D18F = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))));
            D18F.Name = "D18";

            FormulaData A10F = CROSS(C, D17F);
            A10F.Name = "A10";

            FormulaData B10F = CROSS(D18F, C);
            B10F.Name = "B10";

            // Same state series as the long formula; only the event below differs.
            FormulaData CO = BARSSINCE(A10F) < BARSSINCE(B10F);
            CO.Name = "Long10";
            CO.SetAttrs("ColorGreen");

            // The argument order is reversed from the long formula, so this marks CO falling
            // through 0.5, its switch from true to false.
            FormulaData CrossO = CROSS(0.5, CO);
            CrossO.Name = "Event";
            return new FormulaPackage(new FormulaData[] { CO, CrossO }, "");
        }
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
