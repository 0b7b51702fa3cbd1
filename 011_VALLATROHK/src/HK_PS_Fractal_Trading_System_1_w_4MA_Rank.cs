/*
 * Scores the order of four moving averages of each bar's mean price and uses that score as the
 * trend filter for a fractal breakout test. Each of the twenty-two Con, P and M terms matches one
 * strict ordering of SMA1 to SMA4 and yields a fixed value from +5 to -5. No two terms can match
 * on the same bar, so Total stays within -5 to 5. Total then decides whether a long or short
 * breakout state may show.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    /// <summary>
    /// Plots the long and short breakout states and their fills, gated by the rank score.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_4MA_Rank : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_Fractal_Trading_System_1_w_4MA_Rank()
            :base()
        {
			
			// Run uses N1 to N4 as the periods of SMA1 to SMA4.
			base.AddParam("N1", "5",  "2",  "200",  "", FormulaParamType.IntType);
			base.AddParam("N2", "20",  "4",  "250",  "", FormulaParamType.IntType);
			base.AddParam("N3", "60",  "8",  "300",  "", FormulaParamType.IntType);
			base.AddParam("N4", "120",  "16",  "350",  "", FormulaParamType.IntType);
        }

        public override string LongName
        {
            get { return "System"; }
        }
        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			// The mean of open, high, low and close; e.g. 10, 12, 9, 11 gives 10.5. All four
			// averages are taken of this series.
			FormulaData Price =  (O + H + L + C) / 4; Price.Name = "Price";
			FormulaData SMA1 = MA(Price,N1); SMA1.Name="SMA1";
			FormulaData SMA2 = MA(Price,N2); SMA2.Name="SMA2";
			FormulaData SMA3 = MA(Price,N3); SMA3.Name="SMA3";
			FormulaData SMA4 = MA(Price,N4); SMA4.Name="SMA4";			
			// The order SMA1 > SMA2 > SMA3 > SMA4 scores 5; ties fail the strict > tests and score
			// 0.
			FormulaData P5=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0); P5.Name="P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con4A=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4, 0); Con4A.Name="Con4A";
			FormulaData Con4B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4, 0); Con4B.Name="Con4B";
			FormulaData Con4C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4 , 0);  Con4C.Name="Con4C";
			// The three orders in P4 exclude each other, so the sum is 4 or 0; the same holds for
			// every P and M group.
			FormulaData P4=Con4A+Con4B+Con4C; P4.Name="P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData P3=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0); P3.Name="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con2A=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2,0);   Con2A.Name="Con2A";
			FormulaData Con2B=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2, 0); Con2B.Name="Con2B";
			FormulaData Con2C=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2, 0); Con2C.Name="Con2C";
			FormulaData Con2D=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2, 0); Con2D.Name="Con2D";
			FormulaData P2=Con2A+Con2B+Con2C+Con2D; P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con1A=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1,0);   Con1A.Name="Con1A";
			FormulaData Con1B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1,0); Con1B.Name="Con1B";
			FormulaData P1=Con1A+Con1B; P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
			//short condition
			FormulaData M5=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0); M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");		
			// Each negative score reverses an order with the same positive score; e.g. ConM4A
			// (3>4>2>1) reverses Con4A (1>2>4>3).
			FormulaData ConM4A=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);  ConM4A.Name="ConM4A";
			FormulaData ConM4B=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0); ConM4B.Name="ConM4B";
			FormulaData ConM4C=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4, 0); ConM4C.Name="ConM4C";
			FormulaData M4=ConM4A+ConM4B+ConM4C; M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M3=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3 ,0); M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM2A=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);  ConM2A.Name="ConM2A";
			FormulaData ConM2B=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0); ConM2B.Name="ConM2B";
			FormulaData ConM2C=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2,0); ConM2C.Name="ConM2C";
			FormulaData ConM2D=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2, 0); ConM2D.Name="ConM2D";
			FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D; M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM1A=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);  ConM1A.Name="ConM1A";
			FormulaData ConM1B=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1,0); ConM1B.Name="ConM1B";
			FormulaData M1=ConM1A+ConM1B; M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");

			// The orders SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no term and score 0. As
			// an example, SMA1 to SMA4 = 10, 9, 8, 7 gives P5 = 5 and Total = 5.
			FormulaData Total=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;Total.Name="Total"; Total.SetAttrs("ColorBlack");

			// F1 is REF(H, 2) on bars where the high two bars back exceeds the highs of the two
			// bars on each side of it.
			FormulaData F1=VALUEWHEN(REF(H,2),H<REF(H,2) & REF(H,1)<REF(H,2) & REF(H,3)<REF(H,2) & REF(H,4)<REF(H,2),1);F1.Name="F1";
			// F2 applies the same test to lows, which must sit below those of their neighbours.
			FormulaData F2=VALUEWHEN(REF(L,2),  L>REF(L,2) &  REF(L,1)> REF(L,2) & REF(L,3)>REF(L,2) &  REF(L,4)> REF(L,2),1);F2.Name="F2";
			FormulaData a=CROSS(H,F1);a.Name="a";
			// b is set when the fractal low crosses above the low, that is, when price breaks down
			// through it.
			FormulaData b=CROSS(F2,L);b.Name="b";
			// Long holds while the last upside break is newer than the last downside break and
			// Total is positive, so a score of 1 permits it as readily as 5.
			FormulaData Long=BARSSINCE(a) < BARSSINCE(b) & Total>0;Long.Name="Long";Long.SetAttrs("ColorGreen");
			// Short needs the newer downside break and a negative Total; a Total of 0 blocks both
			// states.
			FormulaData Short=BARSSINCE(a) > BARSSINCE(b) & Total<0;Short.Name="Short";Short.SetAttrs("ColorRed");
			FormulaData fillGreen=(FILLRGN(Long>0,0,Long));fillGreen.SetAttrs("Brush#50008000");
			FormulaData fillRed=(FILLRGN(Short>0,0,Short));fillRed.SetAttrs("Brush#50800000");

			// Total and the rank terms feed Long and Short but are not plotted themselves.
			return new FormulaPackage(new FormulaData[] { Long,Short,fillGreen,fillRed }, "");
        }
    }
}
