/*
 * Builds a chart overlay of stepped bands from one bar series. Run averages each bar's open, high,
 * low and close, then smooths that average with four six-stage EMA cascades of periods 3, 5, 8 and
 * 13, and blends the deeper stages of each cascade into one line. The rank order of those four
 * lines is scored from -5 to +5 into Total. The sign of Total chooses whether six bands sit under
 * recent highs or over recent lows, spaced by an average two-bar range and its standard deviation.
 * The package returned holds the six bands and ten sign-gated fills between neighbouring bands.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Dev_Stops_w_Tilson : JalveVel.Edge.Scripting.FormulaBase
    {
        #region Properties
        /// <summary>
        /// The name shown for this formula is DevStop rather than the class name.
        /// </summary>
        public override string LongName => "DevStop";
        public override string Description => "";
        #endregion

        #region Constructors
        public HK_Dev_Stops_w_Tilson()
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Everything here is built as whole-series expressions in one pass, and each step reads
        /// only series built above it, so statements can move only where that dependency order is
        /// kept.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider @DP)
        {
			// Original formula Source
			// A1:=(O+H+L+C)/4;
			// e1:=EMA(A1,3);
			// e2:=EMA(e1,3);
			// e3:=EMA(e2,3);
			// e4:=EMA(e3,3);
			// e5:=EMA(e4,3);
			// e6:=EMA(e5,3);
			// e1a:=EMA(A1,5);
			// e2a:=EMA(e1a,5);
			// e3a:=EMA(e2a,5);
			// e4a:=EMA(e3a,5);
			// e5a:=EMA(e4a,5);
			// e6a:=EMA(e5a,5);
			// e1b:=EMA(A1,8);
			// e2b:=EMA(e1b,8);
			// e3b:=EMA(e2b,8);
			// e4b:=EMA(e3b,8);
			// e5b:=EMA(e4b,8);
			// e6b:=EMA(e5b,8);
			// e1c:=EMA(A1,13);
			// e2c:=EMA(e1c,13);
			// e3c:=EMA(e2c,13);
			// e4c:=EMA(e3c,13);
			// e5c:=EMA(e4c,13);
			// e6c:=EMA(e5c,13);
			// c1:=-0.236029032;
			// c2:=1.8538590959999999;
			// c3:=-4.853631096;
			// c4:=4.2358010319999995;
			// T13:=c1*e6c+c2*e5c+c3*e4c+c4*e3c,Width2,ColorBlue;
			// T8:=c1*e6b+c2*e5b+c3*e4b+c4*e3b,Width2,ColorCyan;
			// T5:=c1*e6a+c2*e5a+c3*e4a+c4*e3a,Width2,ColorRed;
			// T3:=c1*e6+c2*e5+c3*e4+c4*e3,Width2,ColorGreen;
			// SMA1:=Clone(T3);
			// SMA2:=Clone(T5);
			// SMA3:=Clone(T8);
			// SMA4:=Clone(T13);
			// P5:=If(SMA1>SMA2 && SMA2>SMA3 && SMA3>SMA4,5,0),Width2,PointDot,ColorGreen;
			// Con4A:=If(SMA1>SMA2 && SMA2>SMA4 && SMA4>SMA3,4,0);
			// Con4B:=If(SMA1>SMA3 && SMA3>SMA2 && SMA2>SMA4,4,0);
			// Con4C:=If(SMA2>SMA1 && SMA1>SMA3 && SMA3>SMA4,4,0);
			// P4:=Con4A+Con4B+Con4C,Width2,PointDot,ColorGreen;
			// P3:=If(SMA2>SMA1 && SMA1>SMA4 && SMA4>SMA3,3,0),Width2,PointDot,ColorGreen;
			// Con2A:=If(SMA1>SMA3 && SMA3>SMA4 && SMA4>SMA2,2,0);
			// Con2B:=If(SMA1>SMA4 && SMA4>SMA2 && SMA2>SMA3,2,0);
			// Con2C:=If(SMA2>SMA3 && SMA3>SMA1 && SMA1>SMA4,2,0);
			// Con2D:=If(SMA3>SMA1 && SMA1>SMA2 && SMA2>SMA4,2,0);
			// P2:=Con2A+Con2B+Con2C+Con2D,Width2,PointDot,ColorGreen;
			// Con1A:=If(SMA1>SMA4 && SMA4>SMA3 && SMA3>SMA2,1,0);
			// Con1B:=If(SMA3>SMA2 && SMA2>SMA1 && SMA1>SMA4,1,0);
			// P1:=Con1A+Con1B,Width2,PointDot,ColorGreen;
			// M5:=If(SMA4>SMA3 && SMA3>SMA2 && SMA2>SMA1,-5,0),Width2,PointDot,ColorRed;
			// ConM4A:=If(SMA3>SMA4 && SMA4>SMA2 && SMA2>SMA1,-4,0);
			// ConM4B:=If(SMA4>SMA2 && SMA2>SMA3 && SMA3>SMA1,-4,0);
			// ConM4C:=If(SMA4>SMA3 && SMA3>SMA1 && SMA1>SMA2,-4,0);
			// M4:=ConM4A+ConM4B+ConM4C,Width2,PointDot,ColorRed;
			// M3:=If(SMA3>SMA4 && SMA4>SMA1 && SMA1>SMA2,-3,0),Width2,PointDot,ColorRed;
			// ConM2A:=If(SMA2>SMA4 && SMA4>SMA3 && SMA3>SMA1,-2,0);
			// ConM2B:=If(SMA3>SMA2 && SMA2>SMA4 && SMA4>SMA1,-2,0);
			// ConM2C:=If(SMA4>SMA1 && SMA1>SMA3 && SMA3>SMA2,-2,0);
			// ConM2D:=If(SMA4>SMA2 && SMA2>SMA1 && SMA1>SMA3,-2,0);
			// M2:=ConM2A+ConM2B+ConM2C+ConM2D,Width2,PointDot,ColorRed;
			// ConM1A:=If(SMA2>SMA3 && SMA3>SMA4 && SMA4>SMA1,-1,0);
			// ConM1B:=If(SMA4>SMA1 && SMA1>SMA2 && SMA2>SMA3,-1,0);
			// M1:=ConM1A+ConM1B,Width2,PointDot,ColorRed;
			// Total:=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1,ColorStick,ColorBlack;
			// AVTR:=MA(HHV(H,2)-LLV(L,2),20);
			// SD:=STD(HHV(H,2)-LLV(L,2),20);
			// Val6:=If(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20)),CrossDot;
			// Val5:=If(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20)),CrossDot;
			// Val4:=If(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20)),CrossDot;
			// Val3:=If(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20)),CrossDot;
			// Val2:=If(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20)),CrossDot;
			// Val1:=If(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20)),CrossDot;
			// FILLRGN(Total>0,Val1,Val2),ExtendLR,Brush#2500FFFF;
			// FILLRGN(Total>0,Val2,Val3),ExtendLR,Brush#40C0C0C0;
			// FILLRGN(Total>0,Val3,Val4),ExtendLR,Brush#30FFFF00;
			// FILLRGN(Total>0,Val4,Val5),ExtendLR,Brush#40ADFF2F;
			// FILLRGN(Total>0,Val5,Val6),ExtendLR,Brush#25FF0000;
			// FILLRGN(Total<0,Val1,Val2),ExtendLR,Brush#4500FFFF;
			// FILLRGN(Total<0,Val2,Val3),ExtendLR,Brush#60C0C0C0;
			// FILLRGN(Total<0,Val3,Val4),ExtendLR,Brush#50FFFF00;
			// FILLRGN(Total<0,Val4,Val5),ExtendLR,Brush#60ADFF2F;
			// FILLRGN(Total<0,Val5,Val6),ExtendLR,Brush#45FF0000;

			// Set data provider
			base.DataProvider = DP;
			
    		// Typical price per bar, e.g. O=10, H=12, L=9, C=11 gives 42 / 4 = 10.5; all four
    		// cascades start from this series.
    		var a1 = (O + H + L + C) / 4;
			a1.Name = "A1";
    		// Each cascade applies the same EMA six times in a row, feeding every stage the one
    		// before it. Stages e3 to e6 enter the blend below, while e1 and e2 only lead into
    		// them.
    		var e1 = EMA(a1, 3);
			e1.Name = "e1";
    		var e2 = EMA(e1, 3);
			e2.Name = "e2";
    		var e3 = EMA(e2, 3);
			e3.Name = "e3";
    		var e4 = EMA(e3, 3);
			e4.Name = "e4";
    		var e5 = EMA(e4, 3);
			e5.Name = "e5";
    		var e6 = EMA(e5, 3);
			e6.Name = "e6";
    		// The 5, 8 and 13 cascades repeat the 3-period pattern; the suffix a, b or c marks the
    		// period and the digit marks the stage.
    		var e1a = EMA(a1, 5);
			e1a.Name = "e1a";
    		var e2a = EMA(e1a, 5);
			e2a.Name = "e2a";
    		var e3a = EMA(e2a, 5);
			e3a.Name = "e3a";
    		var e4a = EMA(e3a, 5);
			e4a.Name = "e4a";
    		var e5a = EMA(e4a, 5);
			e5a.Name = "e5a";
    		var e6a = EMA(e5a, 5);
			e6a.Name = "e6a";
    		var e1b = EMA(a1, 8);
			e1b.Name = "e1b";
    		var e2b = EMA(e1b, 8);
			e2b.Name = "e2b";
    		var e3b = EMA(e2b, 8);
			e3b.Name = "e3b";
    		var e4b = EMA(e3b, 8);
			e4b.Name = "e4b";
    		var e5b = EMA(e4b, 8);
			e5b.Name = "e5b";
    		var e6b = EMA(e5b, 8);
			e6b.Name = "e6b";
    		var e1c = EMA(a1, 13);
			e1c.Name = "e1c";
    		var e2c = EMA(e1c, 13);
			e2c.Name = "e2c";
    		var e3c = EMA(e2c, 13);
			e3c.Name = "e3c";
    		var e4c = EMA(e3c, 13);
			e4c.Name = "e4c";
    		var e5c = EMA(e4c, 13);
			e5c.Name = "e5c";
    		var e6c = EMA(e5c, 13);
			e6c.Name = "e6c";
    		// Blend weights shared by all four lines. They sum to 1 (-0.236029032 + 1.853859096 -
    		// 4.853631096 + 4.235801032 = 1.0), so a flat input series yields a flat line at the
    		// same level.
    		var c1 = (FormulaData)(-0.236029032);
			c1.Name = "c1";
    		var c2 = (FormulaData)1.8538590959999999;
			c2.Name = "c2";
    		var c3 = (FormulaData)(-4.853631096);
			c3.Name = "c3";
    		var c4 = (FormulaData)4.2358010319999995;
			c4.Name = "c4";
    		// Each T line weights stages 6, 5, 4 and 3 of its own cascade by c1 to c4, so T13
    		// comes from the longest EMA period and T3 from the shortest.
    		var t13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
			t13.Name = "T13";
			t13.SetAttrs("Width2,ColorBlue");
    		var t8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
			t8.Name = "T8";
			t8.SetAttrs("Width2,ColorCyan");
    		var t5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
			t5.Name = "T5";
			t5.SetAttrs("Width2,ColorRed");
    		var t3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
			t3.Name = "T3";
			t3.SetAttrs("Width2,ColorGreen");
    		// SMA1 to SMA4 are copies of T3, T5, T8 and T13 under the names the ranking uses, with
    		// no further averaging. SMA1 is the 3-period line and SMA4 the 13-period one.
    		var sma1 = t3.Clone();
			sma1.Name = "SMA1";
    		var sma2 = t5.Clone();
			sma2.Name = "SMA2";
    		var sma3 = t8.Clone();
			sma3.Name = "SMA3";
    		var sma4 = t13.Clone();
			sma4.Name = "SMA4";
    		// Each test joins three strict comparisons with &, so all three must hold on the bar,
    		// and together they fix one full order of the four lines from highest to lowest. The
    		// order 1>2>3>4, shortest period on top, scores 5.
    		var p5 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4, 5, 0);
			p5.Name = "P5";
    		p5.SetAttrs("Width2,PointDot,ColorGreen");
    		// Orders one adjacent swap away from 1>2>3>4 score 4. The three cases are disjoint, so
    		// P4 is either 4 or 0.
    		var con4A = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3, 4, 0);
			con4A.Name = "Con4A";
    		var con4B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4, 4, 0);
			con4B.Name = "Con4B";
    		var con4C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4, 4, 0);
			con4C.Name = "Con4C";
    		var p4 = con4A + con4B + con4C;
			p4.Name = "P4";
    		p4.SetAttrs("Width2,PointDot,ColorGreen");
    		// The single order 2>1>4>3 scores 3.
    		var p3 = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3, 3, 0);
			p3.Name = "P3";
    		p3.SetAttrs("Width2,PointDot,ColorGreen");
    		// Four orders score 2 here, and the two tested at Con1A and Con1B score 1. Each sum
    		// holds at most one nonzero term.
    		var con2A = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2, 2, 0);
			con2A.Name = "Con2A";
    		var con2B = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3, 2, 0);
			con2B.Name = "Con2B";
    		var con2C = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4, 2, 0);
			con2C.Name = "Con2C";
    		var con2D = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4, 2, 0);
			con2D.Name = "Con2D";
    		var p2 = con2A + con2B + con2C + con2D;
			p2.Name = "P2";
    		p2.SetAttrs("Width2,PointDot,ColorGreen");
    		var con1A = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2, 1, 0);
			con1A.Name = "Con1A";
    		var con1B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4, 1, 0);
			con1B.Name = "Con1B";
    		var p1 = con1A + con1B;
			p1.Name = "P1";
    		p1.SetAttrs("Width2,PointDot,ColorGreen");
    		// The M terms mirror the P terms: 4>3>2>1 scores -5, and its near orders score -4 down
    		// to -1.
    		var m5 = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -5, 0);
			m5.Name = "M5";
    		m5.SetAttrs("Width2,PointDot,ColorRed");
    		var conM4A = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -4, 0);
			conM4A.Name = "ConM4A";
    		var conM4B = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -4, 0);
			conM4B.Name = "ConM4B";
    		var conM4C = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -4, 0);
			conM4C.Name = "ConM4C";
    		var m4 = conM4A + conM4B + conM4C;
			m4.Name = "M4";
    		m4.SetAttrs("Width2,PointDot,ColorRed");
    		var m3 = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -3, 0);
			m3.Name = "M3";
    		m3.SetAttrs("Width2,PointDot,ColorRed");
    		var conM2A = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -2, 0);
			conM2A.Name = "ConM2A";
    		var conM2B = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -2, 0);
			conM2B.Name = "ConM2B";
    		var conM2C = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -2, 0);
			conM2C.Name = "ConM2C";
    		var conM2D = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -2, 0);
			conM2D.Name = "ConM2D";
    		var m2 = conM2A + conM2B + conM2C + conM2D;
			m2.Name = "M2";
    		m2.SetAttrs("Width2,PointDot,ColorRed");
    		var conM1A = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -1, 0);
			conM1A.Name = "ConM1A";
    		var conM1B = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -1, 0);
			conM1B.Name = "ConM1B";
    		var m1 = conM1A + conM1B;
			m1.Name = "M1";
    		m1.SetAttrs("Width2,PointDot,ColorRed");
    		// The scored orders exclude each other, so at most one term is nonzero and Total lies
    		// in -5..5. Of the 24 possible orders, 22 are scored. 2>4>1>3 and 3>1>4>2 match no
    		// term and give 0. So does any bar where two lines are equal, since every comparison
    		// is strict. Example: SMA2>SMA1>SMA3>SMA4 matches only Con4C, so Total = 4.
    		var total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;
			total.Name = "Total";
    		total.SetAttrs("ColorStick,ColorBlack");
    		// AVTR is the 20-bar mean of the range covered by the current and prior bar, meaning
    		// the highest high minus the lowest low over 2 bars. SD is the 20-bar standard
    		// deviation of that same range.
    		var avtr = MA(HHV(H, 2) - LLV(L, 2), 20);
			avtr.Name = "AVTR";
    		var sd = STD(HHV(H, 2) - LLV(L, 2), 20);
			sd.Name = "SD";
    		// When Total > 0, a band is the 20-bar highest of H minus an offset, a level under
    		// recent highs. Otherwise, including Total = 0, it is the 20-bar lowest of L plus the
    		// offset. Offsets grow from Val1 (AVTR - SD) through Val2 (AVTR) to Val6 (AVTR +
    		// 4*SD), so Val1 sits nearest price and Val6 farthest. One-bar example: H = 100, AVTR
    		// = 2, SD = 0.5 gives candidates 98.5 for Val1, 98 for Val2 and 96 for Val6 before the
    		// 20-bar highest is taken.
    		var val6 = IF(total > 0, HHV(H - avtr - 4 * sd, 20), LLV(L + avtr + 4 * sd, 20));
			val6.Name = "Val6";
    		val6.SetAttrs("Crossdot");
    		var val5 = IF(total > 0, HHV(H - avtr - 3 * sd, 20), LLV(L + avtr + 3 * sd, 20));
			val5.Name = "Val5";
    		val5.SetAttrs("Crossdot");
    		var val4 = IF(total > 0, HHV(H - avtr - 2 * sd, 20), LLV(L + avtr + 2 * sd, 20));
			val4.Name = "Val4";
    		val4.SetAttrs("Crossdot");
    		var val3 = IF(total > 0, HHV(H - avtr - sd, 20), LLV(L + avtr + sd, 20));
			val3.Name = "Val3";
    		val3.SetAttrs("Crossdot");
    		var val2 = IF(total > 0, HHV(H - avtr, 20), LLV(L + avtr, 20));
			val2.Name = "Val2";
    		val2.SetAttrs("Crossdot");
    		var val1 = IF(total > 0, HHV(H - avtr + sd, 20), LLV(L + avtr - sd, 20));
			val1.Name = "Val1";
			val1.SetAttrs("Crossdot");
    		// The up fills shade between adjacent bands only on bars where Total > 0, and each
    		// band pair carries its own brush string.
    		var fillUp1 = FILLRGN(total > 0, val1, val2);
			fillUp1.SetAttrs("ExtendLR,Brush#2500FFFF");
    		var fillUp2 = FILLRGN(total > 0, val2, val3);
			fillUp2.SetAttrs("ExtendLR,Brush#40C0C0C0");
    		var fillUp3 = FILLRGN(total > 0, val3, val4);
			fillUp3.SetAttrs("ExtendLR,Brush#30FFFF00");
    		var fillUp4 = FILLRGN(total > 0, val4, val5);
			fillUp4.SetAttrs("ExtendLR,Brush#40ADFF2F");
    		var fillUp5 = FILLRGN(total > 0, val5, val6);
			fillUp5.SetAttrs("ExtendLR,Brush#25FF0000");
    		// The down fills cover the same band pairs when Total < 0. Bars with Total = 0 meet
    		// neither condition, so they get the low-based bands but neither set of fills.
    		var fillDown1 = FILLRGN(total < 0, val1, val2);
			fillDown1.SetAttrs("ExtendLR,Brush#4500FFFF");
    		var fillDown2 = FILLRGN(total < 0, val2, val3);
			fillDown2.SetAttrs("ExtendLR,Brush#60C0C0C0");
    		var fillDown3 = FILLRGN(total < 0, val3, val4);
			fillDown3.SetAttrs("ExtendLR,Brush#50FFFF00");
    		var fillDown4 = FILLRGN(total < 0, val4, val5);
			fillDown4.SetAttrs("ExtendLR,Brush#60ADFF2F");
    		var fillDown5 = FILLRGN(total < 0, val5, val6);
			fillDown5.SetAttrs("ExtendLR,Brush#45FF0000");
    		    
			// Return Data
    		return new FormulaPackage(new FormulaData[] { val6, val5, val4, val3, val2, val1, fillUp1, fillUp2, fillUp3, fillUp4, fillUp5, fillDown1, fillDown2, fillDown3, fillDown4, fillDown5 }, "");
        }
        #endregion
    }
}
