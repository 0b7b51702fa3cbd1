/*
 * Builds a chart study that scores trend agreement across ten smoothing lengths and draws it both
 * as a 0-to-100 line and as a stack of coloured rows. A per-bar value A, the close-to-close change
 * over the two-bar range scaled by the two bars' mean volume, is smoothed by EMAs of 6 to 60 bars,
 * and each EMA's sign becomes a 0/1 flag. The flags are summed into Total with a 3-bar average
 * TotalA. Each flag also fills one horizontal row between two fixed levels, with one brush when it
 * is 1 and the other when it is 0. Run assigns the data provider before it builds any series, then
 * returns every plotted series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")] 
    public class HK_Oracle_Bands_Weltara_6_Thru_60: FormulaBase
    {
        public HK_Oracle_Bands_Weltara_6_Thru_60()
        {
        }

        /// <summary>
        /// Builds every series in dependency order: fixed levels, then A, then the flags, then the
        /// sum and the rows. The rows can only be built once both their levels and their flag
        /// exist.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before H, L, C and V are read below, so the price series come from the provider
            // passed to this call.
            DataProvider = DP;

            FormulaData width = 11;
            width.Name="width";
            FormulaData lowest = 0;
            lowest.Name="lowest";
            FormulaData highest = 110;
            highest.Name="highest";
            
            // Spacing between levels: (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest-lowest)/width;
            BandWidth.Name="BandWidth";
            
            // The levels step down from highest by BandWidth: band1 = 100, band2 = 90, ..., band11
            // = 0. That gives eleven levels bounding ten rows, one row per flag. The levels are
            // not in the returned package; they are only the edges the tracks switch between.
            FormulaData band1 = highest - BandWidth ;
            band1.Name="band1";
            band1.SetAttrs("Width2,ColorBlack");
            
            FormulaData band2 = band1 - BandWidth ;
            band2.Name="band2";
            band2.SetAttrs("Width2,ColorBlack");
            
            FormulaData band3 = band2 - BandWidth ;
            band3.Name="band3";
            band3.SetAttrs("Width2,ColorBlack");
            
            FormulaData band4 = band3 - BandWidth ;
            band4.Name="band4";
            band4.SetAttrs("Width2,ColorBlack");
            
            FormulaData band5 = band4 - BandWidth ;
            band5.Name="band5";
            band5.SetAttrs("Width2,ColorBlack");
            
            FormulaData band6 = band5 - BandWidth ;
            band6.Name="band6";
            band6.SetAttrs("Width2,ColorBlack");
            
            FormulaData band7 = band6 - BandWidth ;
            band7.Name="band7";
            band7.SetAttrs("Width2,ColorBlack");
            
            FormulaData band8 = band7 - BandWidth ;
            band8.Name="band8";
            band8.SetAttrs("Width2,ColorBlack");
            
            FormulaData band9 = band8 - BandWidth ;
            band9.Name="band9";
            band9.SetAttrs("Width2,ColorBlack");
            
            FormulaData band10 = band9 - BandWidth ;
            band10.Name="band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name="band11";
            band11.SetAttrs("Width2,ColorBlack");
            
            // When the high and low over the last two bars are equal, the range is zero and A is
            // 0, which avoids dividing by zero. Otherwise the expression groups as ((C - prev C) /
            // range) * (V + prev V) / 2. Example: C 102, prev 100, range 105 - 97 = 8, volumes
            // 1000 and 3000 give 0.25 * 4000 / 2 = 500. The sign of A always follows the close
            // change.
            FormulaData A = IF((HHV(H,2.0f)-LLV(L,2.0f))==0, 0, (C-REF(C,1.0f))/(HHV(H,2.0f)-LLV(L,2.0f))*(V+REF(V,1.0f))/2.0f);
            A.Name="A";
            
            // Each flag is 1 when the EMA of A is zero or above and 0 when it is negative. The
            // lengths run 6, 12, ... 60, in steps of 6. A stretch of zero-range bars gives A = 0,
            // which pulls the EMAs toward zero and leans the flags toward 1.
            FormulaData A5 = IF((EMA(A,6.0f)>=0f),1.0f,0.0f);
            A5.Name="A5";
            FormulaData A10 = IF((EMA(A,12.0f)>=0f),1.0f,0.0f);
            A10.Name="A10";
            FormulaData A15 = IF((EMA(A,18.0f)>=0f),1.0f,0.0f);
            A15.Name="A15";
            FormulaData A20 = IF((EMA(A,24.0f)>=0f),1.0f,0.0f);
            A20.Name="A20";
            FormulaData A25 = IF((EMA(A,30.0f)>=0f),1.0f,0.0f);
            A25.Name="A25";
            FormulaData A30 = IF((EMA(A,36.0f)>=0f),1.0f,0.0f);
            A30.Name="A30";
            FormulaData A35 = IF((EMA(A,42.0f)>=0f),1.0f,0.0f);
            A35.Name="A35";
            FormulaData A40 = IF((EMA(A,48.0f)>=0f),1.0f,0.0f);
            A40.Name="A40";
            FormulaData A45 = IF((EMA(A,54.0f)>=0f),1.0f,0.0f);
            A45.Name="A45";
            FormulaData A50 = IF((EMA(A,60.0f)>=0f),1.0f,0.0f);
            A50.Name="A50";


            // Each flag is 0 or 1, so the sum is 0 to 10 and Total ranges from 0 to 100 in steps
            // of 10. Example: seven EMAs at or above zero give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // Three-bar simple average of Total, so it can fall between the steps of 10. Example:
            // 70, 80, 90 average to 80.
            FormulaData TotalA = MA(Total,3.0f);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Each row uses a pair of tracks that trade places between two adjacent levels. When
            // the flag is 1, track1 sits on the upper level and track2 on the lower one, and the
            // reverse when it is 0. The A50 row occupies 90 to 100, the top row.
            FormulaData track1_AR50 = IF(A50==1.0f,band1,band2);
            track1_AR50.Name="track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50==1.0f,band2,band1);
            track2_AR50.Name="track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fill conditions are exact opposites for a 0/1 flag, so on every bar just one
            // of a row's two fills applies. The long brush marks flag 1 and the short brush marks
            // flag 0. The fill series get no Name, unlike the tracks.
            FormulaData AR50long = FILLRGN(A50==1.0f, track1_AR50, track2_AR50);
            AR50long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR50short = FILLRGN(A50==0.0f, track1_AR50, track2_AR50);
            AR50short.SetAttrs("Brush#70800000"); // 0x70800000

            // Same pattern one row lower, from 80 to 90. The rows keep descending by 10 as the EMA
            // length shrinks.
            FormulaData track1_AR45 = IF(A45==1.0f,band2,band3);
            track1_AR45.Name="track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45==1.0f,band3,band2);
            track2_AR45.Name="track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45long = FILLRGN(A45==1.0f, track1_AR45, track2_AR45);
            AR45long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR45short = FILLRGN(A45==0.0f, track1_AR45, track2_AR45);
            AR45short.SetAttrs("Brush#70800000"); // 0x70800000

            FormulaData track1_AR40 = IF(A40==1.0f,band3,band4);
            track1_AR40.Name="track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40==1.0f,band4,band3);
            track2_AR40.Name="track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40long = FILLRGN(A40==1.0f, track1_AR40, track2_AR40);
            AR40long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR40short = FILLRGN(A40==0.0f, track1_AR40, track2_AR40);
            AR40short.SetAttrs("Brush#70800000"); // 0x70800000

            FormulaData track1_AR35 = IF(A35==1.0f,band4,band5);
            track1_AR35.Name="track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35==1.0f,band5,band4);
            track2_AR35.Name="track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35long = FILLRGN(A35==1.0f, track1_AR35, track2_AR35);
            AR35long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR35short = FILLRGN(A35==0.0f, track1_AR35, track2_AR35);
            AR35short.SetAttrs("Brush#70800000"); // 0x70800000

            FormulaData track1_AR30 = IF(A30==1.0f,band5,band6);
            track1_AR30.Name="track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30==1.0f,band6,band5);
            track2_AR30.Name="track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30long = FILLRGN(A30==1.0f, track1_AR30, track2_AR30);
            AR30long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR30short = FILLRGN(A30==0.0f, track1_AR30, track2_AR30);
            AR30short.SetAttrs("Brush#70800000"); // 0x70800000

            FormulaData track1_AR25 = IF(A25==1.0f,band6,band7);
            track1_AR25.Name="track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25==1.0f,band7,band6);
            track2_AR25.Name="track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25long = FILLRGN(A25==1.0f, track1_AR25, track2_AR25);
            AR25long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR25short = FILLRGN(A25==0.0f, track1_AR25, track2_AR25);
            AR25short.SetAttrs("Brush#70800000"); // 0x70800000

            FormulaData track1_AR20 = IF(A20==1.0f,band7,band8);
            track1_AR20.Name="track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20==1.0f,band8,band7);
            track2_AR20.Name="track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20long = FILLRGN(A20==1.0f, track1_AR20, track2_AR20);
            AR20long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR20short = FILLRGN(A20==0.0f, track1_AR20, track2_AR20);
            AR20short.SetAttrs("Brush#70800000"); // 0x70800000

            FormulaData track1_AR15 = IF(A15==1.0f,band8,band9);
            track1_AR15.Name="track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15==1.0f,band9,band8);
            track2_AR15.Name="track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15long = FILLRGN(A15==1.0f, track1_AR15, track2_AR15);
            AR15long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR15short = FILLRGN(A15==0.0f, track1_AR15, track2_AR15);
            AR15short.SetAttrs("Brush#70800000"); // 0x70800000

            FormulaData track1_AR10 = IF(A10==1.0f,band9,band10);
            track1_AR10.Name="track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10==1.0f,band10,band9);
            track2_AR10.Name="track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10long = FILLRGN(A10==1.0f, track1_AR10, track2_AR10);
            AR10long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR10short = FILLRGN(A10==0.0f, track1_AR10, track2_AR10);
            AR10short.SetAttrs("Brush#70800000"); // 0x70800000

            // The shortest EMA, length 6, takes the bottom row between 10 and 0, which ends the
            // ten rows at lowest.
            FormulaData track1_AR5 = IF(A5==1.0f,band10,band11);
            track1_AR5.Name="track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5==1.0f,band11,band10);
            track2_AR5.Name="track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5long = FILLRGN(A5==1.0f, track1_AR5, track2_AR5);
            AR5long.SetAttrs("Brush#70008000"); // 0x70008000
            FormulaData AR5short = FILLRGN(A5==0.0f, track1_AR5, track2_AR5);
            AR5short.SetAttrs("Brush#70800000"); // 0x70800000
            
            // Turns text display off for all twenty track series. Total, TotalA and the fills keep
            // their default setting.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // The order is Total and TotalA first, then four series per row from the top row (A50)
            // to the bottom row (A5): track1, track2, long fill, short fill. That is 2 + 10 × 4 =
            // 42 entries. Adding or removing a row means changing both this list and the
            // SETTEXTVISIBLE calls above.
            return new FormulaPackage(new FormulaData[]{
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                AR50long,
                AR50short,
                track1_AR45,
                track2_AR45,
                AR45long,
                AR45short,
                track1_AR40,
                track2_AR40,
                AR40long,
                AR40short,
                track1_AR35,
                track2_AR35,
                AR35long,
                AR35short,
                track1_AR30,
                track2_AR30,
                AR30long,
                AR30short,
                track1_AR25,
                track2_AR25,
                AR25long,
                AR25short,
                track1_AR20,
                track2_AR20,
                AR20long,
                AR20short,
                track1_AR15,
                track2_AR15,
                AR15long,
                AR15short,
                track1_AR10,
                track2_AR10,
                AR10long,
                AR10short,
                track1_AR5,
                track2_AR5,
                AR5long,
                AR5short
            },"");
            

        }

        /// <summary>
        /// Name shown for the study; the constructor and Run do not depend on it.
        /// </summary>
        public override string LongName
        {
            get {return "Bands";}
        }
        
        public override string Description
        {
            get {return "";}
        }
    }
}
