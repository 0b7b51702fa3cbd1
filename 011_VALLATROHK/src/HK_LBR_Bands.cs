/*
 * Builds two price bands from a doubly smoothed true-range width and shades the area between them.
 * AATR scales an N-bar average of an N-bar average of ATR(1) by FACTOR. Band1 sits that width
 * above the HLN-bar lowest low, and Band2 sits the same width below the HLN-bar highest high. MxB
 * and MnB give the fill fixed upper and lower edges.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_LBR_Bands : FormulaBase
	{
		public double ATRN;
		public double FACTOR;
		public double HLN;

		public HK_LBR_Bands()
		{
			AddParam("ATRN"  , "9"   , "0",  "100");
			AddParam("Factor"  , "2.5"   , "0",  "100");
			AddParam("HLN"  , "16"   , "0",  "100");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数
			double N_ATRN = this.ATRN;
			double N_FACTOR = this.FACTOR;
			double N_HLN = this.HLN;

			// 公共参数

			// 变量设置
			//36#: Na:=MA(ATR(1),N_ATRN),AATR:=N_FACTOR*MA(Na,N_ATRN);
			FormulaData AATR = ((N_FACTOR) * (MA(MA(ATR(((1))) , N_ATRN) , N_ATRN)));
			AATR.Name = "AATR";

			//37#: Band1:LLV(LOW,N_HLN)+AATR,Width2,ColorBlue;
			FormulaData Band1 = ((LLV(LOW , N_HLN)) + (AATR));
			Band1.Name = "Band1";
			Band1.SetAttrs("Width2,ColorBlue");

			//38#: Band2:HHV(HIGH,N_HLN)-AATR,Width2,ColorBlue;
			FormulaData Band2 = ((HHV(HIGH , N_HLN)) - (AATR));
			Band2.Name = "Band2";
			Band2.SetAttrs("Width2,ColorBlue");

			//39#: MxB:MAX(Band1,Band2);
			FormulaData MxB = MAX(Band1 , Band2);
			MxB.Name = "MxB";

			//40#: MnB:MIN(Band1,Band2);
			FormulaData MnB = MIN(Band1 , Band2);
			MnB.Name = "MnB";

			//41: FILLRGN(1,MxB,MnB),Brush#3000FFFF;
			FormulaData f41 = FILLRGN(((1)) , MxB , MnB);
			f41.SetAttrs("Brush#3000FFFF");

			// MxB and MnB feed only the fill and are not returned.
			return new FormulaPackage(new FormulaData[]{Band1,Band2,f41});
		}

		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
