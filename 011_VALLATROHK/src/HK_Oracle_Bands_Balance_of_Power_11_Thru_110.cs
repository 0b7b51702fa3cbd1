using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Scores each bar's balance of power, smooths it with ten EMAs of 11, 22, ... 110 bars, and
    /// plots how many of those EMAs are at or above zero on a 0 to 100 scale. A ribbon of ten
    /// stacked strips shows each EMA's sign separately, with the longest period at the top and the
    /// shortest at the bottom.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_11_Thru_110: FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_11_Thru_110()
        {
            
        }

        public override string LongName => "Bands";

        public override string Description => "";

        /// <summary>
        /// Builds every series in one pass and returns only the plotted ones. DataProvider is
        /// assigned first, before any price series such as H, L, O or C is used in an expression.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The bar range is the divisor of all six ratios below. A bar with H equal to L gets
            // 0.00001 instead of zero. On such a bar O and C also sit at that price, so every
            // numerator is 0 and the ratios come out as 0, not a division by zero.
            FormulaData THL = IF(H-L==0,0.00001,H-L);
            THL.Name="THL";
            
            // For a bar inside its range each ratio lies in 0..1. The opening pair always adds up
            // to 1, and so does the closing pair. Example: O=10, H=12, L=9, C=11 gives a range of
            // 3, BuRBoO=2/3, BeRBoO=1/3, BuRBoC=2/3 and BeRBoC=1/3.
            FormulaData BuRBoO = (H - O) / THL;
            BuRBoO.Name="BuRBoO";
            FormulaData BeRBoO = (O - L) / THL;
            BeRBoO.Name="BeRBoO";
            FormulaData BuRBoC = (C - L) / THL;
            BuRBoC.Name="BuRBoC";
            FormulaData BeRBoC = (H - C) / THL;
            BeRBoC.Name="BeRBoC";
            // The body terms are split by direction, so at most one of them is nonzero on a bar.
            // When C equals O, both are 0. In the example bar, C>O gives BuRBoOC=1/3 and
            // BeRBoOC=0.
            FormulaData BuRBoOC = IF(C>O,(C - O) / THL,0);
            BuRBoOC.Name="BuRBoOC";
            FormulaData BeRBoOC = IF(C>O,0,(O - C) / THL);
            BeRBoOC.Name="BeRBoOC";

            // The bull average minus the bear average falls in -1..1. Example bar: (2/3+2/3+1/3)/3
            // - (1/3+1/3+0)/3 = 5/9 - 2/9 = 1/3.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
            BOP.Name="BOP";

            // Each flag is 1 when the EMA of BOP over its period is at or above zero, so exactly
            // zero counts as 1. The periods run 11, 22, ... 110 in steps of 11. The number in a
            // flag's name is not its period.
            FormulaData A5=IF(EMA(BOP,11)>=0,1,0);
            A5.Name="A5";
            FormulaData A10=IF(EMA(BOP,22)>=0,1,0);
            A10.Name="A10";
            FormulaData A15=IF(EMA(BOP,33)>=0,1,0);
            A15.Name="A15";
            FormulaData A20=IF(EMA(BOP,44)>=0,1,0);
            A20.Name="A20";
            FormulaData A25=IF(EMA(BOP,55)>=0,1,0);
            A25.Name="A25";
            FormulaData A30=IF(EMA(BOP,66)>=0,1,0);
            A30.Name="A30";
            FormulaData A35=IF(EMA(BOP,77)>=0,1,0);
            A35.Name="A35";
            FormulaData A40=IF(EMA(BOP,88)>=0,1,0);
            A40.Name="A40";
            FormulaData A45=IF(EMA(BOP,99)>=0,1,0);
            A45.Name="A45";
            FormulaData A50=IF(EMA(BOP,110)>=0,1,0);
            A50.Name="A50";
            // The count of flags equal to 1, times 10, gives 0..100 in steps of 10. For example,
            // seven EMAs at or above zero give 70.
            FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name="Total";
            Total.SetAttrs("Width3,ColorBlack");
                               // A 3-bar simple average of Total, which softens its 10-point
                               // jumps. Example: 60, 70, 90 gives about 73.3.
                               var TotalA=MA(Total,3);
                               TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // A constant line at 50, the middle of Total's scale, where five of the ten flags are
            // 1.
            var yell=(FormulaData)50;
            yell.SetAttrs(" Color#FF000000,Width2,Label50"); 

                               // These three constants set the ribbon's geometry. BandWidth =
                               // (110-0)/11 = 10.
                               FormulaData width=(FormulaData)11;
            width.Name = "width";
            FormulaData lowest=(FormulaData)0;
            			lowest.Name = "lowest";
            FormulaData highest=(FormulaData)110;
            highest.Name = "highest";
            FormulaData BandWidth=(highest-lowest)/width;
            BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from highest. This gives band1=100, band2=90 and
            // so on down to band11=0. The eleven levels bound ten strips of height 10, one per
            // flag, on the same scale as Total.
            FormulaData band1=highest-BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            
                               // Top strip, 100 to 90, for A50 (110-bar EMA). The two tracks swap
                               // between the strip's edges: when the flag is 1, track1 is the
                               // upper band. Otherwise track1 is the lower band and track2 the
                               // upper.
                               FormulaData track1_AR50= IF(A50==1,band1,band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50==1,band2,band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");


            // The two fills use complementary conditions and different brushes, both between the
            // same pair of tracks. On each bar exactly one of them paints the strip, depending on
            // the flag.
            var filrUB50=FILLRGN(A50==1,track1_AR50,track2_AR50);
            filrUB50.SetAttrs("Brush#70008000");
             var filrUR50=FILLRGN(A50==0,track1_AR50,track2_AR50);
            filrUR50.SetAttrs("Brush#70800000");

            // Strip 90 to 80 for A45 (99-bar EMA), built the same way as the top strip.
            FormulaData track1_AR45= IF(A45==1,band2,band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45==1,band3,band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");


            var filrUB45=FILLRGN(A45==1,track1_AR45,track2_AR45);
            filrUB45.SetAttrs("Brush#70008000");
             var filrUR45=FILLRGN(A45==0,track1_AR45,track2_AR45);
            filrUR45.SetAttrs("Brush#70800000");

            
            // Strip 80 to 70 for A40 (88-bar EMA).
            FormulaData track1_AR40= IF(A40==1,band3,band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40==1,band4,band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");


            var filrUB40=FILLRGN(A40==1,track1_AR40,track2_AR40);
            filrUB40.SetAttrs("Brush#70008000");
             var filrUR40=FILLRGN(A40==0,track1_AR40,track2_AR40);
            filrUR40.SetAttrs("Brush#70800000");


            // Strip 70 to 60 for A35 (77-bar EMA).
            FormulaData track1_AR35= IF(A35==1,band4,band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35==1,band5,band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");


            var filrUB35=FILLRGN(A35==1,track1_AR35,track2_AR35);
            filrUB35.SetAttrs("Brush#70008000");
             var filrUR35=FILLRGN(A35==0,track1_AR35,track2_AR35);
            filrUR35.SetAttrs("Brush#70800000");

            // Strip 60 to 50 for A30 (66-bar EMA). Its lower edge coincides with the constant 50
            // line.
            FormulaData track1_AR30= IF(A30==1,band5,band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30==1,band6,band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");


            var filrUB30=FILLRGN(A30==1,track1_AR30,track2_AR30);
            filrUB30.SetAttrs("Brush#70008000");
             var filrUR30=FILLRGN(A30==0,track1_AR30,track2_AR30);
            filrUR30.SetAttrs("Brush#70800000");

            // Strip 50 to 40 for A25 (55-bar EMA).
            FormulaData track1_AR25= IF(A25==1,band6,band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25==1,band7,band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");


            var filrUB25=FILLRGN(A25==1,track1_AR25,track2_AR25);
            filrUB25.SetAttrs("Brush#70008000");
             var filrUR25=FILLRGN(A25==0,track1_AR25,track2_AR25);
            filrUR25.SetAttrs("Brush#70800000");

            // Strip 40 to 30 for A20 (44-bar EMA).
            FormulaData track1_AR20= IF(A20==1,band7,band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20==1,band8,band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");


            var filrUB20=FILLRGN(A20==1,track1_AR20,track2_AR20);
            filrUB20.SetAttrs("Brush#70008000");
             var filrUR20=FILLRGN(A20==0,track1_AR20,track2_AR20);
            filrUR20.SetAttrs("Brush#70800000");

            
            // Strip 30 to 20 for A15 (33-bar EMA).
            FormulaData track1_AR15= IF(A15==1,band8,band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15==1,band9,band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");


            var filrUB15=FILLRGN(A15==1,track1_AR15,track2_AR15);
            filrUB15.SetAttrs("Brush#70008000");
             var filrUR15=FILLRGN(A15==0,track1_AR15,track2_AR15);
            filrUR15.SetAttrs("Brush#70800000");

            
            // Strip 20 to 10 for A10 (22-bar EMA).
            FormulaData track1_AR10= IF(A10==1,band9,band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10==1,band10,band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");


            var filrUB10=FILLRGN(A10==1,track1_AR10,track2_AR10);
            filrUB10.SetAttrs("Brush#70008000");
             var filrUR10=FILLRGN(A10==0,track1_AR10,track2_AR10);
            filrUR10.SetAttrs("Brush#70800000");

            // Bottom strip, 10 to 0, for A5 (11-bar EMA), the fastest of the ten.
            FormulaData track1_AR5= IF(A5==1,band10,band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5==1,band11,band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");


            // Fills for the bottom strip. A change in the 11-bar EMA's sign flips this strip's
            // brush first, before the slower strips above it.
            var filrUB5=FILLRGN(A5==1,track1_AR5,track2_AR5);
            filrUB5.SetAttrs("Brush#70008000");
             var filrUR5=FILLRGN(A5==0,track1_AR5,track2_AR5);
            filrUR5.SetAttrs("Brush#70800000");
            
            // Text display is turned off for all twenty track series, one call per track. The
            // tracks only bound the fills.
            SETTEXTVISIBLE(track1_AR5,false);
                               SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR10,false);
                               SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR15,false);
                               SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR20,false);
                               SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR25,false);
                               SETTEXTVISIBLE(track2_AR25,false);
            SETTEXTVISIBLE(track1_AR30,false);
                               SETTEXTVISIBLE(track2_AR30,false);
            SETTEXTVISIBLE(track1_AR35,false);
                               SETTEXTVISIBLE(track2_AR35,false);
            SETTEXTVISIBLE(track1_AR40,false);
                               SETTEXTVISIBLE(track2_AR40,false);
            SETTEXTVISIBLE(track1_AR45,false);
                               SETTEXTVISIBLE(track2_AR45,false);
            SETTEXTVISIBLE(track1_AR50,false);
                               SETTEXTVISIBLE(track2_AR50,false);

            // Output order: Total, TotalA, the 50 line, then the strips from top to bottom, each
            // as its two tracks followed by its two fills. The intermediate series, such as the
            // ratios, BOP and the flags, are named but not returned.
            return new FormulaPackage(new FormulaData[]{Total,TotalA,yell,
                                      track1_AR50,track2_AR50,filrUB50,filrUR50,
                                      track1_AR45,track2_AR45,filrUB45,filrUR45,
                                      track1_AR40,track2_AR40,filrUB40,filrUR40,
                                      track1_AR35,track2_AR35,filrUB35,filrUR35,
                                      track1_AR30,track2_AR30,filrUB30,filrUR30,
                                      track1_AR25,track2_AR25,filrUB25,filrUR25,
                                      track1_AR20,track2_AR20,filrUB20,filrUR20,
                                      track1_AR15,track2_AR15,filrUB15,filrUR15,
                                      track1_AR10,track2_AR10,filrUB10,filrUR10,
                                      track1_AR5,track2_AR5,filrUB5,filrUR5
                                     },"");

        }

        
    }
}
