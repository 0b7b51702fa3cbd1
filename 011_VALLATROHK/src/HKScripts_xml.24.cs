/*
 * Three chart formulas build the same momentum score from the close series and differ only in the
 * event they return. Each Run compares ten rate-of-change series, with lookbacks from 7 to 70 bars
 * in steps of 7, against their own moving averages. It turns each comparison into a 0 or 1 flag
 * and scales the flag sum by 10 into a Total from 0 to 100. The XA50 class marks bars where Total
 * crosses above 50, and the XB50 class marks bars where it crosses below 50. The LANDANIX class
 * marks bars where Total crosses above its three-bar average. Each Run sets its provider before
 * building any series and hands back only the event series in its package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Fixed-level variant that marks bars where Total crosses above 50. Total moves in steps of
    /// 10, so being above 50 means at least six of the ten flags are set.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_7_Thru_70_XA50 : FormulaBase
    {
        #region Implementation of IScriptingFormula

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Hands the caller's provider to the base class before any CLOSE-based series below is
            // built.
            DataProvider = DP;

            // Percent change of the close against the close 7 bars back. For example, a close of
            // 110 against 100 gives (110 - 100) / 100 * 100 = 10. The later ROC series repeat this
            // with lookbacks of 14, 21 and so on up to 70.
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 7)) / REF(CLOSE, 7) * 100;
            ROC5.Name = "ROC5";

            // Each average period is roughly half of its ROC lookback (7 to 3, 14 to 7, up to 70
            // to 35). The LANDANIX and XB50 classes repeat these pairs exactly, so a change here must
            // be copied there or the three events stop sharing one score.
            FormulaData ROCMA5 = MA(ROC5, 3);
            ROCMA5.Name = "ROCMA5";
            
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 14)) / REF(CLOSE, 14) * 100;
            ROC10.Name = "ROC10";

            FormulaData ROCMA10 = MA(ROC10, 7);
            ROCMA10.Name = "ROCMA10";
            
            FormulaData ROC15 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100;
            ROC15.Name = "ROC15";

            FormulaData ROCMA15 = MA(ROC15, 10);
            ROCMA15.Name = "ROCMA15";
            
            FormulaData ROC20 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100;
            ROC20.Name = "ROC20";

            FormulaData ROCMA20 = MA(ROC20, 14);
            ROCMA20.Name = "ROCMA20";
            
            FormulaData ROC25 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;
            ROC25.Name = "ROC25";

            FormulaData ROCMA25 = MA(ROC25, 17);
            ROCMA25.Name = "ROCMA25";
            
            FormulaData ROC30 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100;
            ROC30.Name = "ROC30";
            
            FormulaData ROCMA30 = MA(ROC30, 21);
            ROCMA30.Name = "ROCMA30";
            
            FormulaData ROC35 = (CLOSE - REF(CLOSE, 49)) / REF(CLOSE, 49) * 100;
            ROC35.Name = "ROC35";
            
            FormulaData ROCMA35 = MA(ROC35, 24);
            ROCMA35.Name = "ROCMA35";
            
            FormulaData ROC40 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;
            ROC40.Name = "ROC40";
            
            FormulaData ROCMA40 = MA(ROC40, 28);
            ROCMA40.Name = "ROCMA40";
            
            FormulaData ROC45 = (CLOSE - REF(CLOSE, 63)) / REF(CLOSE, 63) * 100;
            ROC45.Name = "ROC45";
            
            FormulaData ROCMA45 = MA(ROC45, 31);
            ROCMA45.Name = "ROCMA45";
            
            // Longest leg: each ROC50 value needs the close 70 bars back, and its 35-bar average
            // spans 35 such values. One bar of ROCMA50 therefore draws on 105 closes, the deepest
            // history any series here needs.
            FormulaData ROC50 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100;
            ROC50.Name = "ROC50";
            
            FormulaData ROCMA50 = MA(ROC50, 35);
            ROCMA50.Name = "ROCMA50";

            // A flag is 1 when the ROC is at or above its average, so a tie counts as rising. For
            // example, ROC5 = 4 against ROCMA5 = 4 gives 1, while 3.9 against 4 gives 0.
            FormulaData A5 = IF(ROC5 >= ROCMA5, 1, 0);
            A5.Name = "A5";
            
            FormulaData A10 = IF(ROC10 >= ROCMA10, 1, 0);
            A10.Name = "A10";
            
            FormulaData A15 = IF(ROC15 >= ROCMA15, 1, 0);
            A15.Name = "A15";
            
            FormulaData A20 = IF(ROC20 >= ROCMA20, 1, 0);
            A20.Name = "A20";
            
            FormulaData A25 = IF(ROC25 >= ROCMA25, 1, 0);
            A25.Name = "A25";
            
            FormulaData A30 = IF(ROC30 >= ROCMA30, 1, 0);
            A30.Name = "A30";
            
            FormulaData A35 = IF(ROC35 >= ROCMA35, 1, 0);
            A35.Name = "A35";
            
            FormulaData A40 = IF(ROC40 >= ROCMA40, 1, 0);
            A40.Name = "A40";
            
            FormulaData A45 = IF(ROC45 >= ROCMA45, 1, 0);
            A45.Name = "A45";
            
            FormulaData A50 = IF(ROC50 >= ROCMA50, 1, 0);
            A50.Name = "A50";
            
            // Sums the ten 0/1 flags and multiplies by 10, so Total is a multiple of 10 between 0
            // and 100. With seven flags set it is 70, and with none it is 0.
            FormulaData Total =(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // Three-bar average of Total, drawn wider and in red so it stands apart from the black
            // Total line.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Compares against the constant 50 rather than TotalA. Because Total moves in steps of
            // 10, it can sit exactly on 50 when five flags are set. Whether such a bar counts as
            // crossed then depends on how CROSSABOVE treats equality.
            FormulaData A1 = CROSSABOVE(Total, 50);
            A1.Name = "Event";
            A1.SetAttrs("ColorGreen");       
            
            // Only the event series goes into the package. Total, TotalA and the intermediate
            // series are built and named here but are not returned.
            return new FormulaPackage(new FormulaData[] { A1 }, "");
        }
        #endregion

        #region Description

        /// <summary>
        /// User long name. For UI display purpose
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// Description for this formula, this defines when the formula can generate Signal
        /// </summary>
        public override string Description
        {
            get
            {
                // Returns empty text, so this formula carries no description.
                return "";
            }
        }
        #endregion //Description
    }
    /// <summary>
    /// Crossover variant that builds the identical score but marks bars where Total crosses above
    /// its own three-bar average TotalA. The trigger is not tied to a fixed level, so a rise in the
    /// score can fire at any height.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_7_Thru_70_LANDANIX : FormulaBase
    {
        #region Implementation of IScriptingFormula

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ROC5 = (CLOSE - REF(CLOSE, 7)) / REF(CLOSE, 7) * 100;
            ROC5.Name = "ROC5";

            FormulaData ROCMA5 = MA(ROC5, 3);
            ROCMA5.Name = "ROCMA5";

            FormulaData ROC10 = (CLOSE - REF(CLOSE, 14)) / REF(CLOSE, 14) * 100;
            ROC10.Name = "ROC10";

            FormulaData ROCMA10 = MA(ROC10, 7);
            ROCMA10.Name = "ROCMA10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100;
            ROC15.Name = "ROC15";

            FormulaData ROCMA15 = MA(ROC15, 10);
            ROCMA15.Name = "ROCMA15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100;
            ROC20.Name = "ROC20";

            FormulaData ROCMA20 = MA(ROC20, 14);
            ROCMA20.Name = "ROCMA20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;
            ROC25.Name = "ROC25";

            FormulaData ROCMA25 = MA(ROC25, 17);
            ROCMA25.Name = "ROCMA25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100;
            ROC30.Name = "ROC30";

            FormulaData ROCMA30 = MA(ROC30, 21);
            ROCMA30.Name = "ROCMA30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 49)) / REF(CLOSE, 49) * 100;
            ROC35.Name = "ROC35";

            FormulaData ROCMA35 = MA(ROC35, 24);
            ROCMA35.Name = "ROCMA35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;
            ROC40.Name = "ROC40";

            FormulaData ROCMA40 = MA(ROC40, 28);
            ROCMA40.Name = "ROCMA40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 63)) / REF(CLOSE, 63) * 100;
            ROC45.Name = "ROC45";

            FormulaData ROCMA45 = MA(ROC45, 31);
            ROCMA45.Name = "ROCMA45";

            FormulaData ROC50 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100;
            ROC50.Name = "ROC50";

            FormulaData ROCMA50 = MA(ROC50, 35);
            ROCMA50.Name = "ROCMA50";

            FormulaData A5 = IF(ROC5 >= ROCMA5, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(ROC10 >= ROCMA10, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ROC15 >= ROCMA15, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(ROC20 >= ROCMA20, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ROC25 >= ROCMA25, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(ROC30 >= ROCMA30, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ROC35 >= ROCMA35, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(ROC40 >= ROCMA40, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ROC45 >= ROCMA45, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(ROC50 >= ROCMA50, 1, 0);
            A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Here TotalA feeds the event, so its 3-bar period sets how fast the signal reacts.
            // After two bars at 40, a step to 60 gives TotalA = (40 + 40 + 60) / 3 ≈ 46.7, which
            // leaves Total above it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks the bar where Total moves from not above TotalA to above it, not every bar on
            // which Total stays above. Since TotalA trails Total, a steady rise shows up at its
            // start.
            FormulaData A1 = CROSSABOVE(Total, TotalA);
            A1.Name = "Event";
            A1.SetAttrs("ColorGreen");

            // As in the other variants, the package holds only the event series.
            return new FormulaPackage(new FormulaData[] { A1 }, "");
        }
        #endregion

        #region Description

        /// <summary>
        /// User long name. For UI display purpose
        /// </summary>
        public override string LongName
        {
            get
            {
                // Same display name as the other two variants.
                return "Event";
            }
        }

        /// <summary>
        /// Description for this formula, this defines when the formula can generate Signal
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion //Description
    }
    /// <summary>
    /// Fixed-level variant that is the mirror of XA50 and marks bars where Total crosses below 50.
    /// Below 50 means at most four of the ten flags are set. Its event is drawn in red, against the
    /// green used by the other two.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_7_Thru_70_XB50 : FormulaBase
    {
        #region Implementation of IScriptingFormula

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ROC5 = (CLOSE - REF(CLOSE, 7)) / REF(CLOSE, 7) * 100;
            ROC5.Name = "ROC5";

            FormulaData ROCMA5 = MA(ROC5, 3);
            ROCMA5.Name = "ROCMA5";

            FormulaData ROC10 = (CLOSE - REF(CLOSE, 14)) / REF(CLOSE, 14) * 100;
            ROC10.Name = "ROC10";

            FormulaData ROCMA10 = MA(ROC10, 7);
            ROCMA10.Name = "ROCMA10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100;
            ROC15.Name = "ROC15";

            FormulaData ROCMA15 = MA(ROC15, 10);
            ROCMA15.Name = "ROCMA15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100;
            ROC20.Name = "ROC20";

            FormulaData ROCMA20 = MA(ROC20, 14);
            ROCMA20.Name = "ROCMA20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;
            ROC25.Name = "ROC25";

            FormulaData ROCMA25 = MA(ROC25, 17);
            ROCMA25.Name = "ROCMA25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100;
            ROC30.Name = "ROC30";

            FormulaData ROCMA30 = MA(ROC30, 21);
            ROCMA30.Name = "ROCMA30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 49)) / REF(CLOSE, 49) * 100;
            ROC35.Name = "ROC35";

            FormulaData ROCMA35 = MA(ROC35, 24);
            ROCMA35.Name = "ROCMA35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;
            ROC40.Name = "ROC40";

            FormulaData ROCMA40 = MA(ROC40, 28);
            ROCMA40.Name = "ROCMA40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 63)) / REF(CLOSE, 63) * 100;
            ROC45.Name = "ROC45";

            FormulaData ROCMA45 = MA(ROC45, 31);
            ROCMA45.Name = "ROCMA45";

            FormulaData ROC50 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100;
            ROC50.Name = "ROC50";

            FormulaData ROCMA50 = MA(ROC50, 35);
            ROCMA50.Name = "ROCMA50";

            FormulaData A5 = IF(ROC5 >= ROCMA5, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(ROC10 >= ROCMA10, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ROC15 >= ROCMA15, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(ROC20 >= ROCMA20, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ROC25 >= ROCMA25, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(ROC30 >= ROCMA30, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ROC35 >= ROCMA35, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(ROC40 >= ROCMA40, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ROC45 >= ROCMA45, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(ROC50 >= ROCMA50, 1, 0);
            A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // A drop from 60 to 40 crosses below 50. A bar landing exactly on 50 depends on how
            // CROSSBELOW treats equality.
            FormulaData A1 = CROSSBELOW(Total, 50);
            A1.Name = "Event";
            A1.SetAttrs("ColorRed");

            // Only the falling-through-50 event is returned; Total and TotalA stay local.
            return new FormulaPackage(new FormulaData[] { A1 }, "");
        }
        #endregion

        #region Description

        /// <summary>
        /// User long name. For UI display purpose
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// Description for this formula, this defines when the formula can generate Signal
        /// </summary>
        public override string Description
        {
            get
            {
                // Empty description text, as in the other variants.
                return "";
            }
        }
        #endregion //Description
    }
}
