using System;
using System.Drawing;
using JalveVel.Reports;

namespace JalveVel.Business
{
    /// <summary>
    /// One entry of the Excel template library: a category (a .category.xml file listing
    /// templates) or a template workbook, with what the Excel Templates page shows and asks of it.
    /// </summary>
    public class ExcelTemplateLibraryItem
    {
        public string Filename { get; set; }
        public string Name { get; set; }
        public bool IsCategory { get; set; }
        public Image Icon { get; set; }

        /// <summary>
        /// The template's type (ER_TEMPLATE_TYPE); Unknown for a category or a plain workbook.
        /// </summary>
        public EdgeXcelTemplateType TemplateType { get; set; } = EdgeXcelTemplateType.Unknown;

        /// <summary>
        /// Whether the report runs on the checked symbols of the symbol list.
        /// </summary>
        public bool UsesSymbolList { get; set; }

        /// <summary>
        /// Whether the template shipped with the program (not one of the user's).
        /// </summary>
        public bool IsSystemTemplate { get; set; }

        public bool IsFavorite { get; set; }

        /// <summary>
        /// Whether the template says its scripts look at bars after the report date
        /// (ER_SETTING_LOOKAHEAD).
        /// </summary>
        public bool DeclaresLookahead { get; set; }

        /// <summary>
        /// The help page of the template (ER_HELP_URL); empty when it has none.
        /// </summary>
        public string HelpPageUrl { get; set; } = string.Empty;

        /// <summary>
        /// A template the page runs (one of unknown type with the general report task); a
        /// category runs nothing.
        /// </summary>
        public bool CanRun => !IsCategory;

        public override string ToString() => Name;
    }
}
