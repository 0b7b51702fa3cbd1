/*
 * Computes eight smoothed lines from each bar's average of open, high, low and close. For each of
 * eight periods (3, 5, 8, 13, 15, 25, 40 and 65), the average passes through six nested EMAs of
 * that period. The third to sixth stages are then mixed with four fixed weights into one output
 * line. All eight lines are returned in one package, longest period first, with their value text
 * hidden.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
    /// <summary>
    /// Takes no parameters: every period and weight is fixed inside Run, so changing one means
    /// editing the code.
    /// </summary>
    [UserCategory("HK")]
    public class HK_8_MA_Tilson : FormulaBase
    {
        #region Constructors

        public HK_8_MA_Tilson()
        {
        }

        #endregion Constructors

        #region Methods

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series or function is used, so that O, H, L, C and EMA
            // work on the bars that DP supplies.
            DataProvider = DP;

            // Plain average of the four prices, e.g. O=10, H=12, L=9, C=11 gives 42 / 4 = 10.5.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";

            // Chain for period 3. Each stage smooths the previous one, so e6 is the sixth nested
            // EMA of A1. e1 and e2 appear in no output and only feed e3.
            FormulaData e1 = EMA(A1, 3);
            e1.Name = "e1";

            FormulaData e2 = EMA(e1, 3);
            e2.Name = "e2";

            FormulaData e3 = EMA(e2, 3);
            e3.Name = "e3";

            FormulaData e4 = EMA(e3, 3);
            e4.Name = "e4";

            FormulaData e5 = EMA(e4, 3);
            e5.Name = "e5";

            FormulaData e6 = EMA(e5, 3);
            e6.Name = "e6";

            // Same six-stage chain for period 5. The chains below repeat it for 8, 13, 15, 25, 40
            // and 65, with Name suffixes a to g marking the chain.
            FormulaData e1_5 = EMA(A1, 5);
            e1_5.Name = "e1a";

            FormulaData e2_5 = EMA(e1_5, 5);
            e2_5.Name = "e2a";

            FormulaData e3_5 = EMA(e2_5, 5);
            e3_5.Name = "e3a";

            FormulaData e4_5 = EMA(e3_5, 5);
            e4_5.Name = "e4a";

            FormulaData e5_5 = EMA(e4_5, 5);
            e5_5.Name = "e5a";

            FormulaData e6_5 = EMA(e5_5, 5);
            e6_5.Name = "e6a";

            FormulaData e1_8 = EMA(A1, 8);
            e1_8.Name = "e1b";

            FormulaData e2_8 = EMA(e1_8, 8);
            e2_8.Name = "e2b";

            FormulaData e3_8 = EMA(e2_8, 8);
            e3_8.Name = "e3b";

            FormulaData e4_8 = EMA(e3_8, 8);
            e4_8.Name = "e4b";

            FormulaData e5_8 = EMA(e4_8, 8);
            e5_8.Name = "e5b";

            FormulaData e6_8 = EMA(e5_8, 8);
            e6_8.Name = "e6b";

            FormulaData e1_13 = EMA(A1, 13);
            e1_13.Name = "e1c";

            FormulaData e2_13 = EMA(e1_13, 13);
            e2_13.Name = "e2c";

            FormulaData e3_13 = EMA(e2_13, 13);
            e3_13.Name = "e3c";

            FormulaData e4_13 = EMA(e3_13, 13);
            e4_13.Name = "e4c";

            FormulaData e5_13 = EMA(e4_13, 13);
            e5_13.Name = "e5c";

            FormulaData e6_13 = EMA(e5_13, 13);
            e6_13.Name = "e6c";

            FormulaData e1_15 = EMA(A1, 15);
            e1_15.Name = "e1d";

            FormulaData e2_15 = EMA(e1_15, 15);
            e2_15.Name = "e2d";

            FormulaData e3_15 = EMA(e2_15, 15);
            e3_15.Name = "e3d";

            FormulaData e4_15 = EMA(e3_15, 15);
            e4_15.Name = "e4d";

            FormulaData e5_15 = EMA(e4_15, 15);
            e5_15.Name = "e5d";

            FormulaData e6_15 = EMA(e5_15, 15);
            e6_15.Name = "e6d";

            FormulaData e1_25 = EMA(A1, 25);
            e1_25.Name = "e1e";

            FormulaData e2_25 = EMA(e1_25, 25);
            e2_25.Name = "e2e";

            FormulaData e3_25 = EMA(e2_25, 25);
            e3_25.Name = "e3e";

            FormulaData e4_25 = EMA(e3_25, 25);
            e4_25.Name = "e4e";

            FormulaData e5_25 = EMA(e4_25, 25);
            e5_25.Name = "e5e";

            FormulaData e6_25 = EMA(e5_25, 25);
            e6_25.Name = "e6e";

            FormulaData e1_40 = EMA(A1, 40);
            e1_40.Name = "e1f";

            FormulaData e2_40 = EMA(e1_40, 40);
            e2_40.Name = "e2f";

            FormulaData e3_40 = EMA(e2_40, 40);
            e3_40.Name = "e3f";

            FormulaData e4_40 = EMA(e3_40, 40);
            e4_40.Name = "e4f";

            FormulaData e5_40 = EMA(e4_40, 40);
            e5_40.Name = "e5f";

            FormulaData e6_40 = EMA(e5_40, 40);
            e6_40.Name = "e6f";

            FormulaData e1_65 = EMA(A1, 65);
            e1_65.Name = "e1g";

            FormulaData e2_65 = EMA(e1_65, 65);
            e2_65.Name = "e2g";

            FormulaData e3_65 = EMA(e2_65, 65);
            e3_65.Name = "e3g";

            FormulaData e4_65 = EMA(e3_65, 65);
            e4_65.Name = "e4g";

            FormulaData e5_65 = EMA(e4_65, 65);
            e5_65.Name = "e5g";

            FormulaData e6_65 = EMA(e5_65, 65);
            e6_65.Name = "e6g";

            // Weights for stages six, five, four and three of every chain. They sum to exactly 1.0
            // (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032). A flat input therefore
            // returns its own level: if A1 stays at 10, every EMA is 10 and each T line is 10.
            FormulaData c1 = (-0.236029032);
            c1.Name = "c1";

            FormulaData c2 = 1.8538590959999999;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            FormulaData c4 = 4.2358010319999995;
            c4.Name = "c4";

            // Every T line is this same weighted sum taken over its own chain; only the period
            // differs between them.
            FormulaData T65 = (c1 * e6_65) + (c2 * e5_65) + (c3 * e4_65) + (c4 * e3_65);
            T65.Name = "T65";
            // The four longest periods use Width3 and the four shortest use Width2. Blue, cyan,
            // red and green repeat in each group, so color alone does not identify a line.
            T65.SetAttrs("Width3,ColorBlue");
            FormulaData T40 = (c1 * e6_40) + (c2 * e5_40) + (c3 * e4_40) + (c4 * e3_40);
            T40.Name = "T40";
            T40.SetAttrs("Width3,ColorCyan");
            FormulaData T25 = (c1 * e6_25) + (c2 * e5_25) + (c3 * e4_25) + (c4 * e3_25);
            T25.Name = "T25";
            T25.SetAttrs("Width3,ColorRed");
            FormulaData T15 = (c1 * e6_15) + (c2 * e5_15) + (c3 * e4_15) + (c4 * e3_15);
            T15.Name = "T15";
            T15.SetAttrs("Width3,ColorGreen");

            FormulaData T13 = (c1 * e6_13) + (c2 * e5_13) + (c3 * e4_13) + (c4 * e3_13);
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = (c1 * e6_8) + (c2 * e5_8) + (c3 * e4_8) + (c4 * e3_8);
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = (c1 * e6_5) + (c2 * e5_5) + (c3 * e4_5) + (c4 * e3_5);
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = (c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3);
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // Only the value text is switched off here; all eight lines stay in the returned
            // package.
            SETTEXTVISIBLE(T65, false);
            SETTEXTVISIBLE(T40, false);
            SETTEXTVISIBLE(T25, false);
            SETTEXTVISIBLE(T15, false);
            SETTEXTVISIBLE(T13, false);
            SETTEXTVISIBLE(T8, false);
            SETTEXTVISIBLE(T5, false);
            SETTEXTVISIBLE(T3, false);

            // Only the eight T lines are returned; the EMA stages and the weights stay internal to
            // Run.
            return new FormulaPackage(new FormulaData[] { T65, T40, T25, T15, T13, T8, T5, T3 }, "");
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Display name "Ma"; Description below returns an empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Ma"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion Properties
    }
}
