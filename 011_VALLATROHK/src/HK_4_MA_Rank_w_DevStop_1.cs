/*
 * Scores the stacking order of four moving averages of the bar's average price and turns that
 * score into long, short or neutral shaded regions behind a volatility-based trailing level. Run
 * first takes the price series from the data provider. It averages O, H, L and C per bar, smooths
 * that with four MA periods and maps the ordering of the four averages to a score from -5 to 5. It
 * then builds stop bands from a 20-bar average and standard deviation of the two-bar range. Only
 * the Long and Short flags and their three fills are returned to the chart.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    #region Formula information

    //--------
    //Formula: System
    //------------------------
    //1-4 MA
    //DefaultFormula=VALUE:=(O+H+L+C)/4;
    //VALUE1:=MA(VALUE,N1);
    //VALUE2:=MA(VALUE,N2);
    //VALUE3:=MA(VALUE,N3);
    //VALUE4:=MA(VALUE,N4);
    //P5:IF(VALUE1>VALUE2 AND VALUE2>VALUE3 AND VALUE3>VALUE4,5,0),POINTDOT,COLORGREEN,LINETHICK2;
    //P4:IF(VALUE1>VALUE2 AND VALUE2>VALUE4 AND VALUE4>VALUE3,4,0)+IF(VALUE1>VALUE3 AND VALUE3>VALUE2 AND VALUE2>VALUE4,4,0)+IF(VALUE2>VALUE1 AND VALUE1>VALUE3 AND VALUE3>VALUE4,4,0),POINTDOT,COLORGREEN,LINETHICK2;
    //P3:IF(VALUE2>VALUE1 AND VALUE1>VALUE4 AND VALUE4>VALUE3,3,0),POINTDOT,COLORGREEN,LINETHICK2;
    //P2:IF(VALUE1>VALUE3 AND VALUE3>VALUE4 AND VALUE4>VALUE2,2,0)+IF(VALUE1>VALUE4 AND VALUE4>VALUE2 AND VALUE2>VALUE3,2,0)+IF(VALUE2>VALUE3 AND VALUE3>VALUE1 AND VALUE1>VALUE4,2,0)+IF(VALUE3>VALUE1 AND VALUE1>VALUE2 AND VALUE2>VALUE4,2,0),POINTDOT,COLORGREEN,LINETHICK2;
    //P1:IF(VALUE1>VALUE4 AND VALUE4>VALUE3 AND VALUE3>VALUE2,1,0)+IF(VALUE3>VALUE2 AND VALUE2>VALUE1 AND VALUE1>VALUE4,1,0),POINTDOT,COLORGREEN,LINETHICK2;
    //M5:IF(VALUE4>VALUE3 AND VALUE3>VALUE2 AND VALUE2>VALUE1,-5,0),POINTDOT,COLORRED,LINETHICK2;
    //M4:IF(VALUE3>VALUE4 AND VALUE4>VALUE2 AND VALUE2>VALUE1,-4,0)+IF(VALUE4>VALUE2 AND VALUE2>VALUE3 AND VALUE3>VALUE1,-4,0)+IF(VALUE4>VALUE3 AND VALUE3>VALUE1 AND VALUE1>VALUE2,-4,0),POINTDOT,COLORRED,LINETHICK2;
    //M3:IF(VALUE3>VALUE4 AND VALUE4>VALUE1 AND VALUE1>VALUE2,-3,0),POINTDOT,COLORRED,LINETHICK2;
    //M2:IF(VALUE2>VALUE4 AND VALUE4>VALUE3 AND VALUE3>VALUE1,-2,0)+IF(VALUE3>VALUE2 AND VALUE2>VALUE4 AND VALUE4>VALUE1,-2,0)+IF(VALUE4>VALUE1 AND VALUE1>VALUE3 AND VALUE3>VALUE2,-2,0)+IF(VALUE4>VALUE2 AND VALUE2>VALUE1 AND VALUE1>VALUE3,-2,0),POINTDOT,COLORRED,LINETHICK2;
    //M1:IF(VALUE2>VALUE3 AND VALUE3>VALUE4 AND VALUE4>VALUE1,-1,0)+IF(VALUE4>VALUE1 AND VALUE1>VALUE2 AND VALUE2>VALUE3,-1,0),POINTDOT,COLORRED,LINETHICK2;
    //Total:=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1,COLORBLACK;
    //--------
    //DefaultIndicator=
    //AVTR:=MA(HHV(H,2)-LLV(L,2),20);
    //SD:=STD(HHV(H,2)-LLV(L,2),20);
    //Val6:IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20)),POINTDOT;
    //Val5:IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20)),POINTDOT;
    //Val4:IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20)),POINTDOT;
    //Val3:IF(Total>0,HHV(H-AVTR-1*SD,20),LLV(L+AVTR+1*SD,20)),POINTDOT;
    //Val2:IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20)),POINTDOT;
    //Val1:IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20)),POINTDOT;
    //Long:IF(Total>0 AND SUM(L>Val1,2)=2,1,0);
    //Short:IF(Total<0 AND SUM(H<Val1,2)=2,1,0);
    //FILLRGN(Long>0,0,Long),BRUSH##008000;
    //FILLRGN(Short>0,0,Short),BRUSH##800000;
    //FILLRGN(Long==0 AND Short==0,0,1),BRUSH#1E90FF;
    //------------------------
    //N1=5;
    //N2=20;
    //N3=60;
    //N4=120;

    #endregion

    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_DevStop_1 : FormulaBase
    {
        #region Parameter

        /// <summary>
        /// Periods for the four simple moving averages of the averaged price, read by Run when it
        /// calls MA; the constructor's defaults are 5, 20, 60 and 120.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers one parameter per period field, using the same names as the fields N1 to N4,
        /// with defaults that match the N1 to N4 values listed in the formula block above.
        /// </summary>
        public HK_4_MA_Rank_w_DevStop_1()
        {
            //Parameter
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Generic);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Generic);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Generic);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Generic);
        }

        #endregion

        #region Run formula

        /// <summary>
        /// Builds every series in one pass and returns only the signal flags and fills; all other
        /// named series are intermediates.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Assigned before any series is touched, since O, H, L and C below are read through
            // the base class rather than from DP directly.
            this.DataProvider = DP;

            //Formula computing section

            FormulaData Value = (O + H + L + C) / (FormulaData)4;
            Value.Name = "Price";
            // Value is the plain mean of open, high, low and close for each bar. Value1 to Value4
            // smooth it over N1 to N4 bars, so with the default periods Value1 is the fastest and
            // Value4 the slowest.
            FormulaData Value1 = MA(Value, N1);
            Value1.Name = "SMA1";
            FormulaData Value2 = MA(Value, N2);
            Value2.Name = "SMA2";
            FormulaData Value3 = MA(Value, N3);
            Value3.Name = "SMA3";
            FormulaData Value4 = MA(Value, N4);
            Value4.Name = "SMA4";
            // Each condition tests one full strict ordering of the four averages. For example,
            // Value1=10, Value2=9, Value3=8 and Value4=7 match fastest-above-slowest stacking, so
            // P5 is 5 on that bar.
            FormulaData P5 = IF((Value1 > Value2) & (Value2 > Value3) & (Value3 > Value4), (FormulaData)5, (FormulaData)0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");//#Width2 #PointDot #ColorGreen
            FormulaData Con4A = IF((Value1 > Value2) & (Value2 > Value4) & (Value4 > Value3), (FormulaData)4, (FormulaData)0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((Value1 > Value3) & (Value3 > Value2) & (Value2 > Value4), (FormulaData)4, (FormulaData)0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((Value2 > Value1) & (Value1 > Value3) & (Value3 > Value4), (FormulaData)4, (FormulaData)0);
            Con4C.Name = "Con4C";
            // The three orderings tested here are distinct strict orderings, so at most one holds
            // on a bar and P4 is either 0 or 4, never 8 or 12; P2, P1 and their negative twins are
            // summed the same way.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");//#Width2 #PointDot #ColorGreen
            FormulaData P3 = IF((Value2 > Value1) & (Value1 > Value4) & (Value4 > Value3), (FormulaData)3, (FormulaData)0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");//#Width2 #PointDot #ColorGreen
            FormulaData Con2A = IF((Value1 > Value3) & (Value3 > Value4) & (Value4 > Value2), (FormulaData)2, (FormulaData)0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((Value1 > Value4) & (Value4 > Value2) & (Value2 > Value3), (FormulaData)2, (FormulaData)0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((Value2 > Value3) & (Value3 > Value1) & (Value1 > Value4), (FormulaData)2, (FormulaData)0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((Value3 > Value1) & (Value1 > Value2) & (Value2 > Value4), (FormulaData)2, (FormulaData)0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");//#Width2 #PointDot #ColorGreen
            FormulaData Con1A = IF((Value1 > Value4) & (Value4 > Value3) & (Value3 > Value2), (FormulaData)1, (FormulaData)0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((Value3 > Value2) & (Value2 > Value1) & (Value1 > Value4), (FormulaData)1, (FormulaData)0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");//#Width2 #PointDot #ColorGreen
            // The negative scores are mirror images of the positive ones; M5 is the full reverse
            // stack, slowest above fastest, scoring -5.
            FormulaData M5 = IF((Value4 > Value3) & (Value3 > Value2) & (Value2 > Value1), (FormulaData)(-5), (FormulaData)0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");//#Width2 #PointDot #ColorRed
            FormulaData ConM4A = IF((Value3 > Value4) & (Value4 > Value2) & (Value2 > Value1), (FormulaData)(-4), (FormulaData)0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((Value4 > Value2) & (Value2 > Value3) & (Value3 > Value1), (FormulaData)(-4), (FormulaData)0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((Value4 > Value3) & (Value3 > Value1) & (Value1 > Value2), (FormulaData)(-4), (FormulaData)0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");//#Width2 #PointDot #ColorRed
            FormulaData M3 = IF((Value3 > Value4) & (Value4 > Value1) & (Value1 > Value2), (FormulaData)(-3), (FormulaData)0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");//#Width2 #PointDot #ColorRed
            FormulaData ConM2A = IF((Value2 > Value4) & (Value4 > Value3) & (Value3 > Value1), (FormulaData)(-2), (FormulaData)0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((Value3 > Value2) & (Value2 > Value4) & (Value4 > Value1), (FormulaData)(-2), (FormulaData)0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((Value4 > Value1) & (Value1 > Value3) & (Value3 > Value2), (FormulaData)(-2), (FormulaData)0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((Value4 > Value2) & (Value2 > Value1) & (Value1 > Value3), (FormulaData)(-2), (FormulaData)0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");//#Width2 #PointDot #ColorRed
            FormulaData ConM1A = IF((Value2 > Value3) & (Value3 > Value4) & (Value4 > Value1), (FormulaData)(-1), (FormulaData)0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((Value4 > Value1) & (Value1 > Value2) & (Value2 > Value3), (FormulaData)(-1), (FormulaData)0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");//#Width2 #PointDot #ColorRed
            // No two conditions above test the same ordering, so on any bar at most one is
            // non-zero and Total is simply that ordering's score, between -5 and 5. Because every
            // comparison is a strict >, equal averages, or an ordering not listed above, leave
            // Total at 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");//#ColorBlack
            // The two-bar range is the highest high minus the lowest low over this bar and the
            // previous one; AVTR is its 20-bar mean.
            FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            AVTR.Name = "AVTR";
            // SD is the standard deviation of that same two-bar range over 20 bars, which sets the
            // spacing between the bands below.
            FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
            SD.Name = "SD";
            // When Total is positive each band trails below price as the 20-bar highest of H -
            // AVTR - k*SD; otherwise, including Total equal to 0, it sits above price as the
            // 20-bar lowest of L + AVTR + k*SD. With H=100, AVTR=2 and SD=0.5 the long-side
            // candidates are 98.5 for Val1, 98 for Val2, 97.5 for Val3 and 96 for Val6, before
            // taking the 20-bar highest.
            FormulaData Val6 = IF((Total > 0), HHV((H - AVTR) - ((FormulaData)4 * SD), 20), LLV((L + AVTR) + ((FormulaData)4 * SD), 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("pointdot");//#PointDot
            FormulaData Val5 = IF((Total > 0), HHV((H - AVTR) - ((FormulaData)3 * SD), 20), LLV((L + AVTR) + ((FormulaData)3 * SD), 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("pointdot");//#PointDot
            FormulaData Val4 = IF((Total > 0), HHV((H - AVTR) - ((FormulaData)2 * SD), 20), LLV((L + AVTR) + ((FormulaData)2 * SD), 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("pointdot");//#PointDot
            FormulaData Val3 = IF((Total > 0), HHV((H - AVTR) - SD, 20), LLV((L + AVTR) + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("pointdot");//#PointDot
            FormulaData Val2 = IF((Total > 0), HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("pointdot");//#PointDot
            // Val1 adds SD back on the long side and subtracts it on the short side, so it is the
            // band closest to price and the only one the signals below compare against.
            FormulaData Val1 = IF((Total > 0), HHV((H - AVTR) + SD, 20), LLV((L + AVTR) - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("pointdot");//#PointDot
            // SUM over 2 bars of the 0/1 comparison equals 2 only when the low stayed above Val1
            // on both this bar and the previous one. For example, with Total=4, Val1=98.5 and lows
            // of 99 and 98.7, Long is 1; a single low at 98.4 makes it 0.
            FormulaData Long = IF((Total > 0) & (SUM((L > Val1), 2) == 2), (FormulaData)1, (FormulaData)0);
            Long.Name = "Long";
            // The mirror of Long: both of the last two highs must be below Val1 while Total is
            // negative. Long and Short cannot both be 1, since Total cannot be both positive and
            // negative.
            FormulaData Short = IF((Total < 0) & (SUM((H < Val1), 2) == 2), (FormulaData)1, (FormulaData)0);
            Short.Name = "Short";
            // Shades from 0 up to Long where Long is set, giving a green band of height 1; the
            // attribute string carries the colour named in the trailing comment.
            FormulaData result1 = FILLRGN((Long > (FormulaData)0), (FormulaData)0, Long);
            result1.SetAttrs("Brush#50008000"); //#Brush##008000 
            FormulaData result2 = FILLRGN((Short > (FormulaData)0), (FormulaData)0, Short);
            result2.SetAttrs("Brush#50800000"); //#Brush##800000
            // Fills the neutral bars, where neither flag is set, from 0 to 1. This includes every
            // bar with Total at 0, so each bar gets exactly one of the three fills.
            FormulaData result3 = FILLRGN((Long == (FormulaData)0) & (Short == (FormulaData)0), (FormulaData)0, (FormulaData)1);
            result3.SetAttrs("Brush#501E90FF"); //#Brush#1E90FF


            //Create a formula package as result.
            return new FormulaPackage(new FormulaData[]
                { 
                    Long, 
					Short, 
					result1,
                    result2, 
                    result3
                }, "");
        }
        #endregion

        #region Metadata

        /// <summary>
        /// Display name shown for this formula in place of the class name.
        /// </summary>
        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            // Left empty, so no description text is supplied.
            get { return ""; }
        }

        #endregion

    }
}
