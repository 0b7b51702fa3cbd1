/*
 * Marks the first bar on which a fast moving-average spread of the open-close midpoint turns
 * positive and rising while a slower spread is still negative. Run builds Exp1 as the EMA over N1
 * minus the EMA over N2, and Exp2 as the EMA over N2 minus the EMA over N3, so the two spreads
 * share the N2 average. It sorts each bar of Exp1 by its sign and by its change from the prior
 * bar, then returns only the onset series named Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Expansion_Contraction_DEMA_OC_BearFan_BullRise : FormulaBase
    {
        public HK_Expansion_Contraction_DEMA_OC_BearFan_BullRise()
        {
            // These register the three integer EMA periods; the fields N1 to N3 below carry the
            // same names and are read as periods in Run.
            AddParam("N1", "18", "0", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "0", "200", "", FormulaParamType.Int);
            AddParam("N3", "100", "0", "300", "", FormulaParamType.Int);
        }

        public double N1;
        public double N2;
        public double N3;
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before every use of O and C in the formulas below.
            DataProvider = DP;
            FormulaData Exp1 = EMA((O + C) / 2, N1) - EMA((O + C) / 2, N2);
            Exp1.Name = "Exp1";
            Exp1.SetAttrs("Colorstick");


            FormulaData Exp2 = EMA((O + C) / 2, N2) - EMA((O + C) / 2, N3);
            Exp2.Name = "Exp2";
            Exp2.SetAttrs("Colorstick");


            FormulaData UZ = MA(Exp1, 30) + 1.3185 * STD(Exp1, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");


            FormulaData LZ = MA(Exp1, 30) - 1.3185 * STD(Exp1, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");


            // Con1 and Con2 split bars by the sign of Exp1, and Con3 and Con4 split them by its
            // change from the previous bar, so at most one of the four flags below is 1; a bar
            // equal to the one before sets none.
            FormulaData Con1 = (Exp1 >= 0);
            Con1.Name = "Con1";


            FormulaData Con2 = (Exp1 < 0);
            Con2.Name = "Con2";


            FormulaData Con3 = (Exp1 > REF(Exp1, 1));
            Con3.Name = "Con3";


            FormulaData Con4 = (Exp1 < REF(Exp1, 1));
            Con4.Name = "Con4";


            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");


            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");


            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");


            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");


            // REF(BullRise, 1) == 0 keeps only the first bar of a run: for Exp1 of -0.2, 0.1, 0.3
            // with Exp2 at -0.5, Event is 1 on the second bar and 0 on the third.
            FormulaData COND = BullRise == 1 & REF(BullRise, 1) == 0 & Exp2 < 0;
            COND.Name = "Event";
            COND.SetAttrs("Width2,ColorLime");


            return new FormulaPackage(new FormulaData[] { COND }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
