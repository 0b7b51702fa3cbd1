using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Expansion_Contraction_DEMA_OC_BullFan_BearRise : FormulaBase
    {
        public HK_Expansion_Contraction_DEMA_OC_BullFan_BearRise()
        {
            // These register the three integer EMA periods; the same-named fields below are read
            // as periods in Run.
            AddParam("N1", "18", "0", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "0", "200", "", FormulaParamType.Int);
            AddParam("N3", "100", "0", "300", "", FormulaParamType.Int);
        }

        public double N1;
        public double N2;
        public double N3;
        public override FormulaPackage Run(IDataProvider DP)
        {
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


            // The sign tests exclude each other and so do the direction tests, so at most one flag
            // is 1 on a bar; an unchanged bar sets none.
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


            // BearRise is 1 when Exp1 is below zero and above the previous bar, for example -0.4
            // after -0.7.
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");


            // For Exp1 of -0.5, -0.7, -0.4, -0.2 with Exp2 at 0.4, BearRise is 0, 1, 1 on the last
            // three bars, and Event is 1 only on the third bar. When Exp2 is 0 or below, nothing
            // fires.
            FormulaData COND = BearRise == 1 & REF(BearRise, 1) == 0 & Exp2 > 0;
            COND.Name = "Event";
            COND.SetAttrs("Width2,ColorDarkRed");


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
