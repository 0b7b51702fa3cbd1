/*
 * Draws bands at P and P2 times STDP(CLOSE, N) around MA(CLOSE, N), then divides the outer band
 * into three shaded zones. Height is the outer band width, and A3, A5 and A7 sit 30, 50 and 70
 * percent of it up from LL2.
 */
using JalveVel.Edge;
using VALLATRO;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula for Bollinger Bands
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Bollinger_Bands_50_Welvalio_Colors : FormulaBase
	{
		public double P;
		public double P2;
		public double N;

		public HK_Bollinger_Bands_50_Welvalio_Colors()
		{
			AddParam("P", "1", "0", "100", "");
			AddParam("P2", "2", "0", "100", "");
			AddParam("N", "50", "0", "100", "");
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData HH = (MID + P * STDP(CLOSE, N));
			HH.Name = "HH";
			HH.SetAttrs("width3,colorBlack");
			FormulaData LL = (MID - P * STDP(CLOSE, N));
			LL.Name = "LL";
			LL.SetAttrs("width3,colorBlack");
			FormulaData HH2 = (MID + P2 * STDP(CLOSE, N));
			HH2.Name = "HH2";
			HH2.SetAttrs("width3,colorBlack");
			FormulaData LL2 = (MID - P2 * STDP(CLOSE, N));
			LL2.Name = "LL2";
			LL2.SetAttrs("width3,colorBlack");

			// Example: LL2 90 and HH2 110 give Height 20, so A3 is 96, A5 100 and A7 104. A5
			// equals MID, because LL2 plus half of HH2 minus LL2 is the midpoint of two lines set
			// symmetrically about MID.
			FormulaData Height = HH2-LL2;
			Height.Name = "Height";
			FormulaData A3 = LL2+Height*0.3;
			A3.Name = "A3";
			A3.SetAttrs("Width2,ColorGreen");
			
			FormulaData A5 = LL2+Height*0.5;
			A5.Name = "A5";
			A5.SetAttrs("Width3,ColorBlack");
			
			FormulaData A7 = LL2+Height*0.7;
			A7.Name = "A7";
			A7.SetAttrs("Width2,ColorGreen");

			// The zones run from HH2 to A7, from A7 to A3 and from A3 to LL2, and each FILLRGN
			// call gets the constant first argument 1.
			FormulaData B1 = FILLRGN(1,HH2,A7);
			B1.SetAttrs("ExtendLR,Brush#407FFF00");
			FormulaData B2 = FILLRGN(1,A3,A7);
			B2.SetAttrs("ExtendLR,Brush#30FFFF00");
			FormulaData B3 = FILLRGN(1,A3,LL2);
			B3.SetAttrs("ExtendLR,Brush#30FF0000");

			SETTEXTVISIBLE(HH, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HH2, false);
			SETTEXTVISIBLE(LL2, false);
			SETTEXTVISIBLE(A3, false);
			SETTEXTVISIBLE(A5, false);
			SETTEXTVISIBLE(A7, false);

			// A3 and A7 are left out of the package and serve only as fill edges for B2 and B3 (A7
			// also for B1).
			return new FormulaPackage(new FormulaData[] {HH,LL,HH2,LL2,A5,B1,B2,B3,},"");
		}

		public override string LongName
		{
			get
			{
				return "Bands";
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
