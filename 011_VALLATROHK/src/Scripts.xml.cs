/*
 * Defines three chart formulas that the host runs through Run, each building derived price series
 * from high, low and close with the formula library's functions and returning some of them in a
 * FormulaPackage. The first draws a 60-bar typical-price average with stacked stop bands set off
 * from recent extremes by average range and its standard deviation. The other two compute Ichimoku
 * lines from period parameters. One turns them into cross and position flags, and the other
 * returns the gaps between line pairs. No state is shared between the classes, and each Run sets
 * DataProvider before any series is read.
 */
using JalveVel.Edge;
#pragma warning disable 0219
namespace VALLATRO.HK
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Dev_Stop_Based_on_PL_Dot : FormulaBase
	{
		#region Parameters
		public double HIDE_PLOT; // 0
		#endregion
		#region Constructor
		public HK_Dev_Stop_Based_on_PL_Dot()
		{
			// The strings after the name are the default and range, so Hide_Plot starts at 0,
			// which keeps WD and DD blank.
			AddParam("Hide_Plot", "0", "0", "100", "", FormulaParamType.Other);
		}
		#endregion
		#region Implementation
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// MD is the 60-bar average of the typical price (H+L+C)/3, taken one bar back. Every
			// band below picks its branch by comparing CLOSE against it.
			FormulaData MD = REF(MA(((this.H + this.L) + this.C) / 3d, ((60))), 1d);
			MD.Name = "MD";
			MD.SetAttrs("width2,ColorBlue");
			// With HIDE_PLOT equal to 0 this series is all NaN. Any nonzero value shows the 15-bar
			// average of the typical price, one bar back.
			FormulaData WD = IF(HIDE_PLOT == 0d, Double.NaN, REF(MA(((this.H + this.L) + this.C) / 3d, ((15))), 1d));
			WD.Name = "WD";
			WD.SetAttrs("Width2,ColorRed");
			FormulaData DD = IF(HIDE_PLOT == 0d, Double.NaN, REF(MA(((this.H + this.L) + this.C) / 3d, ((3))), 1d));
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorLime");
			// DD1 is DD one bar further back, so it is also NaN whenever DD is hidden. PU and PD
			// fill between DD and DD1, split by which one is higher.
			FormulaData DD1 = REF(DD, 1d);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData PU = FILLRGN(DD >= DD1, DD, DD1);
			PU.SetAttrs("Brush#707FFF00");
			FormulaData PD = FILLRGN(DD < DD1, DD, DD1);
			PD.SetAttrs("Brush#90228822");
			// AVTR averages the two-bar range (HHV of H over 2 minus LLV of L over 2) across 20
			// bars, and SD is the standard deviation of that same range. Together they size the
			// band offsets.
			FormulaData AVTR = MA(HHV(this.H, 2d) - LLV(this.L, 2d), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(this.H, 2d) - LLV(this.L, 2d), 20);
			SD.Name = "SD";
			// Above MD each band is the 20-bar HHV of H minus AVTR minus k·SD. Otherwise it is the
			// 20-bar LLV of L plus AVTR plus k·SD. Example: with H=100, AVTR=2 and SD=0.5, Val6 is
			// 96 before the HHV, Val4 is 97, Val2 is 98 and Val1 is 98.5.
			FormulaData Val6 = IF(this.CLOSE > MD, HHV((this.H - AVTR) - (4 * SD), 20), LLV((this.L + AVTR) + (4 * SD), 20));
			Val6.Name = "Val6";
			FormulaData Val5 = IF(this.CLOSE > MD, HHV((this.H - AVTR) - (3 * SD), 20), LLV((this.L + AVTR) + (3 * SD), 20));
			Val5.Name = "Val5";
			FormulaData Val4 = IF(this.CLOSE > MD, HHV((this.H - AVTR) - (2 * SD), 20), LLV((this.L + AVTR) + (2 * SD), 20));
			Val4.Name = "Val4";
			FormulaData Val3 = IF(this.CLOSE > MD, HHV((this.H - AVTR) - SD, 20), LLV((this.L + AVTR) + SD, 20));
			Val3.Name = "Val3";
			FormulaData Val2 = IF(this.CLOSE > MD, HHV((this.H - AVTR), 20), LLV((this.L + AVTR), 20));
			Val2.Name = "Val2";
			// Val1 uses the opposite sign of SD, so it sits one SD nearer to price than Val2. The
			// bands run Val1 to Val6, moving one SD further from price at each step.
			FormulaData Val1 = IF(this.CLOSE > MD, HHV((this.H - AVTR) + SD, 20), LLV((this.L + AVTR) - SD, 20));
			Val1.Name = "Val1";
			// The PV fills shade between neighbouring bands while CLOSE is below MD, and the PVnB
			// fills do the same while it is above. Each pair uses the same colour with a different
			// alpha. When CLOSE equals MD, neither set is drawn.
			FormulaData PV1 = FILLRGN(this.CLOSE < MD, Val1, Val2);
			PV1.SetAttrs("ExtendLR,Brush#3000FFFF");
			FormulaData PV2 = FILLRGN(this.CLOSE < MD, Val2, Val3);
			PV2.SetAttrs("ExtendLR,Brush#45C0C0C0");
			FormulaData PV3 = FILLRGN(this.CLOSE < MD, Val3, Val4);
			PV3.SetAttrs("ExtendLR,Brush#35FFFF00");
			FormulaData PV4 = FILLRGN(this.CLOSE < MD, Val4, Val5);
			PV4.SetAttrs("ExtendLR,Brush#45ADFF2F");
			FormulaData PV5 = FILLRGN(this.CLOSE < MD, Val5, Val6);
			PV5.SetAttrs("ExtendLR,Brush#30FF0000");
			FormulaData PV1B = FILLRGN(this.CLOSE > MD, Val1, Val2);
			PV1B.SetAttrs("ExtendLR,Brush#1500FFFF");
			FormulaData PV2B = FILLRGN(this.CLOSE > MD, Val2, Val3);
			PV2B.SetAttrs("ExtendLR,Brush#30C0C0C0");
			FormulaData PV3B = FILLRGN(this.CLOSE > MD, Val3, Val4);
			PV3B.SetAttrs("ExtendLR,Brush#20FFFF00");
			FormulaData PV4B = FILLRGN(this.CLOSE > MD, Val4, Val5);
			PV4B.SetAttrs("ExtendLR,Brush#30ADFF2F");
			FormulaData PV5B = FILLRGN(this.CLOSE > MD, Val5, Val6);
			PV5B.SetAttrs("ExtendLR,Brush#15FF0000");
			// The order of this array sets the order in which the host receives the series.
			return new FormulaPackage(new FormulaData[]{MD, WD, DD, DD1, PU, PD, Val6, Val5, Val4, Val3, Val2, Val1, PV1, PV2, PV3, PV4, PV5, PV1B, PV2B, PV3B, PV4B, PV5B}, "");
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
		#endregion
	}

	[UserCategory("HK")]
	public class HK_Ichimoku_Test : FormulaBase
	{
		#region Parameters
		public double TENKANPERIOD; // 9
		public double KIJUNPERIOD; // 26
		public double CHIKOU_PLT; // 0
		#endregion
		#region Constructor
		public HK_Ichimoku_Test()
		{
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Other);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Other);
			AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Other);
		}
		#endregion
		#region Implementation
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// periods. Example: with a 9-bar high of 110 and low of 100, Tenkan is 105.
			FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2d;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2d;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset reads the close KIJUNPERIOD bars ahead. The series stays NaN
			// while Chikou_Plt is 0.
			FormulaData Chikou = IF(CHIKOU_PLT == 0d, Double.NaN, REF(this.C, - KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Both Senkou lines are shifted by KIJUNPERIOD bars. SenkouB uses the midpoint over
			// twice that period, which is 52 bars at the default setting.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(this.H, 2d * KIJUNPERIOD) + LLV(this.L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MXTK = MAX(Tenkan, Kijun);
			MXTK.Name = "MXTK";
			FormulaData MNTK = MIN(Tenkan, Kijun);
			MNTK.Name = "MNTK";
			// The result is 1 when the close is at or above the higher of Tenkan and Kijun, -1
			// when it is below the lower one, and 0 when it is between them.
			FormulaData TKABCloud = IF(this.CLOSE >= MXTK, 1d, IF(this.CLOSE < MNTK, - 1d, 0d));
			TKABCloud.Name = "TKABCloud";
			// These four flags are 1 on bars where CROSSABOVE or CROSSBELOW reports the close
			// crossing the upper or lower Tenkan/Kijun bound, and 0 otherwise.
			FormulaData CXAMXTK = IF(CROSSABOVE(this.CLOSE, MXTK), 1d, 0d);
			CXAMXTK.Name = "CXAMXTK";
			CXAMXTK.SetAttrs("colorBlue");
			FormulaData CXAMNTK = IF(CROSSABOVE(this.CLOSE, MNTK), 1d, 0d);
			CXAMNTK.Name = "CXAMNTK";
			CXAMNTK.SetAttrs("ColorCyan");
			FormulaData CXBMXTK = IF(CROSSBELOW(this.CLOSE, MXTK), 1d, 0d);
			CXBMXTK.Name = "CXBMXTK";
			CXBMXTK.SetAttrs("ColorMagenta");
			FormulaData CXBMNTK = IF(CROSSBELOW(this.CLOSE, MNTK), 1d, 0d);
			CXBMNTK.Name = "CXBMNTK";
			CXBMNTK.SetAttrs("ColorRed");
			FormulaData MXSenk = MAX(SenkouA, SenkouB);
			MXSenk.Name = "MXSenk";
			FormulaData MNSenk = MIN(SenkouA, SenkouB);
			MNSenk.Name = "MNSenk";
			// This uses the same 1, -1 or 0 rule as TKABCloud, applied to the Senkou pair.
			FormulaData SenkABCloud = IF(this.CLOSE >= MXSenk, 1d, IF(this.CLOSE < MNSenk, - 1d, 0d));
			SenkABCloud.Name = "SenkABCloud";
			FormulaData CXAMXSenK = IF(CROSSABOVE(this.CLOSE, MXSenk), 1d, 0d);
			CXAMXSenK.Name = "CXAMXSenK";
			CXAMXSenK.SetAttrs("Width2,ColorBlue");
			FormulaData CXAMNSenK = IF(CROSSABOVE(this.CLOSE, MNSenk), 1d, 0d);
			CXAMNSenK.Name = "CXAMNSenK";
			CXAMNSenK.SetAttrs("Width2,ColorCyan");
			FormulaData CXBMXSenK = IF(CROSSBELOW(this.CLOSE, MXSenk), 1d, 0d);
			CXBMXSenK.Name = "CXBMXSenK";
			CXBMXSenK.SetAttrs("Width2,ColorMagenta");
			FormulaData CXBMNSenK = IF(CROSSBELOW(this.CLOSE, MNSenk), 1d, 0d);
			CXBMNSenK.Name = "CXBMNSenK";
			CXBMNSenK.SetAttrs("Width2,ColorRed");
			FormulaData BullTKCld = IF(Tenkan > Kijun, 1d, 0d);
			BullTKCld.Name = "BullTKCld";
			FormulaData BearTKCld = IF(Tenkan < Kijun, 1d, 0d);
			BearTKCld.Name = "BearTKCld";
			FormulaData BullSenkCld = IF(SenkouA > SenkouB, 1d, 0d);
			BullSenkCld.Name = "BullSenkCld";
			FormulaData BearSenkCld = IF(SenkouA < SenkouB, 1d, 0d);
			BearSenkCld.Name = "BearSenkCld";
			FormulaData TKCldABSenkCld = IF(MXTK > MXSenk, 1d, IF(MNTK < MNSenk, - 1d, IF(MNTK > MXSenk, 2d, IF(MXTK < MNSenk, - 2d, 0d))));
			TKCldABSenkCld.Name = "TKCldABSenkCld";
			// The package holds only the two position codes and the eight cross flags. The
			// Ichimoku lines themselves are not returned.
			return new FormulaPackage(new FormulaData[]{TKABCloud, CXAMXTK, CXAMNTK, CXBMXTK, CXBMNTK, SenkABCloud, CXAMXSenK, CXAMNSenK, CXBMXSenK, CXBMNSenK}, "");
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
		#endregion
	}

	[UserCategory("HK")]
	public class HK_Ichimoku_Cloud_Difference : FormulaBase
	{
		#region Parameters
		public double TENKANPERIOD; // 9
		public double KIJUNPERIOD; // 26
		public double CHIKOU_PLT; // 0
		#endregion
		#region Constructor
		public HK_Ichimoku_Cloud_Difference()
		{
			// This class allows wider period ranges than HK_Ichimoku_Test, up to 200 and 300.
			AddParam("TENKANPeriod", "9", "0", "200", "", FormulaParamType.Other);
			AddParam("KijunPeriod", "26", "0", "300", "", FormulaParamType.Other);
			AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Other);
		}
		#endregion
		#region Implementation
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2d;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2d;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou = IF(CHIKOU_PLT == 0d, Double.NaN, REF(this.C, - KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(this.H, 2d * KIJUNPERIOD) + LLV(this.L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// TKD is positive when Tenkan is above Kijun. Example: Tenkan 105 and Kijun 100 give
			// TKD = 5. SenkD follows the same sign rule for SenkouA against SenkouB.
			FormulaData TKD = Tenkan - Kijun;
			TKD.Name = "TKD";
			TKD.SetAttrs("Width2,ColorCyan");
			FormulaData SenkD = SenkouA - SenkouB;
			SenkD.Name = "SenkD";
			SenkD.SetAttrs("Width2,ColorRed");
			// MX3D is the largest of TKD, SenkD and 0, and MN3D is the smallest, so they are never
			// below or above zero respectively. Example: TKD = 5 and SenkD = -3 give MX3D = 5 and
			// MN3D = -3.
			FormulaData MX3D = MAX(TKD, MAX(SenkD, 0d));
			MX3D.Name = "MX3D";
			FormulaData MN3D = MIN(TKD, MIN(SenkD, 0d));
			MN3D.Name = "MN3D";
			FormulaData TKMX = MAX(TKD, 0d);
			TKMX.Name = "TKMX";
			FormulaData TKMN = MIN(TKD, 0d);
			TKMN.Name = "TKMN";
			FormulaData SenkMX = MAX(SenkD, 0d);
			SenkMX.Name = "SenkMX";
			FormulaData SenMN = MIN(SenkD, 0d);
			SenMN.Name = "SenMN";
			// The CD flags record which of SenkD, TKD or zero equals MX3D, along with the sign of
			// the other difference.
			FormulaData CD1 = SenkD == MX3D & TKD > 0d;
			CD1.Name = "CD1";
			FormulaData CD2 = SenkD == MX3D & TKD < 0d;
			CD2.Name = "CD2";
			FormulaData CD3 = TKD == MX3D & SenkD > 0d;
			CD3.Name = "CD3";
			FormulaData CD4 = TKD == MX3D & SenkD < 0d;
			CD4.Name = "CD4";
			FormulaData CD5 = 0d == MX3D & TKD > SenkD;
			CD5.Name = "CD5";
			FormulaData CD6 = 0d == MX3D & TKD < SenkD;
			CD6.Name = "CD6";
			// Only the two difference lines reach the host.
			return new FormulaPackage(new FormulaData[]{TKD, SenkD}, "");
		}
		public override string LongName
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// LongName and Description return empty strings in all three classes.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		#endregion
	}
}
#pragma warning restore 0219
