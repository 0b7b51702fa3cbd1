/*
 * Builds a weighted KST series, sorts each bar into four 0/1 flags by the sign of KST and its
 * comparison with REF(KST,1), and returns only the Event series built from those flags. The
 * package holds Event alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_10_13_15_20_BullRise_XA0 : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20_BullRise_XA0()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Weights 1, 2, 3 and 4 sum to 10, so this is a weighted mean: terms 2, 4, 6 and 8
            // give (2+8+18+32)/10 = 6.
            FormulaData KST = (EMA(ROR(C,10),10) * 1 + EMA(ROR(C,13),13) * 2 + EMA(ROR(C,15),15) * 3 + EMA(ROR(C,20),20) * 4) / 10;
            KST.Name = "KST";
            FormulaData UZ = MA(KST,34)+1.3185*STD(KST,34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ=MA(KST,34)-1.3185*STD(KST,34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            FormulaData Con1=KST >= 0;
            Con1.Name="Con1";
            FormulaData Con2=KST < 0;
            Con2.Name="Con2";
            FormulaData Con3=KST > REF(KST,1);
            Con3.Name="Con3";
            FormulaData Con4=KST < REF(KST,1);
            Con4.Name="Con4";
            // Con1/Con2 and Con3/Con4 are each exclusive pairs, so at most one of the four flags
            // is 1 on a bar, and all four are 0 when KST equals REF(KST,1).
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
            // BullRise only takes 0 or 1, so 0.5 sits between its two values; the bear flags are
            // also 0 or 1, which makes >0 a test for 1.
            FormulaData Event=CROSS(BullRise,0.5)&(REF(BearFall,1)>0|REF(BearRise,1)>0);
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
