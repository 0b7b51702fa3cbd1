/*
 * Computes a two-line oscillator from each bar's typical price. It smooths the price with an EMA
 * over CLEN, then normalises the price's distance from that EMA by an EMA of the absolute
 * distance. The result is smoothed over ALEN to give wt1. wt2 is a 4-bar simple average of wt1,
 * and wt3 is their difference, drawn with the colorstick style. Fixed level lines at ±30, ±53 and
 * ±60, plus two constant bands, complete the returned package.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_WaveTrend : FormulaBase
    {
        /// <summary>
        /// CLEN sets both EMAs on the price side, and ALEN sets the EMA of the normalised index.
        /// </summary>
        public Double CLEN;
        public Double ALEN;

        public HK_WaveTrend()
        {
            #region "Parameters"
            this.AddParam("CLen", "8", "2", "100", "", FormulaParamType.Int);
            this.AddParam("ALen", "13", "2", "100", "", FormulaParamType.Int);
            #endregion
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // ap = (high+low+close)/3
            FormulaData ap = (HIGH + LOW + CLOSE) / 3; ap.Name = "ap";
            // esa = ema(ap, c)
            FormulaData esa = FormulaBase.EMA(ap, CLEN); esa.Name = "esa";
            // d = ema(abs(ap - esa), c)
            FormulaData d = FormulaBase.EMA(FormulaBase.ABS(ap - esa), CLEN); d.Name = "D";
            // ci = (ap - esa) / (0.015 * d)
            FormulaData ci = (ap - esa) / (0.015 * d); ci.Name = "CI";
            // tci = ema(ci, a)
            FormulaData tci = FormulaBase.EMA(ci, ALEN); tci.Name = "TCI";
            // wt1 = tci
            FormulaData wt1 = tci.Clone(); wt1.Name = "wt1";
            wt1.SetAttrs("Width3,ColorBlue");
            // wt2 = sma(tci, 4)
            FormulaData wt2 = FormulaBase.SMA(wt1, 4); wt2.Name = "wt2";
            wt2.SetAttrs("width3,ColorRed");
            // wt3 = colorstick
            FormulaData wt3 = wt1 - wt2; wt3.Name = "wt3";
            wt3.SetAttrs("colorstick");

            // line cross sign
            FormulaData Cross1 = this.FILLRGN(wt1 > wt2, wt1, wt2); Cross1.SetAttrs("Brush#3500FFFF");
            FormulaData Cross2 = this.FILLRGN(wt1 < wt2, wt1, wt2); Cross2.SetAttrs("brush#35FF00FF");

            // levels
            FormulaData p6 = 60; p6.Name = "P6"; p6.SetAttrs("width1,colorRed");
            FormulaData p5 = 53; p5.Name = "P5"; p5.SetAttrs("width1,colorRed");
            FormulaData p3 = 30; p3.Name = "P3"; p3.SetAttrs("width1,ColorOrange");
            FormulaData m6 = -60; m6.Name = "M6"; m6.SetAttrs("width1,colorGreen");
            FormulaData m5 = -53; m5.Name = "M5"; m5.SetAttrs("width1,colorGreen");
            FormulaData m3 = -30; m3.Name = "M3"; m3.SetAttrs("width1,ColorOrange");

            this.SETTEXTVISIBLE(wt1, false);
            this.SETTEXTVISIBLE(wt2, false);
            this.SETTEXTVISIBLE(wt3, false);
            this.SETTEXTVISIBLE(p6, false);
            this.SETTEXTVISIBLE(p5, false);
            this.SETTEXTVISIBLE(p3, false);
            this.SETTEXTVISIBLE(m6, false);
            this.SETTEXTVISIBLE(m5, false);
            this.SETTEXTVISIBLE(m3, false);

            // The condition 1 holds on every bar, so these bands fill between 60 and 53 and
            // between -53 and -60 across the whole chart.
            FormulaData Cross3 = this.FILLRGN(1, p6, p5);
            Cross3.SetAttrs("Brush#15FF0000");
            FormulaData Cross4 = this.FILLRGN(1, m5, m6);
            Cross4.SetAttrs("Brush#15008000");

            // ap, esa, d, ci and tci are only intermediate steps and are not returned. wt1 carries
            // the values of tci into the output.
            FormulaData[] vals = new FormulaData[] { wt1, wt2, wt3, Cross1, Cross2, p6, p5, p3, m6, m5, m3, Cross3, Cross4 };

            return new FormulaPackage(vals, "");
        }
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
