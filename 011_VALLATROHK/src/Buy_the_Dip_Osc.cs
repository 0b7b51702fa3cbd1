/*
 * Plots two percentage oscillators against the previous LENGTH closes: how far the bar's high sits
 * above their lowest, and how far its low sits below their highest. Shading marks each line's
 * negative stretches and, between the zero-clamped copies, which line is larger.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class Buy_the_Dip_Osc : FormulaBase
	{
		public double LENGTH;
		public Buy_the_Dip_Osc()
		{
			AddParam("length", "21", "0", "100", "", FormulaParamType.GENERAL);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// REF(CLOSE, 1) keeps the current bar out of the window; e.g. a lowest prior close of
			// 50 and a high of 52 give 4.
			var valueLong = (HIGH - LLV(REF(CLOSE, 1), LENGTH)) / LLV(REF(CLOSE, 1), LENGTH) * 100;
			valueLong.Name = "valueLong";
			valueLong.SetAttrs("width2,ColorBlue");

			var v1L = FILLRGN(valueLong < 0, valueLong, 0);
			v1L.SetAttrs("ExtendLR,Brush#650000FF");

			// E.g. a highest prior close of 60 and a low of 57 give 5.
			var valueShort = (HHV(REF(CLOSE, 1), LENGTH) - LOW) / HHV(REF(CLOSE, 1), LENGTH) * 100;
			valueShort.Name = "valueShort";
			valueShort.SetAttrs("width2,ColorRed");
			var v1S = FILLRGN(valueShort < 0, valueShort, 0);
			v1S.SetAttrs("ExtendLR,Brush#65FF0000");

			var MZL = MAX(valueLong, 0);
			MZL.Name = "MZL";

			var MZS = MAX(valueShort, 0);
			MZS.Name = "MZS";

			var Ribbon1 = FILLRGN(MZL > MZS, MZL, MZS);
			Ribbon1.SetAttrs("Brush#200000FF");
			var Ribbon2 = FILLRGN(MZL < MZS, MZL, MZS);
			Ribbon2.SetAttrs("Brush#20FF0000");

			return new FormulaPackage(new FormulaData[]{valueLong, v1L, valueShort, v1S, Ribbon1, Ribbon2});

		}
        public override string LongName
        {
            get
            {
                return "";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
