/*
 * Remembers the size and place of the script designer and spreadsheet viewer windows, plus the
 * script designer's two splitter positions, stored through StateFolderSettingsProvider. Each
 * window has a Set flag next to its place and size, because the default place 0, 0 could also be a
 * real saved place. All properties go through the base indexer keyed by their own names, on the
 * shared synchronized Default instance.
 */
using System.Configuration;
using System.Drawing;

namespace JalveVel.Properties
{
    /// <summary>
    /// Sizes, places and splitter positions of the program's windows.
    /// </summary>
    [SettingsProvider(typeof(StateFolderSettingsProvider))]
    internal sealed class WindowSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized serializes access from several threads, and every caller uses this one
        /// instance.
        /// </summary>
        private static readonly WindowSettings defaultInstance = (WindowSettings)Synchronized(new WindowSettings());

        public static WindowSettings Default => defaultInstance;

        /// <summary>
        /// The default string "0, 0" is converted by the Point type's converter into the point (0,
        /// 0).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point ScriptDesignerFormLocation
        {
            get { return (Point)this[nameof(ScriptDesignerFormLocation)]; }
            set { this[nameof(ScriptDesignerFormLocation)] = value; }
        }

        /// <summary>
        /// True once the script designer's size and place were saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ScriptDesignerFormSet
        {
            get { return (bool)this[nameof(ScriptDesignerFormSet)]; }
            set { this[nameof(ScriptDesignerFormSet)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1000, 700")]
        public Size ScriptDesignerFormSize
        {
            get { return (Size)this[nameof(ScriptDesignerFormSize)]; }
            set { this[nameof(ScriptDesignerFormSize)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ScriptDesignerSplitterPosition
        {
            get { return (int)this[nameof(ScriptDesignerSplitterPosition)]; }
            set { this[nameof(ScriptDesignerSplitterPosition)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ScriptDesignerTreeSplitterPosition
        {
            get { return (int)this[nameof(ScriptDesignerTreeSplitterPosition)]; }
            set { this[nameof(ScriptDesignerTreeSplitterPosition)] = value; }
        }

        /// <summary>
        /// The spreadsheet viewer uses the same defaults as the script designer: place 0, 0 and
        /// size 1000 by 700, with its own Set flag.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point SpreadsheetViewerLocation
        {
            get { return (Point)this[nameof(SpreadsheetViewerLocation)]; }
            set { this[nameof(SpreadsheetViewerLocation)] = value; }
        }

        /// <summary>
        /// True once the spreadsheet viewer's size and place were saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SpreadsheetViewerSet
        {
            get { return (bool)this[nameof(SpreadsheetViewerSet)]; }
            set { this[nameof(SpreadsheetViewerSet)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1000, 700")]
        public Size SpreadsheetViewerSize
        {
            get { return (Size)this[nameof(SpreadsheetViewerSize)]; }
            set { this[nameof(SpreadsheetViewerSize)] = value; }
        }
    }
}
