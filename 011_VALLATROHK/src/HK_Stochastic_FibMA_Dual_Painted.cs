/*
 * Draws two smoothed stochastic oscillators, one over LB1 bars and one over LB2 bars. Shading
 * shows which line of each pair leads and where both lines sit past 80 or 20. Each raw K is
 * smoothed by the same eight-bar weighted average into DK, and DK again into DS, so DS trails DK.
 * The extreme-zone fills use only the LB1 pair. Text labels are hidden for the lines, and twelve
 * series are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_FibMA_Dual_Painted : FormulaBase
    {
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double LB1 = 0;
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double LB2 = 0;
        public override string LongName => "";

        public override string Description
        {
            get { return ""; }
        }

        public HK_Stochastic_FibMA_Dual_Painted()
        {
            AddParam("LB1", "14", "0", "100", "");
            AddParam("LB2", "70", "0", "100", "");

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            #region Formula
            FormulaData K1 = new FormulaData(); K1 = (CLOSE - LLV(LOW, LB1)) / (HHV(H, LB1) - LLV(LOW, LB1)) * 100;
            K1.Name = "K1";
            K1.SetAttrs("Width1,ColorBlue");
            FormulaData K2 = new FormulaData(); K2 = (CLOSE - LLV(LOW, LB2)) / (HHV(H, LB2) - LLV(LOW, LB2)) * 100;
            K2.Name = "K2";
            K2.SetAttrs("Width3,ColorBlue");
            // REF(K1, n) is K1 n bars back, so DK1 weighs the current bar and the seven before it.
            // The weights add up to the divisor 3.61414, so a K1 held at 50 for eight bars gives
            // exactly 50. The newest bar carries about 0.236 of the result and the oldest about
            // 0.025.
            FormulaData DK1 = new FormulaData(); DK1 = (K1 * 0.85394 + REF(K1, 1) * 0.78612 + REF(K1, 2) * 0.61904 + REF(K1, 3) * 0.50000 + REF(K1, 4) * 0.38235 + REF(K1, 5) * 0.23636 + REF(K1, 6) * 0.14606 + REF(K1, 7) * 0.09027) / 3.61414;
            DK1.Name = "DK1";
            DK1.SetAttrs("Width1,ColorBlue");
            FormulaData DK2 = new FormulaData(); DK2 = (K2 * 0.85394 + REF(K2, 1) * 0.78612 + REF(K2, 2) * 0.61904 + REF(K2, 3) * 0.50000 + REF(K2, 4) * 0.38235 + REF(K2, 5) * 0.23636 + REF(K2, 6) * 0.14606 + REF(K2, 7) * 0.09027) / 3.61414;
            DK2.Name = "DK2";
            DK2.SetAttrs("Width3,ColorBlue");
            // DS1 applies the same weights to DK1, smoothing twice, so each DS1 value reaches back
            // fifteen bars of K1 in all.
            FormulaData DS1 = new FormulaData(); DS1 = (DK1 * 0.85394 + REF(DK1, 1) * 0.78612 + REF(DK1, 2) * 0.61904 + REF(DK1, 3) * 0.50000 + REF(DK1, 4) * 0.38235 + REF(DK1, 5) * 0.23636 + REF(DK1, 6) * 0.14606 + REF(DK1, 7) * 0.09027) / 3.61414;
            DS1.Name = "DS1";
            DS1.SetAttrs("Width1,ColorRed");
            FormulaData DS2 = new FormulaData(); DS2 = (DK2 * 0.85394 + REF(DK2, 1) * 0.78612 + REF(DK2, 2) * 0.61904 + REF(DK2, 3) * 0.50000 + REF(DK2, 4) * 0.38235 + REF(DK2, 5) * 0.23636 + REF(DK2, 6) * 0.14606 + REF(DK2, 7) * 0.09027) / 3.61414;
            DS2.Name = "DS2";
            DS2.SetAttrs(@" Width3,ColorRed");
            // mx and mn feed only the extreme-zone fills below and are not returned themselves.
            FormulaData mx = new FormulaData(); mx = MAX(DK1, DS1);
            mx.Name = "mx";
            FormulaData mn = new FormulaData(); mn = MIN(DK1, DS1);
            mn.Name = "mn";
            FormulaData L80 = new FormulaData(); L80 = 80; L80.Name = "L80";
            L80.SetAttrs("Width2,ColorBlack");
            FormulaData L20 = new FormulaData(); L20 = 20; L20.Name = "L20";
            L20.SetAttrs("Width2,ColorBlack");
            FormulaData G0 = FILLRGN(DK1 > DS1, DK1, DS1);
            G0.SetAttrs(@"Brush#6500FFFF");
            FormulaData L0 = FILLRGN(DK1 < DS1, DK1, DS1);
            L0.SetAttrs(@"Brush#65FF4500");
            FormulaData G1 = FILLRGN(DK2 > DS2, DK2, DS2);
            G1.SetAttrs(@"Brush#6500FFFF");
            FormulaData L1 = FILLRGN(DK2 < DS2, DK2, DS2);
            L1.SetAttrs(@"Brush#65FF4500");
            // mn above 80 means both DK1 and DS1 are above 80: with DK1 at 85 and DS1 at 90 the
            // band from 80 to 85 is shaded, while with DS1 at 78 nothing is. mx below 20 works the
            // same way for the low zone.
            FormulaData mn9 = FILLRGN(mn > 80, mn, 80);
            mn9.SetAttrs(@"Brush#25FF0000");
            FormulaData mx9 = FILLRGN(mx < 20, mx, 20);
            mx9.SetAttrs(@"Brush#2500FF00");
            SETTEXTVISIBLE(L80, false);
            SETTEXTVISIBLE(L20, false);
            SETTEXTVISIBLE(DK1, false);
            SETTEXTVISIBLE(DS1, false);
            SETTEXTVISIBLE(DK2, false);
            SETTEXTVISIBLE(DS2, false);

            #endregion

            return new FormulaPackage(new[] { DK1, DS1, DK2, DS2, L80, L20, G0, L0, G1, L1, mn9, mx9 }, "");  // Returns the equation wrapped up in a package
        }



    }
}
