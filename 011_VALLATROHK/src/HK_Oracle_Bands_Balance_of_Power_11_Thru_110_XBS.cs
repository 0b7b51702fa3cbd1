/*
 * Derives a per-bar balance score from H, L, O and C, runs it through ten EMAs with periods 11 to
 * 110, and counts those at or above zero into a 0–100 Total. Run smooths Total with a 3-period MA
 * and returns only Event, where Total crosses below that average, drawn in red.
 */
namespace VALLATRO.HK
{
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Balance_of_Power_11_Thru_110_XBS : FormulaBase
{
public HK_Oracle_Bands_Balance_of_Power_11_Thru_110_XBS() : base()
{

}

public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
{
	this.DataProvider = DP;
	// The 10E-06 fallback (0.00001) replaces a zero H - L so that bars with no range still divide
	// safely.
	FormulaData THL = IF( ( H - L == 0 ), 10E-06, H - L);
	THL.Name = "THL";
	FormulaData BuRBoO = ( H - O ) /THL;
	BuRBoO.Name = "BuRBoO";
	FormulaData BeRBoO = ( O - L ) /THL;
	BeRBoO.Name = "BeRBoO";
	FormulaData BuRBoC = ( C - L ) /THL;
	BuRBoC.Name = "BuRBoC";
	FormulaData BeRBoC = ( H - C ) /THL;
	BeRBoC.Name = "BeRBoC";
	FormulaData BuRBoOC = IF( ( C > O ), (C - O ) /THL, 0);
	BuRBoOC.Name = "BuRBoOC";
	// Equal O and C leave both open-to-close terms at 0.
	FormulaData BeRBoOC = IF( ( C > O ), 0, (O - C ) /THL);
	BeRBoOC.Name = "BeRBoOC";
	// Example: for H=10, L=0, O=2 and C=8, BOP = 2.2/3 - 0.4/3 = 0.6.
	FormulaData BOP = ( BuRBoO + BuRBoC + BuRBoOC )/3 - (BeRBoO + BeRBoC + BeRBoOC)/3;
	BOP.Name = "BOP";
	FormulaData A5 = IF( ( EMA( BOP, 11) >= 0 ), 1, 0);
	A5.Name = "A5";
	FormulaData A10 = IF( ( EMA( BOP, 22) >= 0 ), 1, 0);
	A10.Name = "A10";
	FormulaData A15 = IF( ( EMA( BOP, 33) >= 0 ), 1, 0);
	A15.Name = "A15";
	FormulaData A20 = IF( ( EMA( BOP, 44) >= 0 ), 1, 0);
	A20.Name = "A20";
	FormulaData A25 = IF( ( EMA( BOP, 55) >= 0 ), 1, 0);
	A25.Name = "A25";
	FormulaData A30 = IF( ( EMA( BOP, 66) >= 0 ), 1, 0);
	A30.Name = "A30";
	FormulaData A35 = IF( ( EMA( BOP, 77) >= 0 ), 1, 0);
	A35.Name = "A35";
	FormulaData A40 = IF( ( EMA( BOP, 88) >= 0 ), 1, 0);
	A40.Name = "A40";
	FormulaData A45 = IF( ( EMA( BOP, 99) >= 0 ), 1, 0);
	A45.Name = "A45";
	FormulaData A50 = IF( ( EMA( BOP, 110) >= 0 ), 1, 0);
	A50.Name = "A50";
	// Total is ten times the count of non-negative EMAs, so 0 to 100 in steps of 10.
	FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 )*10;
	Total.Name = "Total";
	Total.SetAttrs( "Width2,ColorBlack" );
	FormulaData TotalA = MA( Total, 3 );
	TotalA.Name = "TotalA";
	TotalA.SetAttrs( "Width2,ColorRed" );
	// The fall is judged against TotalA, the 3-period MA of Total, not a fixed level.
	FormulaData Event = CROSSBELOW( Total, TotalA);
	Event.Name = "Event";
	Event.SetAttrs( "Width2,ColorRed" );
	return new FormulaPackage(new FormulaData[]{ Event }, "");
}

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
