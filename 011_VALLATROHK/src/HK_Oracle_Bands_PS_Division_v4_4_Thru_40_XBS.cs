/*
 * Computes the same ten-lookback trend score from the close series C as a 0 to 100 value. For each
 * lookback from 4 to 40 bars, the price-relative regression slope is compared with its 3-bar
 * average. The side that was true most recently becomes a long flag for that lookback. The ten
 * flags are summed and scaled. Event marks bars where this score drops below its own 3-bar moving
 * average, so the trigger level moves with recent readings instead of staying at a fixed line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_4_Thru_40_XBS : FormulaBase
	{
				
        public HK_Oracle_Bands_PS_Division_v4_4_Thru_40_XBS()
        {
			
        }
		
		/// <summary>
		/// All series here are whole-series expressions evaluated in one pass; DataProvider is
		/// assigned before the first use of C. Only Event leaves this method.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
            DataProvider = DP;
			
            // The slope over 4 bars is divided by the close so that its size does not depend on
            // price level: 0.5 per bar at a close of 100 becomes 0.005.
            FormulaData Var5 = FormulaBase.SLOPELR(C, 4)/C; Var5.Name = "Var5";
			// A5 is true when Var5 is strictly above its 3-bar mean and B5 when strictly below.
			// Both are false on an exact tie.
			FormulaData A5 = Var5>FormulaBase.MA(Var5, 3); A5.Name = "A5";
			FormulaData B5 = Var5<FormulaBase.MA(Var5, 3); B5.Name = "B5";
			// Comparing the bar counts since A5 and since B5 keeps the last direction in force
			// through tie bars: A5 1 bar ago and B5 4 bars ago gives long.
			FormulaData Long5 = FormulaBase.BARSSINCE(A5)<FormulaBase.BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = FormulaBase.BARSSINCE(A5)>FormulaBase.BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
						
            // This and the following blocks repeat the pattern with SLOPELR periods of 8 through
            // 40, keeping the 3-bar smoothing unchanged.
            FormulaData Var10 = FormulaBase.SLOPELR(C, 8)/C; Var10.Name = "Var10";
			FormulaData A10 = Var10>FormulaBase.MA(Var10, 3); A10.Name = "A10";
			FormulaData B10 = Var10<FormulaBase.MA(Var10, 3); B10.Name = "B10";
			FormulaData Long10 = FormulaBase.BARSSINCE(A10)<FormulaBase.BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = FormulaBase.BARSSINCE(A10)>FormulaBase.BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
						
            FormulaData Var15 = FormulaBase.SLOPELR(C, 12)/C; Var15.Name = "Var15";
			FormulaData A15 = Var15>FormulaBase.MA(Var15, 3); A15.Name = "A15";
			FormulaData B15 = Var15<FormulaBase.MA(Var15, 3); B15.Name = "B15";
			FormulaData Long15 = FormulaBase.BARSSINCE(A15)<FormulaBase.BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = FormulaBase.BARSSINCE(A15)>FormulaBase.BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
						
            FormulaData Var20 = FormulaBase.SLOPELR(C, 16)/C; Var20.Name = "Var20";
			FormulaData A20 = Var20>FormulaBase.MA(Var20, 3); A20.Name = "A20";
			FormulaData B20 = Var20<FormulaBase.MA(Var20, 3); B20.Name = "B20";
			FormulaData Long20 = FormulaBase.BARSSINCE(A20)<FormulaBase.BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = FormulaBase.BARSSINCE(A20)>FormulaBase.BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
			
			FormulaData Var25 = FormulaBase.SLOPELR(C, 20)/C; Var25.Name = "Var25";
			FormulaData A25 = Var25>FormulaBase.MA(Var25, 3); A25.Name = "A25";
			FormulaData B25 = Var25<FormulaBase.MA(Var25, 3); B25.Name = "B25";
			FormulaData Long25 = FormulaBase.BARSSINCE(A25)<FormulaBase.BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = FormulaBase.BARSSINCE(A25)>FormulaBase.BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
			
			FormulaData Var30 = FormulaBase.SLOPELR(C, 24)/C; Var30.Name = "Var30";
			FormulaData A30 = Var30>FormulaBase.MA(Var30, 3); A30.Name = "A30";
			FormulaData B30 = Var30<FormulaBase.MA(Var30, 3); B30.Name = "B30";
			FormulaData Long30 = FormulaBase.BARSSINCE(A30)<FormulaBase.BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = FormulaBase.BARSSINCE(A30)>FormulaBase.BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
			
			FormulaData Var35 = FormulaBase.SLOPELR(C, 28)/C; Var35.Name = "Var35";
			FormulaData A35 = Var35>FormulaBase.MA(Var35, 3); A35.Name = "A35";
			FormulaData B35 = Var35<FormulaBase.MA(Var35, 3); B35.Name = "B35";
			FormulaData Long35 = FormulaBase.BARSSINCE(A35)<FormulaBase.BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = FormulaBase.BARSSINCE(A35)>FormulaBase.BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
			
			FormulaData Var40 = FormulaBase.SLOPELR(C, 32)/C; Var40.Name = "Var40";
			FormulaData A40 = Var40>FormulaBase.MA(Var40, 3); A40.Name = "A40";
			FormulaData B40 = Var40<FormulaBase.MA(Var40, 3); B40.Name = "B40";
			FormulaData Long40 = FormulaBase.BARSSINCE(A40)<FormulaBase.BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = FormulaBase.BARSSINCE(A40)>FormulaBase.BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
			
			FormulaData Var45 = FormulaBase.SLOPELR(C, 36)/C; Var45.Name = "Var45";
			FormulaData A45 = Var45>FormulaBase.MA(Var45, 3); A45.Name = "A45";
			FormulaData B45 = Var45<FormulaBase.MA(Var45, 3); B45.Name = "B45";
			FormulaData Long45 = FormulaBase.BARSSINCE(A45)<FormulaBase.BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = FormulaBase.BARSSINCE(A45)>FormulaBase.BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
			
			FormulaData Var50 = FormulaBase.SLOPELR(C, 40)/C; Var50.Name = "Var50";
			FormulaData A50 = Var50>FormulaBase.MA(Var50, 3); A50.Name = "A50";
			FormulaData B50 = Var50<FormulaBase.MA(Var50, 3); B50.Name = "B50";
			FormulaData Long50 = FormulaBase.BARSSINCE(A50)<FormulaBase.BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = FormulaBase.BARSSINCE(A50)>FormulaBase.BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
			
			
			
			// Ten flags of value one each give a sum from 0 to 10, and multiplying by 10 yields 0
			// to 100. For example, 7 lookbacks long gives 70.
			FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is the 3-bar mean of Total and serves as the moving threshold that Event is
			// tested against.
			FormulaData TotalA = FormulaBase.MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// Event follows the score's own recent mean. With Total at 80, 90, 100 and then 60,
			// the average on the bar before is 90 with Total at 100 above it. On the last bar the
			// average is about 83.3 with Total at 60 below it, so Event fires there.
			FormulaData Event = FormulaBase.CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			
            // The package carries Event alone, so Total and TotalA are never exposed to callers.
            return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		
		/// <summary>
		/// LongName matches the returned series name, Event.
		/// </summary>
		public override string LongName
        {
			get{return "Event";}
		}
	
		public override string Description
		{	
			get{return "";}
		}
		
	}

}
