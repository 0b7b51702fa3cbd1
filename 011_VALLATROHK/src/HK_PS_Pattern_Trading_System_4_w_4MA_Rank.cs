/*
 * Scores how four moving averages of the bar's average price are ordered, from +5 when
 * SMA1>SMA2>SMA3>SMA4 to -5 when fully reversed. That score then replaces the 105-bar filter to
 * gate the same breakout-based long and short states. Each ordering term is a series holding
 * either its score or 0. The terms are added into Total, which Run feeds into ba and Short before
 * returning them with their shaded fills.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_4MA_Rank: FormulaBase
    {
		public double N1;
		public double N2;
		public double N3;
		public double N4;
    
		/// <summary>
		/// Each name matches a public double field that Run passes to MA as a period.
		/// </summary>
		public HK_PS_Pattern_Trading_System_4_w_4MA_Rank () //構造函數
        {
			base.AddParam("N1","5","2","200","",FormulaParamType.FREE);
			base.AddParam("N2","20","4","250","",FormulaParamType.FREE);
			base.AddParam("N3","60","8","300","",FormulaParamType.FREE);
			base.AddParam("N4","120","16","350","",FormulaParamType.FREE);
        }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// Price averages open, high, low and close, so a bar with 10, 12, 8 and 10 gives 10.
			FormulaData Price=(O+H+L+C)/4;
			Price.Name="Price";
			FormulaData SMA1=MA(Price,N1);
			SMA1.Name="SMA1";
			FormulaData SMA2=MA(Price,N2);
			SMA2.Name="SMA2";
			FormulaData SMA3=MA(Price,N3);
			SMA3.Name="SMA3";
			FormulaData SMA4=MA(Price,N4);
			SMA4.Name="SMA4";
			FormulaData P5=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);
			P5.Name="P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			
			// Ties fail every strict > test, and no two orderings can hold at once, so at most one
			// term from P5 to M1 is nonzero on any bar.
			FormulaData ConP4A=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);
			ConP4A.Name="Con4A";
			FormulaData ConP4B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);
			ConP4B.Name="Con4B";
			FormulaData ConP4C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);
			ConP4C.Name="Con4C";
			FormulaData P4=ConP4A+ConP4B+ConP4C;
			P4.Name="P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);
			P3.Name="P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData ConP2A=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);
			ConP2A.Name="Con2A";
			FormulaData ConP2B=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);
			ConP2B.Name="Con2B";
			FormulaData ConP2C=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);
			ConP2C.Name="Con2C";
			FormulaData ConP2D=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);
			ConP2D.Name="Con2D";
			
			FormulaData P2=ConP2A+ConP2B+ConP2C+ConP2D;
			P2.Name="P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData ConP1A=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);
			ConP1A.Name="Con1A";
			FormulaData ConP1B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);
			ConP1B.Name="Con1B";
			FormulaData P1=ConP1A+ConP1B;
			P1.Name="P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			
			// Each minus score mirrors a plus score with the averages read in reverse order, e.g.
			// M5 reverses P5 and M3 reverses P3.
			FormulaData M5=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);
			M5.Name="M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM4A=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);
			ConM4A.Name="ConM4A";
			FormulaData ConM4B=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);
			ConM4B.Name="ConM4B";
			FormulaData ConM4C=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);
			ConM4C.Name="ConM4C";
			FormulaData M4=ConM4A+ConM4B+ConM4C;
			M4.Name="M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);
			M3.Name="M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM2A=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);
			ConM2A.Name="ConM2A";
			FormulaData ConM2B=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);
			ConM2B.Name="ConM2B";
			FormulaData ConM2C=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);
			ConM2C.Name="ConM2C";
			FormulaData ConM2D=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);
			ConM2D.Name="ConM2D";
			FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D;
			M2.Name="M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM1A=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);
			ConM1A.Name="ConM1A";
			FormulaData ConM1B=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);
			ConM1B.Name="ConM1B";
			
			FormulaData M1=ConM1A+ConM1B;
			M1.Name="M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Total therefore lies in -5..5; with SMA2>SMA1>SMA3>SMA4 only ConP4C fires, so Total
			// is 4. The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 appear in no term
			// and give 0, as do ties.
			FormulaData Total=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
			Total.Name="Total";
			Total.SetAttrs("ColorBlack");
			FormulaData a=C>REF(H,2) & V>1.75*MA(V,20);
			a.Name="a";
			FormulaData b=C<REF(L,2) & V>1.75*MA(V,20);
			b.Name="b";
			// Long requires the upside breakout to be newer than the downside one and a positive
			// Total, so even a +1 ranking lets it through.
			FormulaData ba=BARSSINCE(a)<BARSSINCE(b) & Total>0;
			ba.Name="Long";
			ba.SetAttrs("ColorGreen");
			FormulaData Short=BARSSINCE(a)>BARSSINCE(b) & Total<0;
			Short.Name="Short";
			Short.SetAttrs("ColorRed");
			FormulaData ba3=FILLRGN(ba>0,0,ba);
			ba3.SetAttrs("Brush#50008000");
			FormulaData ba4=FILLRGN(Short>0,0,Short);
			ba4.SetAttrs("Brush#50800000");
			// Unlike the Event classes, this returns the raw Long and Short series alongside their
			// shaded fills, with no crossing marker.
			return new FormulaPackage(new FormulaData[]{ba,Short,ba3,ba4},"");
		}
		public override string LongName{
			get{
				return "System";
			}
		}
		public override string Description{
			get{
				return "";
			}
		}
    }
}
