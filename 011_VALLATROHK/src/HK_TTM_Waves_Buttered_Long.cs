/*
 * Smooths the bar midpoint (OPEN + CLOSE) / 2 with a two-pole Butterworth filter at lengths N1 and
 * N2 and takes their difference as Os1. It then filters Os1 again at N2 into A3 and forms Hist =
 * Os1 - A3. Event is CROSSABOVE of Hist against its own value one bar earlier, and it is the only
 * series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_TTM_Waves_Buttered_Long : FormulaBase
	{
		public double N1;
		public double N2;

        public HK_TTM_Waves_Buttered_Long()
		{
			// N1 sets the faster filter. N2 sets the slower one and is reused for the second pass
			// over Os1.
			AddParam("N1", "8", "0", "100", "", FormulaParamType.ARRAY); 
			AddParam("N2", "34", "0", "500", "", FormulaParamType.ARRAY); 

		}

		public override string Description
		{
			get
			{
				return "";
			}
		}


		public override string LongName
		{
			get
			{
				return "Event";
			}
		}



		public override FormulaPackage Run(IDataProvider dp)
		{
			this.DataProvider = dp;

			

				FormulaData A1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
				#region output block
					A1.Name="A1";
				    #endregion;

				FormulaData A2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
				#region output block
					A2.Name="A2";
				    #endregion;

				FormulaData Os1 = A1 - A2;
				#region output block
					Os1.Name="Os1";
				    #endregion;

				FormulaData A3 = BUTTERWORTHFILTER_2POLE(Os1, N2);
				#region output block
					A3.Name="A3";
				    #endregion;

				// Example: Os1 0.8 and A3 0.5 give Hist 0.3, which RHist then compares with the
				// previous bar's Hist.
				FormulaData Hist = Os1 - A3;
				#region output block
					Hist.Name="Hist";
					Hist.SetAttrs("ColorBlue");
				    #endregion;

				FormulaData RHist = REF(Hist, 1);
				#region output block
					RHist.Name="RHist";
					RHist.SetAttrs("ColorRed");
				    #endregion;

				FormulaData Event = CROSSABOVE(Hist, RHist);
				#region output block
					Event.Name="Event";
					Event.SetAttrs("width2,ColorBlue");
				    #endregion;

				#region output block
return new FormulaPackage(new FormulaData[]{Event},""); 
				#endregion

		}
    }
}
