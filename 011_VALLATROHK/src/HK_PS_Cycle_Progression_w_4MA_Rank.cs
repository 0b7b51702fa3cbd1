/*
 * Scores the ordering of four moving averages of each bar's mean price and uses that score to gate
 * long and short regime flags. Strict comparisons test 22 of the 24 possible orderings of SMA1 to
 * SMA4, each mapping to a value from +5 to -5, and the parts are summed into Total. Long then
 * needs the up-close condition to have the smaller BARSSINCE count and Total above 0, Short the
 * opposite; both signals and their shaded regions are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// Window in bars for the up and down close counts; N1 to N4 set the four average lengths.
        /// </summary>
        public double N;

        public double N1;

        public double N2;

        public double N3;

        public double N4;

        public HK_PS_Cycle_Progression_w_4MA_Rank()
        {
            // Each call registers a parameter under the name of a public field that Run reads.
            AddParam("N", "5", "2", "100");
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "16", "350");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //排列1
            var price = (O + H + L + C) / 4;
            price.Name = "Price";
            var Var_SMA1 = MA(price, N1);
            Var_SMA1.Name = "SMA1";
            var Var_SMA2 = MA(price, N2);
            Var_SMA2.Name = "SMA2";
            var Var_SMA3 = MA(price, N3);
            Var_SMA3.Name = "SMA3";
            var Var_SMA4 = MA(price, N4);
            Var_SMA4.Name = "SMA4";

            // The fully ordered case, shortest average on top; its mirror 4>3>2>1 scores -5 below,
            // and every positive ordering here has its reverse scored with the opposite sign.
            var P5 = IF(Var_SMA1 > Var_SMA2 & Var_SMA2 > Var_SMA3 & Var_SMA3 > Var_SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(Var_SMA1 > Var_SMA2 & Var_SMA2 > Var_SMA4 & Var_SMA4 > Var_SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(Var_SMA1 > Var_SMA3 & Var_SMA3 > Var_SMA2 & Var_SMA2 > Var_SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(Var_SMA2 > Var_SMA1 & Var_SMA1 > Var_SMA3 & Var_SMA3 > Var_SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The three orderings are mutually exclusive, so their sum is 4 or 0, never 8 or 12.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(Var_SMA2 > Var_SMA1 & Var_SMA1 > Var_SMA4 & Var_SMA4 > Var_SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(Var_SMA1 > Var_SMA3 & Var_SMA3 > Var_SMA4 & Var_SMA4 > Var_SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(Var_SMA1 > Var_SMA4 & Var_SMA4 > Var_SMA2 & Var_SMA2 > Var_SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(Var_SMA2 > Var_SMA3 & Var_SMA3 > Var_SMA1 & Var_SMA1 > Var_SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(Var_SMA3 > Var_SMA1 & Var_SMA1 > Var_SMA2 & Var_SMA2 > Var_SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(Var_SMA1 > Var_SMA4 & Var_SMA4 > Var_SMA3 & Var_SMA3 > Var_SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(Var_SMA3 > Var_SMA2 & Var_SMA2 > Var_SMA1 & Var_SMA1 > Var_SMA4, 1, 0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            var M5 = IF(Var_SMA4 > Var_SMA3 & Var_SMA3 > Var_SMA2 & Var_SMA2 > Var_SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(Var_SMA3 > Var_SMA4 & Var_SMA4 > Var_SMA2 & Var_SMA2 > Var_SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(Var_SMA4 > Var_SMA2 & Var_SMA2 > Var_SMA3 & Var_SMA3 > Var_SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(Var_SMA4 > Var_SMA3 & Var_SMA3 > Var_SMA1 & Var_SMA1 > Var_SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(Var_SMA3 > Var_SMA4 & Var_SMA4 > Var_SMA1 & Var_SMA1 > Var_SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(Var_SMA2 > Var_SMA4 & Var_SMA4 > Var_SMA3 & Var_SMA3 > Var_SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(Var_SMA3 > Var_SMA2 & Var_SMA2 > Var_SMA4 & Var_SMA4 > Var_SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(Var_SMA4 > Var_SMA1 & Var_SMA1 > Var_SMA3 & Var_SMA3 > Var_SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(Var_SMA4 > Var_SMA2 & Var_SMA2 > Var_SMA1 & Var_SMA1 > Var_SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(Var_SMA2 > Var_SMA3 & Var_SMA3 > Var_SMA4 & Var_SMA4 > Var_SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(Var_SMA4 > Var_SMA1 & Var_SMA1 > Var_SMA2 & Var_SMA2 > Var_SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one part is non-zero on a bar, so Total is that part's value. Orderings
            // 2>4>1>3 and 3>1>4>2 match no branch, and any tie between averages fails every strict
            // test, so both give 0 and block Long and Short.
            var TOTAL = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("ColorBlack");


            // kk1 holds where down closes outnumber up closes among the last N bars, kk2 the
            // reverse; unchanged closes count for neither, so a tie leaves both false. With N 5,
            // up, up, down, flat, up gives 3 to 1, so kk2 holds.
            var kk1 = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            kk1.Name = "B";
            var kk2 = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            kk2.Name = "A";


            // Short mirrors both tests, so the two cannot hold together, and a Total of 0 leaves
            // both off.
            var Long = (BARSSINCE(kk2) < BARSSINCE(kk1)) & (TOTAL > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            var Short = (BARSSINCE(kk2) > BARSSINCE(kk1)) & (TOTAL < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Both regions shade between zero and the 0/1 signal on the bars where it is set.
            var kk4 = FILLRGN(Long > 0, 0, Long);
            kk4.SetAttrs("Brush#50008000");

            var kk5 = FILLRGN(Short > 0, 0, Short);
            kk5.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] {
            Long,Short,kk4,kk5
            });
        }

        #region Formula Header

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
