/*
 * Draws a cumulative line built from each bar's close-to-open move relative to its range, along
 * with EMAs of that line over 8, 9 and 24 bars. One pair of fills shades between the 9-bar and
 * 24-bar EMAs according to which is higher. A second pair shades between the 8-bar and 9-bar EMAs.
 * The line, its three EMAs and four fills are returned as one FormulaPackage.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_North_Price_Action_Line_w_3_EMAs : FormulaBase
    {
        public HK_North_Price_Action_Line_w_3_EMAs()
        {
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Running sum of each bar's close-open move as a share of its range. Example: O=10,
            // C=12, H=13, L=9 adds 0.5. A bar with H equal to L adds 0.
            FormulaData B = FormulaBase.SUM(FormulaBase.IF(H > L, (C - O) / (H - L), 0));
            B.Name = "B";
            B.SetAttrs("Width2,ColorBlack");
            // A uses 8 bars and M1 uses 9 bars. The band between them, drawn by Cross3 and Cross4,
            // switches side whenever these two cross.
            FormulaData A = FormulaBase.EMA(B, 8);
            A.Name = "A";
            A.SetAttrs("Width2,ColorDodgerBlue");

            FormulaData M1 = FormulaBase.EMA(B, 9);
            M1.Name = "M1";
            M1.SetAttrs("width2,ColorBlue");
            // M2 uses 24 bars and is the slow reference for the M1-versus-M2 fills.
            FormulaData M2 = FormulaBase.EMA(B, 24);
            M2.Name = "M2";
            M2.SetAttrs("width2,ColorRed");

            FormulaData mx = FormulaBase.MAX(new FormulaData[] { M1, M2 });
            mx.Name = "mx";

            FormulaData mn = FormulaBase.MIN(new FormulaData[] { M1, M2 });
            mn.Name = "mn";

            FormulaData sys = FormulaBase.IF(CLOSE >= mx, 1, FormulaBase.IF(CLOSE <= mn, -1, 0));
            sys.Name = "Sys";

            // The conditions M1 > M2 and M2 > M1 leave bars with equal EMAs unshaded. Each fill
            // passes the higher series first.
            FormulaData Cross1 = this.FILLRGN(M1 > M2, M1, M2);
            Cross1.SetAttrs("Brush#300000FF");

            FormulaData Cross2 = this.FILLRGN(M2 > M1, M2, M1);
            Cross2.SetAttrs("Brush#30FF0000");

            this.SETTEXTVISIBLE(A, false);
            this.SETTEXTVISIBLE(M1, false);
            this.SETTEXTVISIBLE(M2, false);

            // Cross3 uses >= and Cross4 uses <, so every bar falls into exactly one of the two,
            // including bars where A equals M1.
            FormulaData Cross3 = this.FILLRGN(A >= M1, A, M1);
            Cross3.SetAttrs("Brush#FF1E90FF");

            FormulaData Cross4 = this.FILLRGN(A < M1, A, M1);
            Cross4.SetAttrs("Brush#FFFF0000");

            // B is returned as a line along with its three EMAs. The fills come after them in the
            // array.
            FormulaData[] vals = new FormulaData[] { B, A, M1, M2, Cross1, Cross2, Cross3, Cross4 };

            return new FormulaPackage(vals, "");
        }

        public override string LongName
        {
            get { return "OSC"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
