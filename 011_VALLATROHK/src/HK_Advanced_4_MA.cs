/*
 * Plots four moving averages of one selected price, each paired with a copy shifted back A1 bars.
 * Each pair's gap is shaded with one fill where the average is above its shifted copy and another
 * where it is below. DataProvider must be set before the series are built. The returned package
 * holds all eight lines and eight fills, so each pair's lines and fills are output together.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Advanced_4_MA:FormulaBase
	{

        public double A1, N1, N2, N3, N4;
        public double P;
        public HK_Advanced_4_MA()
        {
            AddParam("A1", "2", "0", "100", "");
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "10", "3", "250", "");
            AddParam("N3", "15", "4", "300", "");
            AddParam("N4", "20", "5", "350", "");
            AddParam("P", "1", "1", "4", "");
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
        
        	// P of 1 takes C alone, 2 averages H and L, and 3 averages H, L and C. Any other P,
        	// including 4, averages H, L, C and O.
        	var Price = IF(P == 1, C, IF(P == 2, (H + L) / 2, IF(P == 3, (H + L + C) / 3, (H + L + C + O) / 4)));
			Price.Name = "Data";
        	var MA1 = MA(Price, N1); MA1.Name = "MA1";
			MA1.SetAttrs("ColorGreen");
        	// A1 is a single shift shared by all four pairs. With A1 at 2, AMA1 on a bar is the
        	// MA1 value from two bars earlier.
        	var AMA1 = REF(MA1, A1); AMA1.Name = "AMA1";
			AMA1.SetAttrs("ColorGreen");
        	var MA2 = MA(Price, N2); MA2.Name = "MA2";
			MA2.SetAttrs("ColorRed");
        	var AMA2 = REF(MA2, A1); AMA2.Name = "AMA2";
			AMA2.SetAttrs("ColorRed");
        	var MA3 = MA(Price, N3); MA3.Name = "MA3";
			MA3.SetAttrs("ColorBlue");
        	var AMA3 = REF(MA3, A1); AMA3.Name = "AMA3";
			AMA3.SetAttrs("ColorBlue");
        	var MA4 = MA(Price, N4); MA4.Name = "MA4";
			MA4.SetAttrs("ColorBlack");
        	var AMA4 = REF(MA4, A1); AMA4.Name = "AMA4";
			AMA4.SetAttrs("ColorBlack");
        	
        	// Each fill gets the condition, then the upper line, then the lower line. RibUp passes
        	// MA1 first because MA1 is the higher line there.
        	var RibUp1 = FILLRGN(MA1 > AMA1, MA1, AMA1); RibUp1.Name = "RibUp1";
			RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
        	// The arguments are swapped here so the shifted line, now the higher one, comes first.
        	// Both comparisons are strict, so on a bar where MA1 equals AMA1 neither fill is
        	// drawn.
        	var RibDn1 = FILLRGN(MA1 < AMA1, AMA1, MA1); RibDn1.Name = "RibDn1";
			RibDn1.SetAttrs("ExtendLR,Brush#50008000");
        	var RibUp2 = FILLRGN(MA2 > AMA2, MA2, AMA2); RibUp2.Name = "RibUp2";
			RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
        	var RibDn2 = FILLRGN(MA2 < AMA2, AMA2, MA2); RibDn2.Name = "RibDn2";
			RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");
        	var RibUp3 = FILLRGN(MA3 > AMA3, MA3, AMA3); RibUp3.Name = "RibUp3";
			RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");
        	var RibDn3 = FILLRGN(MA3 < AMA3,  AMA3, MA3); RibDn3.Name = "RibDn3";
			RibDn3.SetAttrs("ExtendLR,Brush#504169E1");
        	var RibUp4 = FILLRGN(MA4 > AMA4, MA4, AMA4); RibUp4.Name = "RibUp4";
			RibUp4.SetAttrs("ExtendLR,Brush#30778899");
        	var RibDn4 = FILLRGN(MA4 < AMA4, AMA4, MA4); RibDn4.Name = "RibDn4";
			RibDn4.SetAttrs("ExtendLR,Brush#50708090");

			// Lines come first in the package, then the paired up and down fills, in the same
			// order as the averages.
			return new FormulaPackage(new FormulaData[] { MA1, AMA1, MA2, AMA2, MA3, AMA3, MA4, AMA4, RibUp1, RibDn1, RibUp2, RibDn2, RibUp3, RibDn3, RibUp4, RibDn4 }, "");
		}
	};
}
