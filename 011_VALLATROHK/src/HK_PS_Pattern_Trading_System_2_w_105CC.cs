/*
 * Adds a 105-bar moving-average trend filter to the gap-and-close pattern system. A Long or Short
 * state is kept only when it agrees with the filter's direction.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_105CC : FormulaBase
	{
		/// <summary>
		///  constructor
		/// </summary>
		public HK_PS_Pattern_Trading_System_2_w_105CC()
		{
		}

		/// <summary>
		///  Run is the main formula script body.
		/// </summary>
		/// <param name = "DP">the DataProvider with the data to process</param>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;


		#region Formula Code

		// SUM over 5 bars of a 0/1 test exceeds 4 only when all five closes are on one side of the
		// 105-bar MA. Example: four of five closes above the MA gives 4, which is not > 4, so TD =
		// 0. All five below gives -1, and all five above gives 1.
		FormulaData TD = FormulaBase.IF(FormulaBase.SUM((C < FormulaBase.MA(C,105)),5) > 4,-1,FormulaBase.IF(FormulaBase.SUM((C > FormulaBase.MA(C,105)),5) > 4,1,0));
		TD.Name = "TD";
		TD.SetAttrs("colorstick");

		FormulaData a = L > FormulaBase.REF(L,1) & C > FormulaBase.REF(H,1) & O > FormulaBase.REF(C,1) & C > (H + L) / 2 & C > O;
		a.Name = "a";
		FormulaData b = H < FormulaBase.REF(H,1) & C < FormulaBase.REF(L,1) & O < FormulaBase.REF(C,1) & C < (H + L) / 2 & C < O;
		b.Name = "b";

		// Long needs a to be more recent than b and TD at +1. Short needs the reverse case and TD
		// at -1. When TD is 0, neither Long nor Short holds.
		FormulaData Long = FormulaBase.BARSSINCE(a) < FormulaBase.BARSSINCE(b) & TD > 0;
    		Long.Name= "Long";
    		Long.SetAttrs("ColorGreen");
    		FormulaData Short = FormulaBase.BARSSINCE(a) > FormulaBase.BARSSINCE(b) & TD < 0;
    		Short.Name= "Short";
    		Short.SetAttrs("ColorRed");
    
    		FormulaData FillGreen = FILLRGN(Long > 0,0,Long);
    		FillGreen.SetAttrs("Brush#50008000");
    		FormulaData FillRed = FILLRGN(Short > 0,0,Short);
    		FillRed.SetAttrs("Brush#50800000");
		#endregion
		   // Returns the filtered Long and Short lines with their fills. TD is drawn with its
		   // stick attribute, but it is not returned.
		   return new FormulaPackage (new FormulaData[] { Long, Short, FillGreen, FillRed }, "");

		}

		

	#region Customized Formula Properties

	public override string LongName
	{
        get { return "System"; }
	}
	
	public override string Description
	{
        get { return ""; }
	}
	
	#endregion



	}
}
