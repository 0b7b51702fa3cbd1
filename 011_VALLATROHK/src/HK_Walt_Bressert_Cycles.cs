/*
 * Plots a layered stochastic cycle oscillator. Run computes five raw stochastics over windows
 * N1–N5, smooths each, applies the stochastic again over its own window, and blends the results
 * with weights 1 to 5 into OST, adding a signal line and two fills. The constructor registers the
 * five integer window lengths, and Run pairs window k with Pk and Ak throughout. Only the A
 * series, OST, Sig and the fills are returned; the P series stay internal.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Timers;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Walt_Bressert_Cycles : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        public HK_Walt_Bressert_Cycles()
            : base()
        {
            AddParam("N1", "13", "0", "100", "", FormulaParamType.INT);
            AddParam("N2", "21", "0", "200", "", FormulaParamType.INT);
            AddParam("N3", "34", "0", "300", "", FormulaParamType.INT);
            AddParam("N4", "55", "0", "400", "", FormulaParamType.INT);
            AddParam("N5", "89", "0", "500", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // HK_Walt_Bressert_Cycles
            //
            // HK_Walt_Bressert_Cycles: Osc
            // P0 = EMA((CLOSE-LLV(LOW,N1))/(HHV(HIGH,N1)-LLV(LOW,N1)),3)
            // P1 = EMA((CLOSE-LLV(LOW,N2))/(HHV(HIGH,N2)-LLV(LOW,N2)),3)
            // P2 = EMA((CLOSE-LLV(LOW,N3))/(HHV(HIGH,N3)-LLV(LOW,N3)),3)
            // P3 = EMA((CLOSE-LLV(LOW,N4))/(HHV(HIGH,N4)-LLV(LOW,N4)),3)
            // P4 = EMA((CLOSE-LLV(LOW,N5))/(HHV(HIGH,N5)-LLV(LOW,N5)),3)
            // A0 = EMA((P0-LLV(P0,N1))/(HHV(P0,N1)-LLV(P0,N1)),3);COLORGOLD
            // A1 = EMA((P1-LLV(P1,N2))/(HHV(P1,N2)-LLV(P1,N2)),3);COLORGREEN
            // A2 = EMA((P2-LLV(P2,N3))/(HHV(P2,N3)-LLV(P2,N3)),3);COLORRED
            // A3 = EMA((P3-LLV(P3,N4))/(HHV(P3,N4)-LLV(P3,N4)),3);COLORBLUE
            // A4 = EMA((P4-LLV(P4,N5))/(HHV(P4,N5)-LLV(P4,N5)),3);COLORBLACK
            // OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2);COLORBLUE;LINETHICK2
            // SIG = MA(OST,2);COLORRED;LINETHICK2
            // FILLRGN(OST>SIG,OST,SIG),COLORBLUE
            // FILLRGN(OST<SIG,OST,SIG),COLORRED
            FormulaData P0_ = EMA(((C - LLV(L, N1)) / IF(HHV(H, N1) > LLV(L, N1), HHV(H, N1) - LLV(L, N1), (FormulaData)1)), 3);
            P0_.Name = "P0";
            FormulaData P1_ = EMA(((C - LLV(L, N2)) / IF(HHV(H, N2) > LLV(L, N2), HHV(H, N2) - LLV(L, N2), (FormulaData)1)), 3);
            P1_.Name = "P1";
            FormulaData P2_ = EMA(((C - LLV(L, N3)) / IF(HHV(H, N3) > LLV(L, N3), HHV(H, N3) - LLV(L, N3), (FormulaData)1)), 3);
            P2_.Name = "P2";
            FormulaData P3_ = EMA(((C - LLV(L, N4)) / IF(HHV(H, N4) > LLV(L, N4), HHV(H, N4) - LLV(L, N4), (FormulaData)1)), 3);
            P3_.Name = "P3";
            FormulaData P4_ = EMA(((C - LLV(L, N5)) / IF(HHV(H, N5) > LLV(L, N5), HHV(H, N5) - LLV(L, N5), (FormulaData)1)), 3);
            P4_.Name = "P4";
            // Applies the stochastic to P0 over the same N1 window, placing the smoothed reading
            // within its own recent range before a further 3-bar EMA; A1–A4 repeat this step for
            // P1–P4 with N2–N5.
            FormulaData A0_ = EMA(((P0_ - LLV(P0_, N1)) / (HHV(P0_, N1) - LLV(P0_, N1))), 3);
            A0_.Name = "A0";
            A0_.SetAttrs("ColorGold");
            FormulaData A1_ = EMA(((P1_ - LLV(P1_, N2)) / (HHV(P1_, N2) - LLV(P1_, N2))), 3);
            A1_.Name = "A1";
            A1_.SetAttrs("ColorGreen");
            FormulaData A2_ = EMA(((P2_ - LLV(P2_, N3)) / (HHV(P2_, N3) - LLV(P2_, N3))), 3);
            A2_.Name = "A2";
            A2_.SetAttrs("ColorRed");
            FormulaData A3_ = EMA(((P3_ - LLV(P3_, N4)) / (HHV(P3_, N4) - LLV(P3_, N4))), 3);
            A3_.Name = "A3";
            A3_.SetAttrs("ColorBlue");
            FormulaData A4_ = EMA(((P4_ - LLV(P4_, N5)) / (HHV(P4_, N5) - LLV(P4_, N5))), 3);
            A4_.Name = "A4";
            A4_.SetAttrs("ColorBlack");
            // The weights 1 to 5 sum to 15, so dividing by 15 gives a weighted average that leans
            // on the longer windows; if every A equals 0.6, the blend is 0.6. Two 2-bar moving
            // averages then smooth the result.
            FormulaData OST_ = MA(MA(((((A0_ + (A1_ * 2)) + (A2_ * 3)) + (A3_ * 4)) + (A4_ * 5)) / 15, 2), 2);
            OST_.Name = "OST";
            OST_.SetAttrs("Width2,ColorBlue");
            // Sig lags OST by one more 2-bar average, so the two lines separate when OST changes
            // direction.
            FormulaData SIG_ = MA(OST_, 2);
            SIG_.Name = "Sig";
            SIG_.SetAttrs("Width2,ColorRed");
            // The two fills split the area between OST and Sig by which line is on top; on bars
            // where the two are equal, neither condition holds and nothing is filled.
            FormulaData _FILLRGN1_ = FILLRGN((OST_ > SIG_), OST_, SIG_);
            _FILLRGN1_.SetAttrs("Brush#FF0000FF");
            FormulaData _FILLRGN2_ = FILLRGN((OST_ < SIG_), OST_, SIG_);
            _FILLRGN2_.SetAttrs("Brush#FFFF0000");
            return new FormulaPackage(new [] { A0_,A1_,A2_,A3_,A4_,OST_,SIG_,_FILLRGN1_,_FILLRGN2_}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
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
