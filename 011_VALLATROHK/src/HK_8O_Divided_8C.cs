/*
 * Compares two N-period averages, M8O of opens and M8C of closes, as the ratios DL = M8O/M8C and
 * DS = M8C/M8O around a line at 1. A 34-bar band is built around each ratio, and the outer edges
 * of the two bands become UZ and LZ. Shaded regions fill the gap between each ratio and 1.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_8O_Divided_8C
	/// </summary>
		
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8O_Divided_8C : FormulaBase
	{
		public double N;
		
		public HK_8O_Divided_8C()
		{
			AddParam("N", "8", "0", "100","",FormulaParamType.ePeriod);
		}

		//must override
		public override FormulaPackage Run(IDataProvider DP)
		{			
			//must be always set at the beginning of each run
			DataProvider = DP;			

			FormulaData M8O = MA(OPEN, N);
			M8O.Name = "M8O"; M8O.SetAttrs("ColorRed");
			
			FormulaData M8C = MA(CLOSE, N);
			M8C.Name = "M8C"; M8C.SetAttrs("ColorGreen");
			
			// Example: M8O = 102 and M8C = 100 give DL = 1.02 and DS about 0.980; the ratios are
			// reciprocals, so with positive averages one is above 1 exactly when the other is
			// below.
			FormulaData DividedLong = M8O/M8C;
			DividedLong.Name = "DL"; DividedLong.SetAttrs("Width2,ColorRed");
			
			FormulaData DividedShort = M8C/M8O;
			DividedShort.Name = "DS"; DividedShort.SetAttrs("Width2,ColorGreen");
			
			FormulaData One = 1;
			One.Name = "One"; One.SetAttrs("ColorBlack");
			
			// Each zone is the 34-bar MA of the ratio plus or minus 1.3185 times its 34-bar STD;
			// an MA of 1.00 with an STD of 0.01 gives 1.013185 and 0.986815.
			FormulaData DLUpperZone = MA(DividedLong,34)+1.3185*STD(DividedLong,34);
			DLUpperZone.Name = "DLUpperZone";
			
			FormulaData DLLowerZone = MA(DividedLong,34)-1.3185*STD(DividedLong,34);
			DLLowerZone.Name = "DLLowerZone";
			
			FormulaData DSUpperZone = MA(DividedShort,34)+1.3185*STD(DividedShort,34);
			DSUpperZone.Name = "DSUpperZone";
			
			FormulaData DSLowerZone = MA(DividedShort,34)-1.3185*STD(DividedShort,34);
			DSLowerZone.Name = "DSLowerZone";
			
			// Taking the larger upper edge here and the smaller lower edge below makes one band
			// that holds both ratios' zones.
			FormulaData UpperZone = MAX(DLUpperZone, DSUpperZone);
			UpperZone.Name = "UZ";UpperZone.SetAttrs("Width2,ColorViolet");
			
			FormulaData LowerZone = MIN(DLLowerZone, DSLowerZone);
			LowerZone.Name = "LZ"; LowerZone.SetAttrs("Width2,ColorViolet");
			
			// T1 and T3 share one brush and both span DL to 1, so the DL gap is shaded on either
			// side of 1; T2 and T4 do the same for DS with the other brush.
			FormulaData T1 = FILLRGN(DividedLong < 1, DividedLong, 1);
			T1.SetAttrs("Brush#70800000");
			
			FormulaData T2 = FILLRGN(1 > DividedShort, 1, DividedShort);
			T2.SetAttrs("Brush#70008000");
			
			FormulaData T3 = FILLRGN(DividedLong > 1, DividedLong, 1);
			T3.SetAttrs("Brush#70800000");
			
			FormulaData T4 = FILLRGN(1 < DividedShort, 1, DividedShort);
			T4.SetAttrs("Brush#70008000");
			
			
			
			return new FormulaPackage(new FormulaData[]{DividedLong,DividedShort,One,UpperZone,LowerZone,T1,T2,T3,T4});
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
