/*
 * Builds a channel around an 18-bar EMA of the Heikin-Ashi midpoint, (HO + HC) / 2, with a
 * half-width of ATR(AN) × M. It then cuts the channel into eight equal slices at 12.5% steps and
 * shades each slice, using matching colours for slices placed symmetrically about the centre.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_10_ATR_w_18_EMA : FormulaBase
	{
		public double AN;
		public double BN;
		public double M;

		public HK_HA_10_ATR_w_18_EMA()
		{
			// Each parameter's name matches a public field above, with default, minimum and
			// maximum given as strings.
			this.AddParam("AN", "10", "0", "100", "", FormulaParamType.DOUBLE);
			this.AddParam("BN", "18", "2", "1000", "", FormulaParamType.DOUBLE);
			this.AddParam("M", "1.618", "1", "5", "", FormulaParamType.DOUBLE);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			#region Formula (Do not change)
			FormulaData A = ATR(AN);			
			A.Name = "A";			
			FormulaData CL = STOCKHEIKINASHI;
			CL.Name = "HC";
			FormulaData O = CL["O"];
			O.Name = "HO";
			FormulaData H = CL["H"];
			H.Name = "HH";
			FormulaData L = CL["L"];
			L.Name = "HL";

			FormulaData Price =(O + CL) / 2; 
			Price.Name="Price";
			FormulaData B= EMA(Price, BN);
			B.Name = "B";
			B.SetAttrs("Width2,ColorDarkBlue");

			// For example, B = 100, ATR = 2 and M = 1.618 give CH = 103.236 and CL = 96.764, a
			// width of 6.472.
			FormulaData CH = B+A*M; CH.Name="CH";
			CH.SetAttrs("Width2,ColorRed");
			FormulaData CL7 = B-A*M; CL7.Name="CL";
			CL7.SetAttrs("Width2,ColorGreen");
			// Variable names differ from their plot names; C57 is labelled "C87". With the example
			// above, it gives 96.764 + 0.875 × 6.472 = 102.427.
			FormulaData C57= (CH-CL7)*0.875+CL7; C57.Name="C87";
			C57.SetAttrs("ColorYellow");
			FormulaData C43= (CH-CL7)*0.750+CL7; C43.Name="C75";
			C43.SetAttrs("ColorRed");
			FormulaData C26= (CH-CL7)*0.625+CL7; C26.Name="C62";
			C26.SetAttrs("ColorGreen");
			// The 50% level always equals B, because CH and CL lie symmetric around it.
			FormulaData C0= (CH-CL7)*0.5+CL7; C0.Name="C5";
				C0.SetAttrs("Crossdot,ColorBlue");
			FormulaData C4= (CH-CL7)*0.375+CL7; C4.Name="C37";
			C4.SetAttrs("ColorGreen");
			FormulaData C6= (CH-CL7)*0.250+CL7; C6.Name="C25";
			C6.SetAttrs("ColorRed");
			FormulaData C8= (CH-CL7)*0.125+CL7; C8.Name="C12";
			C8.SetAttrs("ColorYellow");
			FormulaData E= FILLRGN(1, CH, C57);
			E.SetAttrs("ExtendLR,Brush#35FFFF00");
			FormulaData F= FILLRGN(1, C57, C43);
			F.SetAttrs("ExtendLR,Brush#35FF0000");
			FormulaData G= FILLRGN(1, C43, C26);
			G.SetAttrs("ExtendLR,Brush#9598FB98");
			FormulaData H4= FILLRGN(1, C26, C0);
			H4.SetAttrs("ExtendLR,Brush#2000FFFF");
			FormulaData I= FILLRGN(1, C0, C4);
			I.SetAttrs("ExtendLR,Brush#2000FFFF");
			FormulaData J= FILLRGN(1, C4, C6);
			J.SetAttrs("ExtendLR,Brush#9598FB98");
			FormulaData K= FILLRGN(1, C6, C8);
			K.SetAttrs("ExtendLR,Brush#35FF0000");
			FormulaData L7= FILLRGN(1, C8, CL7);
			L7.SetAttrs("ExtendLR,Brush#35FFFF00");
			// The intermediate levels, other than C0, are not returned and appear only as fill
			// boundaries.
			return new FormulaPackage(new FormulaData[] { B, CH, CL7, C0, E, F, G, H4, I, J, K, L7});
			#endregion
		}

		public override string LongName
		{
			get
			{
				return "Price_Plot";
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
