/*
 * Scores the order of four moving averages of the average price, builds six volatility stop levels
 * on the side that score picks, and grades the close against them. Run does all of this in one
 * pass over the data provider. It returns only the six point scores and twelve fill bands; the
 * rank, averages and stops stay internal.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
/// <summary>
/// Name: HK 4 EMA Rank w Dev Stop Pointscore, w 8OC V3
/// Description: 
/// Ranks four moving averages of the average price into a score from -5 to 5, computes six deviation stop levels from that score
/// and scores the close against each stop level and against the moving averages of open and close.
/// </summary>
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V3 : JalveVel.Edge.Scripting.FormulaBase
    {
		/// <summary>
		/// N1 to N4 are the periods of the four average-price moving averages in Run, and N5 is the
		/// period of the open and close averages.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V3()
        {
			//Name, Default, Min, Max, Description, Type (Default: normal, Bool, DatePeriodType)
            AddParam("N1","18","5","100", "",FormulaParamType.Normal);
			AddParam("N2","50","20","200", "",FormulaParamType.Normal);
			AddParam("N3","100","60","300", "",FormulaParamType.Normal);
			AddParam("N4","200","120","400", "",FormulaParamType.Normal);
			AddParam("N5","8","2","100", "",FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP) 
        {
            // Assigned before any of the O, H, L, C series below is read.
            DataProvider = DP;
			FormulaData price=(O+H+L+C)/4;
			price.Name="Price";
			FormulaData sma1=MA(price, N1);
			sma1.Name="SMA1";
			FormulaData sma2=MA(price, N2);
			sma2.Name="SMA2";
			FormulaData sma3=MA(price, N3);
			sma3.Name="SMA3";
			FormulaData sma4=MA(price, N4);
			sma4.Name="SMA4";
			// Each condition below needs one strict ordering of the four averages, so at most one
			// fires per bar. That makes total one value from -5 to 5, not a sum of several.
			// Twenty-two of the 24 orderings are scored. sma2>sma4>sma1>sma3 and
			// sma3>sma1>sma4>sma2 match none, and neither does any tie, so those bars get 0.
			FormulaData p5=IF(sma1>sma2 & sma2>sma3 & sma3>sma4,5,0);
			p5.Name="P5";
			p5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con4A=IF(sma1>sma2 & sma2>sma4 & sma4>sma3,4,0);
			con4A.Name="Con4A";
			FormulaData con4B=IF(sma1>sma3 & sma3>sma2 & sma2>sma4,4,0);
			con4B.Name="Con4B";
			FormulaData con4C=IF(sma2>sma1 & sma1>sma3 & sma3>sma4,4,0);
			con4C.Name="Con4C";
			FormulaData p4=con4A+con4B+con4C;
			p4.Name="P4";
			p4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData p3=IF(sma2>sma1 & sma1>sma4 & sma4>sma3,3,0);
			p3.Name="P3";
			p3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con2A=IF(sma1>sma3 & sma3>sma4 & sma4>sma2,2,0);
			con2A.Name="Con2A";
			FormulaData con2B=IF(sma1>sma4 & sma4>sma2 & sma2>sma3,2,0);
			con2B.Name="Con2B";
			FormulaData con2C=IF(sma2>sma3 & sma3>sma1 & sma1>sma4,2,0);
			con2C.Name="Con2C";
			FormulaData con2D=IF(sma3>sma1 & sma1>sma2 & sma2>sma4,2,0);
			con2D.Name="Con2D";
			FormulaData p2=con2A+con2B+con2C+con2D;
			p2.Name="P2";
			p2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con1A=IF(sma1>sma4 & sma4>sma3 & sma3>sma2,1,0);
			con1A.Name="Con1A";
			FormulaData con1B=IF(sma3>sma2 & sma2>sma1 & sma1>sma4,1,0);
			con1B.Name="Con1B";
			FormulaData p1=con1A+con1B;
			p1.Name="P1";
			p1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData m5=IF(sma4>sma3 & sma3>sma2 & sma2>sma1,-5,0);
			m5.Name="M5";
			m5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM4A=IF(sma3>sma4 & sma4>sma2 & sma2>sma1,-4,0);
			conM4A.Name="ConM4A";
			FormulaData conM4B=IF(sma4>sma2 & sma2>sma3 & sma3>sma1,-4,0);
			conM4B.Name="ConM4B";
			FormulaData conM4C=IF(sma4>sma3 & sma3>sma1 & sma1>sma2,-4,0);
			conM4C.Name="ConM4C";
			FormulaData m4=conM4A+conM4B+conM4C;
			m4.Name="M4";
			m4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData m3=IF(sma3>sma4 & sma4>sma1 & sma1>sma2,-3,0);
			m3.Name="M3";
			m3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM2A=IF(sma2>sma4 & sma4>sma3 & sma3>sma1,-2,0);
			conM2A.Name="ConM2A";
			FormulaData conM2B=IF(sma3>sma2 & sma2>sma4 & sma4>sma1,-2,0);
			conM2B.Name="ConM2B";
			FormulaData conM2C=IF(sma4>sma1 & sma1>sma3 & sma3>sma2,-2,0);
			conM2C.Name="ConM2C";
			FormulaData conM2D=IF(sma4>sma2 & sma2>sma1 & sma1>sma3,-2,0);
			conM2D.Name="ConM2D";
			FormulaData m2=conM2A+conM2B+conM2C+conM2D;
			m2.Name="M2";
			m2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM1A=IF(sma2>sma3 & sma3>sma4 & sma4>sma1,-1,0);
			conM1A.Name="ConM1A";
			FormulaData conM1B=IF(sma4>sma1 & sma1>sma2 & sma2>sma3,-1,0);
			conM1B.Name="ConM1B";
			FormulaData m1=conM1A+conM1B;
			m1.Name="M1";
			m1.SetAttrs("Width2,PointDot,ColorRed");
			// Example: sma1>sma2>sma4>sma3 fires only con4A, so total is 4.
			FormulaData total=p5+p4+p3+p2+p1+m5+m4+m3+m2+m1;
			total.Name="Total";
			total.SetAttrs("ColorStick,ColorBlack");
			// The true range used here is the two-bar range: the highest high of the last two bars
			// minus their lowest low. AVTR is its 20-bar mean, and SD below is its 20-bar standard
			// deviation.
			FormulaData avtr=MA(HHV(H,2) - LLV(L,2),20);
			avtr.Name="AVTR";
			FormulaData sd=STD(HHV(H,2) - LLV(L,2),20);
			sd.Name="SD";
			// When total is above 0, each stop is the 20-bar highest value of high minus AVTR
			// minus k standard deviations, which places it below price. Otherwise it is the 20-bar
			// lowest of low plus AVTR plus k, which places it above price. A total of exactly 0
			// takes the above-price branch. Val6 uses 4 SD and sits farthest from price; Val1 adds
			// back 1 SD and sits closest.
			FormulaData val6=IF(total>0,HHV(H - avtr - 4 * sd,20),LLV(L + avtr + 4 * sd,20));
			val6.Name="Val6";
			val6.SetAttrs("crossdot");
			FormulaData val5=IF(total>0,HHV(H - avtr - 3 * sd,20),LLV(L + avtr + 3 * sd,20));
			val5.Name="Val5";
			val5.SetAttrs("crossdot");
			FormulaData val4=IF(total>0,HHV(H - avtr - 2 * sd,20),LLV(L + avtr + 2 * sd,20));
			val4.Name="Val4";
			val4.SetAttrs("crossdot");
			FormulaData val3=IF(total>0,HHV(H - avtr - sd,20),LLV(L + avtr + sd,20));
			val3.Name="Val3";
			val3.SetAttrs("crossdot");
			FormulaData val2=IF(total>0,HHV(H - avtr,20),LLV(L + avtr,20));
			val2.Name="Val2";
			val2.SetAttrs("crossdot");
			FormulaData val1=IF(total>0,HHV(H - avtr + sd,20),LLV(L + avtr - sd,20));
			val1.Name="Val1";
			val1.SetAttrs("crossdot");
			FormulaData m8o=MA(OPEN, N5);
			m8o.Name="M8O";
			m8o.SetAttrs("ColorRed");
			FormulaData m8c=MA(CLOSE, N5);
			m8c.Name="M8C";
			m8c.SetAttrs("ColorGreen");
			// The score needs total of 4 or 5 (or -4 or -5) and a close beyond both the stop and
			// both N5 averages. On the long side every bar's Val1 term is at least its Val6 term,
			// since SD is not negative, so Val1 >= Val2 >= ... >= Val6. A close above Val1
			// therefore also clears the other five levels, and PS1 to PS6 all turn positive.
			FormulaData ps1=IF(total > 3 & C > val1 & C > MAX(m8o,m8c),6,IF(total < (-3) & C < val1 & C < MIN(m8o,m8c),-6,0));
			ps1.Name="PS1";
			FormulaData ps2=IF(total > 3 & C > val2 & C > MAX(m8o,m8c),5,IF(total < (-3) & C < val2 & C < MIN(m8o,m8c),-5,0));
			ps2.Name="PS2";
			FormulaData ps3=IF(total > 3 & C > val3 & C > MAX(m8o,m8c),4,IF(total < (-3) & C < val3 & C < MIN(m8o,m8c),-4,0));
			ps3.Name="PS3";
			FormulaData ps4=IF(total > 3 & C > val4 & C > MAX(m8o,m8c),3,IF(total < (-3) & C < val4 & C < MIN(m8o,m8c),-3,0));
			ps4.Name="PS4";
			FormulaData ps5=IF(total > 3 & C > val5 & C > MAX(m8o,m8c),2,IF(total < (-3) & C < val5 & C < MIN(m8o,m8c),-2,0));
			ps5.Name="PS5";
			FormulaData ps6=IF(total > 3 & C > val6 & C > MAX(m8o,m8c),1,IF(total < (-3) & C < val6 & C < MIN(m8o,m8c),-1,0));
			ps6.Name="PS6";
			// Each band fills the one-unit strip that matches its score, so lit bands stack upward
			// from 0 as more stop levels are cleared. fl7 to fl12 mirror them below 0 for negative
			// scores.
			FormulaData fl1=FILLRGN(ps1 > 0,6,5);
			fl1.SetAttrs("ExtendLR,Brush#2500FFFF");
			FormulaData fl2=FILLRGN(ps2 > 0,5,4);
			fl2.SetAttrs("ExtendLR,Brush#40C0C0C0");
			FormulaData fl3=FILLRGN(ps3 > 0,4,3);
			fl3.SetAttrs("ExtendLR,Brush#30FFFF00");
			FormulaData fl4=FILLRGN(ps4 > 0,3,2);
			fl4.SetAttrs("ExtendLR,Brush#60ADFF2F");
			FormulaData fl5=FILLRGN(ps5 > 0,2,1);
			fl5.SetAttrs("ExtendLR,Brush#25FF0000");
			FormulaData fl6=FILLRGN(ps6 > 0,1,0);
			fl6.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData fl7=FILLRGN(ps1 < 0,-6,-5);
			fl7.SetAttrs("ExtendLR,Brush#4500FFFF");
			FormulaData fl8=FILLRGN(ps2 < 0,-5,-4);
			fl8.SetAttrs("ExtendLR,Brush#60C0C0C0");
			FormulaData fl9=FILLRGN(ps3 < 0,-4,-3);
			fl9.SetAttrs("ExtendLR,Brush#50FFFF00");
			FormulaData fl10=FILLRGN(ps4 < 0,-3,-2);
			fl10.SetAttrs("ExtendLR,Brush#99ADFF2F");
			FormulaData fl11=FILLRGN(ps5 < 0,-2,-1);
			fl11.SetAttrs("ExtendLR,Brush#45FF0000");
			FormulaData fl12=FILLRGN(ps6 < 0,-1,0);
			fl12.SetAttrs("ExtendLR,Brush#70FF0000");
			// Only the point scores and fill bands are packaged. Any other series must be added to
			// this array to be output.
			return new FormulaPackage(new FormulaData[] { ps1, ps2, ps3, ps4, ps5, ps6, 
					fl1, fl2, fl3, fl4, fl5, fl6, fl7, fl8, fl9, fl10, fl11, fl12 },"");
		}
		
        public override string LongName { get { return "System"; } } 
		public override string Description { get { return ""; } }
	}
}
