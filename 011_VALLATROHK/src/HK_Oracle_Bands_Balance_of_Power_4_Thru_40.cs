/*
 * Builds a chart study that scores each bar's balance between buying and selling pressure from its
 * open, high, low and close. It then tests that score against ten exponential averages of lengths
 * 4 to 40. Each average at or above zero adds 10 to a 0–100 Total, which is drawn with its 3-bar
 * average over a stack of ten 10-unit strips. Each strip belongs to one average and gets one brush
 * when that average is at or above zero and the other brush when it is below. All work happens in
 * one pass of Run, where later series are built from earlier ones, so the statements must keep
 * their order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_4_Thru_40()
            : base()
        {
        }



        #region IDataProvider Members

        /// <summary>
        /// Computes every series from the bars and returns the 42 output series in a fixed order:
        /// Total, TotalA, then four series per strip from the top strip (40-bar average) down to
        /// the bottom strip (4-bar average).
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is not used again. H, L, O and C below are members inherited from FormulaBase, so
            // the provider is stored on the base before the first of them is read.
            DataProvider = DP;


            FormulaData THL; //:IF ( (HighP - LowP) = 0, 0.00001, HighP - LowP); 
            // Bar range is the divisor in all six ratios below. A bar whose high equals its low
            // would divide by zero, so it gets 0.00001 instead. On such a bar, with open and close
            // at the same price, every numerator is 0 and BOP comes out 0.
            THL = IF(H - L == 0d, 0.00001, H - L);
            THL.Name = "THL";
            /* Must be Non-Zero for formula function  */

            FormulaData BuRBoO; //:(HighP - OpenP) / THL;   
            // The six ratios form three bullish and three bearish pairs, each a distance inside
            // the bar divided by its range. The pairs are open-to-high against low-to-open,
            // low-to-close against close-to-high, and the body in whichever direction it points.
            BuRBoO = (H - O) / THL;
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO; //:(OpenP - LowP) / THL; 
            BeRBoO = (O - L) / THL;
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC; //:(CloseP - LowP) / THL;
            BuRBoC = (C - L) / THL;
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC; //:(HighP - CloseP) / THL;
            BeRBoC = (H - C) / THL;
            BeRBoC.Name = "BeRBoC";

            // Only one of BuRBoOC and BeRBoOC can be non-zero on a bar. When close equals open the
            // C > O test fails, so the bearish branch runs and yields (O - C) / THL = 0.
            FormulaData BuRBoOC; //:IF(CloseP > OpenP, (CloseP - OpenP) / THL, 0);   
            BuRBoOC = IF( (C > O), (C - O) / THL, 0d );
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC; //:IF(CloseP > OpenP, 0, (OpenP - CloseP) / THL);
            BeRBoOC = IF( (C > O), 0d, (O - C) / THL );
            BeRBoOC.Name = "BeRBoOC";

            FormulaData BOP; //:((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3);  
            // The mean of the three bullish ratios minus the mean of the three bearish ratios
            // reduces to (C - O) / THL, since the high, low and open terms cancel. Example: O=10,
            // H=12, L=9, C=11 gives THL=3, a bullish mean of (2+2+1)/9 = 0.556 and a bearish mean
            // of (1+1+0)/9 = 0.222. BOP is then 0.333, which equals (11-10)/3. When open and close
            // lie inside the bar's range, BOP stays between -1 and 1.
            BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3d) - ((BeRBoO + BeRBoC + BeRBoOC) / 3d);
            BOP.Name = "BOP";

            FormulaData A5; //:IF( XAverage(BOP, 4) >= 0, 1, 0 );
            // Each A flag is 1 when the exponential average of BOP over its period is zero or
            // above, else 0, so a flat average counts as bullish. The periods step by 4 from 4 to
            // 40 while the name suffixes step by 5, so A5 uses 4 bars and A50 uses 40.
            A5 = IF(EMA(BOP, 4) >= 0d, 1d, 0d);
            A5.Name = "A5";

            FormulaData A10; //:IF( XAverage(BOP, 8) >= 0, 1, 0 ); 
            A10 = IF(EMA(BOP, 8) >= 0d, 1d, 0d);
            A10.Name = "A10";

            FormulaData A15; //:IF( XAverage(BOP, 12) >= 0, 1, 0 );
            A15 = IF(EMA(BOP, 12) >= 0d, 1d, 0d);
            A15.Name = "A15";

            FormulaData A20; //:IF( XAverage(BOP, 16) >= 0, 1, 0 );
            A20 = IF(EMA(BOP, 16) >= 0d, 1d, 0d);
            A20.Name = "A20";

            FormulaData A25; //:IF( XAverage(BOP, 20) >= 0, 1, 0 );
            A25 = IF(EMA(BOP, 20) >= 0d, 1d, 0d);
            A25.Name = "A25";

            FormulaData A30; //:IF( XAverage(BOP, 24) >= 0, 1, 0 );
            A30 = IF(EMA(BOP, 24) >= 0d, 1d, 0d);
            A30.Name = "A30";

            FormulaData A35; //:IF( XAverage(BOP, 28) >= 0, 1, 0 );    
            A35 = IF(EMA(BOP, 28) >= 0d, 1d, 0d);
            A35.Name = "A35";

            FormulaData A40; //:IF( XAverage(BOP, 32) >= 0, 1, 0 );  
            A40 = IF(EMA(BOP, 32) >= 0d, 1d, 0d);
            A40.Name = "A40";

            FormulaData A45; //:IF( XAverage(BOP, 36) >= 0, 1, 0 );  
            A45 = IF(EMA(BOP, 36) >= 0d, 1d, 0d);
            A45.Name = "A45";

            FormulaData A50; //:IF( XAverage(BOP, 40) >= 0, 1, 0 );  
            A50 = IF(EMA(BOP, 40) >= 0d, 1d, 0d);
            A50.Name = "A50";

            FormulaData Total; //:(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;  
            // Adds up the ten 0/1 flags and scales by 10, giving 0 to 100 in steps of 10. Example:
            // averages of length 4 through 16 at or above zero and 20 through 40 below give 4 × 10
            // = 40. The total counts flags only, not which strips they belong to.
            Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
            Total.Name = "Total";
            { Total.SetAttrs("Width3,ColorBlack"); }

            FormulaData TotalA; //:Average(Total, 3);
            // Simple 3-bar average of Total, so it can fall between Total's steps. Totals of 40,
            // 50 and 60 give 50, and 40, 40, 50 give about 43.3.
            TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            { TotalA.SetAttrs("Width3,ColorRed"); }

            FormulaData width; //:11;
            width = 11d;
            width.Name = "width";

            FormulaData lowest; //:0;
            lowest = 0d;
            lowest.Name = "lowest";

            FormulaData highest; //:110;
            highest = 110d;
            highest.Name = "highest";

            FormulaData BandWidth; //:(highest - lowest)/width;
            // (110 - 0) / 11 = 10, so each band step is 10 units, the same amount each flag adds
            // to Total.
            BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            FormulaData band1; //:highest - BandWidth;
            // band1 is 100 and each following band is 10 lower, so bandk = 110 - 10k and band11 =
            // 0. These eleven levels bound ten strips on the same 0–100 scale Total uses.
            band1 = (highest - BandWidth);
            band1.Name = "band1";
            { band1.SetAttrs("Width2,ColorBlack"); }

            FormulaData band2; //:band1 - BandWidth; 
            band2 = (band1 - BandWidth);
            band2.Name = "band2";
            { band2.SetAttrs("Width2,ColorBlack"); }

            FormulaData band3; //:band2 - BandWidth;   
            band3 = (band2 - BandWidth);
            band3.Name = "band3";
            { band3.SetAttrs("Width2,ColorBlack"); }

            FormulaData band4; //:band3 - BandWidth; 
            band4 = (band3 - BandWidth);
            band4.Name = "band4";
            { band4.SetAttrs("Width2,ColorBlack"); }

            FormulaData band5; //:band4 - BandWidth;  
            band5 = (band4 - BandWidth);
            band5.Name = "band5";
            { band5.SetAttrs("Width2,ColorBlack"); }

            FormulaData band6; //:band5 - BandWidth;   
            band6 = (band5 - BandWidth);
            band6.Name = "band6";
            { band6.SetAttrs("Width2,ColorBlack"); }

            FormulaData band7; //:band6 - BandWidth;    
            band7 = (band6 - BandWidth);
            band7.Name = "band7";
            { band7.SetAttrs("Width2,ColorBlack"); }

            FormulaData band8; //:band7 - BandWidth; 
            band8 = (band7 - BandWidth);
            band8.Name = "band8";
            { band8.SetAttrs("Width2,ColorBlack"); }

            FormulaData band9; //:band8 - BandWidth;  
            band9 = (band8 - BandWidth);
            band9.Name = "band9";
            { band9.SetAttrs("Width2,ColorBlack"); }

            FormulaData band10; //:band9 - BandWidth;   
            band10 = (band9 - BandWidth);
            band10.Name = "band10";
            { band10.SetAttrs("Width2,ColorBlack"); }

            FormulaData band11; //:band10- BandWidth;
            band11 = (band10 - BandWidth);
            band11.Name = "band11";
            { band11.SetAttrs("Width2,ColorBlack"); }


            FormulaData track1_AR50; //:IF (A50, band1, band2);
            // The top strip, 90 to 100, belongs to A50 (the 40-bar average). The two tracks always
            // hold band1 and band2; the flag only decides which track is the upper one, and they
            // swap whenever A50 changes.
            track1_AR50 = IF(A50 == 1d, band1, band2);
            track1_AR50.Name = "track1_AR50";
            {  track1_AR50.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR50; //:IF (A50, band2, band1);
            track2_AR50 = IF(A50 == 1d, band2, band1);
            track2_AR50.Name = "track2_AR50";
            {   track2_AR50.SetAttrs("width2,ColorBlack"); }

            FormulaData AR50; //:FILLRGN (A50, track1_AR50, track2_AR50, RGB(0, 128, 0), 70);
            // Both fills span the same pair of tracks and differ only in their condition and
            // brush. Because A50 is built as either 1 or 0, exactly one of the two conditions
            // holds on each bar.
            AR50 = FILLRGN(A50 == 1d, track1_AR50, track2_AR50);
            { AR50.SetAttrs("Brush#70008000"); }

            FormulaData AR50a; //:FILLRGN (!A50, track1_AR50, track2_AR50, RGB(128, 0, 0), 70);
            AR50a = FILLRGN(A50 == 0d, track1_AR50, track2_AR50);
            { AR50a.SetAttrs("Brush#70800000"); }



            FormulaData track1_AR45; //:IF (A45, band2, band3); 
            // Same pattern one strip lower: A45, the 36-bar average, owns 80 to 90.
            track1_AR45 = IF(A45 == 1d, band2, band3);
            track1_AR45.Name = "track1_AR45";
            { track1_AR45.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR45; //:IF (A45, band3, band2);
            track2_AR45 = IF(A45 == 1d, band3, band2);
            track2_AR45.Name = "track2_AR45";
            {  track2_AR45.SetAttrs("width2,ColorBlack"); }

            FormulaData AR45; //:FILLRGN (A45, track1_AR45, track2_AR45, RGB(0, 128, 0), 70);    
            AR45 = FILLRGN(A45 == 1d, track1_AR45, track2_AR45);
            { AR45.SetAttrs("Brush#70008000"); }

            FormulaData AR45a; //:FILLRGN (!A45, track1_AR45, track2_AR45, RGB(128, 0, 0), 70);  
            AR45a = FILLRGN(A45 == 0d, track1_AR45, track2_AR45);
            { AR45a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR40; //:IF (A40, band3, band4);
            // A40, the 32-bar average, owns 70 to 80.
            track1_AR40 = IF(A40 == 1d, band3, band4);
            track1_AR40.Name = "track1_AR40";
            {  track1_AR40.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR40; //:IF (A40, band4, band3);
            track2_AR40 = IF(A40 == 1d, band4, band3);
            track2_AR40.Name = "track2_AR40";
            {  track2_AR40.SetAttrs("width2,ColorBlack"); }

            FormulaData AR40; //:FILLRGN (A40, track1_AR40, track2_AR40, RGB(0, 128, 0), 70);  
            AR40 = FILLRGN(A40 == 1d, track1_AR40, track2_AR40);
            { AR40.SetAttrs("Brush#70008000"); }

            FormulaData AR40a; //:FILLRGN (!A40, track1_AR40, track2_AR40, RGB(128, 0, 0), 70);
            AR40a = FILLRGN(A40 == 0d, track1_AR40, track2_AR40);
            { AR40a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR35; //:IF (A35, band4, band5);      
            // A35, the 28-bar average, owns 60 to 70.
            track1_AR35 = IF(A35 == 1d, band4, band5);
            track1_AR35.Name = "track1_AR35";
            {  track1_AR35.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR35; //:IF (A35, band5, band4); 
            track2_AR35 = IF(A35 == 1d, band5, band4);
            track2_AR35.Name = "track2_AR35";
            {  track2_AR35.SetAttrs("width2,ColorBlack"); }

            FormulaData AR35; //:FILLRGN (A35, track1_AR35, track2_AR35, RGB(0, 128, 0), 70); 
            AR35 = FILLRGN(A35 == 1d, track1_AR35, track2_AR35);
            { AR35.SetAttrs("Brush#70008000"); }

            FormulaData AR35a; //:FILLRGN (!A35, track1_AR35, track2_AR35, RGB(128, 0, 0), 70); 
            AR35a = FILLRGN(A35 == 0d, track1_AR35, track2_AR35);
            { AR35a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR30; //:IF (A30, band5, band6);         
            // A30, the 24-bar average, owns 50 to 60.
            track1_AR30 = IF(A30 == 1d, band5, band6);
            track1_AR30.Name = "track1_AR30";
            {  track1_AR30.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR30; //:IF (A30, band6, band5);
            track2_AR30 = IF(A30 == 1d, band6, band5);
            track2_AR30.Name = "track2_AR30";
            {  track2_AR30.SetAttrs("width2,ColorBlack"); }

            FormulaData AR30; //:FILLRGN (A30, track1_AR30, track2_AR30, RGB(0, 128, 0), 70);  
            AR30 = FILLRGN(A30 == 1d, track1_AR30, track2_AR30);
            { AR30.SetAttrs("Brush#70008000"); }

            FormulaData AR30a; //:FILLRGN (!A30, track1_AR30, track2_AR30, RGB(128, 0, 0), 70);  
            AR30a = FILLRGN(A30 == 0d, track1_AR30, track2_AR30);
            { AR30a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR25; //:IF (A25, band6, band7);      
            // A25, the 20-bar average, owns 40 to 50.
            track1_AR25 = IF(A25 == 1d, band6, band7);
            track1_AR25.Name = "track1_AR25";
            {  track1_AR25.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR25; //:IF (A25, band7, band6);
            track2_AR25 = IF(A25 == 1d, band7, band6);
            track2_AR25.Name = "track2_AR25";
            {  track2_AR25.SetAttrs("width2,ColorBlack"); }

            FormulaData AR25; //:FILLRGN (A25, track1_AR25, track2_AR25, RGB(0, 128, 0), 70);  
            AR25 = FILLRGN(A25 == 1d, track1_AR25, track2_AR25);
            { AR25.SetAttrs("Brush#70008000"); }

            FormulaData AR25a; //:FILLRGN (!A25, track1_AR25, track2_AR25, RGB(128, 0, 0), 70); 
            AR25a = FILLRGN(A25 == 0d, track1_AR25, track2_AR25);
            { AR25a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR20; //:IF (A20, band7, band8);       
            // A20, the 16-bar average, owns 30 to 40.
            track1_AR20 = IF(A20 == 1d, band7, band8);
            track1_AR20.Name = "track1_AR20";
            {  track1_AR20.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR20; //:IF (A20, band8, band7);
            track2_AR20 = IF(A20 == 1d, band8, band7);
            track2_AR20.Name = "track2_AR20";
            {  track2_AR20.SetAttrs("width2,ColorBlack"); }

            FormulaData AR20; //:FILLRGN (A20, track1_AR20, track2_AR20, RGB(0, 128, 0), 70); 
            AR20 = FILLRGN(A20 == 1d, track1_AR20, track2_AR20);
            { AR20.SetAttrs("Brush#70008000"); }

            FormulaData AR20a; //:FILLRGN (!A20, track1_AR20, track2_AR20, RGB(128, 0, 0), 70);
            AR20a = FILLRGN(A20 == 0d, track1_AR20, track2_AR20);
            { AR20a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR15; //:IF (A15, band8, band9);        
            // A15, the 12-bar average, owns 20 to 30.
            track1_AR15 = IF(A15 == 1d, band8, band9);
            track1_AR15.Name = "track1_AR15";
            {  track1_AR15.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR15; //:IF (A15, band9, band8);
            track2_AR15 = IF(A15 == 1d, band9, band8);
            track2_AR15.Name = "track2_AR15";
            { track2_AR15.SetAttrs("width2,ColorBlack"); }

            FormulaData AR15; //:FILLRGN (A15, track1_AR15, track2_AR15, RGB(0, 128, 0), 70); 
            AR15 = FILLRGN(A15 == 1d, track1_AR15, track2_AR15);
            { AR15.SetAttrs("Brush#70008000"); }

            FormulaData AR15a; //:FILLRGN (!A15, track1_AR15, track2_AR15, RGB(128, 0, 0), 70);
            AR15a = FILLRGN(A15 == 0d, track1_AR15, track2_AR15);
            { AR15a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR10; //:IF (A10, band9, band10);      
            // A10, the 8-bar average, owns 10 to 20.
            track1_AR10 = IF(A10 == 1d, band9, band10);
            track1_AR10.Name = "track1_AR10";
            {  track1_AR10.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR10; //:IF (A10, band10, band9);
            track2_AR10 = IF(A10 == 1d, band10, band9);
            track2_AR10.Name = "track2_AR10";
            {  track2_AR10.SetAttrs("width2,ColorBlack"); }

            FormulaData AR10; //:FILLRGN (A10, track1_AR10, track2_AR10, RGB(0, 128, 0), 70); 
            AR10 = FILLRGN(A10 == 1d, track1_AR10, track2_AR10);
            { AR10.SetAttrs("Brush#70008000"); }

            FormulaData AR10a; //:FILLRGN (!A10, track1_AR10, track2_AR10, RGB(128, 0, 0), 70);
            AR10a = FILLRGN(A10 == 0d, track1_AR10, track2_AR10);
            { AR10a.SetAttrs("Brush#70800000"); }


            FormulaData track1_AR5; //:IF (A5, band10, band11);        
            // The bottom strip, 0 to 10, belongs to A5, the 4-bar average. From bottom to top, the
            // strips follow average length from shortest to longest.
            track1_AR5 = IF(A5 == 1d, band10, band11);
            track1_AR5.Name = "track1_AR5";
            { track1_AR5.SetAttrs("width2,ColorBlack"); }

            FormulaData track2_AR5; //:IF (A5, band11, band10); 
            track2_AR5 = IF(A5 == 1d, band11, band10);
            track2_AR5.Name = "track2_AR5";
            { track2_AR5.SetAttrs("width2,ColorBlack"); }

            FormulaData AR5; //:FILLRGN (A5, track1_AR5, track2_AR5, RGB(0, 128, 0), 70);   
            AR5 = FILLRGN(A5 == 1d, track1_AR5, track2_AR5);
            { AR5.SetAttrs("Brush#70008000"); }

            FormulaData AR5a; //:FILLRGN (!A5, track1_AR5, track2_AR5, RGB(128, 0, 0), 70);
            // AR5a is the last fill. The SETTEXTVISIBLE calls that follow pass false for both
            // tracks of all ten strips and for no other series.
            AR5a= FILLRGN(A5 == 0d, track1_AR5, track2_AR5);
            { AR5a.SetAttrs("Brush#70800000"); }
            



            //text
            { SETTEXTVISIBLE(track1_AR5, false); }
            { SETTEXTVISIBLE(track2_AR5, false); }
            { SETTEXTVISIBLE(track1_AR10, false); }
            { SETTEXTVISIBLE(track2_AR10, false); }
            { SETTEXTVISIBLE(track1_AR15, false); }
            { SETTEXTVISIBLE(track2_AR15, false); }
            { SETTEXTVISIBLE(track1_AR20, false); }
            { SETTEXTVISIBLE(track2_AR20, false); }
            { SETTEXTVISIBLE(track1_AR25, false); }
            { SETTEXTVISIBLE(track2_AR25, false); }
            { SETTEXTVISIBLE(track1_AR30, false); }
            { SETTEXTVISIBLE(track2_AR30, false); }
            { SETTEXTVISIBLE(track1_AR35, false); }
            { SETTEXTVISIBLE(track2_AR35, false); }
            { SETTEXTVISIBLE(track1_AR40, false); }
            { SETTEXTVISIBLE(track2_AR40, false); }
            { SETTEXTVISIBLE(track1_AR45, false); }
            { SETTEXTVISIBLE(track2_AR45, false); }
            { SETTEXTVISIBLE(track1_AR50, false); }
            { SETTEXTVISIBLE(track2_AR50, false); }





            // Only the series listed here go into the package; the A flags, BOP parts, constants
            // and band levels feed them but are not in it. The order is Total, TotalA, then
            // track1, track2, fill and opposite fill for each strip from AR50 down to AR5, 42
            // series in all.
            return new FormulaPackage(new FormulaData[] {Total, TotalA, track1_AR50, track2_AR50, AR50, AR50a,track1_AR45, track2_AR45, AR45, AR45a, track1_AR40,track2_AR40,AR40,AR40a,track1_AR35,track2_AR35,AR35,AR35a,track1_AR30,track2_AR30,AR30,AR30a,track1_AR25,track2_AR25,AR25,AR25a,track1_AR20,track2_AR20,AR20,AR20a,track1_AR15,track2_AR15,AR15,AR15a,track1_AR10,track2_AR10,AR10,AR10a,track1_AR5,track2_AR5,AR5,AR5a  }, "");
        }

        /// <summary>
        /// Name returned for the study; Description below returns an empty string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion










    }
}
