/*
 * Computes a multi-window oscillator over five lookback lengths. For each length, a smoothed raw
 * stochastic of the close (P0 to P4) is restochasticized against its own range over the same
 * length, smoothed and scaled to 0 to 100 (A0 to A4). Those five lines are then blended into one
 * weighted line, T5W. The window lengths come from parameters registered in the constructor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]  //设置“HK”指标文件夹
    public class HK_Cycles_5_Raw : FormulaBase
    {
        // N1-N5参数由周期表中连续5个斐波拉奇数字定义，如34，55，89，144，233
        public double N1;
        
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        
        public HK_Cycles_5_Raw()
        {
            
            AddParam("N1", "34", "2", "1000");            
            AddParam("N2", "55", "3", "1000");
            AddParam("N3", "89", "4", "1000");            
            AddParam("N4", "144", "5", "1000");
            AddParam("N5", "233", "6", "1000");

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series below is evaluated.
            DataProvider = DP;

            FormulaData P0,P1,P2,P3,P4,A0, A1, A2, A3, A4, T5W;

            
            // Raw stochastic of close within the N1-bar low/high range, 0 to 1, smoothed by a
            // 3-bar EMA. A bar range with HHV equal to LLV divides by 1 instead.
            P0 = EMA((C - LLV(L, N1)) / IF(HHV(H, N1) > LLV(L, N1), HHV(H, N1) - LLV(L, N1), (FormulaData)1), 3); P0.Name = "P0";
            
            // These repeat the P0 formula with windows N2 to N5, so each P series lies in 0 to 1
            // relative to its own window.
            P1 = EMA((C - LLV(L, N2)) / IF(HHV(H, N2) > LLV(L, N2), HHV(H, N2) - LLV(L, N2), (FormulaData)1), 3); P1.Name = "P1";
            P2 = EMA((C - LLV(L, N3)) / IF(HHV(H, N3) > LLV(L, N3), HHV(H, N3) - LLV(L, N3), (FormulaData)1), 3); P2.Name = "P2";
            P3 = EMA((C - LLV(L, N4)) / IF(HHV(H, N4) > LLV(L, N4), HHV(H, N4) - LLV(L, N4), (FormulaData)1), 3); P3.Name = "P3";
            P4 = EMA((C - LLV(L, N5)) / IF(HHV(H, N5) > LLV(L, N5), HHV(H, N5) - LLV(L, N5), (FormulaData)1), 3); P4.Name = "P4";


            
            // This is a second stochastic pass that places P0 within its own N1-bar high and low,
            // applies a 3-bar EMA and multiplies by 100.
            A0 = EMA((P0 - LLV(P0, N1)) / (HHV(P0, N1) - LLV(P0, N1)), 3) * 100; A0.Name = "A0"; A0.SetAttrs("Width2,ColorGreen");
            
            A1 = EMA((P1 - LLV(P1, N2)) / (HHV(P1, N2) - LLV(P1, N2)), 3) * 100; A1.Name = "A1"; A1.SetAttrs("Width2,ColorRed");
            A2 = EMA((P2 - LLV(P2, N3)) / (HHV(P2, N3) - LLV(P2, N3)), 3) * 100; A2.Name = "A2"; A2.SetAttrs("Width2,ColorCyan");
            A3 = EMA((P3 - LLV(P3, N4)) / (HHV(P3, N4) - LLV(P3, N4)), 3) * 100; A3.Name = "A3"; A3.SetAttrs("Width2,ColorBlue");
            A4 = EMA((P4 - LLV(P4, N5)) / (HHV(P4, N5) - LLV(P4, N5)), 3) * 100; A4.Name = "A4"; A4.SetAttrs("Width2,ColorBrown");


            // The weights 1 to 5 sum to 15, so T5W stays in the 0 to 100 span and favours longer
            // windows. For example, if only A4 is 100, T5W is 500/15 ≈ 33.3.
            T5W = (A0 + 2 * A1 + 3 * A2 + 4 * A3 + 5 * A4) / 15; T5W.Name = "T5W"; T5W.SetAttrs("width4,ColorBlack");

            // The five A lines and T5W are returned together with an empty string.
            return new FormulaPackage(new FormulaData[] { A0, A1, A2, A3, A4, T5W }, "");
        }
        public override string LongName
        {
            get { return "Osc"; }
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
