/*
 * Builds a trading-system indicator from the average of open, high, low and close. It smooths that
 * average into four Tillson-style lines with periods 3, 5, 8 and 13, then scores how the four
 * lines are ordered on each bar into a trend value from -5 to 5. That score is paired with a
 * regression-slope filter to flag long and short bars. Run does all the work in one pass over
 * whole series, and N and N2 set the slope and averaging lengths.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider; // Access instrument data

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")] //optional. If not used category would be "Other"
    public class HK_PS_Division_System_w_Tilson : FormulaBase
    {
		/// <summary>
		/// Lengths read in Run: N is the bar count of the linear-regression slope, and N2 is the
		/// length of the moving average of that slope.
		/// </summary>
		public double N;//改成double变量
		public double N2;//改成double变量
		public HK_PS_Division_System_w_Tilson() : base()
		{
			//必须声明大小端范围
			base.AddParam("N", "63" , "2", "100" , "" , FormulaParamType.Integer); //参数名，默认值，最小值，最大值，下拉值，数据类型
			base.AddParam("N2", "13" , "2", "100" , "" , FormulaParamType.Integer); //参数名，默认值，最小值，最大值，下拉值，数据类型
		}
		
		public override FormulaPackage Run(IDataProvider DP)
        {
			base.DataProvider = DP; //初始化IDataProvider
			// Typical price: the plain mean of the bar's four prices.
			FormulaData A1 = (O + H + L + C) / 4;
			 A1.Name="A1";// optional - 命名变量是非常好的编程习惯
			 
			// Each period feeds a chain of six EMAs, each smoothing the one before it; only the
			// third through sixth passes of each chain are used below.
			FormulaData e1 = EMA(A1, 3);
			 e1.Name="e1";
			FormulaData e2 = EMA(e1, 3);
			 e2.Name="e2";
			FormulaData e3 = EMA(e2, 3);
			 e3.Name="e3";
			FormulaData e4 = EMA(e3, 3);
			 e4.Name="e4";
			FormulaData e5 = EMA(e4, 3);
			 e5.Name="e5";
			FormulaData e6 = EMA(e5, 3);
			 e6.Name="e6";
			FormulaData e1a = EMA(A1, 5);
			 e1a.Name="e1a";
			FormulaData e2a = EMA(e1a, 5);
			 e2a.Name="e2a";
			FormulaData e3a = EMA(e2a, 5);
			 e3a.Name="e3a";
			FormulaData e4a = EMA(e3a, 5);
			 e4a.Name="e4a";
			FormulaData e5a = EMA(e4a, 5);
			 e5a.Name="e5a";
			FormulaData e6a = EMA(e5a, 5);
			 e6a.Name="e6a";
			FormulaData e1b = EMA(A1, 8);
			 e1b.Name="e1b";
			FormulaData e2b = EMA(e1b, 8);
			 e2b.Name="e2b";
			FormulaData e3b = EMA(e2b, 8);
			 e3b.Name="e3b";
			FormulaData e4b = EMA(e3b, 8);
			 e4b.Name="e4b";
			FormulaData e5b = EMA(e4b, 8);
			 e5b.Name="e5b";
			FormulaData e6b = EMA(e5b, 8);
			 e6b.Name="e6b";
			FormulaData e1c = EMA(A1, 13);
			 e1c.Name="e1c";
			FormulaData e2c = EMA(e1c, 13);
			 e2c.Name="e2c";
			FormulaData e3c = EMA(e2c, 13);
			 e3c.Name="e3c";
			FormulaData e4c = EMA(e3c, 13);
			 e4c.Name="e4c";
			FormulaData e5c = EMA(e4c, 13);
			 e5c.Name="e5c";
			FormulaData e6c = EMA(e5c, 13);
			 e6c.Name="e6c";
			// These four weights add up to exactly 1, so on a flat price every T line settles on
			// that price; for example, with every EMA at 100, T = 100.
			FormulaData c1 = -0.2360290320;
			 c1.Name="c1";
			FormulaData c2 = 1.853859096;
			 c2.Name="c2";
			FormulaData c3 = -4.853631096;
			 c3.Name="c3";
			FormulaData c4 = 4.235801032;
			 c4.Name="c4";
			// T13 is the slowest of the four lines and T3 the fastest; SMA1 to SMA4 below follow
			// the same fast-to-slow order.
			FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
			T13.SetAttrs("Width2,ColorBlue");
			 T13.Name="T13";
			FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
			T8.SetAttrs("Width2,ColorCyan");
			 T8.Name="T8";
			FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
			T5.SetAttrs("Width2,ColorRed");
			 T5.Name="T5";
			FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
			T3.SetAttrs("Width2,ColorGreen");
			 T3.Name="T3";
			FormulaData SMA1 = T3.Clone(); //使用Clone复制之前的图形，这个操作是非常有必要的。
			 SMA1.Name="SMA1";
			FormulaData SMA2 = T5.Clone(); //使用Clone复制之前的图形，这个操作是非常有必要的。
			 SMA2.Name="SMA2";
			FormulaData SMA3 = T8.Clone(); //使用Clone复制之前的图形，这个操作是非常有必要的。
			 SMA3.Name="SMA3";
			FormulaData SMA4 = T13.Clone(); //使用Clone复制之前的图形，这个操作是非常有必要的。
			 SMA4.Name="SMA4";
			//Conditions representing different phases / 不同的指标条件
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.SetAttrs("Width2,PointDot,ColorGreen"); 
			 P5.Name="P5";
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			 Con4A.Name="Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			 Con4B.Name="Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			 Con4C.Name="Con4C";
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			 P4.Name="P4";
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.SetAttrs("Width2,PointDot,ColorGreen"); 
			 P3.Name="P3";
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			 Con2A.Name="Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			 Con2B.Name="Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			 Con2C.Name="Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			 Con2D.Name="Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			 P2.Name="P2";
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			 Con1A.Name="Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			 Con1B.Name="Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.SetAttrs("Width2,PointDot,ColorGreen"); 
			 P1.Name="P1";
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.SetAttrs("Width2,PointDot,ColorRed");
			 M5.Name="M5";
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			 ConM4A.Name="ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			 ConM4B.Name="ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			 ConM4C.Name="ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.SetAttrs("Width2,PointDot,ColorRed"); 
			 M4.Name="M4";
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.SetAttrs("Width2,PointDot,ColorRed"); 
			 M3.Name="M3";
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			 ConM2A.Name="ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			 ConM2B.Name="ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			 ConM2C.Name="ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			 ConM2D.Name="ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.SetAttrs("Width2,PointDot,ColorRed"); 
			 M2.Name="M2";
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			 ConM1A.Name="ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			 ConM1B.Name="ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.SetAttrs("Width2,PointDot,ColorRed"); 
			 M1.Name="M1";
			// The 22 tested orderings are all distinct, so TD equals the single matching score.
			// The two untested orderings (2>4>1>3 and 3>1>4>2) give 0, and so does any tie between
			// two lines.
			FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			TD.SetAttrs("ColorBlack");
			 TD.Name="TD";
			// Dividing by the close turns the slope into a fraction of price per bar, so it
			// compares alike across price levels.
			FormulaData slopeRatio = SLOPELR(C, N) / C;
			 slopeRatio.Name="var1";
			FormulaData above = slopeRatio > MA(slopeRatio, N2);
			 above.Name="a";
			FormulaData below = slopeRatio < MA(slopeRatio, N2);
			 below.Name="b";
			// While the slope is above its average, BARSSINCE(above) is 0 and below's count is at
			// least 1, so the test holds. On a bar where the slope equals its average, whichever
			// side occurred more recently wins. Long also needs a positive TD.
			FormulaData Long = BARSSINCE(above) < BARSSINCE(below) & TD > 0;
			Long.SetAttrs("ColorGreen"); 
			 Long.Name="Long";
			// Mirror of Long: the slope was most recently below its average, and the ordering
			// score is negative.
			FormulaData Short = BARSSINCE(above) > BARSSINCE(below) & TD < 0;
			Short.SetAttrs("ColorRed");
			 Short.Name="Short";
			// Shades the band between zero and the Long flag on the bars where it is set.
			FormulaData LongSignal = FILLRGN(Long > 0, 0, Long);
			LongSignal.SetAttrs("Brush#50008000");
			FormulaData ShortSignal = FILLRGN(Short > 0, 0, Short);
			ShortSignal.SetAttrs("Brush#50800000");
			  // Only these four series are output; the T lines, the scores and TD stay internal.
			  return new FormulaPackage(new FormulaData[] { Long,Short,LongSignal,ShortSignal }, "");
        }
		public override string LongName //Optional
		{
			get { return "System"; } //Write your text here
		}
		public override string Description //Optional
		{
			get { return ""; } //Write your description here
		}
    }
}
