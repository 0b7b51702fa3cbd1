/*
 * Computes KST, its UZ/LZ bands and the four state flags as the other HK classes do, and returns
 * one Event series, CROSS(KST,LZ), which tests KST against the lower band. XBLZ uses the same two
 * series in reverse order, CROSS(LZ,KST).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_10_13_15_20_XALZ : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20_XALZ()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData KST = (EMA(ROR(C,10),10) * 1 + EMA(ROR(C,13),13) * 2 + EMA(ROR(C,15),15) * 3 + EMA(ROR(C,20),20) * 4) / 10;
            KST.Name = "KST";
            FormulaData UZ = MA(KST,34)+1.3185*STD(KST,34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            // LZ mirrors UZ with the same centre and the same 1.3185 multiplier, subtracted
            // instead of added; change both together to keep the bands symmetric.
            FormulaData LZ=MA(KST,34)-1.3185*STD(KST,34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            FormulaData Con1=KST >= 0;
            Con1.Name="Con1";
            FormulaData Con2=KST < 0;
            Con2.Name="Con2";
            // Con3 and Con4 are strict comparisons, so a bar where KST equals REF(KST,1) sets
            // neither and leaves all four flags at 0.
            FormulaData Con3=KST > REF(KST,1);
            Con3.Name="Con3";
            FormulaData Con4=KST < REF(KST,1);
            Con4.Name="Con4";
            FormulaData BullRise= IF(Con1&Con3,1,0);
            BullRise.Name="BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall= IF(Con1&Con4,1,0);
            BullFall.Name="BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall= IF(Con2&Con4,1,0);
            BearFall.Name="BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise= IF(Con2&Con3,1,0);
            BearRise.Name="BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal=MA(KST,2);
            Signal.Name="Signal";
            Signal.SetAttrs("ColorBlue");
            FormulaData Event=CROSS(KST,LZ);
            Event.Name="Event";
            return new FormulaPackage(new FormulaData[] {Event
            },"");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
