using System.Drawing;
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Equal-weight score over four lookbacks (5, 10, 15, 21 bars), with an EMA signal line,
    /// deviation bands and fills.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Alpha21RS : FormulaBase
    {
        #region Inputs
        public double AVG;
        #endregion
        /// Your constructor for user-defined parameters. 
        public HK_Alpha21RS()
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
            // The deepest lookback is 21 bars, so Alpha21 depends on the close 21 bars back.
            FormulaData C5 = REF(C, 5);C5.Name = "C5";
            FormulaData C10 = REF(C, 10);C10.Name = "C10";
            FormulaData C15 = REF(C, 15);C15.Name = "C15";
            FormulaData C21 = REF(C, 21);C21.Name = "C21";
            // Each segment is the fractional change since n bars ago, times 25. Example: close 110
            // against C5 of 100 gives 0.1 * 25 = 2.5.
            FormulaData SEG1 = (C - C5) / C5 * 25; SEG1.Name = "SEG1";
            FormulaData SEG2 = (C - C10) / C10 * 25; SEG2.Name = "SEG2";
            FormulaData SEG3 = (C - C15) / C15 * 25; SEG3.Name = "SEG3";
            FormulaData SEG4 = (C - C21) / C21 * 25; SEG4.Name = "SEG4";
            // The four weights of 25 sum to 100, so a +10% change over every lookback gives 2.5 *
            // 4 = 10.
            FormulaData Alpha21 = SEG1 + SEG2 + SEG3 + SEG4; Alpha21.Name = "Alpha21"; Alpha21.SetAttrs("Width2, ColorBlue");
            // The signal line smooths Alpha21 over Avg bars.
            FormulaData Alpha21A = EMA(Alpha21, AVG);Alpha21A.Name = "Alpha21A";Alpha21A.SetAttrs("width2,Colorred");
            // The band window is fixed at 10 bars and does not follow the Avg parameter.
            FormulaData Upper = MA(Alpha21, 10) + 1.3185 * STD(Alpha21, 10); Upper.Name = "Upper"; Upper.SetAttrs("Width2,colorBlack");
            FormulaData Lower = MA(Alpha21, 10) - 1.3185 * STD(Alpha21, 10); Lower.Name = "Lower";Lower.SetAttrs("Width2,ColorBlack");
            // FA fills where Alpha21 is above its signal and FA1 where it is below; the two
            // conditions never hold on the same bar.
            FormulaData FA = FILLRGN(Alpha21 > Alpha21A, Alpha21, Alpha21A);FA.SetAttrs("Brush#800000FF");
            FormulaData FA1 = FILLRGN(Alpha21 < Alpha21A, Alpha21, Alpha21A);FA1.SetAttrs("Brush#80FF0000");
            FormulaData mx = MAX(Alpha21, Alpha21A);mx.Name = "mx";
            FormulaData mn = MIN(Alpha21, Alpha21A);mn.Name = "mn";
            // mn above zero means both Alpha21 and its signal are positive; mx below zero means
            // both are negative.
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
            get { return "Osc"; }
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
