/*
 * Three chart formulas that pair a short EMA direction state with a trend filter and return shaded
 * regions for plotting. Each Run first stores the data provider and then builds a filter series.
 * It then derives up and down states from whichever of the EMA's last rise or last fall is more
 * recent, and shades the bars where the state and the filter agree. The first two classes filter
 * on how the last five closes sit against a 105-bar average. They differ only in whether the event
 * series marks the start of long runs or of short runs. The third class filters on a score that
 * ranks the ordering of four moving averages of the average bar price.
 */
#region Using directives
using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_EMA_System_w_105CC_Long : FormulaBase
	{
		/// <summary>
		/// EMA period for the direction test in Run, registered under the same name by the
		/// constructor.
		/// </summary>
		public double N ;

		public HK_PS_EMA_System_w_105CC_Long()
			: base()
		{
			base.AddParam("N", "2", "2", "100", "",
			              FormulaParamType.Normal);
		}
		
		/// <summary>
		/// 本方法的作用在于执行此公式,返回结果给系统
		/// </summary>
		/// <param name="DP">数据提供者</param>
		/// <returns>分析结果包</returns>		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// 将数据提供者保存起来供公式函数支持
			base.DataProvider = DP;

			// 要执行的主要方法逻辑，返回为FormulaData数组，API调用者
			// 在返回以后可以提取此结果用于显示或其他用途

			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1,
						IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			// TD above is -1 only when SUM counts 5 of the last 5 closes below the 105-bar
			// average, and 1 when all 5 are above; otherwise it is 0. With 4 closes above and 1
			// below, the sum is 4, which is not over 4, so TD is 0. Here a marks bars where the
			// EMA rose and b bars where it fell; a flat EMA sets neither, so the state below
			// carries over.
			FormulaData a = EMA(C, N) > REF(EMA(C, N), 1); a.Name = "a";
			FormulaData b = EMA(C, N) < REF(EMA(C, N), 1); b.Name = "b";
			// The latest rise must be more recent than the latest fall: a rise 1 bar ago and a
			// fall 3 bars ago gives 1 < 3, so Long is 1 when TD is also positive.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			// Long needs TD > 0 and Shot needs TD < 0, so the two are never 1 on the same bar.
			FormulaData Shot = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Shot.Name = "Short"; Shot.SetAttrs("ColorRed");
			// FILLRGN shades between 0 and Long wherever Long is 1, giving one band for each run
			// of long bars.
			FormulaData BirthLong = FILLRGN(Long > 0, 0, Long); BirthLong.SetAttrs("Brush#50008000"); // 50表示透明度
			FormulaData BirthShort = FILLRGN(Shot > 0, 0, Shot); BirthShort.SetAttrs("Brush#50800000");
			// The 0/1 Long series crosses 0.5 only on the bar where it turns from 0 to 1, so the
			// event marks the first bar of each long run.
			FormulaData el = CROSS(Long, 0.5); el.Name = "Event";

			// Long, Shot and TD feed the outputs but are not themselves returned.
			return new FormulaPackage(new FormulaData[]{BirthLong,BirthShort,el}, "");
		}
		
		public override string LongName
		{
			get { return "Event"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[UserCategory("HK")]
	public class HK_PS_EMA_System_w_105CC_Short : FormulaBase
	{
		public double N ;

		public HK_PS_EMA_System_w_105CC_Short()
			: base()
		{
			base.AddParam("N", "2", "2", "100", "",
			              FormulaParamType.Normal);
		}
		
		/// <summary>
		/// 本方法的作用在于执行此公式,返回结果给系统
		/// </summary>
		/// <param name="DP">数据提供者</param>
		/// <returns>分析结果包</returns>		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// 将数据提供者保存起来供公式函数支持
			base.DataProvider = DP;

			// 要执行的主要方法逻辑，返回为FormulaData数组，API调用者
			// 在返回以后可以提取此结果用于显示或其他用途

			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1,
						IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			FormulaData a = EMA(C, N) > REF(EMA(C, N), 1); a.Name = "a";
			FormulaData b = EMA(C, N) < REF(EMA(C, N), 1); b.Name = "b";
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Shot = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Shot.Name = "Short"; Shot.SetAttrs("ColorRed");
			FormulaData BirthLong = FILLRGN(Long > 0, 0, Long); BirthLong.SetAttrs("Brush#50008000"); // 50表示透明度
			FormulaData BirthShort = FILLRGN(Shot > 0, 0, Shot); BirthShort.SetAttrs("Brush#50800000");
			// Same as the long class, except that the event fires on the first bar of each Shot
			// run.
			FormulaData el = CROSS(Shot, 0.5); el.Name = "Event";

			return new FormulaPackage(new FormulaData[]{BirthLong,BirthShort,el}, "");
		}
		
		public override string LongName
		{
			get { return "Event"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}

	/// <summary>
	/// Scores the ordering of four moving averages and uses that score in place of TD as the filter
	/// for the EMA direction states.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_EMA_System_w_4MA_Rank : FormulaBase
	{
		public double N ;
		/// <summary>
		/// Periods for SMA1 to SMA4; the ranking branches test the averages by index, so swapping
		/// these periods changes the scores.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_PS_EMA_System_w_4MA_Rank()
			: base()
		{
			base.AddParam("N", "2", "2", "100", "",
			              FormulaParamType.Normal);

			base.AddParam("N1", "5", "2", "200", "",
			              FormulaParamType.Normal);
			base.AddParam("N2", "20", "4", "250", "",
			              FormulaParamType.Normal);
			base.AddParam("N3", "60", "8", "300", "",
			              FormulaParamType.Normal);
			base.AddParam("N4", "120", "16", "350", "",
			              FormulaParamType.Normal);
		}
		
		/// <summary>
		/// 本方法的作用在于执行此公式,返回结果给系统
		/// </summary>
		/// <param name="DP">数据提供者</param>
		/// <returns>分析结果包</returns>		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// 将数据提供者保存起来供公式函数支持
			base.DataProvider = DP;

			// 要执行的主要方法逻辑，返回为FormulaData数组，API调用者
			// 在返回以后可以提取此结果用于显示或其他用途

			#region Rank

			FormulaData P = (this.O + this.H + this.L + this.C) / 4;P.Name = "Price";
			// P averages open, high, low and close; for example, 10, 12, 9 and 11 give 10.5.
			FormulaData SMA1 = MA(P, N1); SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(P, N2); SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(P, N3); SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(P, N4); SMA4.Name = "SMA4";

			// Each IF matches one strict ordering of the four averages, from +5 for
			// SMA1>SMA2>SMA3>SMA4 down to -5 for the reverse. Any tie fails every strict
			// comparison and scores 0.
			FormulaData P5 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 5, 0); P5.Name = "P5";  P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);Con4C.Name = "Con4C";
			// Each group's conditions are distinct orderings, so at most one holds and the sum is
			// that group's score or 0.
			FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4" ; P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2> SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3,0);  P3.Name = "P3" ; P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			// At most one of the 22 orderings can hold on a bar, so Total equals that ordering's
			// score, between -5 and 5. The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2
			// match no branch and give 0.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
			#endregion

			#region  ema
			FormulaData a = EMA(C, N) > REF(EMA(C, N), 1); a.Name = "a";
			FormulaData b = EMA(C, N) < REF(EMA(C, N), 1); b.Name = "b";
			// Any positive Total allows Long, any negative Total allows Short, and 0 allows
			// neither.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Shot = BARSSINCE(a) > BARSSINCE(b) & Total < 0; Shot.Name = "Short"; Shot.SetAttrs("ColorRed");
			FormulaData BirthLong = FILLRGN(Long > 0, 0, Long); BirthLong.SetAttrs("Brush#50008000"); // 50表示透明度
			FormulaData BirthShort = FILLRGN(Shot > 0, 0, Shot); BirthShort.SetAttrs("Brush#50800000");


			#endregion


		// Returns the raw Long and Shot series alongside the shaded regions; unlike the first two
		// classes, no event series is built.
		return new FormulaPackage(new FormulaData[]{Long,Shot,BirthLong,BirthShort}, "");
		}
		
		public override string LongName
		{
			get { return "System"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
