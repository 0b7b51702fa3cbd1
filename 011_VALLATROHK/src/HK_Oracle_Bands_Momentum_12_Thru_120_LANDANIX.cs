/*
 * Scores the close against its own value at ten lags (12, 24, … 120, each a multiple of 12) and
 * returns one series, Event. Each lag's difference becomes a 0/1 flag, and the flags are summed
 * and multiplied by 10 into Total. Event is CROSSABOVE of Total against TotalA, a 3-period MA of
 * Total, so it tracks Total moving relative to its recent average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_12_Thru_120_LANDANIX : FormulaBase {

		public HK_Oracle_Bands_Momentum_12_Thru_120_LANDANIX() {
		}

		public override FormulaPackage Run( IDataProvider DP) {
			base.DataProvider = DP;

			FormulaData MTM5= (CLOSE -REF(CLOSE,12)); MTM5.Name="MTM5";
			FormulaData MTM10= (CLOSE -REF(CLOSE,24)); MTM10.Name="MTM10";
			FormulaData MTM15= (CLOSE -REF(CLOSE,36)); MTM15.Name="MTM15";
			FormulaData MTM20= (CLOSE -REF(CLOSE,48)); MTM20.Name="MTM20";
			FormulaData MTM25= (CLOSE -REF(CLOSE,60)); MTM25.Name="MTM25";
			FormulaData MTM30= (CLOSE -REF(CLOSE,72)); MTM30.Name="MTM30";
			FormulaData MTM35= (CLOSE -REF(CLOSE,84)); MTM35.Name="MTM35";
			FormulaData MTM40= (CLOSE -REF(CLOSE,96)); MTM40.Name="MTM40";
			FormulaData MTM45= (CLOSE -REF(CLOSE,108)); MTM45.Name="MTM45";
			FormulaData MTM50= (CLOSE -REF(CLOSE,120)); MTM50.Name="MTM50";
			// A zero difference passes the >= test and adds to the count like a rise does.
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
			// Total stays within 0..100 in steps of 10. For example, four non-negative lags give
			// 40.
			FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			// The period of 3 sets how quickly TotalA follows Total. A shorter period tracks Total
			// more closely, which changes where Event fires.
			FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			FormulaData Event=CROSSABOVE(Total,TotalA); Event.Name="Event"; Event.SetAttrs("width2,ColorGreen");
			// Event is the only returned series. Total and TotalA carry names and attributes but
			// are not in the package.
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
