/*
 * Produces long and short state series and two shaded bands. The rank score is built the same way
 * as in the event formula: four moving averages of the open/high/low/close mean, scored -5 to 5 by
 * their strict order. It is confirmed by a stack of three median-price averages that yields 1, -1
 * or 0. Long needs both values positive and Short needs both negative. Each shaded region is then
 * drawn from its state. DataProvider is set before O, H, L and C are read.
 */
using System;

using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using System.Runtime.CompilerServices;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Median_Price_in_a_Row  : FormulaBase 
    {       
        
        /// <summary>
        /// These fields serve as the periods of the four rank averages. They are registered in the
        /// constructor as integer parameters with matching names.
        /// </summary>
        public Double N1 ;
        public Double N2 ;
        public Double N3 ;
        public Double N4 ;
        
        
        #region Constructor
        public HK_4_MA_Rank_w_3_Median_Price_in_a_Row() 
        {
            AddParam("N1", "5", "2", "200", "" , FormulaParamType.ParamInt);
            AddParam("N2", "20", "4", "250", "" , FormulaParamType.ParamInt);
            AddParam("N3", "60", "8", "300", "" , FormulaParamType.ParamInt);
            AddParam("N4", "120", "10", "350", "" , FormulaParamType.ParamInt);
        }
        #endregion
        
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return "" ; } }
        
        public override FormulaPackage Run(IDataProvider DP)
        {     
            DataProvider = DP;
            
            // Per-bar mean of the four prices. For example, O=10, H=12, L=9 and C=11 give 10.5.
            FormulaData Pri  = (O + H + L + C) / 4;
            Pri.Name = "Price";
            
            
            FormulaData SMA1   = MA(Pri, N1);
            SMA1.Name = "SMA1"; // rename the array - optional
            FormulaData SMA2   = MA(Pri, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3   = MA(Pri, N3);
            SMA3.Name = "SMA3"; 
            FormulaData SMA4   = MA(Pri, N4);
            SMA4.Name = "SMA4"; 
            
            // Each test is one strict order of the four averages, so at most one holds per bar.
            // For example, 12>11>10>9 gives P5=5 and every other term 0.
            FormulaData P5    = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            // This adds conditions that exclude each other, so the result is 0 or 4. The other
            // summed groups follow the same rule.
            FormulaData P4    = ((Con4A + Con4B + Con4C)) ;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData P3    = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con2A    = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B    = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C    = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D    = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2       = ((Con2A + Con2B + Con2C + Con2D)) ;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con1A    = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B    = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1       = ((Con1A + Con1B)) ;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            
            
            // The negative side mirrors the positive one, with the full reverse stack scored -5.
            FormulaData M5    = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4    = ((ConM4A + ConM4B + ConM4C)) ;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData M3    = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM2A    = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B    = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C    = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D    = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2       = ((ConM2A + ConM2B + ConM2C + ConM2D)) ;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM1A    = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B    = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1       = ((ConM1A + ConM1B)) ;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            
            // The result lies between -5 and 5. It is 0 on any tie between averages and for the
            // two orders no condition covers: SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1 ;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            
            
            
            
            
            
            
            // The median price (H+L)/2 is smoothed over fixed 5, 8 and 13 bars; these periods are
            // not parameters. For example, H=12 and L=8 give a median of 10.
            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 8);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 13);
            Blue.Name = "Blue";
            
            // D is 1 only for the strict stack Green>Red>Blue and -1 for the strict reverse. Any
            // other order or any tie gives 0. For example, 10.4, 10.2 and 10.0 give 1.
            FormulaData D = IF((Green > Red) & (Red > Blue), 1, IF((Green < Red) & (Red < Blue), -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");
            
            
            
            
            
            
            // Long is 1 when Total is positive and D is 1. For example, Total=3 with D=1 gives 1,
            // but Total=3 with D=0 gives 0. Long and Short are never 1 on the same bar.
            FormulaData Long   = Total > 0 & D > 0;
            Long.Name = "Long";
            FormulaData Short  = Total < 0 & D < 0;
            Short.Name = "Short";
            
            // Shades the span between 0 and 1 on bars where Long is 1. PlotDn below passes the
            // same two bounds in reverse order for Short bars.
            FormulaData PlotUp    = FILLRGN((Long > 0), 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            
            FormulaData PlotDn  = FILLRGN((Short > 0), 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
            
            // Four series are packaged: the two 0/1 states and their two shaded bands. Total, D
            // and the median averages are named but are not part of this list.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
        }
        
    }

}
