using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	[ UserCategory("HK")]
	public class HK_Ratio_Asset_vs_SPY : FormulaBase
	{	
		public double	N1;						// parameter member variables
		public string	SYM1	= "";
		public string	SYM2	= "";
		
		
		/// <summary>
		/// Defaults compare the Sym1 symbol with the Sym2 symbol over 20 bars; N1 is bounded to
		/// 0..100.
		/// </summary>
		public HK_Ratio_Asset_vs_SPY() : base()
		{
			// add parameters of this formula
			AddParam( "N1", "20", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "Sym1", "XLE", "", "", "", FormulaParamType.SYMBOL );
			AddParam( "Sym2", "SPY", "", "", "", FormulaParamType.SYMBOL );
		}
		
		
		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;

			// Both series are taken from closing prices, so the comparison ignores intraday range.
			FormulaData sc1 = FML(SYM1,  "C");
			sc1.Name = "SC1";			
			FormulaData sc2 = FML(SYM2,  "C");
			sc2.Name = "SC2";
			
			// define all variables you want to be available later
			FormulaData A1 = RORPCT(sc1, N1);
			A1.Name = "A1";
			FormulaData A2 = RORPCT(sc2, N1);
			A2.Name = "A2";
			
			
			// define all formula objects used in the result
			FormulaData Binary1 = IF(A1 >= MAX(A1,A2), 1, 0);
			Binary1.Name = "Binary1";
			Binary1.SetAttrs("Width2,ColorRED");

			FormulaData Binary2 = IF(A2 >= MAX(A1,A2), 1, 0);
			Binary2.Name = "Binary2";
			Binary2.SetAttrs("Width2,ColorBlue");
			
			
			// Fills from 0 to 1 only on bars where Binary1 is 1; ExtendLR stretches the shading
			// across the bar width.
			FormulaData Binaryout1 = FILLRGN(Binary1==1, 1, 0);
			Binaryout1.SetAttrs("ExtendLR,Brush#95FF0000");
			
			FormulaData Binaryout2 = FILLRGN(Binary2==1, 1, 0);
			Binaryout2.SetAttrs("ExtendLR,Brush#9500FFFF");
			
			
			// combine results to return
			FormulaPackage FP = new FormulaPackage(
				new FormulaData[] { Binary1, Binary2, Binaryout1,Binaryout2 }, "");		// second param can be string of error or empty string if no error
			
			return FP;
		}
		
		
		
		
		public override string LongName { get { return "ratio"; } }
		public override string Description { get { return ""; } }
	}
}
