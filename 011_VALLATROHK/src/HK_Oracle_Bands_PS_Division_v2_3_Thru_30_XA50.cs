/*
 * Scores ten look-back windows of one test and reports when that score rises through a fixed
 * level. Each window divides SLOPELR of C by C for a period between 3 and 30 in steps of 3. It
 * compares that ratio with MA of itself over 10 bars, then sets Long where BARSSINCE of the above
 * flag is below BARSSINCE of the below flag. The ten Long series are added and multiplied by 10
 * into Total. Run returns only CROSSABOVE of Total against the constant 50, named Event. Apart
 * from that constant operand, the steps match the other Event class in this namespace line for
 * line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_3_Thru_30_XA50 : FormulaBase
	    {
	        public HK_Oracle_Bands_PS_Division_v2_3_Thru_30_XA50()
	        {
	        }
	 
	        /// <summary>
	        /// Run computes every series in one pass and returns a package holding one of them.
	        /// </summary>
	        public override FormulaPackage Run(IDataProvider DP)
	        {
	            // The provider is stored on the base before C or any series function below is
	            // used.
	            DataProvider = DP;
	
	            // First window uses period 3. The names here end in 5, and across blocks the names
	            // step by 5 while the periods step by 3.
	            FormulaData Var1 = SLOPELR(C, 3)/C;
	            Var1.Name = "Var5";
	
	            // The comparisons are strict, so a bar where the ratio equals its 10-bar MA sets
	            // neither A1 nor B1.
	            FormulaData A1 = Var1 > MA(Var1, 10);
	            A1.Name = "A5";
	
	            FormulaData B1 = Var1 < MA(Var1, 10);
	            B1.Name = "B5";
	
	            // Long1 is set when A1 held more recently than B1. For example, counts of 1 and 4
	            // give 1 < 4, so Long1 is set.
	            FormulaData Long1 = BARSSINCE(A1) < BARSSINCE(B1);
	            Long1.Name = "Long5";
	            Long1.SetAttrs("ColorGreen");

	            // Short1 reverses the comparison. Equal counts leave both Long1 and Short1 unset.
	            FormulaData Short1 = BARSSINCE(A1) > BARSSINCE(B1);
	            Short1.Name = "Short5";
	            Short1.SetAttrs("ColorRed");
	 
	
	            // Second window, period 6. Every block repeats the same steps with only the
	            // SLOPELR period changed.
	            FormulaData Var2 = SLOPELR(C, 6)/C;
	            Var2.Name = "Var10";
	
	            FormulaData A2 = Var2 > MA(Var2, 10);
	            A2.Name = "A10";
	
	            FormulaData B2 = Var2 < MA(Var2, 10);
	            B2.Name = "B10";
	
	            FormulaData Long2 = BARSSINCE(A2) < BARSSINCE(B2);
	            Long2.Name = "Long10";
	            Long2.SetAttrs("ColorGreen");

	            FormulaData Short2 = BARSSINCE(A2) > BARSSINCE(B2);
	            Short2.Name = "Short10";
	            Short2.SetAttrs("ColorRed");
	 
	
	            FormulaData Var3 = SLOPELR(C, 9)/C;
	            Var3.Name = "Var15";
	
	            FormulaData A3 = Var3 > MA(Var3, 10);
	            A3.Name = "A15";
	
	            FormulaData B3 = Var3 < MA(Var3, 10);
	            B3.Name = "B15";
	
	            FormulaData Long3 = BARSSINCE(A3) < BARSSINCE(B3);
	            Long3.Name = "Long15";
	            Long3.SetAttrs("ColorGreen");

	            FormulaData Short3 = BARSSINCE(A3) > BARSSINCE(B3);
	            Short3.Name = "Short15";
	            Short3.SetAttrs("ColorRed");
	 
	
	            FormulaData Var4 = SLOPELR(C, 12)/C;
	            Var4.Name = "Var20";
	
	            FormulaData A4 = Var4 > MA(Var4, 10);
	            A4.Name = "A20";
	
	            FormulaData B4 = Var4 < MA(Var4, 10);
	            B4.Name = "B20";
	
	            FormulaData Long4 = BARSSINCE(A4) < BARSSINCE(B4);
	            Long4.Name = "Long20";
	            Long4.SetAttrs("ColorGreen");

	            FormulaData Short4 = BARSSINCE(A4) > BARSSINCE(B4);
	            Short4.Name = "Short20";
	            Short4.SetAttrs("ColorRed");
	 
	
	            FormulaData Var5 = SLOPELR(C, 15)/C;
	            Var5.Name = "Var25";
	
	            FormulaData A5 = Var5 > MA(Var5, 10);
	            A5.Name = "A25";
	
	            FormulaData B5 = Var5 < MA(Var5, 10);
	            B5.Name = "B25";
	
	            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
	            Long5.Name = "Long25";
	            Long5.SetAttrs("ColorGreen");

	            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
	            Short5.Name = "Short25";
	            Short5.SetAttrs("ColorRed");
	 
	
	            FormulaData Var6 = SLOPELR(C, 18)/C;
	            Var6.Name = "Var30";
	
	            FormulaData A6 = Var6 > MA(Var6, 10);
	            A6.Name = "A30";
	
	            FormulaData B6 = Var6 < MA(Var6, 10);
	            B6.Name = "B30";
	
	            FormulaData Long6 = BARSSINCE(A6) < BARSSINCE(B6);
	            Long6.Name = "Long30";
	            Long6.SetAttrs("ColorGreen");

	            FormulaData Short6 = BARSSINCE(A6) > BARSSINCE(B6);
	            Short6.Name = "Short30";
	            Short6.SetAttrs("ColorRed");
	 
	
	            FormulaData Var7 = SLOPELR(C, 21)/C;
	            Var7.Name = "Var35";
	
	            FormulaData A7 = Var7 > MA(Var7, 10);
	            A7.Name = "A35";
	
	            FormulaData B7 = Var7 < MA(Var7, 10);
	            B7.Name = "B35";
	
	            FormulaData Long7 = BARSSINCE(A7) < BARSSINCE(B7);
	            Long7.Name = "Long35";
	            Long7.SetAttrs("ColorGreen");

	            FormulaData Short7 = BARSSINCE(A7) > BARSSINCE(B7);
	            Short7.Name = "Short35";
	            Short7.SetAttrs("ColorRed");
	 
	
	            FormulaData Var8 = SLOPELR(C, 24)/C;
	            Var8.Name = "Var40";
	
	            FormulaData A8 = Var8 > MA(Var8, 10);
	            A8.Name = "A40";
	
	            FormulaData B8 = Var8 < MA(Var8, 10);
	            B8.Name = "B40";
	
	            FormulaData Long8 = BARSSINCE(A8) < BARSSINCE(B8);
	            Long8.Name = "Long40";
	            Long8.SetAttrs("ColorGreen");

	            FormulaData Short8 = BARSSINCE(A8) > BARSSINCE(B8);
	            Short8.Name = "Short40";
	            Short8.SetAttrs("ColorRed");
	 
	
	            FormulaData Var9 = SLOPELR(C, 27)/C;
	            Var9.Name = "Var45";
	
	            FormulaData A9 = Var9 > MA(Var9, 10);
	            A9.Name = "A45";
	
	            FormulaData B9 = Var9 < MA(Var9, 10);
	            B9.Name = "B45";
	
	            FormulaData Long9 = BARSSINCE(A9) < BARSSINCE(B9);
	            Long9.Name = "Long45";
	            Long9.SetAttrs("ColorGreen");

	            FormulaData Short9 = BARSSINCE(A9) > BARSSINCE(B9);
	            Short9.Name = "Short45";
	            Short9.SetAttrs("ColorRed");
	 
	
	            // Tenth and longest window, period 30.
	            FormulaData Var10 = SLOPELR(C, 30)/C;
	            Var10.Name = "Var50";
	
	            FormulaData A10 = Var10 > MA(Var10, 10);
	            A10.Name = "A50";
	
	            FormulaData B10 = Var10 < MA(Var10, 10);
	            B10.Name = "B50";
	
	            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
	            Long10.Name = "Long50";
	            Long10.SetAttrs("ColorGreen");

	            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
	            Short10.Name = "Short50";
	            Short10.SetAttrs("ColorRed");

	            // If each comparison yields 1 or 0, Total takes values 0, 10, and so on up to 100,
	            // one step per window in the Long state.
	            FormulaData Total = (Long1 + Long2 + Long3 + Long4 + Long5 + Long6 + Long7 + Long8 + Long9 + Long10) * 10;
	            Total.Name = "Total";
	            Total.SetAttrs("Width2,ColorBlack");
	
	            // TotalA is MA of Total over 3 bars and is given its own name and attributes.
	            FormulaData TotalA = MA(Total, 3);
	            TotalA.Name = "TotalA";
	            TotalA.SetAttrs("Width2,ColorRed");
	
	            // Under the same 1-or-0 reading, the level 50 corresponds to five of the ten
	            // windows in the Long state. For example, Total moving from 40 on one bar to 60 on
	            // the next passes over it.
	            FormulaData Cross = CROSSABOVE(Total, 50);
	            Cross.Name = "Event";
	            Cross.SetAttrs("ColorGreen");
	            
	            // The package carries the single Cross series and an empty string.
	            return new FormulaPackage(new[] {Cross}, "");
	        }
	        /// <summary>
	        /// LongName returns the same text as the Name set on Cross.
	        /// </summary>
	        public override string LongName
	        {
	            get { return "Event"; }
	        }
	        public override string Description
	        {
	            get { return ""; }
	        }
	    }    
}
