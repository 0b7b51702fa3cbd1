using System.ComponentModel;
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_6_thru_60_XA50 : FormulaBase {
		public HK_Oracle_Bands_Pct_Abstand_6_thru_60_XA50() {
		}
		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			FormulaData TARGET;
			TARGET = 11d;
			TARGET.Name = "width";
			FormulaData TARGET_1;
			TARGET_1 = 0d;
			TARGET_1.Name = "lowest";
			FormulaData TARGET_2;
			TARGET_2 = 110d;
			TARGET_2.Name = "highest";
			FormulaData BandWidth = (TARGET_2 - TARGET_1) / TARGET;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = TARGET_2 - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			FormulaData A5 = IF((EMA(((C - EMA(C, 6d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A5.Name = "A5";
			FormulaData A10 = IF((EMA(((C - EMA(C, 12d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A10.Name = "A10";
			FormulaData A15 = IF((EMA(((C - EMA(C, 18d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A15.Name = "A15";
			FormulaData A20 = IF((EMA(((C - EMA(C, 24d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A20.Name = "A20";
			FormulaData A25 = IF((EMA(((C - EMA(C, 30d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A25.Name = "A25";
			FormulaData A30 = IF((EMA(((C - EMA(C, 36d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A30.Name = "A30";
			FormulaData A35 = IF((EMA(((C - EMA(C, 42d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A35.Name = "A35";
			FormulaData A40 = IF((EMA(((C - EMA(C, 48d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A40.Name = "A40";
			FormulaData A45 = IF((EMA(((C - EMA(C, 54d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A45.Name = "A45";
			FormulaData A50 = IF((EMA(((C - EMA(C, 60d)) * 100d) / C, 3d) >= 0d), 1d, 0d);
			A50.Name = "A50";
			FormulaData Total = (((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10d;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3d);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(Total, 50d);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");
			return new FormulaPackage(new[] {
				Event
			}, "");
		}
		public override string LongName {
			get {
				return "Event";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
