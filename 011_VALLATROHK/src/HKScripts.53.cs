/*
 * Two chart formulas express one series as a percentage above or below a moving average, add a
 * smoothed signal line, and return both with four fill regions. Each Run stores the given provider
 * first, then builds every series from CLOSE. The two classes differ only in the compared series
 * and the signal length.
 */
using System.Numerics;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>20 SMA vs 200 SMA
    /// </summary>
    [UserCategory("HK")]
    public class HK_20SMA_vs_200SMA: FormulaBase
    {
        public HK_20SMA_vs_200SMA() { }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			
			FormulaData A1 = SMA(CLOSE, 20);
			A1.Name="A1";

			FormulaData A2 = SMA(CLOSE, 200);
			A2.Name="A2";

			// Percent gap of the 20-bar average over the 200-bar one; for A1 = 105 and A2 = 100, B
			// = (5 / 100) * 100 = 5.
			FormulaData B = (((A1-A2)/A2) * 100);
			B.Name = "B";
			B.SetAttrs("Width2,ColorGreen");
			

			FormulaData BA = SMA(B,10);
			BA.Name="BA";
			BA.SetAttrs("Width2,ColorRed");

			FormulaData FillGreen = FILLRGN(0 < B, 0, B);
			FillGreen.SetAttrs ("Brush#33008000");

			FormulaData FillRed = FILLRGN(0 > B, 0, B);
			FillRed.SetAttrs ("Brush#33800000");
            
            // These two fills split the region between B and its signal line by which of the two
            // is higher.
            FormulaData Brush1 = FILLRGN(B>BA,B,BA);
			Brush1.SetAttrs ("Brush#66008000");

			FormulaData Brush2 = FILLRGN(B<BA,B,BA);
			Brush2.SetAttrs ("Brush#66800000");

			return new FormulaPackage (new[] {B, BA,FillGreen,FillRed,Brush1,Brush2}, "");
        }
		public override string LongName => "Osc";
		public override string Description => "";
    }
	/// <summary>Close vs 20 SMA
	/// </summary>
	[UserCategory("HK")]
	public class HK_Close_vs_20_SMA: FormulaBase
	{
		public HK_Close_vs_20_SMA() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData A = SMA(CLOSE, 20);
			A.Name="A";

			// For a close of 98 against an average of 100, B = (-2 / 100) * 100 = -2, so B falls
			// below zero.
			FormulaData B = (((CLOSE-A)/A) * 100);
			B.Name = "B";
			B.SetAttrs("Width2,ColorGreen");

			FormulaData BA = SMA(B,5);
			BA.Name="BA";
			BA.SetAttrs("Width2,ColorRed");

            FormulaData FillGreen = FILLRGN(0 < B, 0, B);
            FillGreen.SetAttrs ("Brush#33008000");

            FormulaData FillRed = FILLRGN(0 > B, 0, B);
            FillRed.SetAttrs ("Brush#33800000");
            
			FormulaData Brush1 = FILLRGN(B>BA,B,BA);
			Brush1.SetAttrs ("Brush#66008000");

			FormulaData Brush2 = FILLRGN(B<BA,B,BA);
			Brush2.SetAttrs ("Brush#66800000");

			return new FormulaPackage (new[] {B,BA,FillGreen,FillRed,Brush1,Brush2}, "");
		}
		public override string LongName => "";
		public override string Description => "";
	}

}
