/*
 * Plots the "C" series fetched with FML for the Sym1 symbol against its SMA over N bars, with one
 * brush where the series is above its average and another where it is below. It also draws a
 * constant 50 line, plus fainter fills from 50 to the nearer line whenever both lines sit on the
 * same side of 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_SP_400_Stks_Above_200_SMA : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// The SMA period that Run reads, registered in the constructor as parameter N with the
        /// strings 10, 3 and 100.
        /// </summary>
        public double N;
        public string SYM1="";

        public HK_SP_400_Stks_Above_200_SMA()
        {
            base.AddParam("Sym1", "$S4TH", "","","",JalveVel.Edge.Scripting.FormulaParamType.Symbol);
            base.AddParam("N", "10", "3", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Default);
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            FormulaData AAAvg = FormulaBase.SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // On a bar where AA equals AAAvg, neither this condition nor the one below holds, so
            // that bar gets no fill.
            FormulaData BGL = FILLRGN(AA > AAAvg, AA, AAAvg);
            BGL.SetAttrs("Brush#500000FF");

            FormulaData BRD = FILLRGN(AA < AAAvg, AA, AAAvg);
            BRD.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);

            FormulaData F = (FormulaData)50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            
            FormulaData MX = MAX(AA, AAAvg);
            MX.Name = "Mx";

            FormulaData MN = MIN(AA, AAAvg);
            MN.Name = "Mn";

            // With AA 60 and AAAvg 55, MN is 55, which is above 50, so BG2 fills from 55 to 50 and
            // BR2 stays empty. With AA 60 and AAAvg 45, neither fill applies. MX and MN serve only
            // as these bounds and are not returned.
            FormulaData BG2 = FILLRGN(MN > (FormulaData)50, MN, (FormulaData)50);
            BG2.SetAttrs("Brush#100000FF");

            FormulaData BR2 = FILLRGN(MX < (FormulaData)50, MX, (FormulaData)50);
            BR2.SetAttrs("Brush#10FF0000");

            return new FormulaPackage(new FormulaData[]{ AA, AAAvg, BGL, BRD, F, BG2, BR2 }, "");
        }
    }
}
