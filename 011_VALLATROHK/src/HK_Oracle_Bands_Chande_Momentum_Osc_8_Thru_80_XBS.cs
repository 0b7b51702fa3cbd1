/*
 * Scores closing-price momentum over ten look-back windows and returns one signal series that
 * marks bars where that score falls below its own short average. Every bar's rise or fall in close
 * is split into two non-negative series, which are summed over windows of 8, 16 and so on up to 80
 * bars. Each window's pair of sums gives a ratio from -100 to 100, reduced to a 1 or 0 flag for
 * non-negative momentum. Ten times the flag count is then compared with its three-bar moving
 * average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_8_Thru_80_XBS : FormulaBase
    {   

        public HK_Oracle_Bands_Chande_Momentum_Osc_8_Thru_80_XBS() : base() { }

        /// <summary>
        /// Builds the whole chain of series on each call and hands back a package holding only the
        /// Event series; the intermediate series are local and rebuilt every run.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            //Set DataProvider
            base.DataProvider = DP;
            // The provider is assigned just above, before C and the series functions are used, so
            // these expressions read bars from the provider passed in. On each bar at most one of
            // inc and dec is non-zero, and both are 0 when the close is unchanged.
            FormulaData inc                = IF(C>REF(C, 1), C-REF(C, 1), 0);                       inc.Name                = "inc";
            FormulaData dec                = IF(REF(C, 1)>C, REF(C, 1)-C, 0);                       dec.Name                = "dec";
            // The numeric suffixes in these names are kept as they stand; the real window lengths
            // are the ones passed to SUM, here 8 bars.
            FormulaData sumInc5            = SUM(inc, 8);                                           sumInc5.Name            = "sumInc5";
            FormulaData sumDec5            = SUM(dec, 8);                                           sumDec5.Name            = "sumDec5";
            // Net up-move over total movement, scaled to the range -100 to 100. Example: sumInc5 =
            // 6 and sumDec5 = 2 give (6 - 2) / 8 * 100 = 50. When the window has no movement the
            // IF returns 0 rather than dividing by zero.
            FormulaData B5                 = IF(sumInc5+sumDec5==0, 0, (sumInc5-sumDec5)/(sumInc5+sumDec5)*100);  B5.Name                 = "B5";
            // The remaining windows grow in steps of 8 bars (16, 24, … 80), each with the same
            // ratio and zero guard as B5.
            FormulaData sumInc10           = SUM(inc, 16);                                          sumInc10.Name           = "sumInc10";
            FormulaData sumDec10           = SUM(dec, 16);                                          sumDec10.Name           = "sumDec10";
            FormulaData B10                = IF(sumInc10+sumDec10==0, 0, (sumInc10-sumDec10)/(sumInc10+sumDec10)*100); B10.Name                = "B10";
            FormulaData sumInc15           = SUM(inc, 24);                                          sumInc15.Name           = "sumInc15";
            FormulaData sumDec15           = SUM(dec, 24);                                          sumDec15.Name           = "sumDec15";
            FormulaData B15                = IF(sumInc15+sumDec15==0, 0, (sumInc15-sumDec15)/(sumInc15+sumDec15)*100); B15.Name                = "B15";
            FormulaData sumInc20           = SUM(inc, 32);                                          sumInc20.Name           = "sumInc20";
            FormulaData sumDec20           = SUM(dec, 32);                                          sumDec20.Name           = "sumDec20";
            FormulaData B20                = IF(sumInc20+sumDec20==0, 0, (sumInc20-sumDec20)/(sumInc20+sumDec20)*100); B20.Name                = "B20";
            FormulaData sumInc25           = SUM(inc, 40);                                          sumInc25.Name           = "sumInc25";
            FormulaData sumDec25           = SUM(dec, 40);                                          sumDec25.Name           = "sumDec25";
            FormulaData B25                = IF(sumInc25+sumDec25==0, 0, (sumInc25-sumDec25)/(sumInc25+sumDec25)*100); B25.Name                = "B25";
            FormulaData sumInc30           = SUM(inc, 48);                                          sumInc30.Name           = "sumInc30";
            FormulaData sumDec30           = SUM(dec, 48);                                          sumDec30.Name           = "sumDec30";
            FormulaData B30                = IF(sumInc30+sumDec30==0, 0, (sumInc30-sumDec30)/(sumInc30+sumDec30)*100); B30.Name                = "B30";
            FormulaData sumInc35           = SUM(inc, 56);                                          sumInc35.Name           = "sumInc35";
            FormulaData sumDec35           = SUM(dec, 56);                                          sumDec35.Name           = "sumDec35";
            FormulaData B35                = IF(sumInc35+sumDec35==0, 0, (sumInc35-sumDec35)/(sumInc35+sumDec35)*100); B35.Name                = "B35";
            FormulaData sumInc40           = SUM(inc, 64);                                          sumInc40.Name           = "sumInc40";
            FormulaData sumDec40           = SUM(dec, 64);                                          sumDec40.Name           = "sumDec40";
            FormulaData B40                = IF(sumInc40+sumDec40==0, 0, (sumInc40-sumDec40)/(sumInc40+sumDec40)*100); B40.Name                = "B40";
            FormulaData sumInc45           = SUM(inc, 72);                                          sumInc45.Name           = "sumInc45";
            FormulaData sumDec45           = SUM(dec, 72);                                          sumDec45.Name           = "sumDec45";
            FormulaData B45                = IF(sumInc45+sumDec45==0, 0, (sumInc45-sumDec45)/(sumInc45+sumDec45)*100); B45.Name                = "B45";
            FormulaData sumInc50           = SUM(inc, 80);                                          sumInc50.Name           = "sumInc50";
            FormulaData sumDec50           = SUM(dec, 80);                                          sumDec50.Name           = "sumDec50";
            FormulaData B50                = IF(sumInc50+sumDec50==0, 0, (sumInc50-sumDec50)/(sumInc50+sumDec50)*100); B50.Name                = "B50";
            // A ratio of exactly 0, including the flat-window case from the guard, counts as
            // non-negative and yields 1.
            FormulaData A5                 = IF(B5>=0, 1, 0);                                       A5.Name                 = "A5";
            FormulaData A10                = IF(B10>=0, 1, 0);                                      A10.Name                = "A10";
            FormulaData A15                = IF(B15>=0, 1, 0);                                      A15.Name                = "A15";
            FormulaData A20                = IF(B20>=0, 1, 0);                                      A20.Name                = "A20";
            FormulaData A25                = IF(B25>=0, 1, 0);                                      A25.Name                = "A25";
            FormulaData A30                = IF(B30>=0, 1, 0);                                      A30.Name                = "A30";
            FormulaData A35                = IF(B35>=0, 1, 0);                                      A35.Name                = "A35";
            FormulaData A40                = IF(B40>=0, 1, 0);                                      A40.Name                = "A40";
            FormulaData A45                = IF(B45>=0, 1, 0);                                      A45.Name                = "A45";
            FormulaData A50                = IF(B50>=0, 1, 0);                                      A50.Name                = "A50";
            // Counts how many of the ten windows are non-negative and scales to 0–100 in steps of
            // 10. Example: seven flags of 1 give 7 * 10 = 70.
            FormulaData Total              = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;           Total.Name              = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total. Example: Total values 60, 80, 70 average to 70,
            // so this line lags the stepped count and smooths single-bar jumps.
            FormulaData TotalA             = MA(Total, 3);                                          TotalA.Name             = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Marks bars where the momentum count crosses below its three-bar average, meaning the
            // share of non-negative windows is shrinking faster than its recent average.
            FormulaData Event              = CROSSBELOW(Total, TotalA);                             Event.Name              = "Event";
            Event.SetAttrs("ColorRed");
            
            // Only Event is placed in the package, so the styling set on Total and TotalA does not
            // reach the output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// The display name is the fixed text "Event", and Description returns an empty string.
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
