/*
 * Scores the order of four moving averages of the bar's average price from +5 to -5, and tracks
 * the latest breakout of an 8-bar high/low range. A Long or Short flag is set when the direction
 * of the most recent breakout agrees with the sign of that score. Run builds every series in one
 * pass from the data provider, and only the two flags and three shaded regions are returned for
 * plotting. The N1–N4 fields supply the averaging periods.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using VALLATRO;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
    	public class HK_PS_8_Day_Range_Switch_w_4MA_Rank : FormulaBase
   	 {

	/// <summary>
	/// The four periods carry the same names that the constructor registers through AddParam.
	/// </summary>
	public double N1 = 0;
	public double N2 = 0;
	public double N3 = 0;
	public double N4 = 0;
		
	 public  HK_PS_8_Day_Range_Switch_w_4MA_Rank()
	{
		AddParam("N1", "5", "2", "100");
		AddParam("N2", "20", "3", "100");
		AddParam("N3", "60", "4", "100");
		AddParam("N4", "120", "5", "200");
	} 

	public override  FormulaPackage Run(IDataProvider DP)
	{
		// Must be assigned first, because O, H, L, C and the helper functions all read from this
		// provider.
		DataProvider = DP;
		FormulaData Price = (O+H+L+C)/4;
		Price.Name = "Price";
		FormulaData SMA1 = MA(Price, N1);
		SMA1.Name = "SMA1";
		FormulaData SMA2 = MA(Price, N2);
		SMA2.Name = "SMA2";
		FormulaData SMA3 = MA(Price, N3);
		SMA3.Name = "SMA3";
		FormulaData SMA4 = MA(Price, N4);
		SMA4.Name = "SMA4";
		// Each IF tests one strict order of the four averages. Because the comparisons are strict,
		// any tie between two averages matches no order. The 22 orders tested below are all
		// distinct, so at most one is nonzero on a bar. For example, SMA1>SMA2>SMA3>SMA4 scores 5
		// and its exact reverse, SMA4>SMA3>SMA2>SMA1, scores -5.
		FormulaData P5 = IF((SMA1 > SMA2)&(SMA2 > SMA3)&(SMA3 > SMA4), 5, 0);
		P5.Name = "P5";
		P5.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con4A = IF((SMA1 > SMA2)&(SMA2 > SMA4)&(SMA4 > SMA3), 4, 0);
		Con4A.Name = "Con4A";
		FormulaData Con4B = IF((SMA1 > SMA3)&(SMA3 > SMA2)&(SMA2 > SMA4), 4, 0);
		Con4B.Name = "Con4B";
		FormulaData Con4C = IF((SMA2 > SMA1)&(SMA1 > SMA3)&(SMA3 > SMA4), 4, 0);
		Con4C.Name = "Con4C";
		FormulaData P4 = Con4A + Con4B + Con4C;
		P4.Name = "P4";
		P4.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData P3 = IF((SMA2 > SMA1)&(SMA1 > SMA4)&(SMA4 > SMA3), 3, 0);
		P3.Name = "P3";
		P3.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con2A = IF((SMA1 > SMA3)&(SMA3 > SMA4)&(SMA4 > SMA2), 2, 0);
		Con2A.Name = "Con2A";
		FormulaData Con2B = IF((SMA1 > SMA4)&(SMA4 > SMA2)&(SMA2 > SMA3), 2, 0);
		Con2B.Name = "Con2B";
		FormulaData Con2C = IF((SMA2 > SMA3)&(SMA3 > SMA1)&(SMA1 > SMA4), 2, 0);
		Con2C.Name = "Con2C";
		FormulaData Con2D = IF((SMA3 > SMA1)&(SMA1 > SMA2)&(SMA2 > SMA4), 2, 0);
		Con2D.Name = "Con2D";
		FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
		P2.Name = "P2";
		P2.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con1A = IF((SMA1 > SMA4)&(SMA4 > SMA3)&(SMA3 > SMA2), 1, 0);
		Con1A.Name = "Con1A";
		FormulaData Con1B = IF((SMA3 > SMA2)&(SMA2 > SMA1)&(SMA1 > SMA4), 1, 0);
		Con1B.Name = "Con1B";
		FormulaData P1 = Con1A + Con1B;
		P1.Name = "P1";
		P1.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData M5 = IF((SMA4 > SMA3)&(SMA3 > SMA2)&(SMA2 > SMA1), -5, 0);
		M5.Name = "M5";
		M5.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM4A = IF((SMA3 > SMA4)&(SMA4 > SMA2)&(SMA2 > SMA1), -4, 0);
		ConM4A.Name = "ConM4A";
		FormulaData ConM4B = IF((SMA4 > SMA2)&(SMA2 > SMA3)&(SMA3 > SMA1), -4, 0);
		ConM4B.Name = "ConM4B";
		FormulaData ConM4C = IF((SMA4 > SMA3)&(SMA3 > SMA1)&(SMA1 > SMA2), -4, 0);
		ConM4C.Name = "ConM4C";
		FormulaData M4 = ConM4A + ConM4B + ConM4C;
		M4.Name = "M4";
		M4.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData M3 = IF((SMA3 > SMA4)&(SMA4 > SMA1)&(SMA1 > SMA2), -3, 0);
		M3.Name = "M3";
		M3.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM2A = IF((SMA2 > SMA4)&(SMA4 > SMA3)&(SMA3 > SMA1), -2, 0);
		ConM2A.Name = "ConM2A";
		FormulaData ConM2B = IF((SMA3 > SMA2)&(SMA2 > SMA4)&(SMA4 > SMA1), -2, 0);
		ConM2B.Name = "ConM2B";
		FormulaData ConM2C = IF((SMA4 > SMA1)&(SMA1 > SMA3)&(SMA3 > SMA2), -2, 0);
		ConM2C.Name = "ConM2C";
		FormulaData ConM2D = IF((SMA4 > SMA2)&(SMA2 > SMA1)&(SMA1 > SMA3), -2, 0);
		ConM2D.Name = "ConM2D";
		FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
		M2.Name = "M2";
		M2.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM1A = IF((SMA2 > SMA3)&(SMA3 > SMA4)&(SMA4 > SMA1), -1, 0);
		ConM1A.Name = "ConM1A";
		FormulaData ConM1B = IF((SMA4 > SMA1)&(SMA1 > SMA2)&(SMA2 > SMA3), -1, 0);
		ConM1B.Name = "ConM1B";
		FormulaData M1 = ConM1A + ConM1B;
		M1.Name = "M1";
		M1.SetAttrs("Width2,PointDot,ColorRed");
		// The sum is therefore the single matching score in -5..5. The two untested orders,
		// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, and any tie give 0.
		FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
		Total.Name = "Total";
		Total.SetAttrs("ColorBlack");
		// The nested MAX covers H on this bar and the seven before it, giving an 8-bar high, and
		// the nested MIN gives the 8-bar low. A close above the previous bar's 8-bar high switches
		// D13 to the 8-bar low; otherwise D13 is the 8-bar high. Example: with a prior high of 50,
		// a low of 40 and C=52, D13 becomes 40, so C now sits above D13.
		FormulaData D13 = IF(C > REF(MAX(H, MAX(REF(H,1), MAX(REF(H,2), MAX(REF(H,3), MAX(REF(H,4), MAX(REF(H,5), MAX(REF(H,6), REF(H,7)))))))),1), MIN(L, MIN(REF(L,1), MIN(REF(L,2), MIN(REF(L,3), MIN(REF(L,4), MIN(REF(L,5), MIN(REF(L,6), REF(L,7)))))))),MAX(H, MAX(REF(H,1), MAX(REF(H,2), MAX(REF(H,3), MAX(REF(H,4), MAX(REF(H,5), MAX(REF(H,6), REF(H,7))))))))); 
		D13.Name = "D13";
		// This mirrors D13: a close below the previous bar's 8-bar low switches D14 to the 8-bar
		// high; otherwise D14 is the 8-bar low.
		FormulaData D14 = IF(C < REF(MIN(L, MIN(REF(L,1), MIN(REF(L,2), MIN(REF(L,3), MIN(REF(L,4), MIN(REF(L,5), MIN(REF(L,6), REF(L,7)))))))),1),MAX(H, MAX(REF(H,1), MAX(REF(H,2), MAX(REF(H,3), MAX(REF(H,4), MAX(REF(H,5), MAX(REF(H,6), REF(H,7)))))))), MIN(L, MIN(REF(L,1), MIN(REF(L,2), MIN(REF(L,3), MIN(REF(L,4), MIN(REF(L,5), MIN(REF(L,6), REF(L,7)))))))));   
		D14.Name = "D14";
		// A8 marks an upside range break, when C crosses D13. B8 marks a downside break, when D14
		// crosses C.
		FormulaData A8 = CROSS(C, D13);
		A8.Name = "A8";
		FormulaData B8 = CROSS(D14, C);
		B8.Name = "B8";
		// A smaller BARSSINCE means the more recent event. Long therefore needs the last break to
		// be upward and a positive rank. If both breaks fall on the same bar, neither flag is set.
		FormulaData Long = (BARSSINCE(A8) < BARSSINCE(B8))&(Total>0);
		Long.Name = "Long";
		Long.SetAttrs("ColorGreen");
		FormulaData Short = (BARSSINCE(A8) > BARSSINCE(B8))&(Total<0);
		Short.Name = "Short";
		Short.SetAttrs("ColorRed");
		FormulaData Back_G  = FILLRGN(Long>0, 0, Long);
		Back_G.SetAttrs("Brush#50008000");
		FormulaData Back_R  = FILLRGN(Short>0, 0, Short);
		Back_R.SetAttrs("Brush#50800000");
		// Shades the bars where neither Long nor Short holds.
		FormulaData Back  = FILLRGN((Long == 0) & (Short == 0), 0, 1);
		Back.SetAttrs("Brush#501E90FF");
		// Only these five series are returned; the intermediate scores and range lines are
		// computed but are not part of the package.
		return new FormulaPackage(new[] {Long, Short, Back_G, Back_R, Back});
			
	}  
	
           public override string LongName
        {    
            get
            {
                // This is the display name reported for the formula; the Description below is
                // empty.
                return "System";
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
