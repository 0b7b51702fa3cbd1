/*
 * Builds a chart study that ranks three lagged weighted averages of the bar midpoint, turns their
 * order into a score from -2 to 2, and draws six stop levels with shaded bands between them. Run
 * derives the averages, then the score Total, then a 20-bar range mean and deviation, and finally
 * the levels, which switch sides on the sign of Total. Only the six levels and ten fills are
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_Chaos_Balance_Lines_Ref_3_MA_Rank : FormulaBase
    {
        public HK_Dev_Stop_Chaos_Balance_Lines_Ref_3_MA_Rank() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each line is a WMA of (H + L) / 2 shifted back by REF: A1 uses 5 bars lagged 3, A2
            // uses 8 bars lagged 5, and A3 uses 13 bars lagged 8.
            FormulaData A1 = REF(WMA((H + L) / 2, 5), 3);
            A1.Name = "A1";
            A1.SetAttrs("ColorGreen");

            FormulaData A2 = REF(WMA((H + L) / 2, 8), 5);
            A2.Name = "A2";
            A2.SetAttrs("ColorRed");

            FormulaData A3 = REF(WMA((H + L) / 2, 13), 8);
            A3.Name = "A3";
            A3.SetAttrs("ColorBlue");

            // The four flags cover the six strict orderings of A1, A2 and A3 without overlap, so
            // at most one is nonzero on a bar and ties give 0. For example, A2 > A1 > A3 sets P1
            // to 1, so Total is 1.
            FormulaData P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
            FormulaData P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
            FormulaData M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
            FormulaData M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";

            FormulaData Total = P2 + P1 + M2 + M1; Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // This is the 20-bar mean of the two-bar range, the highest high minus the lowest low.
            // SD is that range's standard deviation.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);  AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // When Total > 0, the levels trail below price as the 20-bar highest of H minus AVTR
            // and k SDs. Otherwise, including Total = 0, they sit above price using LLV of L plus
            // the same offset. With H = 100, AVTR = 2 and SD = 0.5, a bar contributes 96 here, 98
            // to Val2 and 98.5 to Val1.
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");

            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");

            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");

            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20)); Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");

            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");

            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + 1 * SD, 20), LLV(L + AVTR - 1 * SD, 20)); Val1.Name = "Val1";
            Val1.SetAttrs("crossdot");

            // Fa1 to Fa5 shade adjacent level pairs under Total > 0. SFa1 to SFa5 shade the same
            // pairs under Total < 0.
            FormulaData Fa1 = FILLRGN((Total > 0), Val1, Val2);
            Fa1.SetAttrs("ExtendLR,Brush#2500FFFF");

            FormulaData Fa2 = FILLRGN((Total > 0), Val2, Val3);
            Fa2.SetAttrs("ExtendLR,Brush#40C0C0C0");

            FormulaData Fa3 = FILLRGN((Total > 0), Val3, Val4);
            Fa3.SetAttrs("ExtendLR,Brush#30FFFF00");

            FormulaData Fa4 = FILLRGN((Total > 0), Val4, Val5);
            Fa4.SetAttrs("ExtendLR,Brush#40ADFF2F");

            FormulaData Fa5 = FILLRGN((Total > 0), Val5, Val6);
            Fa5.SetAttrs("ExtendLR,Brush#25FF0000");

            FormulaData SFa1 = FILLRGN((Total < 0), Val1, Val2);
            SFa1.SetAttrs("ExtendLR,Brush#4500FFFF");

            FormulaData SFa2 = FILLRGN((Total < 0), Val2, Val3);
            SFa2.SetAttrs("ExtendLR,Brush#60C0C0C0");

            FormulaData SFa3 = FILLRGN((Total < 0), Val3, Val4);
            SFa3.SetAttrs("ExtendLR,Brush#50FFFF00");

            FormulaData SFa4 = FILLRGN((Total < 0), Val4, Val5);
            SFa4.SetAttrs("ExtendLR,Brush#60ADFF2F");

            FormulaData SFa5 = FILLRGN((Total < 0), Val5, Val6);
            SFa5.SetAttrs("ExtendLR,Brush#45FF0000");

            // The declared size of 16 must equal the number of initializers.
            return new FormulaPackage(new FormulaData[16] { Val6, Val5, Val4, Val3,
                                        Val2, Val1, Fa1, Fa2, Fa3, Fa4, Fa5, SFa1,
                                        SFa2, SFa3, SFa4, SFa5 }, "");
        }

        public override string LongName { get { return "Dev Stop"; } }

        public override string Description { get { return ""; } }
    }
}
