/*
 * Builds a weighted sum of twelve smoothed rates of return of the close, with lookbacks from 10 to
 * 530 bars, and plots it as an oscillator coloured by sign and direction. Run scales the sum and
 * derives four disjoint conditional series from it. It adds two signal averages and a band of
 * ±1.3185 standard deviations around the 34-bar mean, and shades each conditional series down to
 * zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

#pragma warning disable IDE1006 // 命名样式
#pragma warning disable 109

namespace VALLATRO.HK{
	
[UserCategory("HK")]
	public class HK_Pring_SpecK_ROR : FormulaBase
	{
		/// <summary>
		/// N1 smooths the line for SpecKMA1, while N2 and then N3 smooth it twice for SpecKMA2. All
		/// three default to 3 with a floor of 3.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public HK_Pring_SpecK_ROR()
		{
			base.AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);
			base.AddParam("N2", "3", "3", "100", "", FormulaParamType.Normal);
			base.AddParam("N3", "3", "3", "100", "", FormulaParamType.Normal);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			// The weights 1, 2, 3 and 4 repeat across three groups of four terms, totalling 30,
			// and the sum is scaled by 100/2485. For example, if every smoothed ROR equals 0.05,
			// the sum is 1.5 and specK is 150/2485 ≈ 0.060. The last term reaches back 530 bars
			// and then averages over 195, the deepest history of any term.
			FormulaData specK = (MA(ROR(this.C, (FormulaData)10d), (FormulaData)10d) + 
				MA(ROR(this.C, (FormulaData)15d), (FormulaData)10d) * 
				(FormulaData)2d + 
				MA(ROR(this.C, (FormulaData)20d), (FormulaData)10d) * 
				(FormulaData)3d + 
				MA(ROR(this.C, (FormulaData)30d), (FormulaData)15d) * 
				(FormulaData)4d + 
				MA(ROR(this.C, (FormulaData)50d), (FormulaData)50d) + 
				MA(ROR(this.C, (FormulaData)65d), (FormulaData)65d) * 
				(FormulaData)2d + 
				MA(ROR(this.C, (FormulaData)75d), (FormulaData)75d) * 
				(FormulaData)3d + 
				MA(ROR(this.C, (FormulaData)100d), (FormulaData)100d) * 
				(FormulaData)4d + 
				MA(ROR(this.C, (FormulaData)195d), (FormulaData)130d) + 
				MA(ROR(this.C, (FormulaData)265d), (FormulaData)130d) * 
				(FormulaData)2d + 
				MA(ROR(this.C, (FormulaData)390d), (FormulaData)130d) * 
				(FormulaData)3d + 
				MA(ROR(this.C, (FormulaData)530d), (FormulaData)195d) * 
				(FormulaData)4d) * 
				(FormulaData)100d / 
				(FormulaData)2485d;
			specK.Name = "SpecK";
			specK.SetAttrs("ColorGreen");
			FormulaData zero = (FormulaData)0d;
			zero.Name = "Zero";
			zero.SetAttrs("ColorBlack");
			FormulaData con1 = specK >= (FormulaData)0d;
			con1.Name = "Con1";
			FormulaData con2 = specK < (FormulaData)0d;
			con2.Name = "Con2";
			FormulaData con3 = specK > REF(specK, (FormulaData)1d);
			con3.Name = "Con3";
			FormulaData con4 = specK < REF(specK, (FormulaData)1d);
			con4.Name = "Con4";
			// Only the matching series carries specK on a bar and the others are NaN. A value
			// unchanged from the prior bar matches none of the four. Unlike the other oscillator,
			// the falling bear segment here is red and the rising one dark red.
			FormulaData bullRise = IF(con1 & con3, specK, (FormulaData)double.NaN);
			bullRise.Name = "BullRise";
			bullRise.SetAttrs("partline,Width2,ColorLime");
			FormulaData bullFall = IF(con1 & con4, specK, (FormulaData)double.NaN);
			bullFall.Name = "BullFall";
			bullFall.SetAttrs("partline,Width2,ColorGreen");
			FormulaData bearFall = IF(con2 & con4, specK, (FormulaData)double.NaN);
			bearFall.Name = "BearFall";
			bearFall.SetAttrs("partline,Width2,ColorRed");
			FormulaData bearRise = IF(con2 & con3, specK, (FormulaData)double.NaN);
			bearRise.Name = "BearRise";
			bearRise.SetAttrs("partline,Width2,ColorDarkRed");
			// Averaging twice makes SpecKMA2 lag SpecKMA1 when all periods are equal, as they are
			// at the defaults.
			FormulaData specKMA2 = MA(MA(specK, this.N2), this.N3);
			specKMA2.Name = "SpecKMA2";
			specKMA2.SetAttrs("Width2,ColorBlue");
			FormulaData specKMA1 = MA(specK, this.N1);
			specKMA1.Name = "SpecKMA1";
			specKMA1.SetAttrs("Width2,ColorRed");
			// The band centres on the 34-bar mean of specK and spans 1.3185 standard deviations
			// each way over the same 34-bar window.
			FormulaData upperZone = MA(specK, (FormulaData)34d) + 
				(FormulaData)1.3185 * 
				STD(specK, (FormulaData)34d);
			upperZone.Name = "UZ";
			upperZone.SetAttrs("width2,ColorViolet");
			FormulaData lowerZone = MA(specK, (FormulaData)34d) - 
				(FormulaData)1.3185 * 
				STD(specK, (FormulaData)34d);
			lowerZone.Name = "LZ";
			lowerZone.SetAttrs("width2,ColorViolet");
			// With a condition of 1, every fill shades between its series and 0 wherever that
			// series is not NaN.
			FormulaData bullRiseFill = this.FILLRGN((FormulaData)1d, bullRise, (FormulaData)0d);
			bullRiseFill.SetAttrs("ExtendLR,Brush#5000FF00");
			FormulaData bullFallFill = this.FILLRGN((FormulaData)1d, bullFall, (FormulaData)0d);
			bullFallFill.SetAttrs("ExtendLR,Brush#50006400");
			FormulaData bearFallFill = this.FILLRGN((FormulaData)1d, bearFall, (FormulaData)0d);
			bearFallFill.SetAttrs("ExtendLR,Brush#508B0000");
			FormulaData bearRiseFill = this.FILLRGN((FormulaData)1d, bearRise, (FormulaData)0d);
			bearRiseFill.SetAttrs("ExtendLR,Brush#50FF0000");
			return new FormulaPackage(new FormulaData[]{specK, zero, bullRise, bullFall, bearFall, bearRise, specKMA2, specKMA1, upperZone, lowerZone, bullRiseFill, bullFallFill, bearFallFill, bearRiseFill}, "");
		}

		public override string LongName
		{
			get
			{
				return "Osc";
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
