/*
 * Scores each bar by where the Tenkan/Kijun range lies relative to the Ichimoku cloud, on a step
 * scale from -2 to 2, and by where the close lies relative to that range, as -0.5, 0 or 0.5. Run
 * assigns the data provider, builds Tenkan, Kijun and the two Senkou spans, reduces them to the
 * range edges m and n and the cloud edges p and q, and turns those into the two step series with
 * shaded fills. Only the scores and fills are returned, so the Ichimoku lines themselves are not
 * plotted.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ichimoku_Cloud_Strength : FormulaBase 
    {
        /// <summary>
        /// Window lengths read in Run; KijunPeriod also sets the cloud shift and, doubled, the
        /// SenkouB window.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;

        public HK_Ichimoku_Cloud_Strength()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.INTEGER);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // windows.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData) 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData) 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, - KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            var m = MIN(Tenkan, Kijun);
            m.Name = "MnTK";
            var n = MAX(Tenkan, Kijun);
            n.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Both spans are read KIJUNPERIOD bars back; with the defaults SenkouB covers 52 bars.
            var SenkouA = REF((Tenkan + Kijun) / (FormulaData) 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            var SenkouB = (REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / (FormulaData) 2, KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // p and q are the cloud's bottom and top, as m and n are the bottom and top of the
            // Tenkan/Kijun range.
            var p = MIN(SenkouA, SenkouB);
            p.Name = "MnSAB";
            var q = MAX(SenkouA, SenkouB);
            q.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Conditions are tested in order: -2 when Tenkan/Kijun are wholly below the cloud, 2
            // when wholly above. Otherwise 1 when the range extends above the cloud, -1 when it
            // extends below the cloud, and 0 when it lies within the cloud.
            var ICS = IF(n < p, -2, IF(m > q, 2, IF(n > q, 1, IF(m < p, -1, 0))));
            // Example: Tenkan 105, Kijun 100 and a cloud from 102 to 108 give m 100 and n 105;
            // neither wholly-outside test holds, n is not above 108, and m is below 102, so ICS is
            // -1. A range wider than the whole cloud meets the n > q test first and scores 1.
            ICS.Name = "ICS";
            ICS.SetAttrs("width2,ColorBlue");

            // pos and pos0 share one colour, so a score of 2 is shaded down to 0 in two
            // overlapping layers; Neg0 and neg mirror this below zero.
            var pos = FILLRGN(ICS >= 1, ICS, 1);
            pos.SetAttrs("Brush#30008000");

            var pos0 = FILLRGN(ICS >= 0, ICS, 0);
            pos0.SetAttrs("Brush#30008000");

            var Neg0 = FILLRGN(ICS <= 0, ICS, 0);
            Neg0.SetAttrs("Brush#308B008B");

            var neg = FILLRGN(ICS <= -1, ICS, -1);
            neg.SetAttrs("Brush#308B008B");

            // Returns 0.5 when the close is at or above the upper Tenkan/Kijun line, -0.5 when it
            // is below the lower line, and 0 when it lies between the two lines.
            var CXTK = IF(CLOSE >= n, 0.5, IF(CLOSE < m, -0.5, 0));
            // With n at 105, a close of 106 gives 0.5; a close exactly on n also gives 0.5, while
            // a close exactly on m gives 0.
            CXTK.Name = "CXTK";
            CXTK.SetAttrs("width2,ColorBlack");

            // The two fills shade CXTK against zero; at 0 both conditions hold, but the region has
            // no height.
            var CXTK0 = FILLRGN(CXTK >= 0, CXTK, 0);
            CXTK0.SetAttrs("Brush#800000FF");

            var Neg1 = FILLRGN(CXTK <= 0, CXTK, 0);
            Neg1.SetAttrs("Brush#80FF0000");

            SETTEXTVISIBLE(ICS, false);

            return new FormulaPackage(new FormulaData[]
            {
                ICS, pos, pos0, Neg0, neg, CXTK, CXTK0, Neg1
            }, "");

        }

        public override string LongName
        {
            get
            {
                return @"";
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
