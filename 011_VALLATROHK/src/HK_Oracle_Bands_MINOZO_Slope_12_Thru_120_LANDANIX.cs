/*
 * Run takes a data provider, builds ten EMA series of C with periods 12, 24 and so on up to 120,
 * and passes each into ROR with 2 to get a SLOPE series. Each slope gets a >= 0 test inside IF.
 * The ten IF results are summed and scaled by 10 into Total, and Total is set against its own MA
 * over 3 to produce Event. A ladder of eleven styled band levels is also derived from fixed
 * constants. The returned FormulaPackage holds Event alone, with an empty string as its second
 * argument.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_12_Thru_120_LANDANIX :FormulaBase
	{

		public HK_Oracle_Bands_MINOZO_Slope_12_Thru_120_LANDANIX()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// DP is stored on the inherited DataProvider before any of the series calls that
			// follow in Run.
			DataProvider = DP;
			// Periods rise by 12 per step, from 12 here to 120 at EMA50. The numbers in the Name
			// strings (EMA5, EMA10 and so on) are labels, not the periods.
			var EMA5__2 = EMA(C,12);
			EMA5__2.Name = "EMA5";
			// Only the sign of each SLOPE series matters further down. Its A term tests it with >=
			// 0, so a value of exactly 0 is treated the same as a positive one.
			var SLOPE5__3 = ROR(EMA5__2,2);
			SLOPE5__3.Name = "SLOPE5";
			var EMA10__8 = EMA(C,24);
			EMA10__8.Name = "EMA10";
			var SLOPE10__9 = ROR(EMA10__8,2);
			SLOPE10__9.Name = "SLOPE10";
			var EMA15__14 = EMA(C,36);
			EMA15__14.Name = "EMA15";
			var SLOPE15__15 = ROR(EMA15__14,2);
			SLOPE15__15.Name = "SLOPE15";
			var EMA20__20 = EMA(C,48);
			EMA20__20.Name = "EMA20";
			var SLOPE20__21 = ROR(EMA20__20,2);
			SLOPE20__21.Name = "SLOPE20";
			var EMA25__26 = EMA(C,60);
			EMA25__26.Name = "EMA25";
			var SLOPE25__27 = ROR(EMA25__26,2);
			SLOPE25__27.Name = "SLOPE25";
			var EMA30__32 = EMA(C,72);
			EMA30__32.Name = "EMA30";
			var SLOPE30__33 = ROR(EMA30__32,2);
			SLOPE30__33.Name = "SLOPE30";
			var EMA35__38 = EMA(C,84);
			EMA35__38.Name = "EMA35";
			var SLOPE35__39 = ROR(EMA35__38,2);
			SLOPE35__39.Name = "SLOPE35";
			var EMA40__44 = EMA(C,96);
			EMA40__44.Name = "EMA40";
			var SLOPE40__45 = ROR(EMA40__44,2);
			SLOPE40__45.Name = "SLOPE40";
			var EMA45__50 = EMA(C,108);
			EMA45__50.Name = "EMA45";
			var SLOPE45__51 = ROR(EMA45__50,2);
			SLOPE45__51.Name = "SLOPE45";
			var EMA50__56 = EMA(C,120);
			EMA50__56.Name = "EMA50";
			var SLOPE50__57 = ROR(EMA50__56,2);
			SLOPE50__57.Name = "SLOPE50";
			var width__59 = (FormulaData)11;
			width__59.Name = "width";
			var lowest__60 = (FormulaData)0;
			lowest__60.Name = "lowest";
			var highest__61 = (FormulaData)110;
			highest__61.Name = "highest";
			// BandWidth = (110 - 0) / 11 = 10, so the ladder below runs band1 = 100, band2 = 90,
			// down to band11 = 0.
			var BandWidth__62 = (highest__61 - lowest__60) / width__59;
			BandWidth__62.Name = "BandWidth";
			// Each band is the previous one minus BandWidth, so changing highest, lowest or width
			// shifts all eleven levels together.
			var band1__63 = highest__61 - BandWidth__62;
			band1__63.Name = "band1";
			band1__63.SetAttrs("Width2,ColorBlack");
			var band2__65 = band1__63 - BandWidth__62;
			band2__65.Name = "band2";
			band2__65.SetAttrs("Width2,ColorBlack");
			var band3__67 = band2__65 - BandWidth__62;
			band3__67.Name = "band3";
			band3__67.SetAttrs("Width2,ColorBlack");
			var band4__69 = band3__67 - BandWidth__62;
			band4__69.Name = "band4";
			band4__69.SetAttrs("Width2,ColorBlack");
			var band5__71 = band4__69 - BandWidth__62;
			band5__71.Name = "band5";
			band5__71.SetAttrs("Width2,ColorBlack");
			var band6__72 = band5__71 - BandWidth__62;
			band6__72.Name = "band6";
			band6__72.SetAttrs("Width2,ColorBlack");
			var band7__73 = band6__72 - BandWidth__62;
			band7__73.Name = "band7";
			band7__73.SetAttrs("Width2,ColorBlack");
			var band8__74 = band7__73 - BandWidth__62;
			band8__74.Name = "band8";
			band8__74.SetAttrs("Width2,ColorBlack");
			var band9__75 = band8__74 - BandWidth__62;
			band9__75.Name = "band9";
			band9__75.SetAttrs("Width2,ColorBlack");
			var band10__76 = band9__75 - BandWidth__62;
			band10__76.Name = "band10";
			band10__76.SetAttrs("Width2,ColorBlack");
			var band11__77 = band10__76 - BandWidth__62;
			band11__77.Name = "band11";
			band11__77.SetAttrs("Width2,ColorBlack");
			// All ten A terms follow one pattern: a >= 0 test on one SLOPE, with 1 and 0 given to
			// IF.
			var A5__79 = IF((SLOPE5__3 >= 0),1,0);
			A5__79.Name = "A5";
			var A10__80 = IF((SLOPE10__9 >= 0),1,0);
			A10__80.Name = "A10";
			var A15__81 = IF((SLOPE15__15 >= 0),1,0);
			A15__81.Name = "A15";
			var A20__82 = IF((SLOPE20__21 >= 0),1,0);
			A20__82.Name = "A20";
			var A25__83 = IF((SLOPE25__27 >= 0),1,0);
			A25__83.Name = "A25";
			var A30__84 = IF((SLOPE30__33 >= 0),1,0);
			A30__84.Name = "A30";
			var A35__85 = IF((SLOPE35__39 >= 0),1,0);
			A35__85.Name = "A35";
			var A40__86 = IF((SLOPE40__45 >= 0),1,0);
			A40__86.Name = "A40";
			var A45__87 = IF((SLOPE45__51 >= 0),1,0);
			A45__87.Name = "A45";
			var A50__88 = IF((SLOPE50__57 >= 0),1,0);
			A50__88.Name = "A50";
			// The ten A terms are summed and then multiplied by 10. For example, seven terms at 1
			// and three at 0 give 7 * 10 = 70.
			var Total__89 = (A5__79 + A10__80 + A15__81 + A20__82 + A25__83 + A30__84 + A35__85 + A40__86 + A45__87 + A50__88) * 10;
			Total__89.Name = "Total";
			Total__89.SetAttrs("Width2,ColorBlack");
			// TotalA, an MA of Total over 3, is the line that Total is tested against in the next
			// step.
			var TotalA__90 = MA(Total__89,3);
			TotalA__90.Name = "TotalA";
			TotalA__90.SetAttrs("Width2,ColorRed");
			// Event is CROSSABOVE with Total as the first argument and TotalA as the second. It is
			// the only series placed in the returned package.
			var Event__91 = CROSSABOVE(Total__89,TotalA__90);
			Event__91.Name = "Event";
			Event__91.SetAttrs("width2,colorGreen");
			return new FormulaPackage(new FormulaData[] {Event__91}, "");
		}

		#region Properties

		/// <summary>
		/// LongName returns the same text as the Name given to the returned Event series.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return @""; }
		}

		#endregion
	}
}
