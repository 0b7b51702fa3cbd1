/*
 * Plots a 10-bar simple average and 20- and 30-bar EMAs of the close. It shades the gap between
 * each neighbouring pair in one of two colours, picked by which line is on top. DataProvider must
 * be set from DP before any price series is read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Steckler_Bowtie_Ma : FormulaBase
	{

		public HK_Steckler_Bowtie_Ma() : base()
		{


		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData MA1 = MA(C, 10);
			MA1.Name = "MA1";
			MA1.SetAttrs("Width2,ColorGreen");
			FormulaData MA2 = EMA(C, 20);
			MA2.Name = "MA2";
			MA2.SetAttrs("Width2,ColorRed");
			FormulaData MA3 = EMA(C, 30);
			MA3.Name = "MA3";
			MA3.SetAttrs("Width2,ColorBlue");
			// Each pair gets two fills with opposite strict conditions, so on a bar where the two
			// lines are equal neither holds and that gap is not shaded.
			FormulaData RibUp1 = FILLRGN((MA1 > MA2), MA1, MA2);
			RibUp1.Name = "RibUp1";
			RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
			FormulaData RibDn1 = FILLRGN((MA2 > MA1), MA2, MA1);
			RibDn1.Name = "RibDn1";
			RibDn1.SetAttrs("ExtendLR,Brush#50008000");
			FormulaData RibUp2 = FILLRGN((MA2 > MA3), MA2, MA3);
			RibUp2.Name = "RibUp2";
			RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
			FormulaData RibDn2 = FILLRGN((MA2 < MA3), MA3, MA2);
			RibDn2.Name = "RibDn2";
			RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");
			return new FormulaPackage(new[] { MA1, MA2, MA3, RibUp1, RibDn1, RibUp2, RibDn2 },"");

		}

		public override string LongName
		{
			get { return "Plot"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
