/*
 * Builds a trend-breadth signal from closing prices over ten lookback windows, from 8 to 80 bars
 * in steps of 8. For each window it compares how many closes rose against how many fell, and uses
 * BARSSINCE to tell whether up-dominance or down-dominance happened more recently, giving a Long
 * and a Short flag. Total adds the ten Long flags and multiplies by 10, so with each true flag
 * counting as one it runs from 0 to 100. Only Event, which marks Total crossing below 50, is
 * packaged and returned; every other series is computed along the way.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_8_Thru_80_XB50() : base()
        {
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider has to be assigned before any series call, since C, REF, SUM and the
            // rest read their bars through it.
            DataProvider = DP;
    
    // The first SUM counts closes above the prior close and the second counts closes below it,
    // both over the last 8 bars; unchanged closes count toward neither. B is true when falls
    // outnumber rises. For example, 5 rises, 2 falls and 1 unchanged close give A true and B
    // false.
    FormulaData KONTOR_8_B = SUM(IF((C) > REF(C, 1), 1, 0), 8) < SUM(IF((C) < REF(C, 1), 1, 0), 8);
    KONTOR_8_B.Name = "B5";
    // A mirrors B, and equal counts leave both false, so A and B are never true on the same bar.
    FormulaData KONTOR_8_A = SUM(IF((C) > REF(C, 1), 1, 0), 8) > SUM(IF((C) < REF(C, 1), 1, 0), 8);
    KONTOR_8_A.Name = "A5";
    // Long holds when A was last true more recently than B. For example, A two bars ago and B five
    // bars ago gives 2 < 5, so Long is true.
    FormulaData KONTOR_8_Long = BARSSINCE(KONTOR_8_A) < BARSSINCE(KONTOR_8_B) ;
    KONTOR_8_Long.Name = "Long5";
    KONTOR_8_Long.SetAttrs("ColorGreen");
    // Short is the reverse comparison, and a tie leaves both flags false. The colour attributes
    // only affect display.
    FormulaData KONTOR_8_Short = BARSSINCE(KONTOR_8_A) > BARSSINCE(KONTOR_8_B) ;
    KONTOR_8_Short.Name = "Short5";
    KONTOR_8_Short.SetAttrs("ColorRed");
    // This block repeats the 8-bar pattern with a 16-bar window. The labels step by 5 (B10, A10)
    // while the window steps by 8, and the window length is the number passed to SUM.
    FormulaData KONTOR_16_B = SUM(IF((C) > REF(C, 1), 1, 0), 16) < SUM(IF((C) < REF(C, 1), 1, 0), 16);
    KONTOR_16_B.Name = "B10";
    FormulaData KONTOR_16_A = SUM(IF((C) > REF(C, 1), 1, 0), 16) > SUM(IF((C) < REF(C, 1), 1, 0), 16);
    KONTOR_16_A.Name = "A10";
    FormulaData KONTOR_16_Long = BARSSINCE(KONTOR_16_A) < BARSSINCE(KONTOR_16_B) ;
    KONTOR_16_Long.Name = "Long10";
    KONTOR_16_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_16_Short = BARSSINCE(KONTOR_16_A) > BARSSINCE(KONTOR_16_B) ;
    KONTOR_16_Short.Name = "Short10";
    KONTOR_16_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_24_B = SUM(IF((C) > REF(C, 1), 1, 0), 24) < SUM(IF((C) < REF(C, 1), 1, 0), 24);
    KONTOR_24_B.Name = "B15";
    FormulaData KONTOR_24_A = SUM(IF((C) > REF(C, 1), 1, 0), 24) > SUM(IF((C) < REF(C, 1), 1, 0), 24);
    KONTOR_24_A.Name = "A15";
    FormulaData KONTOR_24_Long = BARSSINCE(KONTOR_24_A) < BARSSINCE(KONTOR_24_B) ;
    KONTOR_24_Long.Name = "Long15";
    KONTOR_24_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_24_Short = BARSSINCE(KONTOR_24_A) > BARSSINCE(KONTOR_24_B) ;
    KONTOR_24_Short.Name = "Short15";
    KONTOR_24_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_32_B = SUM(IF((C) > REF(C, 1), 1, 0), 32) < SUM(IF((C) < REF(C, 1), 1, 0), 32);
    KONTOR_32_B.Name = "B20";
    FormulaData KONTOR_32_A = SUM(IF((C) > REF(C, 1), 1, 0), 32) > SUM(IF((C) < REF(C, 1), 1, 0), 32);
    KONTOR_32_A.Name = "A20";
    FormulaData KONTOR_32_Long = BARSSINCE(KONTOR_32_A) < BARSSINCE(KONTOR_32_B) ;
    KONTOR_32_Long.Name = "Long20";
    KONTOR_32_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_32_Short = BARSSINCE(KONTOR_32_A) > BARSSINCE(KONTOR_32_B) ;
    KONTOR_32_Short.Name = "Short20";
    KONTOR_32_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_40_B = SUM(IF((C) > REF(C, 1), 1, 0), 40) < SUM(IF((C) < REF(C, 1), 1, 0), 40);
    KONTOR_40_B.Name = "B25";
    FormulaData KONTOR_40_A = SUM(IF((C) > REF(C, 1), 1, 0), 40) > SUM(IF((C) < REF(C, 1), 1, 0), 40);
    KONTOR_40_A.Name = "A25";
    FormulaData KONTOR_40_Long = BARSSINCE(KONTOR_40_A) < BARSSINCE(KONTOR_40_B) ;
    KONTOR_40_Long.Name = "Long25";
    KONTOR_40_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_40_Short = BARSSINCE(KONTOR_40_A) > BARSSINCE(KONTOR_40_B) ;
    KONTOR_40_Short.Name = "Short25";
    KONTOR_40_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_48_B = SUM(IF((C) > REF(C, 1), 1, 0), 48) < SUM(IF((C) < REF(C, 1), 1, 0), 48);
    KONTOR_48_B.Name = "B30";
    FormulaData KONTOR_48_A = SUM(IF((C) > REF(C, 1), 1, 0), 48) > SUM(IF((C) < REF(C, 1), 1, 0), 48);
    KONTOR_48_A.Name = "A30";
    FormulaData KONTOR_48_Long = BARSSINCE(KONTOR_48_A) < BARSSINCE(KONTOR_48_B) ;
    KONTOR_48_Long.Name = "Long30";
    KONTOR_48_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_48_Short = BARSSINCE(KONTOR_48_A) > BARSSINCE(KONTOR_48_B) ;
    KONTOR_48_Short.Name = "Short30";
    KONTOR_48_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_56_B = SUM(IF((C) > REF(C, 1), 1, 0), 56) < SUM(IF((C) < REF(C, 1), 1, 0), 56);
    KONTOR_56_B.Name = "B35";
    FormulaData KONTOR_56_A = SUM(IF((C) > REF(C, 1), 1, 0), 56) > SUM(IF((C) < REF(C, 1), 1, 0), 56);
    KONTOR_56_A.Name = "A35";
    FormulaData KONTOR_56_Long = BARSSINCE(KONTOR_56_A) < BARSSINCE(KONTOR_56_B) ;
    KONTOR_56_Long.Name = "Long35";
    KONTOR_56_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_56_Short = BARSSINCE(KONTOR_56_A) > BARSSINCE(KONTOR_56_B) ;
    KONTOR_56_Short.Name = "Short35";
    KONTOR_56_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_64_B = SUM(IF((C) > REF(C, 1), 1, 0), 64) < SUM(IF((C) < REF(C, 1), 1, 0), 64);
    KONTOR_64_B.Name = "B40";
    FormulaData KONTOR_64_A = SUM(IF((C) > REF(C, 1), 1, 0), 64) > SUM(IF((C) < REF(C, 1), 1, 0), 64);
    KONTOR_64_A.Name = "A40";
    FormulaData KONTOR_64_Long = BARSSINCE(KONTOR_64_A) < BARSSINCE(KONTOR_64_B) ;
    KONTOR_64_Long.Name = "Long40";
    KONTOR_64_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_64_Short = BARSSINCE(KONTOR_64_A) > BARSSINCE(KONTOR_64_B) ;
    KONTOR_64_Short.Name = "Short40";
    KONTOR_64_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_72_B = SUM(IF((C) > REF(C, 1), 1, 0), 72) < SUM(IF((C) < REF(C, 1), 1, 0), 72);
    KONTOR_72_B.Name = "B45";
    FormulaData KONTOR_72_A = SUM(IF((C) > REF(C, 1), 1, 0), 72) > SUM(IF((C) < REF(C, 1), 1, 0), 72);
    KONTOR_72_A.Name = "A45";
    FormulaData KONTOR_72_Long = BARSSINCE(KONTOR_72_A) < BARSSINCE(KONTOR_72_B) ;
    KONTOR_72_Long.Name = "Long45";
    KONTOR_72_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_72_Short = BARSSINCE(KONTOR_72_A) > BARSSINCE(KONTOR_72_B) ;
    KONTOR_72_Short.Name = "Short45";
    KONTOR_72_Short.SetAttrs("ColorRed");
    FormulaData KONTOR_80_B = SUM(IF((C) > REF(C, 1), 1, 0), 80) < SUM(IF((C) < REF(C, 1), 1, 0), 80);
    KONTOR_80_B.Name = "B50";
    FormulaData KONTOR_80_A = SUM(IF((C) > REF(C, 1), 1, 0), 80) > SUM(IF((C) < REF(C, 1), 1, 0), 80);
    KONTOR_80_A.Name = "A50";
    FormulaData KONTOR_80_Long = BARSSINCE(KONTOR_80_A) < BARSSINCE(KONTOR_80_B) ;
    KONTOR_80_Long.Name = "Long50";
    KONTOR_80_Long.SetAttrs("ColorGreen");
    FormulaData KONTOR_80_Short = BARSSINCE(KONTOR_80_A) > BARSSINCE(KONTOR_80_B) ;
    KONTOR_80_Short.Name = "Short50";
    KONTOR_80_Short.SetAttrs("ColorRed");
    // Only Long flags are added, so Short values do not affect Total. For example, seven windows
    // that are Long give 7 * 10 = 70.
    FormulaData Total = (KONTOR_8_Long + KONTOR_16_Long + KONTOR_24_Long + KONTOR_32_Long + KONTOR_40_Long + KONTOR_48_Long + KONTOR_56_Long + KONTOR_64_Long + KONTOR_72_Long + KONTOR_80_Long) * 10;
    Total.Name = "Total";
    Total.SetAttrs("Width2,ColorBlack");
    // This 3-bar moving average of Total is computed and styled but not included in the returned
    // package.
    FormulaData TotalA = MA(Total, 3);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width2,ColorRed");
    // Event marks the bar on which Total passes from above 50 to below it, such as going from 60
    // to 40.
    FormulaData Event = CROSSBELOW(Total, 50);
    Event.Name = "Event";
    Event.SetAttrs("ColorRed");
    
            // The package holds only Event, which is why LongName below matches its name, and the
            // second argument is an empty string.
            return new FormulaPackage(new FormulaData[]{Event }, "" );
        }
    
        /// <summary>
        /// This string matches the Name of the single returned series.
        /// </summary>
        public override string LongName
        {
            get
            { 
                return "Event";
            }
        }
    
        /// <summary>
        /// No description text is provided.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    
}
