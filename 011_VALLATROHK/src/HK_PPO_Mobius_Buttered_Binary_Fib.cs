/*
 * Builds a stacked chart of coloured strips from seven ratios between Butterworth-filtered bar
 * midpoints. Run filters (OPEN+CLOSE)/2 at periods 3 to 89 and turns each adjacent pair of filters
 * into a PPO-style ratio of their relative gap. Each ratio gets three readings: whether it is
 * above its own 5-bar EMA, where it sits against a band of its 34-bar moving average ± 1.3185
 * standard deviations, and its sign and direction against the previous bar. Fixed levels from 63
 * down to 0 in steps of 3 split the pane into 21 strips, three per ratio, and FILLRGN calls colour
 * each strip from one reading. Only the strip edges and fills are returned; every other series
 * reaches the chart only through them.
 */
using System.Windows;
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Nothing but the provider is stored on the instance, so each call to Run builds every series
    /// again from that provider. The two overrides at the end supply a fixed long name and an empty
    /// description.
    /// </summary>
    [UserCategory("HK")]
    
    public class HK_PPO_Mobius_Buttered_Binary_Fib : FormulaBase

    {
        /// <summary>
        /// Builds the series in dependency order: filters, ratios, smoothed ratios and signals,
        /// direction series, deviation bands and zone codes, fixed levels, and last the strips and
        /// their fills. Each later series is an expression over earlier ones, so a step cannot be
        /// moved above anything it reads.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Done first, ahead of every use of OPEN, CLOSE and the indicator functions below.
            this.DataProvider = DP;

			// Every filter takes the bar midpoint as input, so a bar with open 100 and close 102
			// feeds 101. The periods run 3, 5, 8, 13, 21, 34, 55, 89, each the sum of the two
			// before it. B1 therefore reacts fastest and B8 slowest.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
			B1.Name = "B1";
			
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
			B2.Name = "B2";
			
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
			B3.Name = "B3";
			
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,13 );
			B4.Name = "B4";
			
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);
			B5.Name = "B5";
			
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,34);
			B6.Name = "B6";
			
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55 );
			B7.Name = "B7";
			
			// B8 appears only as the divisor of PPOg, so it sets the scale of the ratio behind the
			// top three strips.
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,89 );
			B8.Name = "B8";
            

			// Relative gap between each filter and the next slower one, as a fraction of the
			// slower: B1 = 101 and B2 = 100 give 0.01. Eight filters yield seven ratios. PPOa
			// pairs the two fastest filters and PPOg the two slowest, 55 and 89. A positive value
			// means the faster filter sits above the slower one.
			FormulaData PPOa = (B1 - B2) / B2;
			PPOa.Name = "PPOa";
			
			FormulaData PPOb = (B2 - B3) / B3;
			PPOb.Name = "PPOb";
			
			FormulaData PPOc = (B3 - B4) / B4;
			PPOc.Name = "PPOc";
			
			FormulaData PPOd = (B4 - B5) / B5;
			PPOd.Name = "PPOd";
			
			FormulaData PPOe = (B5 - B6) / B6;
			PPOe.Name = "PPOe";
			
			FormulaData PPOf = (B6 - B7) / B7;
			PPOf.Name = "PPOf";
			
			FormulaData PPOg = (B7 - B8) / B8;
			PPOg.Name = "PPOg";
		
			// Each ratio gets a 5-bar EMA as its signal line. The width and colour attributes
			// style it, but the smoothed series are not in the returned package and count only
			// through the Signal comparisons below.
			FormulaData Smootha= EMA(PPOa,5);
			Smootha.Name = "Smootha";
			Smootha.SetAttrs("Width2,ColorBlue");
			
			FormulaData Smoothb= EMA(PPOb,5);
			Smoothb.Name = "Smoothb";
			Smoothb.SetAttrs("Width2,ColorBlue");
			
			FormulaData Smoothc= EMA(PPOc,5);
			Smoothc.Name = "Smoothc";
			Smoothc.SetAttrs("Width2,ColorBlue");
			
			FormulaData Smoothd= EMA(PPOd,5);
			Smoothd.Name = "Smoothd";
			Smoothd.SetAttrs("Width2,ColorBlue");
			
			FormulaData Smoothe= EMA(PPOe,5);
			Smoothe.Name = "Smoothe";
			Smoothe.SetAttrs("Width2,ColorBlue");
			
			FormulaData Smoothf= EMA(PPOf,5);
			Smoothf.Name = "Smoothf";
			Smoothf.SetAttrs("Width2,ColorBlue");
			
			FormulaData Smoothg= EMA(PPOg,5);
			Smoothg.Name = "Smoothg";
			Smoothg.SetAttrs("Width2,ColorBlue");
			
			// Holds 1 while the ratio is strictly above its EMA and 0 otherwise, so a bar where
			// the two are equal counts as 0. The two-colour strips test == 1 and == 0, so every
			// bar that yields 0 or 1 matches exactly one of the two fills.
			FormulaData Signala = IF(PPOa > Smootha, 1, 0);
			Signala.Name = "Signala";
			
			FormulaData Signalb = IF(PPOb > Smoothb, 1, 0);
			Signalb.Name = "Signalb";
			
			FormulaData Signalc = IF(PPOc > Smoothc, 1, 0);
			Signalc.Name = "Signalc";
			
			FormulaData Signald = IF(PPOd > Smoothd , 1, 0);
			Signald.Name = "Signald";
			
			FormulaData Signale = IF(PPOe > Smoothe , 1, 0);
			Signale.Name = "Signale";
			
			FormulaData Signalf = IF(PPOf > Smoothf , 1, 0);
			Signalf.Name = "Signalf";
			
			// Signalg drives strip R2 near the top and Signala drives R20 near the bottom.
			FormulaData Signalg = IF(PPOg > Smoothg , 1, 0);
			Signalg.Name = "Signalg";
			
			// Four series split PPOa by sign and by change from the previous bar: positive and
			// rising, positive and falling, negative and rising, negative and falling. Each keeps
			// the ratio's value when its case holds and NaN otherwise. Because the cases exclude
			// each other, at most one of the four holds a number on any bar.
			FormulaData PPOBullUpa = IF(PPOa > 0 & PPOa > REF(PPOa,1), PPOa, double.NaN);
			PPOBullUpa.Name = "Bullupa";
			PPOBullUpa.SetAttrs("Partline,Width2,ColorLime");
			
			FormulaData PPOBullDna = IF(PPOa > 0 & PPOa < REF(PPOa,1), PPOa, double.NaN);
			PPOBullDna.Name = "Bulldna";
			PPOBullDna.SetAttrs("Partline,Width2,ColorGreen");
			
			FormulaData PPOBearUpa = IF(PPOa < 0 & PPOa > REF(PPOa,1), PPOa, double.NaN);
			PPOBearUpa.Name = "Bearupa";
			PPOBearUpa.SetAttrs("Partline,Width2,ColorRed");
			
			// If PPOa is exactly 0, or equal to its value one bar back, none of the four
			// conditions holds and all four series are NaN for that bar.
			FormulaData PPOBearDna = IF(PPOa < 0 & PPOa < REF(PPOa,1), PPOa, double.NaN);
			PPOBearDna.Name = "Beardna";
			PPOBearDna.SetAttrs("Partline,Width2,ColorDarkRed");
			
			
			
			
			
			// The same four-way split with the same four colours repeats for PPOb here and for c
			// to g below. A change to the conditions has to be made in all seven blocks to keep
			// the strips consistent.
			FormulaData PPOBullUpb = IF(PPOb > 0 & PPOb > REF(PPOb,1), PPOb, double.NaN);
			PPOBullUpb.Name = "Bullupb";
			PPOBullUpb.SetAttrs("Partline,Width2,ColorLime");
			
			FormulaData PPOBullDnb = IF(PPOb > 0 & PPOb < REF(PPOb,1), PPOb, double.NaN);
			PPOBullDnb.Name = "Bulldnb";
			PPOBullDnb.SetAttrs("Partline,Width2,ColorGreen");
			
			FormulaData PPOBearUpb = IF(PPOb < 0 & PPOb > REF(PPOb,1), PPOb, double.NaN);
			PPOBearUpb.Name = "Bearupb";
			PPOBearUpb.SetAttrs("Partline,Width2,ColorRed");
			
			FormulaData PPOBearDnb = IF(PPOb < 0 & PPOb < REF(PPOb,1), PPOb, double.NaN);
			PPOBearDnb.Name = "Beardnb";
			PPOBearDnb.SetAttrs("Partline,Width2,ColorDarkRed");
			
			
			
			FormulaData PPOBullUpc = IF(PPOc > 0 & PPOc > REF(PPOc,1), PPOc, double.NaN);
			PPOBullUpc.Name = "Bullupc";
			PPOBullUpc.SetAttrs("Partline,Width2,ColorLime");
			
			FormulaData PPOBullDnc = IF(PPOc > 0 & PPOc < REF(PPOc,1), PPOc, double.NaN);
			PPOBullDnc.Name = "Bulldnc";
			PPOBullDnc.SetAttrs("Partline,Width2,ColorGreen");
			
			FormulaData PPOBearUpc = IF(PPOc < 0 & PPOc > REF(PPOc,1), PPOc, double.NaN);
			PPOBearUpc.Name = "Bearupc";
			PPOBearUpc.SetAttrs("Partline,Width2,ColorRed");
			
			FormulaData PPOBearDnc = IF(PPOc < 0 & PPOc < REF(PPOc,1), PPOc, double.NaN);
			PPOBearDnc.Name = "Beardnc";
			PPOBearDnc.SetAttrs("Partline,Width2,ColorDarkRed");
			
			
			
			FormulaData PPOBullUpd = IF(PPOd > 0 & PPOd > REF(PPOd,1), PPOd, double.NaN);
			PPOBullUpd.Name = "Bullupd";
			PPOBullUpd.SetAttrs("Partline,Width2,ColorLime");
			
			FormulaData PPOBullDnd = IF(PPOd > 0 & PPOd < REF(PPOd,1), PPOd, double.NaN);
			PPOBullDnd.Name = "Bulldnd";
			PPOBullDnd.SetAttrs("Partline,Width2,ColorGreen");
			
			FormulaData PPOBearUpd = IF(PPOd < 0 & PPOd > REF(PPOd,1), PPOd, double.NaN);
			PPOBearUpd.Name = "Bearupd";
			PPOBearUpd.SetAttrs("Partline,Width2,ColorRed");
			
			FormulaData PPOBearDnd = IF(PPOd < 0 & PPOd < REF(PPOd,1), PPOd, double.NaN);
			PPOBearDnd.Name = "Beardnd";
			PPOBearDnd.SetAttrs("Partline,Width2,ColorDarkRed");
			
			
			
			FormulaData PPOBullUpe = IF(PPOe > 0 & PPOe > REF(PPOe,1), PPOe, double.NaN);
			PPOBullUpe.Name = "Bullupe";
			PPOBullUpe.SetAttrs("Partline,Width2,ColorLime");
			
			FormulaData PPOBullDne = IF(PPOe > 0 & PPOe < REF(PPOe,1), PPOe, double.NaN);
			PPOBullDne.Name = "Bulldne";
			PPOBullDne.SetAttrs("Partline,Width2,ColorGreen");
			
			FormulaData PPOBearUpe = IF(PPOe < 0 & PPOe > REF(PPOe,1), PPOe, double.NaN);
			PPOBearUpe.Name = "Bearupe";
			PPOBearUpe.SetAttrs("Partline,Width2,ColorRed");
			
			FormulaData PPOBearDne = IF(PPOe < 0 & PPOe < REF(PPOe,1), PPOe, double.NaN);
			PPOBearDne.Name = "Beardne";
			PPOBearDne.SetAttrs("Partline,Width2,ColorDarkRed");
			
			
			
			FormulaData PPOBullUpf = IF(PPOf > 0 & PPOf > REF(PPOf,1), PPOf, double.NaN);
			PPOBullUpf.Name = "Bullupf";
			PPOBullUpf.SetAttrs("Partline,Width2,ColorLime");
			
			FormulaData PPOBullDnf = IF(PPOf > 0 & PPOf < REF(PPOf,1), PPOf, double.NaN);
			PPOBullDnf.Name = "Bulldnf";
			PPOBullDnf.SetAttrs("Partline,Width2,ColorGreen");
			
			FormulaData PPOBearUpf = IF(PPOf < 0 & PPOf > REF(PPOf,1), PPOf, double.NaN);
			PPOBearUpf.Name = "Bearupf";
			PPOBearUpf.SetAttrs("Partline,Width2,ColorRed");
			
			FormulaData PPOBearDnf = IF(PPOf < 0 & PPOf < REF(PPOf,1), PPOf, double.NaN);
			PPOBearDnf.Name = "Beardnf";
			PPOBearDnf.SetAttrs("Partline,Width2,ColorDarkRed");
			
			
			
			// PPOg's four series drive strip R3, the third strip from the top.
			FormulaData PPOBullUpg = IF(PPOg > 0 & PPOg > REF(PPOg,1), PPOg, double.NaN);
			PPOBullUpg.Name = "Bullupg";
			PPOBullUpg.SetAttrs("Partline,Width2,ColorLime");
			
			FormulaData PPOBullDng = IF(PPOg > 0 & PPOg < REF(PPOg,1), PPOg, double.NaN);
			PPOBullDng.Name = "Bulldng";
			PPOBullDng.SetAttrs("Partline,Width2,ColorGreen");
			
			FormulaData PPOBearUpg = IF(PPOg < 0 & PPOg > REF(PPOg,1), PPOg, double.NaN);
			PPOBearUpg.Name = "Bearupg";
			PPOBearUpg.SetAttrs("Partline,Width2,ColorRed");
			
			FormulaData PPOBearDng = IF(PPOg < 0 & PPOg < REF(PPOg,1), PPOg, double.NaN);
			PPOBearDng.Name = "Beardng";
			PPOBearDng.SetAttrs("Partline,Width2,ColorDarkRed");
			
			
			
			
			
			
			
			
			// Band around each ratio, built from its 34-bar moving average and standard deviation
			// scaled by 1.3185. Example: a mean of 0.002 and a deviation of 0.004 give an upper
			// line of 0.002 + 0.005274 = 0.007274.
			FormulaData Uppera = MA(PPOa,34) + 1.3185*STD(PPOa,34);
			Uppera.Name = "Uppera";
			Uppera.SetAttrs("Width2,colorBlack");
			
			// The lower line mirrors the upper around the same mean, so the same example gives
			// -0.003274. If the deviation over the window is zero, both lines equal the mean.
			FormulaData Lowera = MA(PPOa,34) - 1.3185*STD(PPOa,34);
			Lowera.Name = "Lowera";
			Lowera.SetAttrs("Width2,ColorBlack");
			
			
			FormulaData Upperb = MA(PPOb,34) + 1.3185*STD(PPOb,34);
			Upperb.Name = "Upperb";
			Upperb.SetAttrs("Width2,colorBlack");
			
			FormulaData Lowerb = MA(PPOb,34) - 1.3185*STD(PPOb,34);
			Lowerb.Name = "Lowerb";
			Lowerb.SetAttrs("Width2,ColorBlack");
			
			
			
			FormulaData Upperc = MA(PPOc,34) + 1.3185*STD(PPOc,34);
			Upperc.Name = "Upperc";
			Upperc.SetAttrs("Width2,colorBlack");
			
			FormulaData Lowerc = MA(PPOc,34) - 1.3185*STD(PPOc,34);
			Lowerc.Name = "Lowerc";
			Lowerc.SetAttrs("Width2,ColorBlack");
			
			
			FormulaData Upperd = MA(PPOd,34) + 1.3185*STD(PPOd,34);
			Upperd.Name = "Upperd";
			Upperd.SetAttrs("Width2,colorBlack");
			
			FormulaData Lowerd = MA(PPOd,34) - 1.3185*STD(PPOd,34);
			Lowerd.Name = "Lowerd";
			Lowerd.SetAttrs("Width2,ColorBlack");
			
			
			
			FormulaData Uppere = MA(PPOe,34) + 1.3185*STD(PPOe,34);
			Uppere.Name = "Uppere";
			Uppere.SetAttrs("Width2,colorBlack");
			
			FormulaData Lowere = MA(PPOe,34) - 1.3185*STD(PPOe,34);
			Lowere.Name = "Lowere";
			Lowere.SetAttrs("Width2,ColorBlack");
			
			
			
			FormulaData Upperf = MA(PPOf,34) + 1.3185*STD(PPOf,34);
			Upperf.Name = "Upperf";
			Upperf.SetAttrs("Width2,colorBlack");
			
			FormulaData Lowerf = MA(PPOf,34) - 1.3185*STD(PPOf,34);
			Lowerf.Name = "Lowerf";
			Lowerf.SetAttrs("Width2,ColorBlack");
			
			
			
			FormulaData Upperg = MA(PPOg,34) + 1.3185*STD(PPOg,34);
			Upperg.Name = "Upperg";
			Upperg.SetAttrs("Width2,colorBlack");
			
			FormulaData Lowerg = MA(PPOg,34) - 1.3185*STD(PPOg,34);
			Lowerg.Name = "Lowerg";
			Lowerg.SetAttrs("Width2,ColorBlack");
			
			// Zone code: 1 above the upper line, -1 below the lower line, and 0 on or between
			// them. With the band above, PPOa = 0.01 gives 1 and -0.004 gives -1. The three-colour
			// strips test each of these three values.
			FormulaData AIBZa = IF(PPOa > Uppera, 1, IF(PPOa < Lowera, -1, 0));
			AIBZa.Name = "AIBZa";
			
			FormulaData AIBZb = IF(PPOb > Upperb, 1, IF(PPOb < Lowerb, -1, 0));
			AIBZb.Name = "AIBZb";
			
			FormulaData AIBZc = IF(PPOc > Upperc, 1, IF(PPOc < Lowerc, -1, 0));
			AIBZc.Name = "AIBZc";
			
			FormulaData AIBZd = IF(PPOd > Upperd, 1, IF(PPOd < Lowerd, -1, 0));
			AIBZd.Name = "AIBZd";
			
			FormulaData AIBZe = IF(PPOe > Uppere, 1, IF(PPOe < Lowere, -1, 0));
			AIBZe.Name = "AIBZe";
			
			FormulaData AIBZf = IF(PPOf > Upperf, 1, IF(PPOf < Lowerf, -1, 0));
			AIBZf.Name = "AIBZf";
			
			// AIBZg drives strip R1 and AIBZa strip R19, so the strips take the letters in reverse
			// order.
			FormulaData AIBZg = IF(PPOg > Upperg, 1, IF(PPOg < Lowerg, -1, 0));
			AIBZg.Name = "AIBZg";
			
			// Fixed layout constants are held as FormulaData so they combine with series
			// arithmetic. They set 22 steps across the range 0 to 66.
			FormulaData width = 22;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 66;
			highest.Name = "highest";
			
			// The step height is (66 - 0) / 22 = 3. Changing width changes the step size, but the
			// number of level lines stays at the 22 written out below.
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			
			// Each level sits one step below the last, from band1 = 63 down to band22 = 0. The
			// value 66 is never drawn, so 63 is the highest line in the pane. Strip Rn lies
			// between bandn and the band below it.
			FormulaData band1  = highest - BandWidth  ;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");

			FormulaData band2  = band1 - BandWidth  ;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3  = band2 - BandWidth  ;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");

			FormulaData band4  = band3 - BandWidth  ;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");

			FormulaData band5  = band4 - BandWidth  ;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			
			FormulaData band6  = band5 - BandWidth  ;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			
			FormulaData band7  = band6 - BandWidth   ;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");

			FormulaData band8  = band7 - BandWidth  ;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");

			FormulaData band9  = band8 - BandWidth   ;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");

			FormulaData band10  = band9 - BandWidth   ;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");

			FormulaData band11  = band10 - BandWidth   ;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			FormulaData band12  = band11 - BandWidth   ;
			band12.Name = "band12";
			band12.SetAttrs("Width2,ColorBlack");

			FormulaData band13  = band12 - BandWidth   ;
			band13.Name = "band13";
			band13.SetAttrs("Width2,ColorBlack");

			FormulaData band14  = band13 - BandWidth   ;
			band14.Name = "band14";
			band14.SetAttrs("Width2,ColorBlack");

			FormulaData band15  = band14 - BandWidth   ;
			band15.Name = "band15";
			band15.SetAttrs("Width2,ColorBlack");

			FormulaData band16  = band15 - BandWidth   ;
			band16.Name = "band16";
			band16.SetAttrs("Width2,ColorBlack");

			FormulaData band17  = band16 - BandWidth   ;
			band17.Name = "band17";
			band17.SetAttrs("Width2,ColorBlack");

			FormulaData band18  = band17 - BandWidth   ;
			band18.Name = "band18";
			band18.SetAttrs("Width2,ColorBlack");

			FormulaData band19  = band18 - BandWidth   ;
			band19.Name = "band19";
			band19.SetAttrs("Width2,ColorBlack");

			FormulaData band20  = band19 - BandWidth   ;
			band20.Name = "band20";
			band20.SetAttrs("Width2,ColorBlack");

			FormulaData band21  = band20 - BandWidth   ;
			band21.Name = "band21";
			band21.SetAttrs("Width2,ColorBlack");

			FormulaData band22  = band21 - BandWidth   ;
			band22.Name = "band22";
			band22.SetAttrs("Width2,ColorBlack");


			// The two tracks form the edges of strip R1. Both use CLOSE as the IF condition with
			// the two levels swapped. Whichever branch IF takes on a bar, one track lies on band1
			// and the other on band2, so the fill between them covers 63 to 60.
			FormulaData track1_R1 = IF(CLOSE , band1 , band2 );
			track1_R1.Name = "track1_R1";
			track1_R1.SetAttrs("width2,ColorBlack");

			FormulaData track2_R1 = IF(CLOSE , band2 , band1   );
			track2_R1.Name = "track2_R1";
			track2_R1.SetAttrs("width2,ColorBlack");
			// Hides the text of both edge lines. The same pair of calls follows every strip.
			SETTEXTVISIBLE(track1_R1,false);
			SETTEXTVISIBLE(track2_R1,false);


			// Strip R1 shows AIBZg, the zone code of the slowest ratio, with one brush each for 1,
			// 0 and -1. The brushes are ARGB hex: the first byte FF makes the first two fills
			// opaque, and 80 leaves the third about half transparent.
			FormulaData  trendZone1_R1= FILLRGN(AIBZg == 1 , track1_R1 , track2_R1);
			trendZone1_R1.SetAttrs("ExtendLR,Brush#FFFFFF00");

			FormulaData  falseZone1_R1= FILLRGN(AIBZg == 0 , track1_R1 , track2_R1);
			falseZone1_R1.SetAttrs("ExtendLR,Brush#FF000000");
			
			FormulaData  allZone1_R1 = FILLRGN(AIBZg == -1 , track1_R1 , track2_R1);
			allZone1_R1.SetAttrs("extendLR,Brush#80FF8C00");


			// Strip R2 spans 60 to 57.
			FormulaData track1_R2 = IF(CLOSE , band2 , band3 );
			track1_R2.Name = "track1_R2";
			track1_R2.SetAttrs("width2,ColorBlack");

			FormulaData track2_R2 = IF(CLOSE , band3 , band2   );
			track2_R2.Name = "track2_R2";
			track2_R2.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R2,false);
			SETTEXTVISIBLE(track2_R2,false);
			

			// R2 shows Signalg. The first brush has alpha 85, so it is partly transparent; the
			// second has alpha FF and is opaque.
			FormulaData  trendZone1_R2 = FILLRGN(Signalg == 1 , track1_R2 , track2_R2);
			trendZone1_R2.SetAttrs("ExtendLR,Brush#850000FF");

			FormulaData  falseZone1_R2 = FILLRGN(Signalg == 0 , track1_R2 , track2_R2);
			falseZone1_R2.SetAttrs("extendLR,Brush#FFFF0000");


			// Strip R3 spans 57 to 54.
			FormulaData track1_R3 = IF(CLOSE , band3 , band4 );
			track1_R3.Name = "track1_R3";
			track1_R3.SetAttrs("width2,ColorBlack");

			FormulaData track2_R3 = IF(CLOSE , band4 , band3   );
			track2_R3.Name = "track2_R3";
			track2_R3.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R3,false);
			SETTEXTVISIBLE(track2_R3,false);

			// R3 passes PPOg's four direction series to FILLRGN directly, not comparisons. Since
			// at most one of them holds a number on any bar, at most one of the four brushes can
			// match that bar.
			FormulaData t1_2R3 = FILLRGN(PPOBullUpg ,track1_R3 ,track2_R3);
			t1_2R3.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData allZone1_2R3 = FILLRGN(PPOBullDng ,track1_R3 ,track2_R3);
			allZone1_2R3.SetAttrs("extendLR,Brush#80006400");
			
			FormulaData allZone1_1R3 = FILLRGN(PPOBearUpg ,track1_R3 ,track2_R3);
			allZone1_1R3.SetAttrs("ExtendLR,Brush#80FF0000");
			
			FormulaData t1_R3= FILLRGN(PPOBearDng ,track1_R3 ,track2_R3);
			t1_R3.SetAttrs("extendLR,Brush#808B0000");


			// From here the three-strip pattern repeats for each faster ratio in turn: zone code,
			// then EMA signal, then direction. R4 to R6 use ratio f, R7 to R9 e, R10 to R12 d, R13
			// to R15 c, R16 to R18 b and R19 to R21 a. The slowest pair sits at the top of the
			// pane and the fastest at the bottom.
			FormulaData track1_R4 = IF(CLOSE , band4 , band5 );
			track1_R4.Name = "track1_R4";
			track1_R4.SetAttrs("width2,ColorBlack");
			
			FormulaData track2_R4 = IF(CLOSE , band5 , band4   );
			track2_R4.Name = "track2_R4";
			track2_R4.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R4,false);
			SETTEXTVISIBLE(track2_R4,false);

			FormulaData trendZone1_R4 = FILLRGN(AIBZf == 1 , track1_R4 , track2_R4);
			trendZone1_R4.SetAttrs("ExtendLR,Brush#FFFFFF00");

			FormulaData falseZone1_R4 = FILLRGN(AIBZf == 0 , track1_R4 , track2_R4);
			falseZone1_R4.SetAttrs("ExtendLR,Brush#FF000000");

			FormulaData allZone1_R4 = FILLRGN(AIBZf == -1 , track1_R4 , track2_R4);
			allZone1_R4.SetAttrs("extendLR,Brush#80FF8C00");


			// Strip R5 spans 51 to 48 and carries Signalf.
			FormulaData track1_R5 = IF(CLOSE , band5 , band6 );
			track1_R5.Name = "track1_R5";
			track1_R5.SetAttrs("width2,ColorBlack");

			FormulaData track2_R5 = IF(CLOSE , band6 , band5   );
			track2_R5.Name = "track2_R5";
			track2_R5.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R5,false);
			SETTEXTVISIBLE(track2_R5,false);
			

			FormulaData trendZone1_R5 = FILLRGN(Signalf == 1 , track1_R5 , track2_R5);
			trendZone1_R5.SetAttrs("ExtendLR,Brush#850000FF");

			FormulaData falseZone1_R5 = FILLRGN(Signalf == 0 , track1_R5 , track2_R5);
			falseZone1_R5.SetAttrs("extendLR,Brush#FFFF0000");


			// Strip R6, from 48 to 45, carries the direction split of PPOf. Its fill variables are
			// named differently from other direction strips, but they use the same four brushes.
			FormulaData track1_R6 = IF(CLOSE , band6 , band7 );
			track1_R6.Name = "track1_R6";
			track1_R6.SetAttrs("width2,ColorBlack");

			FormulaData track2_R6 = IF(CLOSE , band7 , band6   );
			track2_R6.Name = "track2_R6";
			track2_R6.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R6,false);
			SETTEXTVISIBLE(track2_R6,false);

			FormulaData t1_4R6 = FILLRGN(PPOBullUpf ,track1_R6 ,track2_R6);
			t1_4R6.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData allZone1_4R6 = FILLRGN(PPOBullDnf ,track1_R6 ,track2_R6);
			allZone1_4R6.SetAttrs("extendLR,Brush#80006400");
			
			FormulaData allZone1_3R6 = FILLRGN(PPOBearUpf ,track1_R6 ,track2_R6);
			allZone1_3R6.SetAttrs("ExtendLR,Brush#80FF0000");
			
			FormulaData t1_3R6= FILLRGN(PPOBearDnf ,track1_R6 ,track2_R6);
			t1_3R6.SetAttrs("extendLR,Brush#808B0000");


			// Strip R7, from 45 to 42, starts ratio e with its zone code.
			FormulaData track1_R7 = IF(CLOSE , band7 , band8 );
			track1_R7.Name = "track1_R7";
			track1_R7.SetAttrs("width2,ColorBlack");
			
			FormulaData track2_R7 = IF(CLOSE , band8 , band7   );
			track2_R7.Name = "track2_R7";
			track2_R7.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R7,false);
			SETTEXTVISIBLE(track2_R7,false);
			 
			FormulaData trendZone1_R7 = FILLRGN(AIBZe == 1 , track1_R7 , track2_R7);
			trendZone1_R7.SetAttrs("ExtendLR,Brush#FFFFFF00");

			FormulaData falseZone1_R7 = FILLRGN(AIBZe == 0 , track1_R7 , track2_R7);
			falseZone1_R7.SetAttrs("ExtendLR,Brush#FF000000");

			FormulaData allZone1_R7 = FILLRGN(AIBZe == -1 , track1_R7 , track2_R7);
			allZone1_R7.SetAttrs("extendLR,Brush#80FF8C00");


			// Strip R8, from 42 to 39, carries Signale.
			FormulaData track1_R8 = IF(CLOSE , band8 , band9 );
			track1_R8.Name = "track1_R8";
			track1_R8.SetAttrs("width2,ColorBlack");

			FormulaData track2_R8 = IF(CLOSE , band9 , band8   );
			track2_R8.Name = "track2_R8";
			track2_R8.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R8,false);
			SETTEXTVISIBLE(track2_R8,false);
			

			FormulaData trendZone1_R8 = FILLRGN(Signale == 1 , track1_R8 , track2_R8);
			trendZone1_R8.SetAttrs("ExtendLR,Brush#850000FF");

			FormulaData falseZone1_R8 = FILLRGN(Signale == 0 , track1_R8 , track2_R8);
			falseZone1_R8.SetAttrs("extendLR,Brush#FFFF0000");


			// Strip R9, from 39 to 36, carries the direction split of PPOe.
			FormulaData track1_R9 = IF(CLOSE , band9 , band10 );
			track1_R9.Name = "track1_R9";
			track1_R9.SetAttrs("width2,ColorBlack");

			FormulaData track2_R9 = IF(CLOSE , band10 , band9   );
			track2_R9.Name = "track2_R9";
			track2_R9.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R9,false);
			SETTEXTVISIBLE(track2_R9,false);

			FormulaData t1_6R9 = FILLRGN(PPOBullUpe ,track1_R9 ,track2_R9);
			t1_6R9.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData allZone1_6R9 = FILLRGN(PPOBullDne ,track1_R9 ,track2_R9);
			allZone1_6R9.SetAttrs("extendLR,Brush#80006400");
			
			FormulaData allZone1_5R9 = FILLRGN(PPOBearUpe ,track1_R9 ,track2_R9);
			allZone1_5R9.SetAttrs("ExtendLR,Brush#80FF0000");
			
			FormulaData t1_5R9= FILLRGN(PPOBearDne ,track1_R9 ,track2_R9);
			t1_5R9.SetAttrs("extendLR,Brush#808B0000");


			// Strip R10, from 36 to 33, starts ratio d with its zone code.
			FormulaData track1_R10 = IF(CLOSE , band10 , band11 );
			track1_R10.Name = "track1_R10";
			track1_R10.SetAttrs("width2,ColorBlack");
			
			FormulaData track2_R10 = IF(CLOSE , band11 , band10   );
			track2_R10.Name = "track2_R10";
			track2_R10.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R10,false);
			SETTEXTVISIBLE(track2_R10,false);

			FormulaData trendZone1_R10 = FILLRGN(AIBZd == 1 , track1_R10 , track2_R10);
			trendZone1_R10.SetAttrs("ExtendLR,Brush#FFFFFF00");

			FormulaData falseZone1_R10 = FILLRGN(AIBZd == 0 , track1_R10 , track2_R10);
			falseZone1_R10.SetAttrs("ExtendLR,Brush#FF000000");

			FormulaData allZone1_R10 = FILLRGN(AIBZd == -1 , track1_R10 , track2_R10);
			allZone1_R10.SetAttrs("extendLR,Brush#80FF8C00");


			// Strip R11, from 33 to 30, carries Signald.
			FormulaData track1_R11 = IF(CLOSE , band11 , band12 );
			track1_R11.Name = "track1_R11";
			track1_R11.SetAttrs("width2,ColorBlack");

			FormulaData track2_R11 = IF(CLOSE , band12 , band11   );
			track2_R11.Name = "track2_R11";
			track2_R11.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R11,false);
			SETTEXTVISIBLE(track2_R11,false);
			

			FormulaData trendZone1_R11 = FILLRGN(Signald == 1 , track1_R11 , track2_R11);
			trendZone1_R11.SetAttrs("ExtendLR,Brush#850000FF");

			FormulaData falseZone1_R11 = FILLRGN(Signald == 0 , track1_R11 , track2_R11);
			falseZone1_R11.SetAttrs("extendLR,Brush#FFFF0000");


			// Strip R12, from 30 to 27, carries the direction split of PPOd.
			FormulaData track1_R12 = IF(CLOSE , band12 , band13 );
			track1_R12.Name = "track1_R12";
			track1_R12.SetAttrs("width2,ColorBlack");

			FormulaData track2_R12 = IF(CLOSE , band13 , band12   );
			track2_R12.Name = "track2_R12";
			track2_R12.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R12,false);
			SETTEXTVISIBLE(track2_R12,false);

			FormulaData t1_9R12 = FILLRGN(PPOBullUpd ,track1_R12 ,track2_R12);
			t1_9R12.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData allZone1_9R12 = FILLRGN(PPOBullDnd ,track1_R12 ,track2_R12);
			allZone1_9R12.SetAttrs("extendLR,Brush#80006400");
			
			FormulaData allZone1_8R12 = FILLRGN(PPOBearUpd ,track1_R12 ,track2_R12);
			allZone1_8R12.SetAttrs("ExtendLR,Brush#80FF0000");
			
			FormulaData t1_8R12= FILLRGN(PPOBearDnd ,track1_R12 ,track2_R12);
			t1_8R12.SetAttrs("extendLR,Brush#808B0000");


			// Strip R13, from 27 to 24, starts ratio c with its zone code.
			FormulaData track1_R13 = IF(CLOSE , band13 , band14 );
			track1_R13.Name = "track1_R13";
			track1_R13.SetAttrs("width2,ColorBlack");
			
			FormulaData track2_R13 = IF(CLOSE , band14 , band13   );
			track2_R13.Name = "track2_R13";
			track2_R13.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R13,false);
			SETTEXTVISIBLE(track2_R13,false);
			 
			FormulaData trendZone1_R13 = FILLRGN(AIBZc == 1 , track1_R13 , track2_R13);
			trendZone1_R13.SetAttrs("ExtendLR,Brush#FFFFFF00");

			FormulaData falseZone1_R13 = FILLRGN(AIBZc == 0 , track1_R13 , track2_R13);
			falseZone1_R13.SetAttrs("ExtendLR,Brush#FF000000");

			FormulaData allZone1_R13 = FILLRGN(AIBZc == -1 , track1_R13 , track2_R13);
			allZone1_R13.SetAttrs("extendLR,Brush#80FF8C00");


			// Strip R14, from 24 to 21, carries Signalc.
			FormulaData track1_R14 = IF(CLOSE , band14 , band15 );
			track1_R14.Name = "track1_R14";
			track1_R14.SetAttrs("width2,ColorBlack");

			FormulaData track2_R14 = IF(CLOSE , band15 , band14   );
			track2_R14.Name = "track2_R14";
			track2_R14.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R14,false);
			SETTEXTVISIBLE(track2_R14,false);
			

			FormulaData trendZone1_R14 = FILLRGN(Signalc == 1 , track1_R14 , track2_R14);
			trendZone1_R14.SetAttrs("ExtendLR,Brush#850000FF");

			FormulaData falseZone1_R14 = FILLRGN(Signalc == 0 , track1_R14 , track2_R14);
			falseZone1_R14.SetAttrs("extendLR,Brush#FFFF0000");


			// Strip R15, from 21 to 18, carries the direction split of PPOc.
			FormulaData track1_R15 = IF(CLOSE , band15 , band16 );
			track1_R15.Name = "track1_R15";
			track1_R15.SetAttrs("width2,ColorBlack");

			FormulaData track2_R15 = IF(CLOSE , band16 , band15   );
			track2_R15.Name = "track2_R15";
			track2_R15.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R15,false);
			SETTEXTVISIBLE(track2_R15,false);

			FormulaData t1_ostR15 = FILLRGN(PPOBullUpc ,track1_R15 ,track2_R15);
			t1_ostR15.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData allZone1_ostR15 = FILLRGN(PPOBullDnc ,track1_R15 ,track2_R15);
			allZone1_ostR15.SetAttrs("extendLR,Brush#80006400");
			
			FormulaData allZone1_nonR15 = FILLRGN(PPOBearUpc,track1_R15 ,track2_R15);
			allZone1_nonR15.SetAttrs("ExtendLR,Brush#80FF0000");
			
			FormulaData t1_nonR15= FILLRGN(PPOBearDnc,track1_R15 ,track2_R15);
			t1_nonR15.SetAttrs("extendLR,Brush#808B0000");


			// Strip R16, from 18 to 15, starts ratio b with its zone code.
			FormulaData track1_R16 = IF(CLOSE , band16 , band17 );
			track1_R16.Name = "track1_R16";
			track1_R16.SetAttrs("width2,ColorBlack");
			
			FormulaData track2_R16 = IF(CLOSE , band17 , band16   );
			track2_R16.Name = "track2_R16";
			track2_R16.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R16,false);
			SETTEXTVISIBLE(track2_R16,false);
			 
			FormulaData trendZone1_R16 = FILLRGN(AIBZb == 1 , track1_R16 , track2_R16);
			trendZone1_R16.SetAttrs("ExtendLR,Brush#FFFFFF00");

			FormulaData falseZone1_R16 = FILLRGN(AIBZb == 0 , track1_R16 , track2_R16);
			falseZone1_R16.SetAttrs("ExtendLR,Brush#FF000000");

			FormulaData allZone1_R16 = FILLRGN(AIBZb == -1 , track1_R16 , track2_R16);
			allZone1_R16.SetAttrs("extendLR,Brush#80FF8C00");


			// Strip R17, from 15 to 12, carries Signalb.
			FormulaData track1_R17 = IF(CLOSE , band17 , band18 );
			track1_R17.Name = "track1_R17";
			track1_R17.SetAttrs("width2,ColorBlack");

			FormulaData track2_R17 = IF(CLOSE , band18 , band17   );
			track2_R17.Name = "track2_R17";
			track2_R17.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R17,false);
			SETTEXTVISIBLE(track2_R17,false);
			

			FormulaData trendZone1_R17 = FILLRGN(Signalb == 1 , track1_R17 , track2_R17);
			trendZone1_R17.SetAttrs("ExtendLR,Brush#850000FF");

			FormulaData falseZone1_R17 = FILLRGN(Signalb == 0 , track1_R17 , track2_R17);
			falseZone1_R17.SetAttrs("extendLR,Brush#FFFF0000");


			// Strip R18, from 12 to 9, carries the direction split of PPOb.
			FormulaData track1_R18 = IF(CLOSE , band18 , band19 );
			track1_R18.Name = "track1_R18";
			track1_R18.SetAttrs("width2,ColorBlack");

			FormulaData track2_R18 = IF(CLOSE , band19 , band18   );
			track2_R18.Name = "track2_R18";
			track2_R18.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R18,false);
			SETTEXTVISIBLE(track2_R18,false);

			FormulaData t1_oneR18 = FILLRGN(PPOBullUpb ,track1_R18 ,track2_R18);
			t1_oneR18.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData allZone1_oneR18 = FILLRGN(PPOBullDnb ,track1_R18 ,track2_R18);
			allZone1_oneR18.SetAttrs("extendLR,Brush#80006400");
			
			FormulaData allZone1_oR18 = FILLRGN(PPOBearUpb ,track1_R18 ,track2_R18);
			allZone1_oR18.SetAttrs("ExtendLR,Brush#80FF0000");
			
			FormulaData t1_oR18= FILLRGN(PPOBearDnb ,track1_R18 ,track2_R18);
			t1_oR18.SetAttrs("extendLR,Brush#808B0000");


			// Strip R19, from 9 to 6, starts the fastest ratio, a, with its zone code.
			FormulaData track1_R19 = IF(CLOSE , band19 , band20 );
			track1_R19.Name = "track1_R19";
			track1_R19.SetAttrs("width2,ColorBlack");
			
			FormulaData track2_R19 = IF(CLOSE , band20 , band19   );
			track2_R19.Name = "track2_R19";
			track2_R19.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R19,false);
			SETTEXTVISIBLE(track2_R19,false);
			 
			FormulaData trendZone1_R19 = FILLRGN(AIBZa == 1 , track1_R19 , track2_R19);
			trendZone1_R19.SetAttrs("ExtendLR,Brush#FFFFFF00");

			FormulaData falseZone1_R19 = FILLRGN(AIBZa == 0 , track1_R19 , track2_R19);
			falseZone1_R19.SetAttrs("ExtendLR,Brush#FF000000");

			FormulaData allZone1_R19 = FILLRGN(AIBZa == -1 , track1_R19 , track2_R19);
			allZone1_R19.SetAttrs("extendLR,Brush#80FF8C00");


			// Strip R20, from 6 to 3, carries Signala.
			FormulaData track1_R20 = IF(CLOSE , band20 , band21 );
			track1_R20.Name = "track1_R20";
			track1_R20.SetAttrs("width2,ColorBlack");

			FormulaData track2_R20 = IF(CLOSE , band21 , band20   );
			track2_R20.Name = "track2_R20";
			track2_R20.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R20,false);
			SETTEXTVISIBLE(track2_R20,false);
			

			FormulaData trendZone1_R20 = FILLRGN(Signala == 1 , track1_R20 , track2_R20);
			trendZone1_R20.SetAttrs("ExtendLR,Brush#850000FF");

			FormulaData falseZone1_R20 = FILLRGN(Signala == 0 , track1_R20 , track2_R20);
			falseZone1_R20.SetAttrs("extendLR,Brush#FFFF0000");


			// Strip R21 is the bottom strip, from 3 to 0. Its lower edge is band22, which equals
			// lowest.
			FormulaData track1_R21 = IF(CLOSE , band21 , band22 );
			track1_R21.Name = "track1_R21";
			track1_R21.SetAttrs("width2,ColorBlack");

			FormulaData track2_R21 = IF(CLOSE , band22 , band21   );
			track2_R21.Name = "track2_R21";
			track2_R21.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_R21,false);
			SETTEXTVISIBLE(track2_R21,false);

			FormulaData t1_ntR21 = FILLRGN(PPOBullUpa ,track1_R21 ,track2_R21);
			t1_ntR21.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData allZone1_ntR21 = FILLRGN(PPOBullDna ,track1_R21 ,track2_R21);
			allZone1_ntR21.SetAttrs("extendLR,Brush#80006400");
			
			FormulaData allZone1_enR21 = FILLRGN(PPOBearUpa ,track1_R21 ,track2_R21);
			allZone1_enR21.SetAttrs("ExtendLR,Brush#80FF0000");
			
			FormulaData t1_enR21= FILLRGN(PPOBearDna ,track1_R21 ,track2_R21);
			t1_enR21.SetAttrs("extendLR,Brush#808B0000");


            // Only each strip's two tracks and its fills are returned, listed strip by strip from
            // R1 down, tracks first and then fills. A series left out of this array is computed
            // but not shown, so a new fill must be added here as well as built above.
            return new FormulaPackage
            (
				new FormulaData[] {
    			track1_R1 , track2_R1,trendZone1_R1 , falseZone1_R1,allZone1_R1, track1_R2 , track2_R2,trendZone1_R2 , falseZone1_R2, track1_R3 , track2_R3,t1_2R3 ,allZone1_2R3,allZone1_1R3 ,t1_R3,track1_R4 , track2_R4, trendZone1_R4 , falseZone1_R4 ,allZone1_R4 ,track1_R5 , track2_R5,trendZone1_R5 , falseZone1_R5 , track1_R6 , track2_R6 , t1_4R6 , allZone1_4R6 , allZone1_3R6, t1_3R6 ,track1_R7 , track2_R7, trendZone1_R7, falseZone1_R7, allZone1_R7, track1_R8 , track2_R8 , trendZone1_R8 ,  falseZone1_R8,track1_R9 , track2_R9 , t1_6R9 , allZone1_6R9, allZone1_5R9 , t1_5R9, track1_R10 , track2_R10 , trendZone1_R10 , falseZone1_R10 , allZone1_R10, track1_R11 , track2_R11 , trendZone1_R11 , falseZone1_R11, track1_R12 , track2_R12, t1_9R12, allZone1_9R12 , allZone1_8R12 , t1_8R12 , track1_R13 , track2_R13 , trendZone1_R13 , falseZone1_R13 , allZone1_R13 ,track1_R14 , track2_R14 , trendZone1_R14 , falseZone1_R14 , track1_R15 , track2_R15 , t1_ostR15 ,allZone1_ostR15 , allZone1_nonR15 , t1_nonR15 , track1_R16 , track2_R16, trendZone1_R16 , falseZone1_R16 , allZone1_R16 , track1_R17 , track2_R17 , trendZone1_R17 , falseZone1_R17 , track1_R18 , track2_R18 , t1_oneR18  , allZone1_oneR18 , allZone1_oR18 , t1_oR18 ,track1_R19 , track2_R19  ,trendZone1_R19 , falseZone1_R19, allZone1_R19, track1_R20 , track2_R20 ,trendZone1_R20 , falseZone1_R20 , track1_R21 , track2_R21 , t1_ntR21 ,allZone1_ntR21 ,allZone1_enR21 , t1_enR21 
				},
				""
			
			);
            


        }

        /// <summary>
        /// Returns the fixed long name "Binary", which is independent of the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Binary"; }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
