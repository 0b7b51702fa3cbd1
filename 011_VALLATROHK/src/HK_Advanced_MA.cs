/*
 * Draws a moving average of C over N1 bars and the same average shifted back A1 bars. The gap
 * between them is filled with one brush when the average is above its shifted copy and another
 * when it is below.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Advanced_MA:FormulaBase
	{

        public double A1, N1;
        public HK_Advanced_MA()
        {
			AddParam("A1", "10", "1", "100", "");
			AddParam("N1", "10", "2", "200", "");
        }


        public override string LongName
        {
            get { return @"Plot"; }
        }

        public override string Description
        {
            get { return @""; }
        }

		public override FormulaPackage Run(IDataProvider DP)
		{
        	this.DataProvider = DP;
  
			var MA1 = MA(C, N1); MA1.Name = "MA1";
			MA1.SetAttrs("ColorBlue");
			var AMA1 = REF(MA1, A1); AMA1.Name = "AMA1";
			AMA1.SetAttrs("ColorRed");

			// Both fills pass the higher line second, after the condition. Where MA1 equals AMA1,
			// neither fill is drawn.
			var RibUp = FILLRGN(MA1 > AMA1, MA1, AMA1); RibUp.Name = "RibUp";
			RibUp.SetAttrs("ExtendLR,Brush#3000FFFF");
			var RibDn = FILLRGN(MA1 < AMA1, AMA1, MA1); RibDn.Name = "RibDn";
			RibDn.SetAttrs("ExtendLR,Brush#504169E1");

			return new FormulaPackage(new FormulaData[] { MA1, AMA1, RibUp, RibDn }, "");
		}
	};
}
