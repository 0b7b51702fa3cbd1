/*
 * Scores agreement between MA over C and MA over O at ten lengths, 5 through 50 in steps of 5,
 * then returns one series, Event, built from CROSSABOVE of that score against its 3-length MA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]  
    public class HK_Oracle_Bands_OC_v2_5_Thru_50_LANDANIX : FormulaBase // FML.HK.HK_Oracle_Bands_OC_v2_5_Thru_50_LANDANIX
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

	// The >= test means equal averages still count toward the score.
	FormulaData A5  = IF ( MA( C , 5 ) >= MA( O , 5 ) , 1 , 0 );
	A5.Name = "A5";
	FormulaData A10  = IF ( MA( C , 10 ) >= MA( O , 10 ) , 1 , 0 );
	A10.Name = "A10";
	FormulaData A15  = IF ( MA( C , 15 ) >= MA( O , 15 ) , 1 , 0 );
	A15.Name = "A15";
	FormulaData A20  = IF ( MA( C , 20 ) >= MA( O , 20 ) , 1 , 0 );
	A20.Name = "A20";
	FormulaData A25  = IF ( MA( C , 25 ) >= MA( O , 25 ) , 1 , 0 );
	A25.Name = "A25";
	FormulaData A30  = IF ( MA( C , 30 ) >= MA( O , 30 ) , 1 , 0 );
	A30.Name = "A30";
	FormulaData A35  = IF ( MA( C , 35 ) >= MA( O , 35 ) , 1 , 0 );
	A35.Name = "A35";
	FormulaData A40  = IF ( MA( C , 40 ) >= MA( O , 40 ) , 1 , 0 );
	A40.Name = "A40";
	FormulaData A45  = IF ( MA( C , 45 ) >= MA( O , 45 ) , 1 , 0 );
	A45.Name = "A45";
	FormulaData A50  = IF ( MA( C , 50 ) >= MA( O , 50 ) , 1 , 0 );
	A50.Name = "A50";
	// With each flag taking 1 or 0 as the IF arguments give, the sum times 10 steps from 0 to 100;
	// seven passing lengths give 70.
	FormulaData Total  = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
	Total.Name = "Total";
	Total.SetAttrs("Width2,ColorBlack");
	FormulaData Total_A  = MA( Total , 3 );
	Total_A.Name = "TotalA";
	Total_A.SetAttrs("Width2,ColorRed");
	FormulaData Event  = CROSSABOVE( Total , Total_A );
	Event.Name = "Event";
	Event.SetAttrs("ColorGreen");
            // Only Event is packaged; Total and Total_A are named and styled but reach the output
            // only through it.
            FormulaData[] data = new FormulaData[1] { Event };
            return new FormulaPackage(data, "");

        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
