/*
 * Builds the 6-through-60 agreement score from MA over C against MA over O and returns Event as
 * CROSSABOVE of that score against the fixed level 50, the upward counterpart of the XB50 formula
 * on the 5-through-50 lengths.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]  
    public class HK_Oracle_Bands_OC_v2_6_Thru_60_XA50 : FormulaBase // FML.HK.HK_Oracle_Bands_OC_v2_6_Thru_60_XA50
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

	FormulaData A5  = IF ( MA( C , 6 ) >= MA( O , 6 ) , 1 , 0 );
	A5.Name = "A5";
	FormulaData A10  = IF ( MA( C , 12 ) >= MA( O , 12 ) , 1 , 0 );
	A10.Name = "A10";
	FormulaData A15  = IF ( MA( C , 18 ) >= MA( O , 18 ) , 1 , 0 );
	A15.Name = "A15";
	FormulaData A20  = IF ( MA( C , 24 ) >= MA( O , 24 ) , 1 , 0 );
	A20.Name = "A20";
	FormulaData A25  = IF ( MA( C , 30 ) >= MA( O , 30 ) , 1 , 0 );
	A25.Name = "A25";
	FormulaData A30  = IF ( MA( C , 36 ) >= MA( O , 36 ) , 1 , 0 );
	A30.Name = "A30";
	FormulaData A35  = IF ( MA( C , 42 ) >= MA( O , 42 ) , 1 , 0 );
	A35.Name = "A35";
	FormulaData A40  = IF ( MA( C , 48 ) >= MA( O , 48 ) , 1 , 0 );
	A40.Name = "A40";
	FormulaData A45  = IF ( MA( C , 54 ) >= MA( O , 54 ) , 1 , 0 );
	A45.Name = "A45";
	FormulaData A50  = IF ( MA( C , 60 ) >= MA( O , 60 ) , 1 , 0 );
	A50.Name = "A50";
	// The score runs 0 to 100 in steps of 10, so it sits at 50 exactly when five of the ten
	// lengths pass, and a rise from 40 to 60 passes the level in one step.
	FormulaData Total  = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
	Total.Name = "Total";
	Total.SetAttrs("Width2,ColorBlack");
	FormulaData Total_A  = MA( Total , 3 );
	Total_A.Name = "TotalA";
	Total_A.SetAttrs("Width2,ColorRed");
	FormulaData Event  = CROSSABOVE( Total , 50 );
	Event.Name = "Event";
	Event.SetAttrs("ColorGreen");
            FormulaData[] data = new FormulaData[1] { Event };
            return new FormulaPackage(data, "");

        }

        /// <summary>
        /// LongName is Event, the same as the returned series, and Description is empty.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
