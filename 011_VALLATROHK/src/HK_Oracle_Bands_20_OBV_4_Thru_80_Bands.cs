/*
 * Draws a ladder of coloured strips that shows how on-balance volume sits against twenty of its
 * own moving averages. Run builds a running signed-volume total, averages it over 4 to 80 bars in
 * steps of 4, and turns each comparison into a 0/1 flag. The twenty flags are summed into Total,
 * which ranges from 0 to 20. A fixed set of levels from 42 downward in steps of 2 is then laid
 * out, and each flag colours one strip between two neighbouring levels, with the longest average
 * at the top. A last strip at the bottom is coloured by whether Total rose or fell since the
 * previous bar. Every series is built from ones declared earlier, so the statement order inside
 * Run is what the calculation depends on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Only DataProvider is set on the instance; every other series is a local in Run and is handed
    /// back through the returned package.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_OBV_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Builds all series in a single top-to-bottom pass and returns 84 of them, four per strip
        /// for 21 strips. OBV, the averages, the flags, Total and TotalA feed the strips but are
        /// not themselves in the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series such as CLOSE or VOL is referenced below, keeping the
            // provider in place for the whole pass.
            this.DataProvider = DP;
            // Each bar adds +VOL when the close is above the previous close, -VOL when it is
            // below, and 0 when they are equal. SUM is given a period of 0, so the signed volumes
            // accumulate into a running total. Example: bars closing 11, 11, 10.5 after a bar at
            // 10, with volumes 200, 300, 400, add +200, 0 and -400, so the total moves by +200 and
            // then ends 200 below where it started.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0); OBV.Name = "OBV"; OBV.SetAttrs("Width2");
            // M1 through M20 average OBV over 4 times their index, which gives 4, 8, …, 80 bars.
            // The 80-bar average needs the most history before it has a value.
            FormulaData M1_ = MA(OBV,4); M1_.Name = "M1";
            FormulaData M2_ = MA(OBV,8); M2_.Name = "M2";
            FormulaData M3_ = MA(OBV,12); M3_.Name = "M3";
            FormulaData M4_ = MA(OBV,16); M4_.Name = "M4";
            FormulaData M5_ = MA(OBV,20); M5_.Name = "M5";
            FormulaData M6_ = MA(OBV,24); M6_.Name = "M6";
            FormulaData M7_ = MA(OBV,28); M7_.Name = "M7";
            FormulaData M8_ = MA(OBV,32); M8_.Name = "M8";
            FormulaData M9_ = MA(OBV,36); M9_.Name = "M9";
            FormulaData M10_ = MA(OBV,40); M10_.Name = "M10";
            FormulaData M11_ = MA(OBV,44); M11_.Name = "M11";
            FormulaData M12_ = MA(OBV,48); M12_.Name = "M12";
            FormulaData M13_ = MA(OBV,52); M13_.Name = "M13";
            FormulaData M14_ = MA(OBV,56); M14_.Name = "M14";
            FormulaData M15_ = MA(OBV,60); M15_.Name = "M15";
            FormulaData M16_ = MA(OBV,64); M16_.Name = "M16";
            FormulaData M17_ = MA(OBV,68); M17_.Name = "M17";
            FormulaData M18_ = MA(OBV,72); M18_.Name = "M18";
            FormulaData M19_ = MA(OBV,76); M19_.Name = "M19";
            FormulaData M20_ = MA(OBV,80); M20_.Name = "M20";
            // A1 through A20 are 1 where OBV is at or above the matching average, and 0 otherwise.
            // Equality counts as at or above. The index is shared, so A1 tracks the 4-bar average
            // and A20 the 80-bar one.
            FormulaData A1_ = IF(OBV >=M1_,1,0); A1_.Name = "A1";
            FormulaData A2_ = IF(OBV >=M2_,1,0); A2_.Name = "A2";
            FormulaData A3_ = IF(OBV >=M3_,1,0); A3_.Name = "A3";
            FormulaData A4_ = IF(OBV >=M4_,1,0); A4_.Name = "A4";
            FormulaData A5_ = IF(OBV >=M5_,1,0); A5_.Name = "A5";
            FormulaData A6_ = IF(OBV >=M6_,1,0); A6_.Name = "A6";
            FormulaData A7_ = IF(OBV >=M7_,1,0); A7_.Name = "A7";
            FormulaData A8_ = IF(OBV >=M8_,1,0); A8_.Name = "A8";
            FormulaData A9_ = IF(OBV >=M9_,1,0); A9_.Name = "A9";
            FormulaData A10_ = IF(OBV >=M10_,1,0); A10_.Name = "A10";
            FormulaData A11_ = IF(OBV >=M11_,1,0); A11_.Name = "A11";
            FormulaData A12_ = IF(OBV >=M12_,1,0); A12_.Name = "A12";
            FormulaData A13_ = IF(OBV >=M13_,1,0); A13_.Name = "A13";
            FormulaData A14_ = IF(OBV >=M14_,1,0); A14_.Name = "A14";
            FormulaData A15_ = IF(OBV >=M15_,1,0); A15_.Name = "A15";
            FormulaData A16_ = IF(OBV >=M16_,1,0); A16_.Name = "A16";
            FormulaData A17_ = IF(OBV >=M17_,1,0); A17_.Name = "A17";
            FormulaData A18_ = IF(OBV >=M18_,1,0); A18_.Name = "A18";
            FormulaData A19_ = IF(OBV >=M19_,1,0); A19_.Name = "A19";
            FormulaData A20_ = IF(OBV >=M20_,1,0); A20_.Name = "A20";
            // Total counts how many of the twenty averages OBV is at or above on each bar, so it
            // lies between 0 and 20. Example: OBV above only the 4-, 8- and 12-bar averages gives
            // 1+1+1 and seventeen zeros, which is 3.
            FormulaData Total = ((((((((((((((((((((A1_ + A2_) + A3_) + A4_) + A5_) + A6_) + A7_) + A8_) + A9_) + A10_) + A11_) + A12_) + A13_) + A14_) + A15_) + A16_) + A17_) + A18_) + A19_) + A20_)); Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of Total, which smooths the count. Neither line is in the returned
            // package.
            FormulaData TotalA = MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Together with lowest and highest, width sets the spacing of the ladder. It is the
            // number of equal steps the 0-to-42 range is cut into.
            FormulaData width_ = 21; width_.Name = "width";
            FormulaData lowest_ = 0; lowest_.Name = "lowest";
            FormulaData highest_ = 42; highest_.Name = "highest";
            // (42 - 0) / 21 = 2, so every strip is 2 units tall. Changing any of the three
            // constants rescales every band below.
            FormulaData BandWidth = (((highest_ - lowest_) / width_)); BandWidth.Name = "BandWidth";
            // Each band is the one above it minus BandWidth, which makes band k equal 42 - 2k.
            // Band1 is 40, band2 is 38, band21 is 0 and band22 is -2. The 22 levels bound the 21
            // strips, so the strips occupy 40 down to -2.
            FormulaData band1_ = (highest_ - BandWidth); band1_.Name = "band1";
            FormulaData band2_ = (band1_ - BandWidth); band2_.Name = "band2";
            FormulaData band3_ = (band2_ - BandWidth); band3_.Name = "band3";
            FormulaData band4_ = (band3_ - BandWidth); band4_.Name = "band4";
            FormulaData band5_ = (band4_ - BandWidth); band5_.Name = "band5";
            FormulaData band6_ = (band5_ - BandWidth); band6_.Name = "band6";
            FormulaData band7_ = (band6_ - BandWidth); band7_.Name = "band7";
            FormulaData band8_ = (band7_ - BandWidth); band8_.Name = "band8";
            FormulaData band9_ = (band8_ - BandWidth); band9_.Name = "band9";
            FormulaData band10_ = (band9_ - BandWidth); band10_.Name = "band10";
            FormulaData band11_ = (band10_ - BandWidth); band11_.Name = "band11";
            FormulaData band12_ = (band11_ - BandWidth); band12_.Name = "band12";
            FormulaData band13_ = (band12_ - BandWidth); band13_.Name = "band13";
            FormulaData band14_ = (band13_ - BandWidth); band14_.Name = "band14";
            FormulaData band15_ = (band14_ - BandWidth); band15_.Name = "band15";
            FormulaData band16_ = (band15_ - BandWidth); band16_.Name = "band16";
            FormulaData band17_ = (band16_ - BandWidth); band17_.Name = "band17";
            FormulaData band18_ = (band17_ - BandWidth); band18_.Name = "band18";
            FormulaData band19_ = (band18_ - BandWidth); band19_.Name = "band19";
            FormulaData band20_ = (band19_ - BandWidth); band20_.Name = "band20";
            FormulaData band21_ = (band20_ - BandWidth); band21_.Name = "band21";
            FormulaData band22_ = (band21_ - BandWidth); band22_.Name = "band22";
            // The strip for the 80-bar flag lies between band1 (40) and band2 (38). The two track
            // lines swap which band they take depending on A20: track1 is the upper band when A20
            // is 1 and the lower band when it is 0. Either way the pair covers the same two
            // levels, so the strip keeps its shape and only its fill changes.
            FormulaData track1_AR20_ = IF(A20_ == 1,band1_,band2_); track1_AR20_.Name = "track1_AR20"; track1_AR20_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20_ = IF(A20_ == 1,band2_,band1_); track2_AR20_.Name = "track2_AR20"; track2_AR20_.SetAttrs("width2,ColorBlack");
            // FILLRGN fills between the two tracks on bars where its condition holds. Here that is
            // where A20 is 1, using the ARGB brush FF0000FF, which is blue.
            FormulaData __FILL20_ = FILLRGN((A20_ == 1),track1_AR20_,track2_AR20_); __FILL20_.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Complementary condition for the same strip: bars where A20 is 0 get the ARGB brush
            // FFFF0000, which is red. The pair gives each bar one colour for this flag.
            FormulaData __FILL19_ = FILLRGN((A20_ == 0),track1_AR20_,track2_AR20_); __FILL19_.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each following strip moves one step down. The strip for flag A_k uses band(21 - k)
            // and band(22 - k), so A19 sits between band2 (38) and band3 (36). The __FILL numbers
            // are only sequential labels, and each fill belongs to the strip it follows.
            FormulaData track1_AR19_ = IF(A19_ == 1,band2_,band3_); track1_AR19_.Name = "track1_AR19"; track1_AR19_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19_ = IF(A19_ == 1,band3_,band2_); track2_AR19_.Name = "track2_AR19"; track2_AR19_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL18_ = FILLRGN((A19_ == 1),track1_AR19_,track2_AR19_); __FILL18_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL17_ = FILLRGN((A19_ == 0),track1_AR19_,track2_AR19_); __FILL17_.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18_ = IF(A18_ == 1,band3_,band4_); track1_AR18_.Name = "track1_AR18"; track1_AR18_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18_ = IF(A18_ == 1,band4_,band3_); track2_AR18_.Name = "track2_AR18"; track2_AR18_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL16_ = FILLRGN((A18_ == 1),track1_AR18_,track2_AR18_); __FILL16_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL15_ = FILLRGN((A18_ == 0),track1_AR18_,track2_AR18_); __FILL15_.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17_ = IF(A17_ == 1,band4_,band5_); track1_AR17_.Name = "track1_AR17"; track1_AR17_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17_ = IF(A17_ == 1,band5_,band4_); track2_AR17_.Name = "track2_AR17"; track2_AR17_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL14_ = FILLRGN((A17_ == 1),track1_AR17_,track2_AR17_); __FILL14_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL13_ = FILLRGN((A17_ == 0),track1_AR17_,track2_AR17_); __FILL13_.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Same pattern for the 64-bar flag, between band5 (32) and band6 (30). The ten strips
            // from A20 down to A11 share the blue/red brushes.
            FormulaData track1_AR16_ = IF(A16_ == 1,band5_,band6_); track1_AR16_.Name = "track1_AR16"; track1_AR16_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16_ = IF(A16_ == 1,band6_,band5_); track2_AR16_.Name = "track2_AR16"; track2_AR16_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL12_ = FILLRGN((A16_ == 1),track1_AR16_,track2_AR16_); __FILL12_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL11_ = FILLRGN((A16_ == 0),track1_AR16_,track2_AR16_); __FILL11_.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15_ = IF(A15_ == 1,band6_,band7_); track1_AR15_.Name = "track1_AR15"; track1_AR15_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15_ = IF(A15_ == 1,band7_,band6_); track2_AR15_.Name = "track2_AR15"; track2_AR15_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL10_ = FILLRGN((A15_ == 1),track1_AR15_,track2_AR15_); __FILL10_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL9_ = FILLRGN((A15_ == 0),track1_AR15_,track2_AR15_); __FILL9_.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14_ = IF(A14_ == 1,band7_,band8_); track1_AR14_.Name = "track1_AR14"; track1_AR14_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14_ = IF(A14_ == 1,band8_,band7_); track2_AR14_.Name = "track2_AR14"; track2_AR14_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL8_ = FILLRGN((A14_ == 1),track1_AR14_,track2_AR14_); __FILL8_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL7_ = FILLRGN((A14_ == 0),track1_AR14_,track2_AR14_); __FILL7_.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13_ = IF(A13_ == 1,band8_,band9_); track1_AR13_.Name = "track1_AR13"; track1_AR13_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13_ = IF(A13_ == 1,band9_,band8_); track2_AR13_.Name = "track2_AR13"; track2_AR13_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL6_ = FILLRGN((A13_ == 1),track1_AR13_,track2_AR13_); __FILL6_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL5_ = FILLRGN((A13_ == 0),track1_AR13_,track2_AR13_); __FILL5_.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12_ = IF(A12_ == 1,band9_,band10_); track1_AR12_.Name = "track1_AR12"; track1_AR12_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12_ = IF(A12_ == 1,band10_,band9_); track2_AR12_.Name = "track2_AR12"; track2_AR12_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL4_ = FILLRGN((A12_ == 1),track1_AR12_,track2_AR12_); __FILL4_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL3_ = FILLRGN((A12_ == 0),track1_AR12_,track2_AR12_); __FILL3_.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A11, the 44-bar flag, fills the lowest of the blue/red strips, between band10 (22)
            // and band11 (20).
            FormulaData track1_AR11_ = IF(A11_ == 1,band10_,band11_); track1_AR11_.Name = "track1_AR11"; track1_AR11_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11_ = IF(A11_ == 1,band11_,band10_); track2_AR11_.Name = "track2_AR11"; track2_AR11_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL2_ = FILLRGN((A11_ == 1),track1_AR11_,track2_AR11_); __FILL2_.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData __FILL1_ = FILLRGN((A11_ == 0),track1_AR11_,track2_AR11_); __FILL1_.SetAttrs("ExtendLR,Brush#FFFF0000");
            // From A10 (40-bar average) down to A1, the brushes change to cyan (FF00FFFF) when OBV
            // is at or above the average and magenta (FFFF00FF) when it is below. This visually
            // separates the ten shorter averages from the ten longer ones above them.
            FormulaData track1_AR10_ = IF(A10_ == 1,band11_,band12_); track1_AR10_.Name = "track1_AR10"; track1_AR10_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10_ = IF(A10_ == 1,band12_,band11_); track2_AR10_.Name = "track2_AR10"; track2_AR10_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL0_ = FILLRGN((A10_ == 1),track1_AR10_,track2_AR10_); __FILL0_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_1_ = FILLRGN((A10_ == 0),track1_AR10_,track2_AR10_); __FILL_1_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9_ = IF(A9_ == 1,band12_,band13_); track1_AR9_.Name = "track1_AR9"; track1_AR9_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9_ = IF(A9_ == 1,band13_,band12_); track2_AR9_.Name = "track2_AR9"; track2_AR9_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_2_ = FILLRGN((A9_ == 1),track1_AR9_,track2_AR9_); __FILL_2_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_3_ = FILLRGN((A9_ == 0),track1_AR9_,track2_AR9_); __FILL_3_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8_ = IF(A8_ == 1,band13_,band14_); track1_AR8_.Name = "track1_AR8"; track1_AR8_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8_ = IF(A8_ == 1,band14_,band13_); track2_AR8_.Name = "track2_AR8"; track2_AR8_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_4_ = FILLRGN((A8_ == 1),track1_AR8_,track2_AR8_); __FILL_4_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_5_ = FILLRGN((A8_ == 0),track1_AR8_,track2_AR8_); __FILL_5_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7_ = IF(A7_ == 1,band14_,band15_); track1_AR7_.Name = "track1_AR7"; track1_AR7_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7_ = IF(A7_ == 1,band15_,band14_); track2_AR7_.Name = "track2_AR7"; track2_AR7_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_6_ = FILLRGN((A7_ == 1),track1_AR7_,track2_AR7_); __FILL_6_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_7_ = FILLRGN((A7_ == 0),track1_AR7_,track2_AR7_); __FILL_7_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6_ = IF(A6_ == 1,band15_,band16_); track1_AR6_.Name = "track1_AR6"; track1_AR6_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6_ = IF(A6_ == 1,band16_,band15_); track2_AR6_.Name = "track2_AR6"; track2_AR6_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_8_ = FILLRGN((A6_ == 1),track1_AR6_,track2_AR6_); __FILL_8_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_9_ = FILLRGN((A6_ == 0),track1_AR6_,track2_AR6_); __FILL_9_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A5 covers the 20-bar average, between band16 (10) and band17 (8).
            FormulaData track1_AR5_ = IF(A5_ == 1,band16_,band17_); track1_AR5_.Name = "track1_AR5"; track1_AR5_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5_ = IF(A5_ == 1,band17_,band16_); track2_AR5_.Name = "track2_AR5"; track2_AR5_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_10_ = FILLRGN((A5_ == 1),track1_AR5_,track2_AR5_); __FILL_10_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_11_ = FILLRGN((A5_ == 0),track1_AR5_,track2_AR5_); __FILL_11_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4_ = IF(A4_ == 1,band17_,band18_); track1_AR4_.Name = "track1_AR4"; track1_AR4_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4_ = IF(A4_ == 1,band18_,band17_); track2_AR4_.Name = "track2_AR4"; track2_AR4_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_12_ = FILLRGN((A4_ == 1),track1_AR4_,track2_AR4_); __FILL_12_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_13_ = FILLRGN((A4_ == 0),track1_AR4_,track2_AR4_); __FILL_13_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3_ = IF(A3_ == 1,band18_,band19_); track1_AR3_.Name = "track1_AR3"; track1_AR3_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3_ = IF(A3_ == 1,band19_,band18_); track2_AR3_.Name = "track2_AR3"; track2_AR3_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_14_ = FILLRGN((A3_ == 1),track1_AR3_,track2_AR3_); __FILL_14_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_15_ = FILLRGN((A3_ == 0),track1_AR3_,track2_AR3_); __FILL_15_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2_ = IF(A2_ == 1,band19_,band20_); track1_AR2_.Name = "track1_AR2"; track1_AR2_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2_ = IF(A2_ == 1,band20_,band19_); track2_AR2_.Name = "track2_AR2"; track2_AR2_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_16_ = FILLRGN((A2_ == 1),track1_AR2_,track2_AR2_); __FILL_16_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_17_ = FILLRGN((A2_ == 0),track1_AR2_,track2_AR2_); __FILL_17_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1, the 4-bar average, is the lowest flag strip, between band20 (2) and band21 (0).
            // It reacts first when OBV turns.
            FormulaData track1_AR1_ = IF(A1_ == 1,band20_,band21_); track1_AR1_.Name = "track1_AR1"; track1_AR1_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1_ = IF(A1_ == 1,band21_,band20_); track2_AR1_.Name = "track2_AR1"; track2_AR1_.SetAttrs("width2,ColorBlack");
            FormulaData __FILL_18_ = FILLRGN((A1_ == 1),track1_AR1_,track2_AR1_); __FILL_18_.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData __FILL_19_ = FILLRGN((A1_ == 0),track1_AR1_,track2_AR1_); __FILL_19_.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, between band21 (0) and band22 (-2), follows the change in Total
            // rather than a single flag. Its tracks take the upper/lower order when Total is equal
            // to or greater than the previous bar's Total. Example: Total going from 7 to 7 or
            // from 7 to 9 selects this branch, while 7 to 6 selects the reverse.
            FormulaData track1_AR0_ = IF(Total >= REF(Total, 1),band21_,band22_); track1_AR0_.Name = "track1_AR0"; track1_AR0_.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0_ = IF(Total >= REF(Total, 1),band22_,band21_); track2_AR0_.Name = "track2_AR0"; track2_AR0_.SetAttrs("width2,ColorBlack");
            // Bars where Total did not fall are filled green (FF00FF00). A tie counts here, which
            // matches the >= used for the tracks above.
            FormulaData __FILL_20_ = FILLRGN((Total >= REF(Total, 1)),track1_AR0_,track2_AR0_); __FILL_20_.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Bars where Total fell are filled with the darker red FF800000. Because < is the
            // exact opposite of >=, each bar with defined values gets one of the two colours.
            FormulaData __FILL_21_ = FILLRGN((Total < REF(Total, 1)),track1_AR0_,track2_AR0_); __FILL_21_.SetAttrs("ExtendLR,Brush#FF800000");
            // Switches off the text display of every track line, 42 calls in all: two lines for
            // each of the 20 flag strips plus the two for the Total strip. A new strip's lines
            // need their own pair of calls here.
            SETTEXTVISIBLE(track1_AR1_,false);
            SETTEXTVISIBLE(track2_AR1_,false);
            SETTEXTVISIBLE(track1_AR2_,false);
            SETTEXTVISIBLE(track2_AR2_,false);
            SETTEXTVISIBLE(track1_AR3_,false);
            SETTEXTVISIBLE(track2_AR3_,false);
            SETTEXTVISIBLE(track1_AR4_,false);
            SETTEXTVISIBLE(track2_AR4_,false);
            SETTEXTVISIBLE(track1_AR5_,false);
            SETTEXTVISIBLE(track2_AR5_,false);
            SETTEXTVISIBLE(track1_AR6_,false);
            SETTEXTVISIBLE(track2_AR6_,false);
            SETTEXTVISIBLE(track1_AR7_,false);
            SETTEXTVISIBLE(track2_AR7_,false);
            SETTEXTVISIBLE(track1_AR8_,false);
            SETTEXTVISIBLE(track2_AR8_,false);
            SETTEXTVISIBLE(track1_AR9_,false);
            SETTEXTVISIBLE(track2_AR9_,false);
            SETTEXTVISIBLE(track1_AR10_,false);
            SETTEXTVISIBLE(track2_AR10_,false);
            SETTEXTVISIBLE(track1_AR11_,false);
            SETTEXTVISIBLE(track2_AR11_,false);
            SETTEXTVISIBLE(track1_AR12_,false);
            SETTEXTVISIBLE(track2_AR12_,false);
            SETTEXTVISIBLE(track1_AR13_,false);
            SETTEXTVISIBLE(track2_AR13_,false);
            SETTEXTVISIBLE(track1_AR14_,false);
            SETTEXTVISIBLE(track2_AR14_,false);
            SETTEXTVISIBLE(track1_AR15_,false);
            SETTEXTVISIBLE(track2_AR15_,false);
            SETTEXTVISIBLE(track1_AR16_,false);
            SETTEXTVISIBLE(track2_AR16_,false);
            SETTEXTVISIBLE(track1_AR17_,false);
            SETTEXTVISIBLE(track2_AR17_,false);
            SETTEXTVISIBLE(track1_AR18_,false);
            SETTEXTVISIBLE(track2_AR18_,false);
            SETTEXTVISIBLE(track1_AR19_,false);
            SETTEXTVISIBLE(track2_AR19_,false);
            SETTEXTVISIBLE(track1_AR20_,false);
            SETTEXTVISIBLE(track2_AR20_,false);
            SETTEXTVISIBLE(track1_AR0_,false);
            SETTEXTVISIBLE(track2_AR0_,false);
            // The package lists, for each strip from the top (A20) to the bottom (Total change),
            // its two tracks followed by its two fills: 21 groups of four, 84 entries. A new strip
            // has to be added here as well, or it is computed but not returned.
            return new FormulaPackage(new FormulaData[] { track1_AR20_, track2_AR20_, __FILL20_, __FILL19_, track1_AR19_, track2_AR19_, __FILL18_, __FILL17_, track1_AR18_, track2_AR18_, __FILL16_, __FILL15_, track1_AR17_, track2_AR17_, __FILL14_, __FILL13_, track1_AR16_, track2_AR16_, __FILL12_, __FILL11_, track1_AR15_, track2_AR15_, __FILL10_, __FILL9_, track1_AR14_, track2_AR14_, __FILL8_, __FILL7_, track1_AR13_, track2_AR13_, __FILL6_, __FILL5_, track1_AR12_, track2_AR12_, __FILL4_, __FILL3_, track1_AR11_, track2_AR11_, __FILL2_, __FILL1_, track1_AR10_, track2_AR10_, __FILL0_, __FILL_1_, track1_AR9_, track2_AR9_, __FILL_2_, __FILL_3_, track1_AR8_, track2_AR8_, __FILL_4_, __FILL_5_, track1_AR7_, track2_AR7_, __FILL_6_, __FILL_7_, track1_AR6_, track2_AR6_, __FILL_8_, __FILL_9_, track1_AR5_, track2_AR5_, __FILL_10_, __FILL_11_, track1_AR4_, track2_AR4_, __FILL_12_, __FILL_13_, track1_AR3_, track2_AR3_, __FILL_14_, __FILL_15_, track1_AR2_, track2_AR2_, __FILL_16_, __FILL_17_, track1_AR1_, track2_AR1_, __FILL_18_, __FILL_19_, track1_AR0_, track2_AR0_, __FILL_20_, __FILL_21_ }, "");
        }

        /// <summary>
        /// Overrides of the base-class name and description properties. The description is left
        /// empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
