/*
 * Five chart formulas that count how many of ten moving-average periods have the average close at
 * or above the average open, scale that count to 0–100, and emit a single Event series marking a
 * crossing. Each Run stands alone: it binds the supplied data provider, builds ten flag series
 * from shortest to longest period, sums them into Total, takes a 3-bar average of Total, and
 * returns only the crossing series. The classes differ only in the period step (3 or 4) and in
 * what Total is compared with: its own average or the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
/// <summary>
/// The class name gives the last period (30) and the signal: XBS crosses below the average, LANDANIX
/// above it, XA50 and XB50 above and below 50.
/// </summary>
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_OC_v2_3_Thru_30_XBS : FormulaBase {
	public	HK_Oracle_Bands_OC_v2_3_Thru_30_XBS() {
	}
	/// <summary>
	/// Takes the bars to evaluate and returns a package holding only Event; Total and TotalA are
	/// named and styled but are not part of the returned package.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP) {
		// Assigned before any MA call so that C and O in the lines below are evaluated against
		// this provider's bars.
		DataProvider = DP;
		// Each flag is 1 on bars where the mean close over the period is at least the mean open,
		// and 0 otherwise, so a tie counts as 1. In this class the periods run 3, 6, ... 30 in
		// steps of 3.
		FormulaData A5 = IF(MA(C,3) >= MA(O,3),1,0); A5.Name="A5";
		FormulaData A10 = IF(MA(C,6) >= MA(O,6),1,0); A10.Name="A10";
		FormulaData A15 = IF(MA(C,9) >= MA(O,9),1,0); A15.Name="A15";
		FormulaData A20 = IF(MA(C,12) >= MA(O,12),1,0); A20.Name="A20";
		FormulaData A25 = IF(MA(C,15) >= MA(O,15),1,0); A25.Name="A25";
		FormulaData A30 = IF(MA(C,18) >= MA(O,18),1,0); A30.Name="A30";
		FormulaData A35 = IF(MA(C,21) >= MA(O,21),1,0); A35.Name="A35";
		FormulaData A40 = IF(MA(C,24) >= MA(O,24),1,0); A40.Name="A40";
		FormulaData A45 = IF(MA(C,27) >= MA(O,27),1,0); A45.Name="A45";
		FormulaData A50 = IF(MA(C,30) >= MA(O,30),1,0); A50.Name="A50";
		// Ten 0/1 flags summed and multiplied by 10 give a value from 0 to 100 in steps of 10. For
		// example, seven periods up gives 70, and 50 means five of the ten agree.
		FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
		// Simple 3-bar mean of Total; for example, Totals of 80, 80 and 60 give 73.3.
		FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
		// Compares Total with TotalA. With Totals of 80, 80, 80 and then 60, TotalA goes from 80
		// to 73.3, so on the last bar Total moves from equal to its average to under it.
		FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
		return new FormulaPackage( new FormulaData[] {Event}, "");
	}
	/// <summary>
	/// All five classes return the same LongName and an empty Description, so these properties do
	/// not tell them apart.
	/// </summary>
	public override string LongName { get { return "Event"; } }	
	public override string Description { get { return ""; } }
} //HK_Oracle_Bands_OC_v2_3_Thru_30_XBS
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_OC_v2_4_Thru_40_XA50 : FormulaBase {
	public	HK_Oracle_Bands_OC_v2_4_Thru_40_XA50() {
	}
	public override FormulaPackage Run(IDataProvider DP) {
	 DataProvider = DP;
	// Uses the same flag scheme as the first class but with periods 4, 8, ... 40, so the longest
	// flag averages 40 bars of both close and open.
	FormulaData A5 = IF(MA(C,4) >= MA(O,4),1,0); A5.Name="A5";
	FormulaData A10 = IF(MA(C,8) >= MA(O,8),1,0); A10.Name="A10";
	FormulaData A15 = IF(MA(C,12) >= MA(O,12),1,0); A15.Name="A15";
	FormulaData A20 = IF(MA(C,16) >= MA(O,16),1,0); A20.Name="A20";
	FormulaData A25 = IF(MA(C,20) >= MA(O,20),1,0); A25.Name="A25";
	FormulaData A30 = IF(MA(C,24) >= MA(O,24),1,0); A30.Name="A30";
	FormulaData A35 = IF(MA(C,28) >= MA(O,28),1,0); A35.Name="A35";
	FormulaData A40 = IF(MA(C,32) >= MA(O,32),1,0); A40.Name="A40";
	FormulaData A45 = IF(MA(C,36) >= MA(O,36),1,0); A45.Name="A45";
	FormulaData A50 = IF(MA(C,40) >= MA(O,40),1,0); A50.Name="A50";
	FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	// Compares Total with the fixed level 50 instead of TotalA. Because Total only takes multiples
	// of 10, being above 50 means Total is 60 or more.
	FormulaData Event = CROSSABOVE(Total,50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
	return new FormulaPackage( new FormulaData[] {Event}, "");
	}
	public override string LongName { get { return "Event"; } }	
	public override string Description { get { return ""; } }
} //HK_Oracle_Bands_OC_v2_4_Thru_40_XA50
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_OC_v2_4_Thru_40_LANDANIX : FormulaBase {
	public	HK_Oracle_Bands_OC_v2_4_Thru_40_LANDANIX() {
	}
	public override FormulaPackage Run(IDataProvider DP) {
	 DataProvider = DP;
	// The flag periods and the Total and TotalA steps are the same as in the XA50 class above;
	// only the event line differs.
	FormulaData A5 = IF(MA(C,4) >= MA(O,4),1,0); A5.Name="A5";
	FormulaData A10 = IF(MA(C,8) >= MA(O,8),1,0); A10.Name="A10";
	FormulaData A15 = IF(MA(C,12) >= MA(O,12),1,0); A15.Name="A15";
	FormulaData A20 = IF(MA(C,16) >= MA(O,16),1,0); A20.Name="A20";
	FormulaData A25 = IF(MA(C,20) >= MA(O,20),1,0); A25.Name="A25";
	FormulaData A30 = IF(MA(C,24) >= MA(O,24),1,0); A30.Name="A30";
	FormulaData A35 = IF(MA(C,28) >= MA(O,28),1,0); A35.Name="A35";
	FormulaData A40 = IF(MA(C,32) >= MA(O,32),1,0); A40.Name="A40";
	FormulaData A45 = IF(MA(C,36) >= MA(O,36),1,0); A45.Name="A45";
	FormulaData A50 = IF(MA(C,40) >= MA(O,40),1,0); A50.Name="A50";
	FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	// Takes the same inputs as the 40-period XBS class but uses CROSSABOVE, so the two classes
	// mark opposite directions of Total against its 3-bar average.
	FormulaData Event = CROSSABOVE(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
	return new FormulaPackage( new FormulaData[] {Event}, "");
	}
	public override string LongName { get { return "Event"; } }	
	public override string Description { get { return ""; } }
} //HK_Oracle_Bands_OC_v2_4_Thru_40_LANDANIX
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_OC_v2_4_Thru_40_XB50 : FormulaBase {
	public	HK_Oracle_Bands_OC_v2_4_Thru_40_XB50() {
	}
	public override FormulaPackage Run(IDataProvider DP) {
	 DataProvider = DP;
	FormulaData A5 = IF(MA(C,4) >= MA(O,4),1,0); A5.Name="A5";
	FormulaData A10 = IF(MA(C,8) >= MA(O,8),1,0); A10.Name="A10";
	FormulaData A15 = IF(MA(C,12) >= MA(O,12),1,0); A15.Name="A15";
	FormulaData A20 = IF(MA(C,16) >= MA(O,16),1,0); A20.Name="A20";
	FormulaData A25 = IF(MA(C,20) >= MA(O,20),1,0); A25.Name="A25";
	FormulaData A30 = IF(MA(C,24) >= MA(O,24),1,0); A30.Name="A30";
	FormulaData A35 = IF(MA(C,28) >= MA(O,28),1,0); A35.Name="A35";
	FormulaData A40 = IF(MA(C,32) >= MA(O,32),1,0); A40.Name="A40";
	FormulaData A45 = IF(MA(C,36) >= MA(O,36),1,0); A45.Name="A45";
	FormulaData A50 = IF(MA(C,40) >= MA(O,40),1,0); A50.Name="A50";
	FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	// Mirrors the XA50 class: since only multiples of 10 are possible, being below 50 means Total
	// is 40 or less.
	FormulaData Event = CROSSBELOW(Total,50); Event.Name = "Event"; Event.SetAttrs("ColorRed");
	return new FormulaPackage( new FormulaData[] {Event}, "");
	}
	public override string LongName { get { return "Event"; } }	
	public override string Description { get { return ""; } }
} //HK_Oracle_Bands_OC_v2_4_Thru_40_XB50
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_OC_v2_4_Thru_40_XBS : FormulaBase {
	public	HK_Oracle_Bands_OC_v2_4_Thru_40_XBS() {
	}
	public override FormulaPackage Run(IDataProvider DP) {
	 DataProvider = DP;
	// Builds the same ten flags as the other 4-to-40 period classes.
	FormulaData A5 = IF(MA(C,4) >= MA(O,4),1,0); A5.Name="A5";
	FormulaData A10 = IF(MA(C,8) >= MA(O,8),1,0); A10.Name="A10";
	FormulaData A15 = IF(MA(C,12) >= MA(O,12),1,0); A15.Name="A15";
	FormulaData A20 = IF(MA(C,16) >= MA(O,16),1,0); A20.Name="A20";
	FormulaData A25 = IF(MA(C,20) >= MA(O,20),1,0); A25.Name="A25";
	FormulaData A30 = IF(MA(C,24) >= MA(O,24),1,0); A30.Name="A30";
	FormulaData A35 = IF(MA(C,28) >= MA(O,28),1,0); A35.Name="A35";
	FormulaData A40 = IF(MA(C,32) >= MA(O,32),1,0); A40.Name="A40";
	FormulaData A45 = IF(MA(C,36) >= MA(O,36),1,0); A45.Name="A45";
	FormulaData A50 = IF(MA(C,40) >= MA(O,40),1,0); A50.Name="A50";
	FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	// Matches the first class's event except that Total is built from the 4-to-40 period set
	// instead of 3 to 30.
	FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
	return new FormulaPackage( new FormulaData[] {Event}, "");
	}
	public override string LongName { get { return "Event"; } }	
	public override string Description { get { return ""; } }
} //HK_Oracle_Bands_OC_v2_4_Thru_40_XBS
} // namespace FML.HK
