/*
 * Builds a chart of twenty-one stacked strips that show, bar by bar, how the close sits against
 * midpoints taken over many window lengths. For twenty windows of 4, 8, … 80 bars, the code
 * averages the highs and the lows and takes the midpoint of the two. It then sets a 0/1 flag for
 * each window when the close is above that midpoint, and sums the flags into a count. Each flag
 * drives one strip on a fixed scale from -2 to 40, filled with one brush when set and another when
 * clear. A bottom strip shows whether the count rose or held against the previous bar, and the
 * returned package holds only the strip lines and their fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Only Run does work here; the two properties return fixed strings and the constructor sets
    /// nothing.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Flip_It_F_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Holds no state. Run rebuilds every series from the provider it is given, so the strips
        /// can be recomputed by calling Run again with a new provider.
        /// </summary>
        public HK_Oracle_Bands_20_Flip_It_F_4_Thru_80_Bands()
        {
        }

        /// <summary>
        /// Works in four stages, each built only from values made in an earlier stage. First it
        /// makes the twenty window midpoints, then the twenty close-above flags and their sum, then
        /// the fixed band levels, then one strip per flag plus a strip for the count's direction.
        /// Reordering the stages would reference series that do not exist yet.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the first SUM so that the HIGH, LOW and CLOSE series read below are
            // taken after this run's provider is in place.
            base.DataProvider = DP;
            // D1 is the mean of the last 4 highs: the 4-bar sum divided by the same count. For
            // example, highs of 9, 10, 10 and 11 sum to 40, which gives 10.
            FormulaData _D1_ = SUM(base.HIGH, 4) / 4.0;
            // Each intermediate series is given a Name equal to its variable's short form, and the
            // same scheme repeats for every series below.
            _D1_.Name = "D1";
            // E1 is the matching mean of the last 4 lows. For example, lows of 7, 8, 8 and 9 sum
            // to 32, which gives 8.
            FormulaData _E1_ = SUM(base.LOW, 4) / 4.0;
            _E1_.Name = "E1";
            // F1 is the midpoint between the average high and the average low. With the numbers
            // above, (10 + 8) / 2 = 9. This midpoint is the level the close is tested against.
            FormulaData _F1_ = (_D1_ + _E1_) / 2.0;
            _F1_.Name = "F1";
            // The same triple of average high, average low and midpoint repeats with the window
            // growing by 4 each time. The divisor always equals the window length, so D, E and F
            // stay true averages. Changing one window means changing both SUM lengths and both
            // divisors in that group.
            FormulaData _D2_ = SUM(base.HIGH, 8) / 8.0;
            _D2_.Name = "D2";
            FormulaData _E2_ = SUM(base.LOW, 8) / 8.0;
            _E2_.Name = "E2";
            FormulaData _F2_ = (_D2_ + _E2_) / 2.0;
            _F2_.Name = "F2";
            FormulaData _D3_ = SUM(base.HIGH, 12) / 12.0;
            _D3_.Name = "D3";
            FormulaData _E3_ = SUM(base.LOW, 12) / 12.0;
            _E3_.Name = "E3";
            FormulaData _F3_ = (_D3_ + _E3_) / 2.0;
            _F3_.Name = "F3";
            FormulaData _D4_ = SUM(base.HIGH, 16) / 16.0;
            _D4_.Name = "D4";
            FormulaData _E4_ = SUM(base.LOW, 16) / 16.0;
            _E4_.Name = "E4";
            FormulaData _F4_ = (_D4_ + _E4_) / 2.0;
            _F4_.Name = "F4";
            // Group 5 uses a 20-bar window. Each group n uses 4 × n bars, up to 80 bars in group
            // 20.
            FormulaData _D5_ = SUM(base.HIGH, 20) / 20.0;
            _D5_.Name = "D5";
            FormulaData _E5_ = SUM(base.LOW, 20) / 20.0;
            _E5_.Name = "E5";
            FormulaData _F5_ = (_D5_ + _E5_) / 2.0;
            _F5_.Name = "F5";
            FormulaData _D6_ = SUM(base.HIGH, 24) / 24.0;
            _D6_.Name = "D6";
            FormulaData _E6_ = SUM(base.LOW, 24) / 24.0;
            _E6_.Name = "E6";
            FormulaData _F6_ = (_D6_ + _E6_) / 2.0;
            _F6_.Name = "F6";
            FormulaData _D7_ = SUM(base.HIGH, 28) / 28.0;
            _D7_.Name = "D7";
            FormulaData _E7_ = SUM(base.LOW, 28) / 28.0;
            _E7_.Name = "E7";
            FormulaData _F7_ = (_D7_ + _E7_) / 2.0;
            _F7_.Name = "F7";
            FormulaData _D8_ = SUM(base.HIGH, 32) / 32.0;
            _D8_.Name = "D8";
            FormulaData _E8_ = SUM(base.LOW, 32) / 32.0;
            _E8_.Name = "E8";
            FormulaData _F8_ = (_D8_ + _E8_) / 2.0;
            _F8_.Name = "F8";
            FormulaData _D9_ = SUM(base.HIGH, 36) / 36.0;
            _D9_.Name = "D9";
            FormulaData _E9_ = SUM(base.LOW, 36) / 36.0;
            _E9_.Name = "E9";
            FormulaData _F9_ = (_D9_ + _E9_) / 2.0;
            _F9_.Name = "F9";
            FormulaData _D10_ = SUM(base.HIGH, 40) / 40.0;
            _D10_.Name = "D10";
            FormulaData _E10_ = SUM(base.LOW, 40) / 40.0;
            _E10_.Name = "E10";
            FormulaData _F10_ = (_D10_ + _E10_) / 2.0;
            _F10_.Name = "F10";
            FormulaData _D11_ = SUM(base.HIGH, 44) / 44.0;
            _D11_.Name = "D11";
            FormulaData _E11_ = SUM(base.LOW, 44) / 44.0;
            _E11_.Name = "E11";
            FormulaData _F11_ = (_D11_ + _E11_) / 2.0;
            _F11_.Name = "F11";
            FormulaData _D12_ = SUM(base.HIGH, 48) / 48.0;
            _D12_.Name = "D12";
            FormulaData _E12_ = SUM(base.LOW, 48) / 48.0;
            _E12_.Name = "E12";
            FormulaData _F12_ = (_D12_ + _E12_) / 2.0;
            _F12_.Name = "F12";
            FormulaData _D13_ = SUM(base.HIGH, 52) / 52.0;
            _D13_.Name = "D13";
            FormulaData _E13_ = SUM(base.LOW, 52) / 52.0;
            _E13_.Name = "E13";
            FormulaData _F13_ = (_D13_ + _E13_) / 2.0;
            _F13_.Name = "F13";
            FormulaData _D14_ = SUM(base.HIGH, 56) / 56.0;
            _D14_.Name = "D14";
            FormulaData _E14_ = SUM(base.LOW, 56) / 56.0;
            _E14_.Name = "E14";
            FormulaData _F14_ = (_D14_ + _E14_) / 2.0;
            _F14_.Name = "F14";
            FormulaData _D15_ = SUM(base.HIGH, 60) / 60.0;
            _D15_.Name = "D15";
            FormulaData _E15_ = SUM(base.LOW, 60) / 60.0;
            _E15_.Name = "E15";
            FormulaData _F15_ = (_D15_ + _E15_) / 2.0;
            _F15_.Name = "F15";
            FormulaData _D16_ = SUM(base.HIGH, 64) / 64.0;
            _D16_.Name = "D16";
            FormulaData _E16_ = SUM(base.LOW, 64) / 64.0;
            _E16_.Name = "E16";
            FormulaData _F16_ = (_D16_ + _E16_) / 2.0;
            _F16_.Name = "F16";
            FormulaData _D17_ = SUM(base.HIGH, 68) / 68.0;
            _D17_.Name = "D17";
            FormulaData _E17_ = SUM(base.LOW, 68) / 68.0;
            _E17_.Name = "E17";
            FormulaData _F17_ = (_D17_ + _E17_) / 2.0;
            _F17_.Name = "F17";
            FormulaData _D18_ = SUM(base.HIGH, 72) / 72.0;
            _D18_.Name = "D18";
            FormulaData _E18_ = SUM(base.LOW, 72) / 72.0;
            _E18_.Name = "E18";
            FormulaData _F18_ = (_D18_ + _E18_) / 2.0;
            _F18_.Name = "F18";
            FormulaData _D19_ = SUM(base.HIGH, 76) / 76.0;
            _D19_.Name = "D19";
            FormulaData _E19_ = SUM(base.LOW, 76) / 76.0;
            _E19_.Name = "E19";
            FormulaData _F19_ = (_D19_ + _E19_) / 2.0;
            _F19_.Name = "F19";
            // The longest window, 80 bars. Its flag, A20, is drawn in the top strip.
            FormulaData _D20_ = SUM(base.HIGH, 80) / 80.0;
            _D20_.Name = "D20";
            FormulaData _E20_ = SUM(base.LOW, 80) / 80.0;
            _E20_.Name = "E20";
            FormulaData _F20_ = (_D20_ + _E20_) / 2.0;
            _F20_.Name = "F20";
            // A1 is 1 only when the close is strictly above the 4-bar midpoint. A close equal to
            // the midpoint gives 0. With F1 = 9, a close of 9.5 gives 1 and a close of 9 gives 0.
            FormulaData _A1_ = IF(_F1_ < base.CLOSE, 1, 0);
            _A1_.Name = "A1";
            // Flags A2 to A20 repeat the test against the longer midpoints. Every flag is exactly
            // 0 or 1, which the strip code below relies on when it tests == 1 and == 0.
            FormulaData _A2_ = IF(_F2_ < base.CLOSE, 1, 0);
            _A2_.Name = "A2";
            FormulaData _A3_ = IF(_F3_ < base.CLOSE, 1, 0);
            _A3_.Name = "A3";
            FormulaData _A4_ = IF(_F4_ < base.CLOSE, 1, 0);
            _A4_.Name = "A4";
            FormulaData _A5_ = IF(_F5_ < base.CLOSE, 1, 0);
            _A5_.Name = "A5";
            FormulaData _A6_ = IF(_F6_ < base.CLOSE, 1, 0);
            _A6_.Name = "A6";
            FormulaData _A7_ = IF(_F7_ < base.CLOSE, 1, 0);
            _A7_.Name = "A7";
            FormulaData _A8_ = IF(_F8_ < base.CLOSE, 1, 0);
            _A8_.Name = "A8";
            FormulaData _A9_ = IF(_F9_ < base.CLOSE, 1, 0);
            _A9_.Name = "A9";
            FormulaData _A10_ = IF(_F10_ < base.CLOSE, 1, 0);
            _A10_.Name = "A10";
            FormulaData _A11_ = IF(_F11_ < base.CLOSE, 1, 0);
            _A11_.Name = "A11";
            FormulaData _A12_ = IF(_F12_ < base.CLOSE, 1, 0);
            _A12_.Name = "A12";
            FormulaData _A13_ = IF(_F13_ < base.CLOSE, 1, 0);
            _A13_.Name = "A13";
            FormulaData _A14_ = IF(_F14_ < base.CLOSE, 1, 0);
            _A14_.Name = "A14";
            FormulaData _A15_ = IF(_F15_ < base.CLOSE, 1, 0);
            _A15_.Name = "A15";
            FormulaData _A16_ = IF(_F16_ < base.CLOSE, 1, 0);
            _A16_.Name = "A16";
            FormulaData _A17_ = IF(_F17_ < base.CLOSE, 1, 0);
            _A17_.Name = "A17";
            FormulaData _A18_ = IF(_F18_ < base.CLOSE, 1, 0);
            _A18_.Name = "A18";
            FormulaData _A19_ = IF(_F19_ < base.CLOSE, 1, 0);
            _A19_.Name = "A19";
            FormulaData _A20_ = IF(_F20_ < base.CLOSE, 1, 0);
            _A20_.Name = "A20";
            // Total adds the first twelve flags; the next statement adds the remaining eight to
            // the same value. Because each flag is 0 or 1, Total counts how many of the twenty
            // midpoints the close is above, so it always lies between 0 and 20.
            FormulaData _Total_ = ((((((((((_A1_ + _A2_) + _A3_) + _A4_) + _A5_) + _A6_) + _A7_) + _A8_) + _A9_) + _A10_) + _A11_) + _A12_;
            // Adds A13 to A20 onto the partial sum, so Total ends up the sum of all twenty flags,
            // the same as one long expression.
            _Total_ = (((((((_Total_ + _A13_) + _A14_) + _A15_) + _A16_) + _A17_) + _A18_) + _A19_) + _A20_;
            _Total_.Name = "Total";
            // Styles the count series. Total is used below to drive the bottom strip through its
            // change from the previous bar.
            _Total_.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar moving average of the count, so it also stays within 0 to 20.
            FormulaData _TotalA_ = MA(_Total_, 5);
            _TotalA_.Name = "TotalA";
            _TotalA_.SetAttrs("Width3,ColorRed");
            // width is 21, one slot for each strip: twenty flag strips plus the bottom strip for
            // the count's direction.
            FormulaData _width_ = 21.0;
            _width_.Name = "width";
            // lowest and highest fix the vertical scale at 0 to 42. They are constants, so the
            // strip positions never move with price.
            FormulaData _lowest_ = 0.0;
            _lowest_.Name = "lowest";
            FormulaData _highest_ = 42.0;
            _highest_.Name = "highest";
            // BandWidth is (42 - 0) / 21 = 2, the height of each strip. Changing width, lowest or
            // highest shifts every band level below.
            FormulaData _BandWidth_ = (_highest_ - _lowest_) / _width_;
            _BandWidth_.Name = "BandWidth";
            // The band levels step down from the top by BandWidth: band1 = 42 - 2 = 40, band2 =
            // 38, and in general bandk = 42 - 2k.
            FormulaData _band1_ = _highest_ - _BandWidth_;
            _band1_.Name = "band1";
            FormulaData _band2_ = _band1_ - _BandWidth_;
            _band2_.Name = "band2";
            FormulaData _band3_ = _band2_ - _BandWidth_;
            _band3_.Name = "band3";
            FormulaData _band4_ = _band3_ - _BandWidth_;
            _band4_.Name = "band4";
            FormulaData _band5_ = _band4_ - _BandWidth_;
            _band5_.Name = "band5";
            FormulaData _band6_ = _band5_ - _BandWidth_;
            _band6_.Name = "band6";
            FormulaData _band7_ = _band6_ - _BandWidth_;
            _band7_.Name = "band7";
            FormulaData _band8_ = _band7_ - _BandWidth_;
            _band8_.Name = "band8";
            FormulaData _band9_ = _band8_ - _BandWidth_;
            _band9_.Name = "band9";
            FormulaData _band10_ = _band9_ - _BandWidth_;
            _band10_.Name = "band10";
            // band11 = 42 - 22 = 20, which falls in the middle of the stack.
            FormulaData _band11_ = _band10_ - _BandWidth_;
            _band11_.Name = "band11";
            FormulaData _band12_ = _band11_ - _BandWidth_;
            _band12_.Name = "band12";
            FormulaData _band13_ = _band12_ - _BandWidth_;
            _band13_.Name = "band13";
            FormulaData _band14_ = _band13_ - _BandWidth_;
            _band14_.Name = "band14";
            FormulaData _band15_ = _band14_ - _BandWidth_;
            _band15_.Name = "band15";
            FormulaData _band16_ = _band15_ - _BandWidth_;
            _band16_.Name = "band16";
            FormulaData _band17_ = _band16_ - _BandWidth_;
            _band17_.Name = "band17";
            FormulaData _band18_ = _band17_ - _BandWidth_;
            _band18_.Name = "band18";
            FormulaData _band19_ = _band18_ - _BandWidth_;
            _band19_.Name = "band19";
            FormulaData _band20_ = _band19_ - _BandWidth_;
            _band20_.Name = "band20";
            // band21 = 42 - 42 = 0, the value of lowest. It is the lower edge of the A1 strip and
            // the upper edge of the bottom strip.
            FormulaData _band21_ = _band20_ - _BandWidth_;
            _band21_.Name = "band21";
            // band22 = -2, one strip below lowest. It gives the count-direction strip its own slot
            // under the twenty flag strips.
            FormulaData _band22_ = _band21_ - _BandWidth_;
            _band22_.Name = "band22";
            // The top strip, for the 80-bar flag A20, spans band1 (40) and band2 (38). When A20 is
            // 1, track1 sits on 40 and track2 on 38; when it is 0, the two swap. The pair always
            // covers the same two levels, and only which series is on top changes.
            FormulaData _track1_AR20_ = IF(_A20_ == 1, _band1_, _band2_);
            _track1_AR20_.Name = "track1_AR20";
            _track1_AR20_.SetAttrs("width2,ColorBlack");
            // track2 is always the mirror of track1 within the strip. Exactly one of the two sits
            // on each of the strip's levels on every bar.
            FormulaData _track2_AR20_ = IF(_A20_ == 1, _band2_, _band1_);
            _track2_AR20_.Name = "track2_AR20";
            _track2_AR20_.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A20 is 1, using the first brush of the
            // pair.
            FormulaData set = FILLRGN(_A20_ == 1, _track1_AR20_, _track2_AR20_);
            set.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Fills the same strip on bars where A20 is 0, using the second brush. The two
            // conditions are complementary, so each bar of the strip gets exactly one of the two
            // fills.
            FormulaData set14 = FILLRGN(_A20_ == 0, _track1_AR20_, _track2_AR20_);
            set14.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each next flag, going down from A19 to A1, moves one strip lower. Flag An uses
            // band(21 - n) and band(22 - n), so A19 spans 38 and 36. The strip code is otherwise
            // identical to the A20 block.
            FormulaData _track1_AR19_ = IF(_A19_ == 1, _band2_, _band3_);
            _track1_AR19_.Name = "track1_AR19";
            _track1_AR19_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR19_ = IF(_A19_ == 1, _band3_, _band2_);
            _track2_AR19_.Name = "track2_AR19";
            _track2_AR19_.SetAttrs("width2,ColorBlack");
            FormulaData set17 = FILLRGN(_A19_ == 1, _track1_AR19_, _track2_AR19_);
            set17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set19 = FILLRGN(_A19_ == 0, _track1_AR19_, _track2_AR19_);
            set19.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A18 spans band3 (36) and band4 (34), with the same swap and paired fills.
            FormulaData _track1_AR18_ = IF(_A18_ == 1, _band3_, _band4_);
            _track1_AR18_.Name = "track1_AR18";
            _track1_AR18_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR18_ = IF(_A18_ == 1, _band4_, _band3_);
            _track2_AR18_.Name = "track2_AR18";
            _track2_AR18_.SetAttrs("width2,ColorBlack");
            FormulaData set20 = FILLRGN(_A18_ == 1, _track1_AR18_, _track2_AR18_);
            set20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set22 = FILLRGN(_A18_ == 0, _track1_AR18_, _track2_AR18_);
            set22.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData _track1_AR17_ = IF(_A17_ == 1, _band4_, _band5_);
            _track1_AR17_.Name = "track1_AR17";
            _track1_AR17_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR17_ = IF(_A17_ == 1, _band5_, _band4_);
            _track2_AR17_.Name = "track2_AR17";
            _track2_AR17_.SetAttrs("width2,ColorBlack");
            FormulaData set23 = FILLRGN(_A17_ == 1, _track1_AR17_, _track2_AR17_);
            set23.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set25 = FILLRGN(_A17_ == 0, _track1_AR17_, _track2_AR17_);
            set25.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData _track1_AR16_ = IF(_A16_ == 1, _band5_, _band6_);
            _track1_AR16_.Name = "track1_AR16";
            _track1_AR16_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR16_ = IF(_A16_ == 1, _band6_, _band5_);
            _track2_AR16_.Name = "track2_AR16";
            _track2_AR16_.SetAttrs("width2,ColorBlack");
            FormulaData set26 = FILLRGN(_A16_ == 1, _track1_AR16_, _track2_AR16_);
            set26.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set28 = FILLRGN(_A16_ == 0, _track1_AR16_, _track2_AR16_);
            set28.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData _track1_AR15_ = IF(_A15_ == 1, _band6_, _band7_);
            _track1_AR15_.Name = "track1_AR15";
            _track1_AR15_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR15_ = IF(_A15_ == 1, _band7_, _band6_);
            _track2_AR15_.Name = "track2_AR15";
            _track2_AR15_.SetAttrs("width2,ColorBlack");
            FormulaData set29 = FILLRGN(_A15_ == 1, _track1_AR15_, _track2_AR15_);
            set29.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set31 = FILLRGN(_A15_ == 0, _track1_AR15_, _track2_AR15_);
            set31.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData _track1_AR14_ = IF(_A14_ == 1, _band7_, _band8_);
            _track1_AR14_.Name = "track1_AR14";
            _track1_AR14_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR14_ = IF(_A14_ == 1, _band8_, _band7_);
            _track2_AR14_.Name = "track2_AR14";
            _track2_AR14_.SetAttrs("width2,ColorBlack");
            FormulaData set32 = FILLRGN(_A14_ == 1, _track1_AR14_, _track2_AR14_);
            set32.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set34 = FILLRGN(_A14_ == 0, _track1_AR14_, _track2_AR14_);
            set34.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData _track1_AR13_ = IF(_A13_ == 1, _band8_, _band9_);
            _track1_AR13_.Name = "track1_AR13";
            _track1_AR13_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR13_ = IF(_A13_ == 1, _band9_, _band8_);
            _track2_AR13_.Name = "track2_AR13";
            _track2_AR13_.SetAttrs("width2,ColorBlack");
            FormulaData set35 = FILLRGN(_A13_ == 1, _track1_AR13_, _track2_AR13_);
            set35.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set37 = FILLRGN(_A13_ == 0, _track1_AR13_, _track2_AR13_);
            set37.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A12 spans band9 (24) and band10 (22).
            FormulaData _track1_AR12_ = IF(_A12_ == 1, _band9_, _band10_);
            _track1_AR12_.Name = "track1_AR12";
            _track1_AR12_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR12_ = IF(_A12_ == 1, _band10_, _band9_);
            _track2_AR12_.Name = "track2_AR12";
            _track2_AR12_.SetAttrs("width2,ColorBlack");
            FormulaData set38 = FILLRGN(_A12_ == 1, _track1_AR12_, _track2_AR12_);
            set38.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set40 = FILLRGN(_A12_ == 0, _track1_AR12_, _track2_AR12_);
            set40.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData _track1_AR11_ = IF(_A11_ == 1, _band10_, _band11_);
            _track1_AR11_.Name = "track1_AR11";
            _track1_AR11_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR11_ = IF(_A11_ == 1, _band11_, _band10_);
            _track2_AR11_.Name = "track2_AR11";
            _track2_AR11_.SetAttrs("width2,ColorBlack");
            FormulaData set41 = FILLRGN(_A11_ == 1, _track1_AR11_, _track2_AR11_);
            set41.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData set43 = FILLRGN(_A11_ == 0, _track1_AR11_, _track2_AR11_);
            set43.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A10 spans band11 (20) and band12 (18). From this strip down, the fills use a second
            // pair of brushes, so the shorter windows A10 to A1 are shaded differently from A20 to
            // A11.
            FormulaData _track1_AR10_ = IF(_A10_ == 1, _band11_, _band12_);
            _track1_AR10_.Name = "track1_AR10";
            _track1_AR10_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR10_ = IF(_A10_ == 1, _band12_, _band11_);
            _track2_AR10_.Name = "track2_AR10";
            _track2_AR10_.SetAttrs("width2,ColorBlack");
            FormulaData set44 = FILLRGN(_A10_ == 1, _track1_AR10_, _track2_AR10_);
            // This is the first fill using the lower group's brush for a set flag. All strips from
            // A10 down use this same pair.
            set44.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set46 = FILLRGN(_A10_ == 0, _track1_AR10_, _track2_AR10_);
            set46.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData _track1_AR9_ = IF(_A9_ == 1, _band12_, _band13_);
            _track1_AR9_.Name = "track1_AR9";
            _track1_AR9_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR9_ = IF(_A9_ == 1, _band13_, _band12_);
            _track2_AR9_.Name = "track2_AR9";
            _track2_AR9_.SetAttrs("width2,ColorBlack");
            FormulaData set47 = FILLRGN(_A9_ == 1, _track1_AR9_, _track2_AR9_);
            set47.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set49 = FILLRGN(_A9_ == 0, _track1_AR9_, _track2_AR9_);
            set49.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData _track1_AR8_ = IF(_A8_ == 1, _band13_, _band14_);
            _track1_AR8_.Name = "track1_AR8";
            _track1_AR8_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR8_ = IF(_A8_ == 1, _band14_, _band13_);
            _track2_AR8_.Name = "track2_AR8";
            _track2_AR8_.SetAttrs("width2,ColorBlack");
            FormulaData set50 = FILLRGN(_A8_ == 1, _track1_AR8_, _track2_AR8_);
            set50.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set52 = FILLRGN(_A8_ == 0, _track1_AR8_, _track2_AR8_);
            set52.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData _track1_AR7_ = IF(_A7_ == 1, _band14_, _band15_);
            _track1_AR7_.Name = "track1_AR7";
            _track1_AR7_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR7_ = IF(_A7_ == 1, _band15_, _band14_);
            _track2_AR7_.Name = "track2_AR7";
            _track2_AR7_.SetAttrs("width2,ColorBlack");
            FormulaData set53 = FILLRGN(_A7_ == 1, _track1_AR7_, _track2_AR7_);
            set53.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set55 = FILLRGN(_A7_ == 0, _track1_AR7_, _track2_AR7_);
            set55.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A6 spans band15 (12) and band16 (10).
            FormulaData _track1_AR6_ = IF(_A6_ == 1, _band15_, _band16_);
            _track1_AR6_.Name = "track1_AR6";
            _track1_AR6_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR6_ = IF(_A6_ == 1, _band16_, _band15_);
            _track2_AR6_.Name = "track2_AR6";
            _track2_AR6_.SetAttrs("width2,ColorBlack");
            FormulaData set56 = FILLRGN(_A6_ == 1, _track1_AR6_, _track2_AR6_);
            set56.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set58 = FILLRGN(_A6_ == 0, _track1_AR6_, _track2_AR6_);
            set58.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData _track1_AR5_ = IF(_A5_ == 1, _band16_, _band17_);
            _track1_AR5_.Name = "track1_AR5";
            _track1_AR5_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR5_ = IF(_A5_ == 1, _band17_, _band16_);
            _track2_AR5_.Name = "track2_AR5";
            _track2_AR5_.SetAttrs("width2,ColorBlack");
            FormulaData set59 = FILLRGN(_A5_ == 1, _track1_AR5_, _track2_AR5_);
            set59.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set61 = FILLRGN(_A5_ == 0, _track1_AR5_, _track2_AR5_);
            set61.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData _track1_AR4_ = IF(_A4_ == 1, _band17_, _band18_);
            _track1_AR4_.Name = "track1_AR4";
            _track1_AR4_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR4_ = IF(_A4_ == 1, _band18_, _band17_);
            _track2_AR4_.Name = "track2_AR4";
            _track2_AR4_.SetAttrs("width2,ColorBlack");
            FormulaData set62 = FILLRGN(_A4_ == 1, _track1_AR4_, _track2_AR4_);
            set62.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set64 = FILLRGN(_A4_ == 0, _track1_AR4_, _track2_AR4_);
            set64.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData _track1_AR3_ = IF(_A3_ == 1, _band18_, _band19_);
            _track1_AR3_.Name = "track1_AR3";
            _track1_AR3_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR3_ = IF(_A3_ == 1, _band19_, _band18_);
            _track2_AR3_.Name = "track2_AR3";
            _track2_AR3_.SetAttrs("width2,ColorBlack");
            FormulaData set65 = FILLRGN(_A3_ == 1, _track1_AR3_, _track2_AR3_);
            set65.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set67 = FILLRGN(_A3_ == 0, _track1_AR3_, _track2_AR3_);
            set67.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData _track1_AR2_ = IF(_A2_ == 1, _band19_, _band20_);
            _track1_AR2_.Name = "track1_AR2";
            _track1_AR2_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR2_ = IF(_A2_ == 1, _band20_, _band19_);
            _track2_AR2_.Name = "track2_AR2";
            _track2_AR2_.SetAttrs("width2,ColorBlack");
            FormulaData set68 = FILLRGN(_A2_ == 1, _track1_AR2_, _track2_AR2_);
            set68.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set70 = FILLRGN(_A2_ == 0, _track1_AR2_, _track2_AR2_);
            set70.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The 4-bar flag A1 is the lowest flag strip, spanning band20 (2) and band21 (0), so
            // the shortest window sits at the bottom and the longest at the top.
            FormulaData _track1_AR1_ = IF(_A1_ == 1, _band20_, _band21_);
            _track1_AR1_.Name = "track1_AR1";
            _track1_AR1_.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR1_ = IF(_A1_ == 1, _band21_, _band20_);
            _track2_AR1_.Name = "track2_AR1";
            _track2_AR1_.SetAttrs("width2,ColorBlack");
            FormulaData set71 = FILLRGN(_A1_ == 1, _track1_AR1_, _track2_AR1_);
            set71.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData set73 = FILLRGN(_A1_ == 0, _track1_AR1_, _track2_AR1_);
            set73.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip spans band21 (0) and band22 (-2). It tests whether the count is at
            // least its value one bar back through REF(_Total_, 1). A rise or an unchanged count
            // puts track1 on 0; a drop puts it on -2. For example, counts of 12 then 12 take the
            // first case, and 12 then 11 take the second.
            FormulaData _track1_AR0_ = IF(_Total_ >= REF(_Total_, 1), _band21_, _band22_);
            _track1_AR0_.Name = "track1_AR0";
            _track1_AR0_.SetAttrs("width2,ColorBlack");
            // This is the mirror of track1 under the same comparison, so the two tracks again just
            // trade the strip's two levels.
            FormulaData _track2_AR0_ = IF(_Total_ >= REF(_Total_, 1), _band22_, _band21_);
            _track2_AR0_.Name = "track2_AR0";
            _track2_AR0_.SetAttrs("width2,ColorBlack");
            // Fills the bottom strip with one brush when the count rose or held. The >= here must
            // match the test in the two track series so the fill and the track layout agree.
            FormulaData set74 = FILLRGN(_Total_ >= REF(_Total_, 1), _track1_AR0_, _track2_AR0_);
            set74.SetAttrs("ExtendLR,Brush#FF00FF00");
            // The strict < is the exact complement of the >= above, so each bar of the bottom
            // strip gets exactly one fill, and a tie goes to the rise side.
            FormulaData set75 = FILLRGN(_Total_ < REF(_Total_, 1), _track1_AR0_, _track2_AR0_);
            set75.SetAttrs("ExtendLR,Brush#FF800000");
            // Turns off the text display for each of the 42 track lines, two per strip across all
            // 21 strips, bottom strip included.
            SETTEXTVISIBLE(_track1_AR1_, false);
            SETTEXTVISIBLE(_track2_AR1_, false);
            SETTEXTVISIBLE(_track1_AR2_, false);
            SETTEXTVISIBLE(_track2_AR2_, false);
            SETTEXTVISIBLE(_track1_AR3_, false);
            SETTEXTVISIBLE(_track2_AR3_, false);
            SETTEXTVISIBLE(_track1_AR4_, false);
            SETTEXTVISIBLE(_track2_AR4_, false);
            SETTEXTVISIBLE(_track1_AR5_, false);
            SETTEXTVISIBLE(_track2_AR5_, false);
            SETTEXTVISIBLE(_track1_AR6_, false);
            SETTEXTVISIBLE(_track2_AR6_, false);
            SETTEXTVISIBLE(_track1_AR7_, false);
            SETTEXTVISIBLE(_track2_AR7_, false);
            SETTEXTVISIBLE(_track1_AR8_, false);
            SETTEXTVISIBLE(_track2_AR8_, false);
            SETTEXTVISIBLE(_track1_AR9_, false);
            SETTEXTVISIBLE(_track2_AR9_, false);
            SETTEXTVISIBLE(_track1_AR10_, false);
            SETTEXTVISIBLE(_track2_AR10_, false);
            SETTEXTVISIBLE(_track1_AR11_, false);
            SETTEXTVISIBLE(_track2_AR11_, false);
            SETTEXTVISIBLE(_track1_AR12_, false);
            SETTEXTVISIBLE(_track2_AR12_, false);
            SETTEXTVISIBLE(_track1_AR13_, false);
            SETTEXTVISIBLE(_track2_AR13_, false);
            SETTEXTVISIBLE(_track1_AR14_, false);
            SETTEXTVISIBLE(_track2_AR14_, false);
            SETTEXTVISIBLE(_track1_AR15_, false);
            SETTEXTVISIBLE(_track2_AR15_, false);
            SETTEXTVISIBLE(_track1_AR16_, false);
            SETTEXTVISIBLE(_track2_AR16_, false);
            SETTEXTVISIBLE(_track1_AR17_, false);
            SETTEXTVISIBLE(_track2_AR17_, false);
            SETTEXTVISIBLE(_track1_AR18_, false);
            SETTEXTVISIBLE(_track2_AR18_, false);
            SETTEXTVISIBLE(_track1_AR19_, false);
            SETTEXTVISIBLE(_track2_AR19_, false);
            SETTEXTVISIBLE(_track1_AR20_, false);
            SETTEXTVISIBLE(_track2_AR20_, false);
            // The bottom strip's tracks get the same treatment as the flag strips.
            SETTEXTVISIBLE(_track1_AR0_, false);
            SETTEXTVISIBLE(_track2_AR0_, false);
            // Packs 84 series, four per strip: track1, track2, the fill for the set case and the
            // fill for the clear case. The strips run from A20 at the top down to the count strip
            // at the bottom. Keeping each fill after its two tracks matches the order the tracks
            // were built in.
            return new FormulaPackage(new FormulaData[]{ _track1_AR20_, _track2_AR20_, set, set14, _track1_AR19_, _track2_AR19_, set17, set19, _track1_AR18_, _track2_AR18_, set20, set22, _track1_AR17_, _track2_AR17_, set23, set25, _track1_AR16_, _track2_AR16_, set26, set28, _track1_AR15_, _track2_AR15_, set29, set31, _track1_AR14_, _track2_AR14_, set32, set34, _track1_AR13_, _track2_AR13_, set35, set37, _track1_AR12_, _track2_AR12_, set38, set40, _track1_AR11_, _track2_AR11_, set41, set43, _track1_AR10_, _track2_AR10_, set44, set46, _track1_AR9_, _track2_AR9_, set47, set49, _track1_AR8_, _track2_AR8_, set50, set52, _track1_AR7_, _track2_AR7_, set53, set55, _track1_AR6_, _track2_AR6_, set56, set58, _track1_AR5_, _track2_AR5_, set59, set61, _track1_AR4_, _track2_AR4_, set62, set64, _track1_AR3_, _track2_AR3_, set65, set67, _track1_AR2_, _track2_AR2_, set68, set70, _track1_AR1_, _track2_AR1_, set71, set73, _track1_AR0_, _track2_AR0_, set74, set75 }, "");
        }

        /// <summary>
        /// Short name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty string for the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
