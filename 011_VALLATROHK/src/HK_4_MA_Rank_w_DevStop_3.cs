using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_4_MA_Rank_w_DevStop_3 : FormulaBase
	{
		#region ParamDefines
		
		public double N1, N2, N3, N4;
		public HK_4_MA_Rank_w_DevStop_3()
		{
			// The defaults keep N1 < N2 < N3 < N4, so SMA1 is the fastest average. The ranks
			// assume this, but the allowed ranges overlap and do not enforce it.
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
		} 
		#endregion
		
	

		public override FormulaPackage  Run(IDataProvider DP)
		{
			DataProvider = DP;   

			// All four averages use the bar mean of O, H, L and C rather than the close.
			FormulaData price = (O + H + L + C)/4;
			price.Name = "Price";
			
			//Calculate Moving Averages for N1, N2, N3 and N4	
			FormulaData SMA1 = MA(price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(price, N4);
			SMA4.Name = "SMA4";

			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			//Bullish Condition 4a (SMA1 > SMA2 > SMA4 > SMA3)
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";
						
			//Bullish Condition 4b (SMA1 > SMA3 > SMA2 > SMA4)
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";

			//Bullish Condition 4c (SMA2 > SMA1 > SMA3 > SMA4)
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";

			//Add all conditions	
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");

			//Bullish Condition 3 (SMA2 > SMA1 > SMA4 > SMA3)
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");

			//Bullish Condition 2a (SMA1 > SMA3 > SMA4 > SMA2)
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2A.Name = "Con2A";
						
			//Bullish Condition 2b (SMA1 > SMA4 > SMA2 > SMA3)
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2B.Name = "Con2B";

			//Bullish Condition 2c (SMA2 > SMA3 > SMA1 > SMA4)
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2C.Name = "Con2C";

			//Bullish Condition 2d (SMA3 > SMA1 > SMA2 > SMA4)
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2D.Name = "Con2D";

			//Add all Bullish Condition 2 (Con2A + Con2B + Con2C + Con2D)
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");

			//Bullish Condition 1 a (SMA1 > SMA4 > SMA3 > SMA2)
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1A.Name = "Con1A";
			
			//Bullish Condition 1 b (SMA3 > SMA2 > SMA1 > SMA4)
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1B.Name = "Con1B";

			//Add all Bullish Condition 1  
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			
			//Bearish Condition 5 (SMA4 > SMA3 > SMA2 > SMA1)
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

			//Bearish Condition 4a (SMA3 > SMA4 > SMA2 > SMA1)
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			ConM4A.Name = "ConM4A";
						
			//Bearish Condition 4b (SMA4 > SMA2 > SMA3 > SMA1)
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4B.Name = "ConM4B";

			//Bearish Condition 4c (SMA4 > SMA3 > SMA1 > SMA2)
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			ConM4C.Name = "ConM4C";

			//Add all conditions	
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");

			//Bearish Condition 3 (SMA3 > SMA4 > SMA1 > SMA2)
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

			//Bearish Condition 2a (SMA2 > SMA4 > SMA3 > SMA1)
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			ConM2A.Name = "ConM2A";
						
			//Bearish Condition 2b (SMA3 > SMA2 > SMA4 > SMA1)
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2B.Name = "ConM2B";

			//Bearish Condition 2c (SMA4 > SMA1 > SMA3 > SMA2)
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2C.Name = "ConM2C";

			//Bearish Condition 2d (SMA4 > SMA2 > SMA1 > SMA3)
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";

			//Add allBearish Condition 2 
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			
			//Bearish Condition 1 a (SMA2 > SMA3 > SMA4 > SMA1)
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1A.Name = "ConM1A";
			
			//Bearish Condition 1 b (SMA4 > SMA1 > SMA2 > SMA3)
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1B.Name = "ConM1B";

			//Add all Bearish Condition 1  
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

			// Each ordering of the four averages matches at most one condition, so the sum is a
			// single score from -5 to +5. It is 0 on ties and on the orderings no condition lists,
			// such as SMA1 > SMA2 > SMA4 > SMA3.
			FormulaData Total1 = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
			Total1.Name = "Total";
			Total1.SetAttrs("ColorBlack");

			// The bar range uses a 2-bar window, so a gap from the prior bar widens it. AVTR and
			// SD are the mean and deviation of that range over 20 bars.
			FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);
			SD.Name = "SD";
			// Total1 > 0 gives a long stop under price, the 20-bar highest of H - AVTR - 4*SD.
			// Otherwise it gives a short stop above price, the 20-bar lowest of L + AVTR + 4*SD. A
			// score of 0 also takes the short branch.
			FormulaData Val6 = IF(Total1>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));
			Val6.Name = "Val6";
			Val6.SetAttrs("pointdot");
			FormulaData Val5 = IF(Total1>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));
			Val5.Name = "Val5";
			Val5.SetAttrs("pointdot");
			FormulaData Val4 = IF(Total1>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));
			Val4.Name = "Val4";
			Val4.SetAttrs("pointdot");
			FormulaData Val3 = IF(Total1>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20));
			Val3.Name = "Val3";
			Val3.SetAttrs("pointdot");
			FormulaData Val2 = IF(Total1>0,HHV(H-AVTR,20),LLV(L+AVTR,20));
			Val2.Name = "Val2";
			Val2.SetAttrs("pointdot");
			// The SD term flips sign here, so Val1 sits closer to price than Val2. For example,
			// with H = 100, AVTR = 3 and SD = 1 on a long bar, the levels are Val1 = 98, Val2 =
			// 97, Val3 = 96 and Val6 = 93.
			FormulaData Val1 = IF(Total1>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));
			Val1.Name = "Val1";
			Val1.SetAttrs("pointdot");
			// A long signal needs a positive score and the low above Val3 on both this bar and the
			// previous bar. SUM over 2 counts bars where the test is true, so a single bar gives 1
			// and fails.
			FormulaData Long = IF(Total1 > 0 & SUM(L>Val3,2) == 2,1,0);
			Long.Name = "Long";
	    	// This mirrors the long rule. The highs must stay under the short stop Val3 for two
	    	// bars, while the score is negative.
	    	FormulaData Short = IF(Total1 < 0 & SUM(H<Val3,2) == 2,1,0);
			Short.Name = "Short";
		
			FormulaData pLongBkgn = FILLRGN(Long > 0,0,Long);
			pLongBkgn.SetAttrs("Brush#50008000");	
			FormulaData pShortBkgn = FILLRGN(Short > 0,0,Short);
			pShortBkgn.SetAttrs("Brush#50800000");
			// The blue region covers every bar with neither signal. Long and Short cannot both be
			// 1, because their score conditions exclude each other.
			FormulaData pNuetralBkgn = FILLRGN(Long == 0 & Short == 0,0,1);
			pNuetralBkgn.SetAttrs("Brush#501E90FF");
		 
			// Only the signals and shading are returned. The averages, score and stop levels are
			// computed but not plotted.
			return new FormulaPackage(new FormulaData[]{Long,Short,pLongBkgn,pShortBkgn,pNuetralBkgn},"");
		}

		public override string Description 
		{ 
			get 
			{
				return @"";
			}
		}
		#region Additional Properties
		public override string LongName 
		{ 
			get 
			{ 
			    return "System"; 
			} 
		} 
		#endregion
	}
}
