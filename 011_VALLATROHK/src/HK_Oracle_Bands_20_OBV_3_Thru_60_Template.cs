/*
 * Builds an on-balance-volume series by adding each bar's volume when the close rises and
 * subtracting it when the close falls, then compares that series with twenty moving averages of
 * itself whose periods run from 3 to 60 in steps of 3. Each comparison yields a 0/1 flag. The
 * flags are summed and scaled to a 0–100 score, which is then smoothed. Each flag also yields a
 * cross signal and one- and two-bar lagged copies. Run does all the work from the provider it
 * receives and returns every output in one package, while LongName and Description only supply
 * fixed text.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula under the "HK" category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]

	public class HK_Oracle_Bands_20_OBV_3_Thru_60_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_OBV_3_Thru_60_Template() : base()
		{
		}

		#region FormulaBase implementation //..........................................

		/// <summary>
		/// Builds every series in dependency order: OBV, then the averages, then the flags, then
		/// the score and the signals. Each step reads only series created above it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come first, because CLOSE, VOL and the other built-in series read from the
			// assigned provider.
			this.DataProvider = DP;

			// A period of 0 makes SUM a running total over all bars. From the second bar on, for
			// example, closes 10, 11, 10.5 with volumes 100, 200, 150 add +200 and then −150, so
			// the total moves by +50 across those bars. An unchanged close adds 0.
			FormulaData OBV = SUM( IF(CLOSE>REF(CLOSE,1), VOL, IF(CLOSE<REF(CLOSE,1), -VOL, 0)), 0);
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");
			// Average k uses period 3k, so M20 averages 60 bars. Longer windows need more history
			// before they produce values.
			FormulaData M1 = MA(OBV, 3);
			M1.Name = "M1";
			FormulaData M2 = MA(OBV, 6);
			M2.Name = "M2";
			FormulaData M3 = MA(OBV, 9);
			M3.Name = "M3";
			FormulaData M4 = MA(OBV, 12);
			M4.Name = "M4";
			FormulaData M5 = MA(OBV, 15);
			M5.Name = "M5";
			FormulaData M6 = MA(OBV, 18);
			M6.Name = "M6";
			FormulaData M7 = MA(OBV, 21);
			M7.Name = "M7";
			FormulaData M8 = MA(OBV, 24);
			M8.Name = "M8";
			FormulaData M9 = MA(OBV, 27);
			M9.Name = "M9";
			FormulaData M10 = MA(OBV, 30);
			M10.Name = "M10";
			FormulaData M11 = MA(OBV, 33);
			M11.Name = "M11";
			FormulaData M12 = MA(OBV, 36);
			M12.Name = "M12";
			FormulaData M13 = MA(OBV, 39);
			M13.Name = "M13";
			FormulaData M14 = MA(OBV, 42);
			M14.Name = "M14";
			FormulaData M15 = MA(OBV, 45);
			M15.Name = "M15";
			FormulaData M16 = MA(OBV, 48);
			M16.Name = "M16";
			FormulaData M17 = MA(OBV, 51);
			M17.Name = "M17";
			FormulaData M18 = MA(OBV, 54);
			M18.Name = "M18";
			FormulaData M19 = MA(OBV, 57);
			M19.Name = "M19";
			FormulaData M20 = MA(OBV, 60);
			M20.Name = "M20";
			// Each flag is 1 when OBV is at or above its average. Equality counts as 1, so a flat
			// OBV that equals its average stays set.
			FormulaData A1 = IF(OBV>=M1, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(OBV>=M2, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(OBV>=M3, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(OBV>=M4, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(OBV>=M5, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(OBV>=M6, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(OBV>=M7, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(OBV>=M8, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(OBV>=M9, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(OBV>=M10, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(OBV>=M11, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(OBV>=M12, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(OBV>=M13, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(OBV>=M14, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(OBV>=M15, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(OBV>=M16, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(OBV>=M17, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(OBV>=M18, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(OBV>=M19, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(OBV>=M20, 1, 0);
			A20.Name = "A20";
			// There are twenty flags, and each contributes 2.5, so the score spans 0 to 100. For
			// example, 14 flags set gives 35. Adding or removing a band means changing the factor
			// to keep that range.
			FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*2.5;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of the score. It is drawn in red beside the black score
			// line.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The value is +1 on the bar where the flag turns from 0 to 1, −1 where it turns from
			// 1 to 0, and 0 otherwise. For example, flags 0, 1, 1, 0 give signals 1, 0, −1 from
			// the second bar on. Here & combines the two per-bar conditions.
			FormulaData A1Sig = IF(A1==1 & REF(A1,1)==0, 1, IF(A1==0 & REF(A1,1)==1, -1, 0));
			A1Sig.Name = "A1Sig";
			FormulaData A2Sig = IF(A2==1 & REF(A2,1)==0, 1, IF(A2==0 & REF(A2,1)==1, -1, 0));
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = IF(A3==1 & REF(A3,1)==0, 1, IF(A3==0 & REF(A3,1)==1, -1, 0));
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = IF(A4==1 & REF(A4,1)==0, 1, IF(A4==0 & REF(A4,1)==1, -1, 0));
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = IF(A5==1 & REF(A5,1)==0, 1, IF(A5==0 & REF(A5,1)==1, -1, 0));
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = IF(A6==1 & REF(A6,1)==0, 1, IF(A6==0 & REF(A6,1)==1, -1, 0));
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = IF(A7==1 & REF(A7,1)==0, 1, IF(A7==0 & REF(A7,1)==1, -1, 0));
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = IF(A8==1 & REF(A8,1)==0, 1, IF(A8==0 & REF(A8,1)==1, -1, 0));
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = IF(A9==1 & REF(A9,1)==0, 1, IF(A9==0 & REF(A9,1)==1, -1, 0));
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = IF(A10==1 & REF(A10,1)==0, 1, IF(A10==0 & REF(A10,1)==1, -1, 0));
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = IF(A11==1 & REF(A11,1)==0, 1, IF(A11==0 & REF(A11,1)==1, -1, 0));
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = IF(A12==1 & REF(A12,1)==0, 1, IF(A12==0 & REF(A12,1)==1, -1, 0));
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = IF(A13==1 & REF(A13,1)==0, 1, IF(A13==0 & REF(A13,1)==1, -1, 0));
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = IF(A14==1 & REF(A14,1)==0, 1, IF(A14==0 & REF(A14,1)==1, -1, 0));
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = IF(A15==1 & REF(A15,1)==0, 1, IF(A15==0 & REF(A15,1)==1, -1, 0));
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = IF(A16==1 & REF(A16,1)==0, 1, IF(A16==0 & REF(A16,1)==1, -1, 0));
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = IF(A17==1 & REF(A17,1)==0, 1, IF(A17==0 & REF(A17,1)==1, -1, 0));
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = IF(A18==1 & REF(A18,1)==0, 1, IF(A18==0 & REF(A18,1)==1, -1, 0));
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = IF(A19==1 & REF(A19,1)==0, 1, IF(A19==0 & REF(A19,1)==1, -1, 0));
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = IF(A20==1 & REF(A20,1)==0, 1, IF(A20==0 & REF(A20,1)==1, -1, 0));
			A20Sig.Name = "A20Sig";
			// Holds the flag's values from one and two bars back for each band, so users of the
			// package can read recent flag history without computing it themselves.
			FormulaData R1A1 = REF(A1, 1);
			R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(A1, 2);
			R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(A2, 1);
			R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(A2, 2);
			R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(A3, 1);
			R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(A3, 2);
			R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(A4, 1);
			R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(A4, 2);
			R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(A5, 1);
			R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(A5, 2);
			R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(A6, 1);
			R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(A6, 2);
			R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(A7, 1);
			R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(A7, 2);
			R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(A8, 1);
			R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(A8, 2);
			R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(A9, 1);
			R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(A9, 2);
			R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(A10, 1);
			R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(A10, 2);
			R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(A11, 1);
			R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(A11, 2);
			R2A11.Name = "R2A11";
			FormulaData R1A12 = REF(A12, 1);
			R1A12.Name = "R1A12";
			FormulaData R2A12 = REF(A12, 2);
			R2A12.Name = "R2A12";
			FormulaData R1A13 = REF(A13, 1);
			R1A13.Name = "R1A13";
			FormulaData R2A13 = REF(A13, 2);
			R2A13.Name = "R2A13";
			FormulaData R1A14 = REF(A14, 1);
			R1A14.Name = "R1A14";
			FormulaData R2A14 = REF(A14, 2);
			R2A14.Name = "R2A14";
			FormulaData R1A15 = REF(A15, 1);
			R1A15.Name = "R1A15";
			FormulaData R2A15 = REF(A15, 2);
			R2A15.Name = "R2A15";
			FormulaData R1A16 = REF(A16, 1);
			R1A16.Name = "R1A16";
			FormulaData R2A16 = REF(A16, 2);
			R2A16.Name = "R2A16";
			FormulaData R1A17 = REF(A17, 1);
			R1A17.Name = "R1A17";
			FormulaData R2A17 = REF(A17, 2);
			R2A17.Name = "R2A17";
			FormulaData R1A18 = REF(A18, 1);
			R1A18.Name = "R1A18";
			FormulaData R2A18 = REF(A18, 2);
			R2A18.Name = "R2A18";
			FormulaData R1A19 = REF(A19, 1);
			R1A19.Name = "R1A19";
			FormulaData R2A19 = REF(A19, 2);
			R2A19.Name = "R2A19";
			FormulaData R1A20 = REF(A20, 1);
			R1A20.Name = "R1A20";
			FormulaData R2A20 = REF(A20, 2);
			R2A20.Name = "R2A20";
			// The package holds 82 series in a fixed order: flags A1–A20, Total, TotalA, the
			// twenty signals, then R1/R2 pairs for each band. Anything that reads outputs by
			// position depends on this order.
			return new FormulaPackage(new FormulaData[]{A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20}, "");
		}

		/// <summary>
		/// Fixed display name, independent of the data.
		/// </summary>
		public override string LongName
		{
			get { return "Template"; }
		}

		public override string Description
		{
			// Returns an empty description.
			get { return ""; }
		}
		#endregion
	}
}
