/*
 * Builds a thrust oscillator from the closes of the four symbols named by Sym1 to Sym4. On each
 * bar, the product AA·AV is weighed against AD·AX as a normalised percentage, and that ratio is
 * averaged over N1 bars to give TO. TO is then smoothed over N2 and N3 bars. Fills mark where TO
 * leads its fast average and where both lines sit on the same side of the slow one.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ETFS_Thrust_Osc : FormulaBase
    {
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
        public double N1 = 0;
        public double N2 = 0;
        public double N3 = 0;
        public HK_ETFS_Thrust_Osc()
        {
            this.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.STRING);
            this.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.STRING);
            this.AddParam("Sym3", "$AVVE", "", "", "", FormulaParamType.STRING);
            this.AddParam("Sym4", "$DVCE", "", "", "", FormulaParamType.STRING);
            this.AddParam("N1", "10", "0", "100", "", FormulaParamType.INTEGER);
            this.AddParam("N2", "4", "0", "100", "", FormulaParamType.INTEGER);
            this.AddParam("N3", "34", "0", "100", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before the FML calls, because each of them fetches its symbol's closes through
            // this provider.
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C"); AA.Name = "AA";

            FormulaData AD = FML(SYM2, "C"); AD.Name = "AD";

            FormulaData AV = FML(SYM3, "C"); AV.Name = "AV";

            FormulaData AX = FML(SYM4, "C"); AX.Name = "AX";

            // The raw value is (AA·AV − AD·AX) / (AA·AV + AD·AX) × 100, which stays between -100
            // and 100 while all inputs are non-negative with a positive sum. For example, AA 600,
            // AV 2, AD 400 and AX 1 give (1200 − 400) / 1600 × 100 = 50 before the N1 average.
            FormulaData TO = MA((AA * AV - AD * AX) / (AA * AV + AD * AX) * 100, N1); TO.Name = "TO"; TO.SetAttrs("width2,ColorBlack");

            FormulaData ATO = MA(TO, N2); ATO.Name = "ATO"; ATO.SetAttrs("width2,ColorBlue");

            FormulaData ATO2 = MA(TO, N3); ATO2.Name = "ATO2"; ATO2.SetAttrs("Width2,ColorRed");

            // The two fills split on whether TO is above or below ATO; bars where they are equal
            // get neither.
            FormulaData COLORBlueviolet = FILLRGN(TO > ATO, TO, ATO);
            COLORBlueviolet.SetAttrs("Brush#5000FFFF");

            FormulaData COLOROrangered = FILLRGN(TO < ATO, ATO, TO);
            COLOROrangered.SetAttrs("Brush#504169E1");
            // lime_and_pink_in_the_middle
            FormulaData MaxX = MAX(new FormulaData[]{TO
				,ATO});
            MaxX.Name = "MaxX";

            FormulaData MinX = MIN(new FormulaData[]{TO
				,ATO});
            MinX.Name = "MinX";

            // These fills are drawn only when TO and ATO are on the same side of ATO2: MinX above
            // it for the first, MaxX below it for the second.
            FormulaData ChartLines2 = FILLRGN(MinX > ATO2, MinX, ATO2);
            ChartLines2.SetAttrs("Brush#4098FB98");

            FormulaData ChartLines3 = FILLRGN(MaxX < ATO2, MaxX, ATO2);
            ChartLines3.SetAttrs("Brush#20FF0000");

            SETTEXTVISIBLE(TO, false);
            SETTEXTVISIBLE(ATO, false);
            SETTEXTVISIBLE(ATO2, false);

            return new FormulaPackage(new FormulaData[]{TO            
            ,ATO            
            ,ATO2            
            ,COLORBlueviolet            
            ,COLOROrangered
            ,ChartLines2
            ,ChartLines3}, "");
        }
        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
