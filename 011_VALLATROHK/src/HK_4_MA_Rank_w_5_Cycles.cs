/*
 * Builds a chart signal that combines two measures. First it ranks the ordering of four moving
 * averages of a chosen price into a trend score from -5 to +5. Then it blends five double-smoothed
 * stochastic readings into an oscillator from 0 to 100. Run computes every series in one pass from
 * the data provider. It returns only the Long and Short flags and their two shaded regions; the
 * other series are intermediate steps.
 */
using System;
using System.Drawing;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_MA_Rank_w_5_Cycles : FormulaBase
    {
        /// <summary>
        /// Parameter values used by Run: CY1–CY5 set the oscillator look-back windows, N1–N4 set
        /// the moving-average lengths and TYPE1 selects the price.
        /// </summary>
        public double CY1, CY2, CY3, CY4, CY5, N1, N2, N3, N4, TYPE1;
        /// <summary>
        /// Registers the ten numeric inputs; the "1" and "8" strings given for Type1 match the
        /// eight price choices in Run.
        /// </summary>
        public HK_4_MA_Rank_w_5_Cycles() : base()
        {
            this.AddParam("CY1", "3", "2", "1000", "", FormulaParamType.Double);
            this.AddParam("CY2", "6", "4", "1000", "", FormulaParamType.Double);
            this.AddParam("CY3", "9", "6", "1000", "", FormulaParamType.Double);
            this.AddParam("CY4", "12", "8", "1000", "", FormulaParamType.Double);
            this.AddParam("CY5", "15", "10", "1000", "", FormulaParamType.Double);
            this.AddParam("N1", "5", "2", "1000", "", FormulaParamType.Double);
            this.AddParam("N2", "20", "4", "1000", "", FormulaParamType.Double);
            this.AddParam("N3", "60", "8", "1000", "", FormulaParamType.Double);
            this.AddParam("N4", "120", "10", "1000", "", FormulaParamType.Double);            
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider must be set before any OPEN, HIGH, LOW, CLOSE, C, H or L series is read
            // below.
            this.DataProvider = DP;

            // Picks the price per bar: for example TYPE1 = 5 gives (OPEN+CLOSE)/2. Any value other
            // than 1–7 falls through to the average of all four prices.
            FormulaData PRICE_=IF(TYPE1==1, OPEN, IF(TYPE1==2, HIGH, IF(TYPE1==3, LOW, IF (TYPE1==4, CLOSE, IF(TYPE1==5, (OPEN+CLOSE)/2, IF(TYPE1==6, (HIGH+LOW)/2,IF(TYPE1==7, (HIGH+LOW+CLOSE)/3, (OPEN+HIGH+LOW+CLOSE)/4)))))));PRICE_.Name="Price";
            FormulaData SMA1=MA(PRICE_, N1);SMA1.Name="SMA1";
            FormulaData SMA2=MA(PRICE_, N2);SMA2.Name="SMA2";
            FormulaData SMA3=MA(PRICE_, N3);SMA3.Name="SMA3";
            FormulaData SMA4=MA(PRICE_, N4);SMA4.Name="SMA4";
            // Each condition below demands one strict order of all four averages, so at most one
            // of them can hold on a bar. P5 fires when the shortest average is above the next and
            // so on down to the longest, which is a full bullish stack.
            FormulaData P5=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,+5,0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,+4,0);Con4A.Name="Con4A";
            FormulaData Con4B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,+4,0);Con4B.Name="Con4B";
            FormulaData Con4C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,+4,0);Con4C.Name="Con4C";
            // Three distinct orderings each score +4; because they exclude one another, their sum
            // is 4 or 0, never 8 or 12.
            FormulaData P4=Con4A+Con4B+Con4C;P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,+3,0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,+2,0);Con2A.Name="Con2A";
            FormulaData Con2B=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,+2,0);Con2B.Name="Con2B";
            FormulaData Con2C=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,+2,0);Con2C.Name="Con2C";
            FormulaData Con2D=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,+2,0);Con2D.Name="Con2D";
            FormulaData P2=Con2A+Con2B+Con2C+Con2D;P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,+1,0);Con1A.Name="Con1A";
            FormulaData Con1B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,+1,0);Con1B.Name="Con1B";
            FormulaData P1=Con1A+Con1B;P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative group mirrors the positive one, with M5 as the fully inverted stack
            // (longest on top).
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
            // Total lies in -5..+5. Equal averages fail every strict comparison, as does any
            // ordering not listed above, and both leave Total at 0.
            FormulaData Total=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;Total.Name="Total";Total.SetAttrs("ColorBlack");
            // Raw stochastic: where close sits within the CY1-bar low-to-high range, as a fraction
            // (0 at the low, 1 at the high), smoothed by a 3-bar EMA.
            FormulaData Z0=EMA((C-LLV(L, CY1))/(HHV(H, CY1)-LLV(L, CY1)), 3);Z0.Name="Z0";
            FormulaData Z1=EMA((C-LLV(L, CY2))/(HHV(H, CY2)-LLV(L, CY2)), 3);Z1.Name="Z1";
            FormulaData Z2=EMA((C-LLV(L, CY3))/(HHV(H, CY3)-LLV(L, CY3)), 3);Z2.Name="Z2";
            FormulaData Z3=EMA((C-LLV(L, CY4))/(HHV(H, CY4)-LLV(L, CY4)), 3);Z3.Name="Z3";
            FormulaData Z4=EMA((C-LLV(L, CY5))/(HHV(H, CY5)-LLV(L, CY5)), 3);Z4.Name="Z4";
            // Applies the same stochastic again, this time to Z0 over its own CY1 window, to get a
            // second-order reading.
            FormulaData A0=EMA((Z0-LLV(Z0, CY1))/(HHV(Z0, CY1)-LLV(Z0, CY1)), 3);A0.Name="A0";
            FormulaData A1=EMA((Z1-LLV(Z1, CY2))/(HHV(Z1, CY2)-LLV(Z1, CY2)), 3);A1.Name="A1";
            FormulaData A2=EMA((Z2-LLV(Z2, CY3))/(HHV(Z2, CY3)-LLV(Z2, CY3)), 3);A2.Name="A2";
            FormulaData A3=EMA((Z3-LLV(Z3, CY4))/(HHV(Z3, CY4)-LLV(Z3, CY4)), 3);A3.Name="A3";
            FormulaData A4=EMA((Z4-LLV(Z4, CY5))/(HHV(Z4, CY5)-LLV(Z4, CY5)), 3);A4.Name="A4";
            // Weights the five cycles 1 to 5 (weights sum to 15, so the result stays a weighted
            // mean). It then smooths twice with a 2-bar MA and scales by 100. For example, all A
            // values at 0.6 give OST = 60.
            FormulaData OST=(MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15, 2), 2))*100;OST.Name="OST";
            // Splits the oscillator at its 50 midline. Con3 and Con4 compare it with the previous
            // bar, so a flat bar sets neither.
            FormulaData Con1=(OST>= 50);Con1.Name="Con1";
            FormulaData Con2=(OST<50);Con2.Name="Con2";
            FormulaData Con3=(OST>REF(OST, 1));Con3.Name="Con3";
            FormulaData Con4=(OST<REF(OST, 1));Con4.Name="Con4";
            // The four states pair the side of 50 with the direction of the oscillator; a flat bar
            // leaves all four at 0.
            FormulaData BullRise=IF(Con1 & Con3, 1, 0);BullRise.Name="BullRise";BullRise.SetAttrs("ColorLime");
            FormulaData BullFall=IF(Con1 & Con4, 1, 0);BullFall.Name="BullFall";BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall=IF(Con2 & Con4, 1, 0);BearFall.Name="BearFall";BearFall.SetAttrs("ColorRed");
            FormulaData BearRise=IF(Con2 & Con3, 1, 0);BearRise.Name="BearRise";BearRise.SetAttrs("ColorDarkRed");
            // Because BullRise and BearRise cover both sides of 50, Long reduces to a positive
            // trend score with a rising oscillator.
            FormulaData Long=(Total>0 & BullRise==1) | (Total>0 & BearRise==1);Long.Name="Long";Long.SetAttrs("ColorGreen");
            // Likewise, Short is a negative trend score with a falling oscillator.
            FormulaData Short=(Total<0 & BullFall==1) | (Total<0 & BearFall==1);Short.Name="Short";Short.SetAttrs("ColorRed");
            // Shades the bars where Long is set, using 0 and 1 as the bounds. PlotDn passes the
            // same bounds in the opposite order.
            FormulaData PlotUp=FILLRGN(Long>0, 0, 1);PlotUp.Name="PlotUp";PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn=FILLRGN(Short>0, 1, 0);PlotDn.Name="PlotDn";PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
            
            //輸出區//
            return new FormulaPackage(new FormulaData[] { 
                Long,Short,PlotUp,PlotDn
               
            }, "");
        }

        

        public override string LongName
        {
            // Display name shown for this formula.
            get { return "Rank"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
