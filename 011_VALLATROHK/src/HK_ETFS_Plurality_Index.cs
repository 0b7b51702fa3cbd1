/*
 * Plots a smoothed gap between the closes of the two symbols named by Sym1 and Sym2, together with
 * a fast (N2) and a slow (N3) average of that gap, and shades fills showing which line leads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_ETFS_Plurality_Index : FormulaBase
	{
		public double N1 = 0;
		public double N2 = 0;
		public double N3 = 0;
		public string SYM1 = "";
		public string SYM2 = "";
		public HK_ETFS_Plurality_Index()
		{
			this.AddParam("N1", "21", "2", "200", "", FormulaParamType.INTEGER);
			this.AddParam("N2", "4", "4", "300", "", FormulaParamType.INTEGER);
			this.AddParam("N3", "34", "0", "100", "", FormulaParamType.INTEGER);
			this.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.STRING);
			this.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.STRING);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData AA = FML(SYM1, "C"); AA.Name = "AA";

			FormulaData AD = FML(SYM2, "C"); AD.Name = "AD";

			// ADL averages the absolute gap over N1 bars, so the sign of the difference is lost:
			// closes of 300 and 200 give 100, and so do 200 and 300.
			FormulaData ADL = MA(ABS(AA - AD), N1); ADL.Name = "ADL"; ADL.SetAttrs("Width2,ColorBlack");

			FormulaData ADLA = MA(ADL, N2); ADLA.Name = "ADLA"; ADLA.SetAttrs("width2,ColorBlue");

			FormulaData ADLA2 = MA(ADL, N3); ADLA2.Name = "ADLA2"; ADLA2.SetAttrs("Width2,ColorRed");

			// These two fills shade between ADL and its N2 average according to which is higher;
			// on bars where they are equal, neither applies.
			FormulaData COLORBlueviolet = FILLRGN(ADL > ADLA, ADL, ADLA);
			COLORBlueviolet.SetAttrs("Brush#5000FFFF");

			FormulaData COLOROrangered = FILLRGN(ADL < ADLA, ADLA, ADL);
			COLOROrangered.SetAttrs("Brush#504169E1");
			// lime_and_pink_in_the_middle
			FormulaData MaxX = MAX(new FormulaData[]{
				ADL,
				ADLA
			}); MaxX.Name = "MaxX";

			FormulaData MinX = MIN(new FormulaData[]{
				ADL,
				ADLA
			}); MinX.Name = "MinX";

			// MinX above ADLA2 means both ADL and ADLA are above the slow N3 average, and MaxX
			// below it means both are under it. When the slow line sits between them, neither fill
			// is drawn.
			FormulaData ChartLines2 = FILLRGN(MinX > ADLA2, MinX, ADLA2);
			ChartLines2.SetAttrs("Brush#4098FB98");

			FormulaData ChartLines3 = FILLRGN(MaxX < ADLA2, MaxX, ADLA2);
			ChartLines3.SetAttrs("Brush#20FF0000");

			SETTEXTVISIBLE(ADL, false);
			SETTEXTVISIBLE(ADLA, false);
			SETTEXTVISIBLE(ADLA2, false);

			return new FormulaPackage(new FormulaData[]{
				ADL,
				ADLA,
				ADLA2,
				COLORBlueviolet,
				COLOROrangered,
				ChartLines2,
				ChartLines3
			}, "");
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
