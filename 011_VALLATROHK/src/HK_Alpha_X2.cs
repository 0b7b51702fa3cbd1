/*
 * Measures how far the chart symbol's one-bar percentage moves exceed what its beta against a
 * comparison symbol, SYM, would predict, averaged over two windows. Run gets beta series for N1
 * and N2 through FML and builds one-bar percent changes for both the chart close and SYM's close.
 * It then sets Alpha = (sum of own changes - beta * sum of SYM changes) / window length. Alpha1
 * gets deviation bands, and fills shade each line against zero.
 */
using System;
using System.Drawing;
using System.Windows;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Alpha_X2 : FormulaBase
    {
        #region Inputs
        public double N1;
        public double N2;
        /// <summary>
        /// Symbol of the comparison series; the constructor's default is SPY.
        /// </summary>
        public string SYM = "";
        #endregion

        public HK_Alpha_X2()
        {

            AddParam("Sym", "SPY", "", "", "", FormulaParamType.String);
            AddParam("N1", "10", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "40", "4", "100", "", FormulaParamType.Int);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Beta1 = FML("Beta(SYM, N1)");Beta1.Name = "Beta1";
            FormulaData Beta2 = FML("Beta(SYM, N2)");Beta2.Name = "Beta2";
            FormulaData PctChg1 = 100 * (C - REF(C, 1)) / REF(C, 1);PctChg1.Name = "PctChg1";
            FormulaData Idx = FML(SYM, "C");Idx.Name = "Idx";
            FormulaData PctChg1Idx = 100 * (Idx - REF(Idx, 1)) / REF(Idx, 1);PctChg1Idx.Name = "PctChg1Idx";
            // For N1 = 10, own changes summing to 5, SYM changes summing to 3 and Beta1 = 1.2,
            // Alpha1 = (5 - 3.6) / 10 = 0.14 per bar.
            FormulaData Alpha1 = (SUM(PctChg1, N1) - Beta1 * SUM(PctChg1Idx, N1)) / N1; Alpha1.Name = "Alpha1";Alpha1.SetAttrs("width3,ColorBlue");
            FormulaData Alpha2 = (SUM(PctChg1, N2) - Beta2 * SUM(PctChg1Idx, N2)) / N2; Alpha2.Name = "Alpha2";Alpha2.SetAttrs("Width3,ColorRed");
            // The bands use the short window N1 for both the mean and the standard deviation of
            // Alpha1.
            FormulaData Upper = MA(Alpha1, N1) + 1.3185 * STD(Alpha1, N1); Upper.Name = "Upper"; Upper.SetAttrs("Width2,colorBlack");
            FormulaData Lower = MA(Alpha1, N1) - 1.3185 * STD(Alpha1, N1); Lower.Name = "Lower"; Lower.SetAttrs("Width2,ColorBlack");
            FormulaData mx = MAX(Alpha1, Alpha2);mx.Name = "Mx";
            FormulaData mn = MIN(Alpha1, Alpha2);mn.Name = "Mn";

            // FA and FA1 shade each line's positive part down to zero, and FA2 and FA3 each
            // negative part up to zero; FA4 and FA5 add a stronger fill only where both lines are
            // above zero or both are below.
            FormulaData FA = FILLRGN(Alpha1 > 0, Alpha1, 0);FA.SetAttrs("Brush#400000FF");
            FormulaData FA1 = FILLRGN(Alpha2 > 0, Alpha2, 0);FA1.SetAttrs("Brush#400000FF");
            FormulaData FA2 = FILLRGN(Alpha1 < 0, 0, Alpha1);FA2.SetAttrs("Brush#40FF0000");
            FormulaData FA3 = FILLRGN(Alpha2 < 0, 0, Alpha2);FA3.SetAttrs("Brush#40FF0000");
            FormulaData FA4 = FILLRGN(mn > 0, mn, 0);FA4.SetAttrs("Brush#FF0000FF");
            FormulaData FA5 = FILLRGN(mx < 0, mx, 0);FA5.SetAttrs("Brush#FFFF0000");
            //The line below helps to remove the text window.
            SETTEXTVISIBLE(Alpha1, false);
            SETTEXTVISIBLE(Alpha2, false);
            SETTEXTVISIBLE(Upper, false);
            SETTEXTVISIBLE(Lower, false);
            return new FormulaPackage(new FormulaData[] { Alpha1, Alpha2, Upper, Lower, FA, FA1, FA2, FA3, FA4, FA5 }, "");
        }
        public override string LongName
        {
            get { return "osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
