/*
 * Computes a 0–100 agreement score from the signs of the ROR of ten EMAs of C, with periods 6
 * through 60, and returns one series marking where the score goes under the constant 50. Each
 * EMA's ROR with argument 2 is reduced to a 0/1 flag by its sign. The flags are summed and scaled
 * by 10, and CROSSBELOW compares that sum with a fixed number rather than with another series.
 * Everything runs in one pass inside Run, each step feeding the next.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Filed under the "HK" user category. EMA, ROR, IF, MA and CROSSBELOW are called unqualified,
    /// so they come from FormulaBase.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_6_Thru_60_XB50() : base() { }

        /// <summary>
        /// Uses the same ten-EMA slope score as the other LANDERA scripts, but this one fires when
        /// the score drops below a fixed level of 50.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so C below reads from this provider.
            DataProvider = DP;

        //--------------------------
            FormulaData EMA6 = EMA ( C , 6 ) ;
            // The Name labels step by 5 (EMA5 … EMA50), not by the periods. This period-6 EMA
            // carries the label EMA5, and the SLOPE and A names follow the same labels.
            EMA6.Name = "EMA5" ;
            FormulaData SLOPE5 = ROR ( EMA6 , 2 ) ;
            SLOPE5.Name = "SLOPE5" ;
            FormulaData EMA12 = EMA ( C , 12 ) ;
            EMA12.Name = "EMA10" ;
            FormulaData SLOPE10 = ROR ( EMA12 , 2 ) ;
            SLOPE10.Name = "SLOPE10" ;
            FormulaData EMA18 = EMA ( C , 18 ) ;
            EMA18.Name = "EMA15" ;
            FormulaData SLOPE15 = ROR ( EMA18 , 2 ) ;
            SLOPE15.Name = "SLOPE15" ;
            FormulaData EMA24 = EMA ( C , 24 ) ;
            EMA24.Name = "EMA20" ;
            FormulaData SLOPE20 = ROR ( EMA24 , 2 ) ;
            SLOPE20.Name = "SLOPE20" ;
            FormulaData EMA30 = EMA ( C , 30 ) ;
            EMA30.Name = "EMA25" ;
            FormulaData SLOPE25 = ROR ( EMA30 , 2 ) ;
            SLOPE25.Name = "SLOPE25" ;
            FormulaData EMA36 = EMA ( C , 36 ) ;
            EMA36.Name = "EMA30" ;
            FormulaData SLOPE30 = ROR ( EMA36 , 2 ) ;
            SLOPE30.Name = "SLOPE30" ;
            FormulaData EMA42 = EMA ( C , 42 ) ;
            EMA42.Name = "EMA35" ;
            FormulaData SLOPE35 = ROR ( EMA42 , 2 ) ;
            SLOPE35.Name = "SLOPE35" ;
            FormulaData EMA48 = EMA ( C , 48 ) ;
            EMA48.Name = "EMA40" ;
            FormulaData SLOPE40 = ROR ( EMA48 , 2 ) ;
            SLOPE40.Name = "SLOPE40" ;
            FormulaData EMA54 = EMA ( C , 54 ) ;
            EMA54.Name = "EMA45" ;
            FormulaData SLOPE45 = ROR ( EMA54 , 2 ) ;
            SLOPE45.Name = "SLOPE45" ;
            FormulaData EMA60 = EMA ( C , 60 ) ;
            EMA60.Name = "EMA50" ;
            FormulaData SLOPE50 = ROR ( EMA60 , 2 ) ;
            SLOPE50.Name = "SLOPE50" ;
            // A slope of exactly 0 passes the >= 0 test and counts as 1, the same as a positive
            // one.
            FormulaData A5 = IF((SLOPE5>=0), 1 , 0) ;
            A5.Name = "A5" ;
            FormulaData A10 = IF((SLOPE10>=0), 1 , 0) ;
            A10.Name = "A10" ;
            FormulaData A15 = IF((SLOPE15>=0), 1 , 0) ;
            A15.Name = "A15" ;
            FormulaData A20 = IF((SLOPE20>=0), 1 , 0) ;
            A20.Name = "A20" ;
            FormulaData A25 = IF((SLOPE25>=0), 1 , 0) ;
            A25.Name = "A25" ;
            FormulaData A30 = IF((SLOPE30>=0), 1 , 0) ;
            A30.Name = "A30" ;
            FormulaData A35 = IF((SLOPE35>=0), 1 , 0) ;
            A35.Name = "A35" ;
            FormulaData A40 = IF((SLOPE40>=0), 1 , 0) ;
            A40.Name = "A40" ;
            FormulaData A45 = IF((SLOPE45>=0), 1 , 0) ;
            A45.Name = "A45" ;
            FormulaData A50 = IF((SLOPE50>=0), 1 , 0) ;
            A50.Name = "A50" ;
            // Ten flags times 10 give a score of 0, 10, … 100; for example, four non-negative
            // slopes give 40.
            FormulaData TOTAL = ( A5+A10+A15+A20+A25+A30+A35+A40+A45+A50 ) * 10 ;
            TOTAL.Name = "Total" ;
            TOTAL.SetAttrs ( "Width2,ColorBlack" ) ;
            FormulaData TOTALA = MA ( TOTAL , 3 ) ;
            TOTALA.Name = "TotalA" ;
            TOTALA.SetAttrs ( "Width2,ColorRed" ) ;
            // TOTAL only takes multiples of 10, so any reading under 50 means 40 or lower. A move
            // such as 60 to 40 is the kind of drop this crossing marks, while a bar at exactly 50
            // sits on the level itself.
            FormulaData Event = CROSSBELOW ( TOTAL , 50 ) ;
            Event.Name = "Event" ;
            // Event is the only series handed back in the FormulaPackage below, so its name and
            // red colour are what the caller receives.
            Event.SetAttrs ( "ColorRed" ) ;
        //--------------------------

            //script output
            return new FormulaPackage( new FormulaData[]{ Event }, "" );
        }

        /// <summary>
        /// LongName repeats the output series name "Event"; Description is left empty.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
