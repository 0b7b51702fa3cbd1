using System.Drawing;
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Front-weighted variant of the four-lookback score: nearer lookbacks get larger weights.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Alpha21RS_Front_Weighted : FormulaBase
    {
        #region Inputs
        public double AVG;
        #endregion
        /// Your constructor for user-defined parameters. 
        public HK_Alpha21RS_Front_Weighted()
        {
            AddParam("Avg", "10", "0", "100", "", FormulaParamType.Int);
        }

        /// <summary>
        /// This method is called when the formula engine is ready to run your indicator over the supplied IDataProvider DataProvider
        /// This is the entry point for your indicator
        /// Values from BaseData are accessed by the names above (O for Open, C for Close, etc)
        /// The method must return a FormulaPackage type (normally "return new FormulaPackage(...)" but you can also return
        /// a string value containing the error message you wish to display to the user in case the data requested is not available.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //Temporary variables for segment data.
            FormulaData C5 = REF(C, 5);C5.Name = "C5";
            FormulaData C10 = REF(C, 10);C10.Name = "C10";
            FormulaData C15 = REF(C, 15);C15.Name = "C15";
            FormulaData C21 = REF(C, 21);C21.Name = "C21";
            // Weights are 40, 30, 20, 10 and sum to 100, the same total as the equal-weight
            // version. A +10% change on every lookback still gives 4 + 3 + 2 + 1 = 10.
            FormulaData SEG1 = (C - C5) / C5 * 40; SEG1.Name = "SEG1";
            FormulaData SEG2 = (C - C10) / C10 * 30; SEG2.Name = "SEG2";
            FormulaData SEG3 = (C - C15) / C15 * 20; SEG3.Name = "SEG3";
            FormulaData SEG4 = (C - C21) / C21 * 10; SEG4.Name = "SEG4";
            // Example: close 110 with C5 = 100 and C10, C15, C21 all 110 gives 4 + 0 + 0 + 0 = 4,
            // whereas the equal-weight version gives 2.5.
            FormulaData Alpha21 = SEG1 + SEG2 + SEG3 + SEG4; Alpha21.Name = "Alpha21";
            FormulaData Alpha21A = EMA(Alpha21, AVG);Alpha21A.Name = "Alpha21A";Alpha21A.SetAttrs("width2,Colorred");
            // The bands use a fixed 10-bar window, independent of Avg.
            FormulaData Upper = MA(Alpha21, 10) + 1.3185 * STD(Alpha21, 10); Upper.Name = "Upper"; Upper.SetAttrs("Width2,colorBlack");
            FormulaData Lower = MA(Alpha21, 10) - 1.3185 * STD(Alpha21, 10); Lower.Name = "Lower";Lower.SetAttrs("Width2,ColorBlack");
            // FA fills where Alpha21 is above the signal and FA1 where it is below; the conditions
            // are mutually exclusive.
            FormulaData FA = FILLRGN(Alpha21 > Alpha21A, Alpha21, Alpha21A);FA.SetAttrs("Brush#800000FF");
            FormulaData FA1 = FILLRGN(Alpha21 < Alpha21A, Alpha21, Alpha21A);FA1.SetAttrs("Brush#80FF0000");
            FormulaData mx = MAX(Alpha21, Alpha21A);mx.Name = "mx";
            FormulaData mn = MIN(Alpha21, Alpha21A);mn.Name = "mn";
            // These fills appear only when both lines are on the same side of zero.
            FormulaData FA2 = FILLRGN(mn > 0, mn, 0);FA2.SetAttrs("Brush#200000FF");
            FormulaData FA3 = FILLRGN(mx < 0, mx, 0);FA3.SetAttrs("Brush#20FF0000");

            //The line below helps to remove the text window.
            SETTEXTVISIBLE(Alpha21, false);
            SETTEXTVISIBLE(Alpha21A, false);
            SETTEXTVISIBLE(Upper, false);
            SETTEXTVISIBLE(Lower, false);
            return new FormulaPackage(new FormulaData[] { Alpha21, Alpha21A, Upper, Lower, FA, FA1, FA2, FA3 }, "");
        }
        /// <summary>
        /// Must return a friendly name for you indicator
        /// </summary>
        public override string LongName
        {
            get { return "Alpha21 Relative Strength FW"; }
        }
        /// <summary>
        /// good description of your indicator and its usage. Use "" for no description
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
