/*
 * Ranks how four moving averages of each bar's average price are stacked, and builds a two-state
 * signal from the N-bar moving average of the close. The package it returns carries only the Long
 * and Short state lines and their shaded fills. Run assigns the data provider first so that O, H,
 * L and C resolve against it. Every series is then derived bar by bar through the formula
 * functions, using the periods held in the six public fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Derivitive_MA_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// Registers six parameters by name, each with three further string values. The first of
        /// these gives ranking averages of 5, 20, 60 and 120 bars and a 28-bar radar average.
        /// </summary>
        public HK_PS_Derivitive_MA_w_4MA_Rank()
        {
            AddParam("N", "28", "2", "100");
            AddParam("N1", "5", "2", "100");
            AddParam("N2", "5", "2", "200");
            AddParam("N3", "20", "4", "250");
            AddParam("N4", "60", "8", "300");
            AddParam("N5", "120", "16", "350");
        }
        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            #region 均線排列
            #region 移動平均
            // Mean of open, high, low and close: for example 10, 12, 9 and 11 give 10.5.
            FormulaData X = (O + H + L + C)/4;
            X.Name = "Price";
            FormulaData A = MA(X, N2);
            A.Name = "SMA1";
            FormulaData B = MA(X, N3);
            B.Name = "SMA2";
            FormulaData C1 = MA(X, N4);
            C1.Name = "SMA3";
            FormulaData D = MA(X, N5);
            D.Name = "SMA4";
            #endregion
            #region 多頭排列
            // Scores the stacking order of A through D: 5 when A>B>C1>D, and lower values for
            // other orders. The M series mirror this with negative scores up to -5 for D>C1>B>A.
            // Comparisons are strict, so on any tie every term is 0.
            FormulaData P5 = IF(A > B & B > C1 & C1 > D, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P4 = IF(A > B & B > D & D > C1, 4, 0) + IF(A > C1 & C1 > B & B > D, 4, 0) + IF(B > A & A > C1 & C1 > D, 4, 0);
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(B > A & A > D & D > C1, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P2 = IF(A > C1 & C1 > D & D > B, 2, 0) + IF(A > D & D > B & B > C1, 2, 0) + IF(B > C1 & C1 > A & A > D, 2, 0) + IF(C1 > A & A > B & B > D, 2, 0);
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P1 = IF(A > D & D > C1 & C1 > B, 1, 0) + IF(C1 > B & B > A & A > D, 1, 0);
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            #endregion
            #region 空頭排列
            FormulaData M5 = IF(D > C1 & C1 > B & B > A, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M4 = IF(C1 > D & D > B & B > A, -4, 0) + IF(D > B & B > C1 & C1 > A, -4, 0) + IF(D > C1 & C1 > A & A > B, -4, 0);
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(C1 > D & D > A & A > B, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M2 = IF(B > D & D > C1 & C1 > A, -2, 0) + IF(C1 > B & B > D & D > A, -2, 0) + IF(D > A & A > C1 & C1 > B, -2, 0) + IF(D > B & B > A & A > C1, -2, 0);
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M1 = IF(B > C1 & C1 > D & D > A, -1, 0) + IF(D > A & A > B & B > C1, -1, 0);
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            #endregion
            // Only one ordering can hold on a bar, so at most one term is nonzero and Total falls
            // between -5 and 5.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            #endregion
            #region 雷達指標
            // Spread of the close average over the last N1 bars as a percent of the close: a high
            // of 102, a low of 100 and a close of 100 give 2.
            FormulaData tai = (HHV(MA(C, N), N1) - LLV(MA(C, N), N1)) / C * 100;
            tai.Name = "tai";
            // True when the previous bar's average is the lowest of the last four bars, which
            // includes the current one.
            FormulaData a = REF(MA(C, N), 1) == LLV(MA(C, N), 4);
            a.Name = "a";
            // True only on the bar where tai drops below 4 after being at least 4 on the bar
            // before.
            FormulaData b = tai < 4 & REF(tai, 1) >= 4;
            b.Name = "b";
            // Long is set when a happened more recently than b, and Short when b did. If both last
            // happened on the same bar, both lines are 0.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Fills between zero and each state line wherever that line is positive.
            FormulaData p = FILLRGN(Long > 0, 0, Long);
            p.SetAttrs("Brush#50008000");
            FormulaData q = FILLRGN(Short > 0, 0, Short);
            q.SetAttrs("Brush#50800000");
            #endregion



            return new FormulaPackage(new FormulaData[] {Long, Short, p, q });
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }



}
