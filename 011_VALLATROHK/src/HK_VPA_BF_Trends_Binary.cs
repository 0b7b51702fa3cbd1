/*
 * Scores how well three horizons agree on trend, as a value from -4 to 4. Each of the 3-, 10- and
 * 40-bar close SMAs is divided by its own 5-bar SMA, which gives a ratio above 1 while that SMA
 * sits above its recent average. Eight IF terms that exclude one another map the above-or-below
 * pattern to a single score, and these are summed into BFT. BFT is then split into blue positive
 * and red negative segments, with fills to zero.
 */
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	#region Indicator: HK_VPA_BF_Trends_Binary
	[UserCategory("HK")]
	public class HK_VPA_BF_Trends_Binary : FormulaBase
	{
		#region Input Variables
		#endregion


		public HK_VPA_BF_Trends_Binary()
		{
			// Define INPUT
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assign data provider
			DataProvider = DP;

			FormulaData Ssma3 = SMA(CLOSE,3);
			Ssma3.Name = "Ssma3";
			FormulaData Ssma10 = SMA(CLOSE,10);
			Ssma10.Name = "Ssma10";
			FormulaData Ssma40 = SMA(CLOSE,40);
			Ssma40.Name = "Ssma40";
			
			FormulaData SMDS =  SMA(Ssma3,5);
			SMDS.Name = "SMDS";
			
			FormulaData SMDM =  SMA(Ssma10,5);
			SMDM.Name = "SMDM";
			
			FormulaData SMDL =  SMA(Ssma40,5);
			SMDL.Name = "SMDL";
			
			// Ssma3 = 102 over SMDS = 100 gives BFTS = 1.02, meaning the short average is above
			// its 5-bar mean.
			FormulaData BFTS = Ssma3/SMDS;
			BFTS.Name = "BFTS";
			
			FormulaData BFTM = Ssma10/SMDM;
			BFTM.Name = "BFTM";
			
			FormulaData BFTL = Ssma40/SMDL;
			BFTL.Name = "BFTL";
			
			// The sign follows the majority of the three ratios, and the magnitude shows which one
			// disagrees: 4 means none, 3 the short, 2 the medium and 1 the long. For example, BFTS
			// 0.99, BFTM 1.01 and BFTL 1.02 give 3.
			FormulaData P4 = IF (BFTS > 1 & BFTM > 1 & BFTL > 1, 4, 0);
			P4.Name = "P4";
			FormulaData M4 = IF (BFTS < 1 & BFTM < 1 & BFTL < 1, -4, 0);
			M4.Name = "M4";
			
			FormulaData P3 = IF (BFTS < 1 & BFTM > 1 & BFTL > 1, 3, 0);
			P3.Name = "P3";
			FormulaData M3 = IF (BFTS > 1 & BFTM < 1 & BFTL < 1, -3, 0);
			M3.Name = "M3";
			
			FormulaData P2 = IF (BFTS > 1 & BFTM < 1 & BFTL > 1, 2, 0);
			P2.Name = "P2";
			FormulaData M2 = IF (BFTS < 1 & BFTM > 1 & BFTL < 1, -2, 0);
			M2.Name = "M2";
			
			FormulaData P1 = IF (BFTS > 1 & BFTM > 1 & BFTL < 1, 1, 0);
			P1.Name = "P1";
			FormulaData M1 = IF (BFTS < 1 & BFTM < 1 & BFTL > 1, -1, 0);
			M1.Name = "M1";
			
			// The eight patterns cover each above-or-below combination exactly once, so at most
			// one term is non-zero; a ratio exactly equal to 1 matches no term and BFT is 0.
			FormulaData BFT = P4 + P3 + P2 + P1 + M4 + M3 + M2 + M1;
			BFT.Name = "BFT";
			BFT.SetAttrs("Width2,ColorGray");

			// Zero scores fall into neither half, so both BFTUp and BFTDn are NaN there and
			// neither coloured segment is drawn.
			FormulaData BFTUp = IF(BFT > 0,BFT, double.NaN);
			BFTUp.Name = "BFTUp";
			BFTUp.SetAttrs("Width2,Partline,ColorBlue");
			
			FormulaData BFTDn = IF(BFT < 0,BFT, double.NaN);
			BFTDn.Name = "BFTDn";
			BFTDn.SetAttrs("Width2,Partline,ColorRed");
			
			FormulaData FILLA = FILLRGN(BFT > 0, BFT,0);
			FILLA.SetAttrs("Brush#500000FF");
			FormulaData FILLB = FILLRGN(BFT < 0, BFT,0);
			FILLB.SetAttrs("Brush#50FF0000");

			SETTEXTVISIBLE(BFT, false);
			SETTEXTVISIBLE(BFTUp, false);
			SETTEXTVISIBLE(BFTDn, false);
			
			return new FormulaPackage(new FormulaData[]
			{
				 BFT, BFTUp, BFTDn, FILLA, FILLB
				
			},"");
		}
		public override string LongName { get { return "Binary"; } }
		public override string Description { get { return ""; } }
	}
	#endregion
	
}
