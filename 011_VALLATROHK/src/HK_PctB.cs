/*
 * Computes B, the position of C between bands at MID plus and minus P times STDP(CLOSE, N). It
 * then shades B where it is above 1, below 0, and on either side of 0.5. M1 and M2 are MA of B
 * over LN1 and LN2 bars.
 */
using JalveVel.Edge;
using VALLATRO;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula for %B with Bollinger Bands
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_PctB : FormulaBase
	{
		public double N;
		public double P;
		public double LN1;
		public double LN2;

		public HK_PctB()
		{
			AddParam("N", "20", "3", "300", "");
			AddParam("P", "2", ".1", "10", "");
			AddParam("LN1", "3", "2", "100", "");
			AddParam("LN2", "5", "4", "100", "");
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = (MID + P * STDP(CLOSE, N));
			UPPER.Name = "UPPER";
			FormulaData LOWER = (MID - P * STDP(CLOSE, N));
			LOWER.Name = "LOWER";

			// B is 0 at LOWER and 1 at UPPER. For example, MID 100 and P times STDP 4 give bands
			// of 104 and 96, so C at 102 gives 6/8 = 0.75.
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			// MinB caps B at 100 and MaxB floors it at 0, so the fill below 0.5 uses MaxB and
			// stops at 0, where B2 takes over for negative B.
			FormulaData MinB = MIN(100,B);
			MinB.Name = "MinB";
			FormulaData MaxB = MAX(0,B);
			MaxB.Name = "MaxB";

			SETHLINE(1,0.7,0.3,0);
			FormulaData B1 = FILLRGN(B>1,B,1);
			B1.SetAttrs("Brush#80008000");
			FormulaData B2 = FILLRGN(B<0,B,0);
			B2.SetAttrs("Brush#80800000");
			
			FormulaData B3 = FILLRGN(B>0.5,MinB,0.5);
			B3.SetAttrs("Brush#300000FF");
			FormulaData B4 = FILLRGN(B<=0.5,MaxB,0.5);
			B4.SetAttrs("Brush#30FF7F50");
			
			FormulaData M1 = MA(B, LN1);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(B, LN2);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");

			SETTEXTVISIBLE(M1, false);
			SETTEXTVISIBLE(M2, false);

			return new FormulaPackage(new FormulaData[] {B,B1,B2,B3,B4,M1,M2},"");
		}

		public override string LongName
		{
			get
			{
				return "%B";
			}
		}

		public override string Description
		{
			get
			{
				return "%B indicates where price lies between the Bollinger Bands";
			}
		}
	}
}
