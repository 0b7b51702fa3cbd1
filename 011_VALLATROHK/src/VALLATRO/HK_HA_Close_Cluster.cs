  /*
   * Marks bars where recent HC values from STOCKHEIKINASHI cluster inside the current bar's HH to
   * HL range. Each of B1 to B5 is 1 when HC from that many bars ago lies strictly between HH and
   * HL, so a value equal to either bound counts as outside. Only the fill keyed on Binary is
   * returned.
   */
  using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO
{
	namespace LANDERA
	{	
		[UserCategory("LANDERA"),Serializable]
		public class HK_HA_Close_Cluster : FormulaBase
		{
			public HK_HA_Close_Cluster() : base()
			{  }
			
			public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
			{			
			    this.DataProvider = DP;
			
		
		FormulaData HC  = STOCKHEIKINASHI;HC.Name = "HC";
		(HC["O"]).Name = "HO";
		FormulaData HH = HC["H"];HH.Name = "HH";
		FormulaData HL = HC["L"];HL.Name = "HL";

		FormulaData B1 = IF(REF(HC, 1)< HH & REF(HC, 1) > HL, 1, 0);B1.Name="B1";
		FormulaData B2 = IF(REF(HC, 2)< HH & REF(HC, 2) > HL, 1, 0);B2.Name="B2";
		FormulaData B3 = IF(REF(HC, 3)< HH & REF(HC, 3) > HL, 1, 0);B3.Name="B3";
		FormulaData B4 = IF(REF(HC, 4)< HH & REF(HC, 4) > HL, 1, 0);B4.Name="B4";
		FormulaData B5 = IF(REF(HC, 5)< HH & REF(HC, 5) > HL, 1, 0);B5.Name="B5";
		
		// For example, HC values inside the range at lags 1, 2 and 4 sum to 3 and set Binary to 1;
		// only two inside gives 0.
		FormulaData Binary = IF(B1+B2+B3+B4+B5>= 3, 1, 0);Binary.Name = "Binary";Binary.SetAttrs("Width2,ColorBlack");

		FormulaData FILL  = FILLRGN(Binary == 1,1,0);FILL.SetAttrs("Brush#700000FF");

		return new FormulaPackage (new FormulaData []{FILL},"");
				
			}
			public override string LongName { get { return "Binary"; } }
			public override string Description { get { return ""; } }
		}
	}
}
