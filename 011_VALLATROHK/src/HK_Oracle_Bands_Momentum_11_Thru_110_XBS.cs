/*
 * Scores the close against its own value at ten lags (11, 22, … 110, each a multiple of 11) and
 * returns one series, Event. Each lag gives a difference, each difference becomes a 0/1 flag, and
 * the flags are summed and scaled into Total. Event is CROSSBELOW of Total against TotalA, its
 * 3-period MA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_11_Thru_110_XBS : FormulaBase {

		public HK_Oracle_Bands_Momentum_11_Thru_110_XBS() {
		}

		public override FormulaPackage Run( IDataProvider DP) {
			base.DataProvider = DP;

			// The lag is the second argument of REF, so MTM5 uses lag 11 and MTM50 uses lag 110,
			// whatever the suffix suggests.
			FormulaData MTM5= (CLOSE -REF(CLOSE,11)); MTM5.Name="MTM5";
			FormulaData MTM10= (CLOSE -REF(CLOSE,22)); MTM10.Name="MTM10";
			FormulaData MTM15= (CLOSE -REF(CLOSE,33)); MTM15.Name="MTM15";
			FormulaData MTM20= (CLOSE -REF(CLOSE,44)); MTM20.Name="MTM20";
			FormulaData MTM25= (CLOSE -REF(CLOSE,55)); MTM25.Name="MTM25";
			FormulaData MTM30= (CLOSE -REF(CLOSE,66)); MTM30.Name="MTM30";
			FormulaData MTM35= (CLOSE -REF(CLOSE,77)); MTM35.Name="MTM35";
			FormulaData MTM40= (CLOSE -REF(CLOSE,88)); MTM40.Name="MTM40";
			FormulaData MTM45= (CLOSE -REF(CLOSE,99)); MTM45.Name="MTM45";
			FormulaData MTM50= (CLOSE -REF(CLOSE,110)); MTM50.Name="MTM50";
			// The test is >=, so a difference of exactly zero still counts as 1.
			FormulaData A5= IF(MTM5>=0,1,0); A5.Name="A5";
			FormulaData A10= IF(MTM10>=0,1,0); A10.Name="A10";
			FormulaData A15= IF(MTM15>=0,1,0); A15.Name="A15";
			FormulaData A20= IF(MTM20>=0,1,0); A20.Name="A20";
			FormulaData A25= IF(MTM25>=0,1,0); A25.Name="A25";
			FormulaData A30= IF(MTM30>=0,1,0); A30.Name="A30";
			FormulaData A35= IF(MTM35>=0,1,0); A35.Name="A35";
			FormulaData A40= IF(MTM40>=0,1,0); A40.Name="A40";
			FormulaData A45= IF(MTM45>=0,1,0); A45.Name="A45";
			FormulaData A50= IF(MTM50>=0,1,0); A50.Name="A50";
			// Ten flags times 10 keep Total between 0 and 100 in steps of 10. For example, seven
			// non-negative differences give 70.
			FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			FormulaData Event=CROSSBELOW(Total,TotalA); Event.Name="Event"; Event.SetAttrs("width2,colorRed");
			// Only Event is packaged. Total and TotalA feed into it but are not returned, and the
			// second argument is left empty.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		public override string LongName { 
			get { 
				return ("Event"); 
			} 
		}
		public override string Description { 
			get { 
				return ("" ); 
			} 
		}
	}
}
