/*
 * Defines three chart formulas in the "HK" category. The first ranks four Butterworth-smoothed
 * open/close midpoint lines into one signed score, Total. The sign of Total then picks either
 * trailing-high or trailing-low stop bands, built from a 20-bar average and standard deviation of
 * the two-bar range, with shading between adjacent bands. The other two draw five smoothed lines,
 * an EMA of close or a Butterworth filter of the midpoint, and fill between each line and the edge
 * of the group above it. Each Run stores the data provider on the base before building any series
 * from OPEN, CLOSE, H or L.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_Buttered: FormulaBase
    {
               /// <summary>
               /// Public fields whose names match the four parameters registered below; Run reads
               /// them as the smoothing periods for SMA1 to SMA4.
               /// </summary>
               public double N1, N2, N3, N4;
               public HK_Dev_Stop_Buttered()
		{
               // The numbers rise from N1 to N4 in every column, so SMA1 uses the shortest period
               // and SMA4 the longest.
               AddParam("N1","3","2","200","");
               AddParam("N2","5","4","250","");
               AddParam("N3","8","8","300","");
               AddParam("N4","10","10","350","");
               }
    public override string LongName { get { return "DevStop"; } }
    public override string Description { get { return ""; } }

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			// Smooths the bar midpoint (OPEN+CLOSE)/2 rather than the close, so a bar opening at
			// 10 and closing at 12 feeds 11.
			FormulaData SMA1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N1); SMA1.Name="SMA1";SMA1.SetAttrs("width2,ColorCyan");
			FormulaData SMA2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N2); SMA2.Name="SMA2";SMA2.SetAttrs("width2,ColorCyan");
			FormulaData SMA3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N3); SMA3.Name="SMA3";SMA3.SetAttrs("width2,ColorCyan");
			FormulaData SMA4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N4); SMA4.Name="SMA4";SMA4.SetAttrs("width2,ColorCyan");
			
			// Each condition matches one strict ordering of the four lines, and every negative
			// score is the reverse of a positive one: SMA1>SMA2>SMA3>SMA4 scores 5 and the reverse
			// scores -5. Eleven orderings score positive and eleven negative. SMA2>SMA4>SMA1>SMA3,
			// SMA3>SMA1>SMA4>SMA2, and any tie match nothing and score 0.
			FormulaData P5=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);Con4A.Name="Con4A";
			FormulaData Con4B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);Con4B.Name="Con4B";
			FormulaData Con4C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);Con4C.Name="Con4C";
			// At most one Con term is nonzero on a bar, so adding them merges the same-score
			// orderings into one series without double counting.
			FormulaData P4= Con4A+Con4B+Con4C;P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
	
			FormulaData P3=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);Con2A.Name="Con2A";
			FormulaData Con2B=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);Con2B.Name="Con2B";
			FormulaData Con2C=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);Con2C.Name="Con2C";
			FormulaData Con2D=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);Con2D.Name="Con2D";
			FormulaData P2=Con2A+Con2B+Con2C+Con2D;P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
	
			FormulaData Con1A=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);Con1A.Name="Con1A";
			FormulaData Con1B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);Con1B.Name="Con1B";
			FormulaData P1=Con1A+Con1B;P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData M5=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);ConM4A.Name="ConM4A";
			FormulaData ConM4B=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);ConM4B.Name="ConM4B";
			FormulaData ConM4C=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);ConM4C.Name="ConM4C";
                        FormulaData M4=ConM4A+ConM4B+ConM4C;M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M3=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);ConM2A.Name="ConM2A";
			FormulaData ConM2B=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);ConM2B.Name="ConM2B";
			FormulaData ConM2C=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);ConM2C.Name="ConM2C";
			FormulaData ConM2D=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);ConM2D.Name="ConM2D";
                        FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D;M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM1A=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);ConM1A.Name="ConM1A";
			FormulaData ConM1B=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);ConM1B.Name="ConM1B";
			FormulaData M1=ConM1A+ConM1B;M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");

			// Because the strict orderings exclude each other, Total is a single score from -5 to
			// 5. For example, SMA2>SMA1>SMA3>SMA4 matches only Con4C, so Total is 4.
			FormulaData Total=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;Total.Name="Total";Total.SetAttrs("ColorStick,ColorBlack");

			// HHV(H,2)-LLV(L,2) is the range covered by the last two bars; AVTR is its 20-bar mean
			// and SD its 20-bar standard deviation.
			FormulaData AVTR=MA(HHV(H,2)-LLV(L,2),20);AVTR.Name="AVTR";
			FormulaData SD=STD(HHV(H,2)-LLV(L,2),20);SD.Name="SD";
			// When Total>0, each band is the 20-bar highest of H-AVTR-k*SD, with k falling from 4
			// for Val9 to -4 for Val1. Otherwise each band is the 20-bar lowest of L+AVTR+k*SD.
			// With H steady at 100, AVTR=2 and SD=0.5, the long bands run from Val9=96 through
			// Val5=98 to Val1=100. With L=90, the short bands run from Val9=94 down to Val1=90. A
			// Total of 0 also takes the low-side branch.
			FormulaData Val9=IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));Val9.Name="Val9";Val9.SetAttrs("Width3,ColorGray");
			FormulaData Val8=IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));Val8.Name="Val8";Val8.SetAttrs("ColorRed");
			FormulaData Val7=IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));Val7.Name="Val7";Val7.SetAttrs("ColorGreen");
			FormulaData Val6=IF(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20));Val6.Name="Val6";Val6.SetAttrs("ColorBlue");
			FormulaData Val5=IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20));Val5.Name="Val5";Val5.SetAttrs("Width2,ColorBlack");
			FormulaData Val4=IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));Val4.Name="Val4";Val4.SetAttrs("ColorBlue");
			FormulaData Val3=IF(Total>0,HHV(H-AVTR+2*SD,20),LLV(L+AVTR-2*SD,20));Val3.Name="Val3";Val3.SetAttrs("ColorGreen");
                        FormulaData Val2=IF(Total>0,HHV(H-AVTR+3*SD,20),LLV(L+AVTR-3*SD,20));Val2.Name="Val2";Val2.SetAttrs("ColorRed");
			FormulaData Val1=IF(Total>0,HHV(H-AVTR+4*SD,20),LLV(L+AVTR-4*SD,20));Val1.Name="Val1";Val1.SetAttrs("Width3,ColorGray");
			
			// Fills the gap between each pair of neighbouring bands only on bars where Total>0;
			// Val1 and Val2 form the pair nearest the trailing price.
			FormulaData Fillrgn0=FILLRGN(Total>0,Val1,Val2);Fillrgn0.SetAttrs("ExtendLR,Brush#20FFFF00");
			FormulaData Fillrgn1=FILLRGN(Total>0,Val2,Val3);Fillrgn1.SetAttrs("ExtendLR,Brush#20FF0000");
			FormulaData Fillrgn2=FILLRGN(Total>0,Val3,Val4);Fillrgn2.SetAttrs("ExtendLR,Brush#207CFC00");
			FormulaData Fillrgn3=FILLRGN(Total>0,Val4,Val5);Fillrgn3.SetAttrs("ExtendLR,Brush#2000FFFF");
			FormulaData Fillrgn4=FILLRGN(Total>0,Val5,Val6);Fillrgn4.SetAttrs("ExtendLR,Brush#4500FFFF");
			FormulaData Fillrgn5=FILLRGN(Total>0,Val6,Val7);Fillrgn5.SetAttrs("ExtendLR,Brush#457CFC00");
			FormulaData Fillrgn6=FILLRGN(Total>0,Val7,Val8);Fillrgn6.SetAttrs("ExtendLR,Brush#45FF0000");
			FormulaData Fillrgn7=FILLRGN(Total>0,Val8,Val9);Fillrgn7.SetAttrs("ExtendLR,Brush#45FFFF00");
			
			// Applies on bars where Total<0, using the same colour order but swapping the 20 and
			// 45 prefixes against the Total>0 fills, so the heavier tint moves to the other end of
			// the band stack. On bars where Total is 0 neither set of fills draws.
			FormulaData Fillrgn8=FILLRGN(Total<0,Val1,Val2);Fillrgn8.SetAttrs("ExtendLR,Brush#45FFFF00");
			FormulaData Fillrgn9=FILLRGN(Total<0,Val2,Val3);Fillrgn9.SetAttrs("ExtendLR,Brush#45FF0000");
			FormulaData Fillrgn10=FILLRGN(Total<0,Val3,Val4);Fillrgn10.SetAttrs("ExtendLR,Brush#457CFC00");
			FormulaData Fillrgn11=FILLRGN(Total<0,Val4,Val5);Fillrgn11.SetAttrs("ExtendLR,Brush#4500FFFF");
			FormulaData Fillrgn12=FILLRGN(Total<0,Val5,Val6);Fillrgn12.SetAttrs("ExtendLR,Brush#2000FFFF");
			FormulaData Fillrgn13=FILLRGN(Total<0,Val6,Val7);Fillrgn13.SetAttrs("ExtendLR,Brush#207CFC00");
			FormulaData Fillrgn14=FILLRGN(Total<0,Val7,Val8);Fillrgn14.SetAttrs("ExtendLR,Brush#20FF0000");
			FormulaData Fillrgn15=FILLRGN(Total<0,Val8,Val9);Fillrgn15.SetAttrs("ExtendLR,Brush#20FFFF00");

			// The package holds the nine bands and sixteen fills. The smoothed lines and scores
			// reach it only through Total.
			return new FormulaPackage(new FormulaData[] { Val9, Val8, Val7, Val6, Val5, Val4, Val3, Val2, Val1, 
Fillrgn0,Fillrgn1,Fillrgn2,Fillrgn3,Fillrgn4,Fillrgn5,Fillrgn6,Fillrgn7,Fillrgn8,Fillrgn9,Fillrgn10,Fillrgn11,Fillrgn12,Fillrgn13,Fillrgn14,Fillrgn15}, "");

		}
	}
    /// <summary>
    /// Draws EMAs of the close at periods 12, 24, 36, 120 and 240. Each neighbouring pair is
    /// shaded, with the colour depending on which line of the pair is on top. Running max/min
    /// envelopes of the faster lines set where each slower pair's shading starts.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_X_MA : FormulaBase
    {

        public override string LongName { get { return "Plot on Price"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {

            base.DataProvider = DP;

            FormulaData M1 = EMA(CLOSE, 12);M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = EMA(CLOSE, 24);M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = EMA(CLOSE, 36);M3.Name = "M3"; M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = EMA(CLOSE, 120); M4.Name = "M4"; M4.SetAttrs("Width2,ColorBlack");
           
            FormulaData M5 = EMA(CLOSE, 240); M5.Name = "M5"; M5.SetAttrs("Width2,ColorOrange");

            // Pointwise upper and lower edges of M1 and M2, used as the starting edge for the
            // M2/M3 fill.
            FormulaData M12MX = MAX(new FormulaData[] { M1, M2 }); M12MX.Name = "M12mx";
            FormulaData M12MN = MIN(new FormulaData[] { M1, M2 }); M12MN.Name = "M12mn";

            FormulaData M23MX = MAX(new FormulaData[] { M2, M3 }); M23MX.Name = "M23mx";
            FormulaData M23MN = MIN(new FormulaData[] { M2, M3 }); M23MN.Name = "M23mn";

            // Nesting two-series MAX and MIN calls extends the envelope to three lines here and to
            // four below.
            FormulaData M123MX = MAX(new FormulaData[] { M1, MAX(new FormulaData[] { M2, M3 }) }); M123MX.Name = "M123mx";
            FormulaData M123MN = MIN(new FormulaData[] { M1, MIN(new FormulaData[] { M2, M3 }) }); M123MN.Name = "M123mn";

            FormulaData M1234MX = MAX(new FormulaData[] { M1, MAX(new FormulaData[] { M2, MAX(new FormulaData[] { M3, M4 }) }) }); M1234MX.Name = "M1234mx";
            FormulaData M1234MN = MIN(new FormulaData[] { M1, MIN(new FormulaData[] { M2, MIN(new FormulaData[] { M3, M4 }) }) }); M1234MN.Name = "M1234mn";

            // C1 and C2 cover the same M1-M2 gap under opposite conditions, so exactly one of them
            // tints each bar.
            FormulaData C1 = FILLRGN(M1 >= M2, M1, M2); C1.SetAttrs("Brush#5000FF00");
            FormulaData C2 = FILLRGN(M1 < M2, M1, M2); C2.SetAttrs("Brush#50006400");

            // When M3 is at or below M2, the fill starts from the lower edge of M1/M2 rather than
            // from M2 itself. With M1=105, M2=103 and M3=100, C3 spans 103 to 100 and meets C1
            // instead of covering it.
            FormulaData C3 = FILLRGN(M2 >= M3, M12MN, M3); C3.SetAttrs("Brush#25FF0000");
            FormulaData C4 = FILLRGN(M2 < M3, M12MX, M3); C4.SetAttrs("Brush#50FF0000");

            // Same scheme one step slower: the M3/M4 fill starts from the edge of the M1-M3
            // envelope that faces M4.
            FormulaData C5 = FILLRGN(M3 >= M4, M123MN, M4); C5.SetAttrs("Brush#250000FF");
            FormulaData C6 = FILLRGN(M3 < M4, M123MX, M4); C6.SetAttrs("Brush#500000FF");

            // The M4/M5 fill starts from the edge of the four-line envelope facing M5.
            FormulaData C7 = FILLRGN(M4 >= M5, M1234MN, M5); C7.SetAttrs("Brush#25FF8C00");
            FormulaData C8 = FILLRGN(M4 < M5, M1234MX, M5); C8.SetAttrs("Brush#50FF8C00");

            // Only the five lines and eight fills are drawn; the envelope series serve just as
            // fill edges.
            return new FormulaPackage(new FormulaData[] { M1, M2, M3, M4, M5, C1, C2, C3, C4, C5, C6, C7, C8 }, "");
        }

    }

    /// <summary>
    /// Same layout and fill scheme as HK_5_X_MA, but each line is a two-pole Butterworth filter of
    /// the open/close midpoint instead of an EMA of the close.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_X_MA_Buttered : FormulaBase
    {

        public override string LongName { get { return "Plot on Price"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {

            base.DataProvider = DP;

            // The periods match the EMA version (12 to 240), so the two formulas differ only in
            // the smoothing and its input.
            FormulaData M1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); M3.Name = "M3"; M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); M4.Name = "M4"; M4.SetAttrs("Width2,ColorBlack");
           
            FormulaData M5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240); M5.Name = "M5"; M5.SetAttrs("Width2,ColorOrange");

            FormulaData M12MX = MAX(new FormulaData[] { M1, M2 }); M12MX.Name = "M12mx";
            FormulaData M12MN = MIN(new FormulaData[] { M1, M2 }); M12MN.Name = "M12mn";

            FormulaData M23MX = MAX(new FormulaData[] { M2, M3 }); M23MX.Name = "M23mx";
            FormulaData M23MN = MIN(new FormulaData[] { M2, M3 }); M23MN.Name = "M23mn";

            FormulaData M123MX = MAX(new FormulaData[] { M1, MAX(new FormulaData[] { M2, M3 }) }); M123MX.Name = "M123mx";
            FormulaData M123MN = MIN(new FormulaData[] { M1, MIN(new FormulaData[] { M2, M3 }) }); M123MN.Name = "M123mn";

            FormulaData M1234MX = MAX(new FormulaData[] { M1, MAX(new FormulaData[] { M2, MAX(new FormulaData[] { M3, M4 }) }) }); M1234MX.Name = "M1234mx";
            FormulaData M1234MN = MIN(new FormulaData[] { M1, MIN(new FormulaData[] { M2, MIN(new FormulaData[] { M3, M4 }) }) }); M1234MN.Name = "M1234mn";

            // The fills and envelope edges follow the same rules as in HK_5_X_MA.
            FormulaData C1 = FILLRGN(M1 >= M2, M1, M2); C1.SetAttrs("Brush#5000FF00");
            FormulaData C2 = FILLRGN(M1 < M2, M1, M2); C2.SetAttrs("Brush#50006400");

            FormulaData C3 = FILLRGN(M2 >= M3, M12MN, M3); C3.SetAttrs("Brush#25FF0000");
            FormulaData C4 = FILLRGN(M2 < M3, M12MX, M3); C4.SetAttrs("Brush#50FF0000");

            FormulaData C5 = FILLRGN(M3 >= M4, M123MN, M4); C5.SetAttrs("Brush#250000FF");
            FormulaData C6 = FILLRGN(M3 < M4, M123MX, M4); C6.SetAttrs("Brush#500000FF");

            FormulaData C7 = FILLRGN(M4 >= M5, M1234MN, M5); C7.SetAttrs("Brush#25FF8C00");
            FormulaData C8 = FILLRGN(M4 < M5, M1234MX, M5); C8.SetAttrs("Brush#50FF8C00");

            return new FormulaPackage(new FormulaData[] { M1, M2, M3, M4, M5, C1, C2, C3, C4, C5, C6, C7, C8 }, "");
        }

    }


}
