/*
 * Three chart formulas track the direction of weighted moving averages of the close and each emit
 * one event series. For each period, a bar counts as Long when the WMA last rose more recently
 * than it last fell. The first two classes add ten such flags, for periods 8 to 80, into a score
 * from 0 to 100. The third uses one flag whose period the user sets. Each Run binds the data
 * provider before building any series and returns only the Event series in its package.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Fires on the bar where the ten-period score falls below the fixed level 50.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_8_Thru_80_XB50 : JalveVel.Edge.Scripting.FormulaBase
    {

        /// <summary>
        /// No parameters are registered, so every period below is fixed in the code.
        /// </summary>
        public HK_Oracle_Bands_PS_WMA_8_Thru_80_XB50()
        { //Constructors
            
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // C and the series functions below draw on this provider, so it is set before any of
            // them is built.
            DataProvider = DP; //Sets the Data Provider

                // A5 marks bars where the 8-bar WMA of the close is above its own value one bar
                // earlier, meaning the average is rising. B5 below marks a falling average, and a
                // bar where the average is unchanged is in neither.
                var A5 = WMA(C, 8) > REF(WMA(C, 8), 1);
                A5.Name = "A5";
                
                var B5 = WMA(C, 8) < REF(WMA(C, 8), 1);
                B5.Name = "B5";
                
                // BARSSINCE counts the bars back to the latest bar where its condition held, so
                // Long5 holds when the last rise is newer than the last fall. For example, a rise
                // 2 bars ago and a fall 5 bars ago give 2 < 5, so Long5 is true. Flat bars add one
                // to both counts, so the result holds until the next rise or fall.
                var Long5 = BARSSINCE(A5) < BARSSINCE(B5);Long5.Name = "Long5";
Long5.SetAttrs("ColorGreen");
                
				
                // Mirror test: Short5 holds when the latest fall is newer than the latest rise.
                var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
                Short5.Name = "Short5";
                Short5.SetAttrs("ColorRed");
                
                // The same four-step block repeats for periods 16, 24 and so on up to 80, each 8
                // more than the last. The suffix in the names (10, 15 … 50) is five times the
                // block's position, not its period.
                var A10 = WMA(C, 16) > REF(WMA(C, 16), 1);
                A10.Name = "A10";
                
                var B10 = WMA(C, 16) < REF(WMA(C, 16), 1);
                B10.Name = "B10";
                
                var Long10 = BARSSINCE(A10) < BARSSINCE(B10);Long10.Name = "Long10";
Long10.SetAttrs("ColorGreen");
                
				
                var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
                Short10.Name = "Short10";
                Short10.SetAttrs("ColorRed");
                
                var A15 = WMA(C, 24) > REF(WMA(C, 24), 1);
                A15.Name = "A15";
                
                var B15 = WMA(C, 24) < REF(WMA(C, 24), 1);
                B15.Name = "B15";
                
                var Long15 = BARSSINCE(A15) < BARSSINCE(B15);Long15.Name = "Long15";
Long15.SetAttrs("ColorGreen");
                
				
                var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
                Short15.Name = "Short15";
                Short15.SetAttrs("ColorRed");
                
                var A20 = WMA(C, 32) > REF(WMA(C, 32), 1);
                A20.Name = "A20";
                
                var B20 = WMA(C, 32) < REF(WMA(C, 32), 1);
                B20.Name = "B20";
                
                var Long20 = BARSSINCE(A20) < BARSSINCE(B20);Long20.Name = "Long20";
Long20.SetAttrs("ColorGreen");
                
				
                var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
                Short20.Name = "Short20";
                Short20.SetAttrs("ColorRed");
                
                var A25 = WMA(C, 40) > REF(WMA(C, 40), 1);
                A25.Name = "A25";
                
                var B25 = WMA(C, 40) < REF(WMA(C, 40), 1);
                B25.Name = "B25";
                
                var Long25 = BARSSINCE(A25) < BARSSINCE(B25);Long25.Name = "Long25";
Long25.SetAttrs("ColorGreen");
                
				
                var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
                Short25.Name = "Short25";
                Short25.SetAttrs("ColorRed");
                
                var A30 = WMA(C, 48) > REF(WMA(C, 48), 1);
                A30.Name = "A30";
                
                var B30 = WMA(C, 48) < REF(WMA(C, 48), 1);
                B30.Name = "B30";
                
                var Long30 = BARSSINCE(A30) < BARSSINCE(B30);Long30.Name = "Long30";
Long30.SetAttrs("ColorGreen");
                
				
                var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
                Short30.Name = "Short30";
                Short30.SetAttrs("ColorRed");
                
                var A35 = WMA(C, 56) > REF(WMA(C, 56), 1);
                A35.Name = "A35";
                
                var B35 = WMA(C, 56) < REF(WMA(C, 56), 1);
                B35.Name = "B35";
                
                var Long35 = BARSSINCE(A35) < BARSSINCE(B35);Long35.Name = "Long35";
Long35.SetAttrs("ColorGreen");
                
				
                var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
                Short35.Name = "Short35";
                Short35.SetAttrs("ColorRed");
                
                var A40 = WMA(C, 64) > REF(WMA(C, 64), 1);
                A40.Name = "A40";
                
                var B40 = WMA(C, 64) < REF(WMA(C, 64), 1);
                B40.Name = "B40";
                
                var Long40 = BARSSINCE(A40) < BARSSINCE(B40);Long40.Name = "Long40";
Long40.SetAttrs("ColorGreen");
                
				
                var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
                Short40.Name = "Short40";
                Short40.SetAttrs("ColorRed");
                
                var A45 = WMA(C, 72) > REF(WMA(C, 72), 1);
                A45.Name = "A45";
                
                var B45 = WMA(C, 72) < REF(WMA(C, 72), 1);
                B45.Name = "B45";
                
                var Long45 = BARSSINCE(A45) < BARSSINCE(B45);Long45.Name = "Long45";
Long45.SetAttrs("ColorGreen");
                
				
                var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
                Short45.Name = "Short45";
                Short45.SetAttrs("ColorRed");
                
                // Last block, using the longest period of 80 bars.
                var A50 = WMA(C, 80) > REF(WMA(C, 80), 1);
                A50.Name = "A50";
                
                var B50 = WMA(C, 80) < REF(WMA(C, 80), 1);
                B50.Name = "B50";
                
                var Long50 = BARSSINCE(A50) < BARSSINCE(B50);Long50.Name = "Long50";
Long50.SetAttrs("ColorGreen");
                
				
                var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
                Short50.Name = "Short50";
                Short50.SetAttrs("ColorRed");

			// Counting each true Long flag as 1, ten flags times 10 give a score from 0 to 100 in
			// steps of 10. For example, seven rising averages out of ten give 70.
			var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
// TotalA is a 3-bar moving average of Total; for example, scores of 40, 50 and 60 average to 50.
var TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

			// CROSSBELOW fires on the bar where Total moves from above 50 to below it, for example
			// 60 followed by 40. Run returns only this series, so it is the formula's whole
			// output.
			var Event = CROSSBELOW(Total,50);Event.Name = "Event";Event.SetAttrs("ColorRed");
return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        /// <summary>
        /// The name reported here matches the Event series that Run returns.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }

    /// <summary>
    /// Builds the same score as the class above, but the event compares Total with its own 3-bar
    /// average instead of the fixed level 50.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_8_Thru_80_XBS : JalveVel.Edge.Scripting.FormulaBase
    {

        /// <summary>
        /// As above, no parameters are registered, so the periods are fixed.
        /// </summary>
        public HK_Oracle_Bands_PS_WMA_8_Thru_80_XBS()
        { //Constructors
            
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Bound first so that C and the series functions below have data to read.
            DataProvider = DP; //Sets the Data Provider

                // These per-period blocks match the class above: periods 8 through 80 in steps of
                // 8, with Long set when the latest WMA rise is newer than the latest fall.
                var A5 = WMA(C, 8) > REF(WMA(C, 8), 1);
                A5.Name = "A5";
                
                var B5 = WMA(C, 8) < REF(WMA(C, 8), 1);
                B5.Name = "B5";
                
                var Long5 = BARSSINCE(A5) < BARSSINCE(B5);Long5.Name = "Long5";
Long5.SetAttrs("ColorGreen");
                
				
                var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
                Short5.Name = "Short5";
                Short5.SetAttrs("ColorRed");
                
                var A10 = WMA(C, 16) > REF(WMA(C, 16), 1);
                A10.Name = "A10";
                
                var B10 = WMA(C, 16) < REF(WMA(C, 16), 1);
                B10.Name = "B10";
                
                var Long10 = BARSSINCE(A10) < BARSSINCE(B10);Long10.Name = "Long10";
Long10.SetAttrs("ColorGreen");
                
				
                var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
                Short10.Name = "Short10";
                Short10.SetAttrs("ColorRed");
                
                var A15 = WMA(C, 24) > REF(WMA(C, 24), 1);
                A15.Name = "A15";
                
                var B15 = WMA(C, 24) < REF(WMA(C, 24), 1);
                B15.Name = "B15";
                
                var Long15 = BARSSINCE(A15) < BARSSINCE(B15);Long15.Name = "Long15";
Long15.SetAttrs("ColorGreen");
                
				
                var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
                Short15.Name = "Short15";
                Short15.SetAttrs("ColorRed");
                
                var A20 = WMA(C, 32) > REF(WMA(C, 32), 1);
                A20.Name = "A20";
                
                var B20 = WMA(C, 32) < REF(WMA(C, 32), 1);
                B20.Name = "B20";
                
                var Long20 = BARSSINCE(A20) < BARSSINCE(B20);Long20.Name = "Long20";
Long20.SetAttrs("ColorGreen");
                
				
                var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
                Short20.Name = "Short20";
                Short20.SetAttrs("ColorRed");
                
                var A25 = WMA(C, 40) > REF(WMA(C, 40), 1);
                A25.Name = "A25";
                
                var B25 = WMA(C, 40) < REF(WMA(C, 40), 1);
                B25.Name = "B25";
                
                var Long25 = BARSSINCE(A25) < BARSSINCE(B25);Long25.Name = "Long25";
Long25.SetAttrs("ColorGreen");
                
				
                var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
                Short25.Name = "Short25";
                Short25.SetAttrs("ColorRed");
                
                var A30 = WMA(C, 48) > REF(WMA(C, 48), 1);
                A30.Name = "A30";
                
                var B30 = WMA(C, 48) < REF(WMA(C, 48), 1);
                B30.Name = "B30";
                
                var Long30 = BARSSINCE(A30) < BARSSINCE(B30);Long30.Name = "Long30";
Long30.SetAttrs("ColorGreen");
                
				
                var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
                Short30.Name = "Short30";
                Short30.SetAttrs("ColorRed");
                
                var A35 = WMA(C, 56) > REF(WMA(C, 56), 1);
                A35.Name = "A35";
                
                var B35 = WMA(C, 56) < REF(WMA(C, 56), 1);
                B35.Name = "B35";
                
                var Long35 = BARSSINCE(A35) < BARSSINCE(B35);Long35.Name = "Long35";
Long35.SetAttrs("ColorGreen");
                
				
                var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
                Short35.Name = "Short35";
                Short35.SetAttrs("ColorRed");
                
                var A40 = WMA(C, 64) > REF(WMA(C, 64), 1);
                A40.Name = "A40";
                
                var B40 = WMA(C, 64) < REF(WMA(C, 64), 1);
                B40.Name = "B40";
                
                var Long40 = BARSSINCE(A40) < BARSSINCE(B40);Long40.Name = "Long40";
Long40.SetAttrs("ColorGreen");
                
				
                var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
                Short40.Name = "Short40";
                Short40.SetAttrs("ColorRed");
                
                var A45 = WMA(C, 72) > REF(WMA(C, 72), 1);
                A45.Name = "A45";
                
                var B45 = WMA(C, 72) < REF(WMA(C, 72), 1);
                B45.Name = "B45";
                
                var Long45 = BARSSINCE(A45) < BARSSINCE(B45);Long45.Name = "Long45";
Long45.SetAttrs("ColorGreen");
                
				
                var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
                Short45.Name = "Short45";
                Short45.SetAttrs("ColorRed");
                
                var A50 = WMA(C, 80) > REF(WMA(C, 80), 1);
                A50.Name = "A50";
                
                var B50 = WMA(C, 80) < REF(WMA(C, 80), 1);
                B50.Name = "B50";
                
                var Long50 = BARSSINCE(A50) < BARSSINCE(B50);Long50.Name = "Long50";
Long50.SetAttrs("ColorGreen");
                
				
                var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
                Short50.Name = "Short50";
                Short50.SetAttrs("ColorRed");

			// Score from 0 to 100: ten Long flags, each counted as 1 when true, times 10.
			var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
// This 3-bar average of the score serves as the moving threshold for the crossing below.
var TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

			// Fires when Total drops under TotalA. For example, with Total at 60, 70, 80 and then
			// 50, the previous bar has TotalA (60+70+80)/3 = 70 below Total 80. On the last bar
			// TotalA is (70+80+50)/3 ≈ 66.7, which is above Total 50, so the event fires.
			var Event = CROSSBELOW(Total,TotalA);Event.Name = "Event";Event.SetAttrs("ColorRed");
return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        public override string LongName
        {
            // Matches the name of the single series returned by Run.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }

    /// <summary>
    /// Single-period variant: one WMA direction flag with a period set by the user, firing on the
    /// bar where that flag switches on.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_XA0 : JalveVel.Edge.Scripting.FormulaBase
    {

        public HK_Oracle_Bands_PS_WMA_XA0()
        { //Constructors
            // Registers parameter N, passing the values 5, 2 and 100 after the name. Run reads the
            // public field N declared below as the WMA period.
            AddParam("N", "5", "2", "100", "", FormulaParamType.Ordinal);
        }

        /// <summary>
        /// Period for every WMA in Run; it is declared as a double and passed to WMA unchanged.
        /// </summary>
        public double N;

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, since C and WMA read from it.
            DataProvider = DP; //Sets the Data Provider

                // Same rising test as in the fixed-period classes, but using period N.
                var A = WMA(C, N) > REF(WMA(C, N), 1);
                A.Name = "A";
                
                var B = WMA(C, N) < REF(WMA(C, N), 1);
                B.Name = "B";
                
                // Long holds when the WMA last rose more recently than it last fell; flat bars
                // keep the current state.
                var Long = BARSSINCE(A) < BARSSINCE(B);Long.Name = "Long";
Long.SetAttrs("ColorGreen");

			// D turns the Long condition into an explicit 1 or 0 so that it can be tested against
			// the level 0.5.
			var D = IF(Long,1,0);D.Name = "D";
// CROSS fires on the bar where D moves above 0.5. For a 0/1 series this is the step from 0 to 1,
// the first bar of a Long run; later bars of the same run do not fire again.
var Event = CROSS(D,0.5);Event.Name = "Event";
// Only Event is returned, so D and Long are not part of the output.
return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        public override string LongName
        {
            // Matches the name of the Event series returned by Run.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }
}
