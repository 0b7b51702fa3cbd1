/*
 * Flags bars where the N3-bar simple average of the OHLC mean crosses above the N1-bar one,
 * meaning the shortest average drops beneath it, and returns that event series as the only output.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	
	[UserCategory("HK")]
	public class HK_Dots_3XA1: FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		//===============================
		public HK_Dots_3XA1():base()
		{
			// The defaults are 5, 20, 60 and 120, and the ranges overlap, so N1 may be set above
			// N3, which reverses the direction the event marks.
			this.AddParam("N1", "5", "2", "200", "");
			this.AddParam("N2", "20", "4", "250", "");
			this.AddParam("N3", "60", "8", "300", "");
			this.AddParam("N4", "120", "16", "350", "");
		}
		//===============================
		public override FormulaPackage Run(IDataProvider DP) 
		{
			DataProvider = DP;
			//===============================
			var PRICE = (O + H + L + C) / 4;
			PRICE.Name = "Price";
			//================ ===============
			var SMA1 = MA(PRICE, N1);
			SMA1.Name = "SMA1";
			SMA1.SetAttrs("Width2,ColorGreen");
			var SMA2 = MA(PRICE, N2);
			SMA2.Name = "SMA2";
			SMA2.SetAttrs("Width2,ColorRed");	
			var SMA3 = MA(PRICE, N3);
			SMA3.Name = "SMA3";
			SMA3.SetAttrs("Width2,ColorBlue");
			var SMA4 = MA(PRICE, N4);
			SMA4.Name = "SMA4";
			SMA4.SetAttrs("Width2,ColorBlack");
			//================ ===============
			var Event	= CROSS(SMA3, SMA1);
			Event.Name = "Event";			
			//===============================
			return new FormulaPackage(
				// Nominal data as array
				new FormulaData[] {Event}
			);
		}
		//===============================
		public override string LongName
		{
			get 
			{
				return "Event";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
		//===============================
	}
}
