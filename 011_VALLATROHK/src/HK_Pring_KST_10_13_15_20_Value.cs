/*
 * Builds the KST series, two bands UZ and LZ around MA(KST,34), and a Signal line MA(KST,2). It
 * returns all four with width and colour attributes for display, and computes none of the flags
 * used by the event classes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_10_13_15_20_Value : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20_Value()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData KST = (EMA(ROR(C,10),10) * 1 + EMA(ROR(C,13),13) * 2 + EMA(ROR(C,15),15) * 3 + EMA(ROR(C,20),20) * 4) / 10;
            KST.Name = "KST";
            KST.SetAttrs("Width2,ColorGreen");
            // UZ and LZ sit 1.3185·STD(KST,34) above and below the same centre; a centre of 0.5
            // with STD 2 gives UZ 3.137 and LZ -2.137.
            FormulaData UZ = MA(KST,34)+1.3185*STD(KST,34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ=MA(KST,34)-1.3185*STD(KST,34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            FormulaData Signal=MA(KST,2);
            Signal.Name="Signal";
            Signal.SetAttrs("Width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] {
                                  KST,UZ,LZ,Signal
            },"");
        }

        public override string LongName
        {
            get
            {
                // LongName is "KST" here, unlike the "Event" of the other HK classes.
                return "KST";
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
