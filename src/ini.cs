/*
 * Loads program settings from the .ini file into static fields of ini and Program in one pass of
 * readIniFile, supplying a default for each key that is absent. Most boolean settings are true
 * only when the stored text is "true" in any letter case, and font choices pick the generic serif
 * or sans-serif family. Two settings are validated and raise a message through Util.request when
 * their values are not accepted. Any exception aborts the read, shows an error and makes
 * readIniFile return false.
 */
using System;
using System.Drawing;

namespace Belrilin
{
    class ini
    {
        public static int GRAPH__MAX_LOCATIONS_ONE_COLUMN;
        public static bool GRAPH__DISPLAY_ANNOTATION_PAGE;
        public static bool PREDICTION_LIMIT__PLOT_INTERWELL_BACKGROUND;
        public static string GRAPH__CENSORED_TEXT;
        public static int GRAPH__CENSORED_TEXT_LOCATION_X;
        public static int GRAPH__CENSORED_TEXT_LOCATION_Y;
        public static float PREDICTION_LIMIT__MAX_NP_ALPHA;
        public static bool CONTROL_CHART__ALWAYS_NP;
        public static int BOX_PLOT__GRID_HEIGHT;
        public static float DATA_PAGE__LINE_HEIGHT;
        public static float DATA_PAGE__COLUMN_WIDTH;
        public static float TEXT_REPORT__LINE_HEIGHT;
        public static bool GENERAL__SHOW_RESET_BUTTON_IN_VIEW;
        public static bool GENERAL__WARN_ABOUT_ZEROS_IN_DATA;
        public static double STATS__ANNUAL_FPR;  // fixed at 0.1 for UG Standards
        public static int DATA_PAGE__TRUNCATE_LENGTH;
        public static string OUTLIERS__NO_AUTO_REMOVE_FLAG;
        public static bool GRAPH__ENABLE_CHART_PROPERTY_PAGES;
        public static bool GRAPH__CONSTITUENT_NAME_ON_Y_AXIS;

        public static FontFamily fontFamGraph;
        public static FontFamily fontFamData;
        public static FontFamily fontFamText;

        /// <summary>
        /// Returns true when every setting was read; on false, fields assigned before the failure
        /// keep their new values and the rest keep whatever they held.
        /// </summary>
        public static bool readIniFile()
        {
            try
            {
                GRAPH__MAX_LOCATIONS_ONE_COLUMN = Program.getIntFromINI("GRAPH", "MAX_LOCATIONS_ONE_COLUMN", 30);
                // Any value other than "true" in some letter case, such as "yes" or "1", reads as
                // false.
                GRAPH__DISPLAY_ANNOTATION_PAGE = Program.getFromINI("GRAPH", "DISPLAY_ANNOTATION_PAGE", "false").ToLower() == "true";
                PREDICTION_LIMIT__PLOT_INTERWELL_BACKGROUND = Program.getFromINI("PREDICTION_LIMIT", "PLOT_INTERWELL_BACKGROUND", "false").ToLower() == "true";
                GRAPH__CENSORED_TEXT = Program.getFromINI("GRAPH", "CENSORED_TEXT", "Hollow symbols indicate censored values.");
                GRAPH__CENSORED_TEXT_LOCATION_X = Program.getIntFromINI("GRAPH", "CENSORED_TEXT_LOCATION_X", 0);
                GRAPH__CENSORED_TEXT_LOCATION_Y = Program.getIntFromINI("GRAPH", "CENSORED_TEXT_LOCATION_Y", 14);
                PREDICTION_LIMIT__MAX_NP_ALPHA = Program.getFloatFromINI("PREDICTION_LIMIT", "MAX_NP_ALPHA", 0.5f);
                CONTROL_CHART__ALWAYS_NP = Program.getFromINI("CONTROL_CHART", "ALWAYS_NP", "false").ToLower() == "true";
                BOX_PLOT__GRID_HEIGHT = Program.getIntFromINI("BOX_PLOT", "GRID_HEIGHT", 400);
                DATA_PAGE__LINE_HEIGHT = Program.getFloatFromINI("DATA_PAGE", "LINE_HEIGHT", 16.0f);
                DATA_PAGE__COLUMN_WIDTH = Program.getFloatFromINI("DATA_PAGE", "COLUMN_WIDTH", 74.0f);
                DATA_PAGE__TRUNCATE_LENGTH = Program.getIntFromINI("DATA_PAGE", "TRUNCATE_LENGTH", 12);
                TEXT_REPORT__LINE_HEIGHT = Program.getFloatFromINI("TEXT_REPORT", "LINE_HEIGHT", 13.0f);
                GENERAL__SHOW_RESET_BUTTON_IN_VIEW = Program.getFromINI("GENERAL", "SHOW_RESET_BUTTON_IN_VIEW", "false").ToLower() == "true";
                GENERAL__WARN_ABOUT_ZEROS_IN_DATA = Program.getFromINI("GENERAL", "WARN_ABOUT_ZEROS_IN_DATA", "true").ToLower() == "true";
                GRAPH__ENABLE_CHART_PROPERTY_PAGES = Program.getFromINI("GRAPH", "ENABLE_CHART_PROPERTY_PAGES", "false").ToLower() == "true";
                Program.clrDefaultIntraColor = Color.FromName(Program.getFromINI("GRAPH", "DEFAULT_INTRA_LINE_COLOR", "DarkBlue"));
                Program.clrBarColor = Color.FromName(Program.getFromINI("GRAPH", "BAR_COLOR", "Cyan"));
                // The field is set to 0.1 whatever the file holds; the file value is read only to
                // decide whether to warn.
                STATS__ANNUAL_FPR = 0.1;  // fixed for UG Standards
                // The comparison is on text, so "0.10" or " 0.1" also trigger the message even
                // though they equal 0.1 numerically.
                if (Program.getFromINI("STATS", "ANNUAL_FPR", "0.1") != "0.1")
                {
                    Util.request("Important: the Annual Target FPR for UG Standards is fixed at 0.1, and changing this value " +
                        "in the .ini file will have no effect.  This feature is unavailable, but the line remains in the .ini " +
                        "file because we didn't want our update to overwrite your .ini file.  We apologize.");
                }
                GRAPH__CONSTITUENT_NAME_ON_Y_AXIS = Program.getFromINI("GRAPH", "CONSTITUENT_NAME_ON_Y_AXIS", "false").ToLower() == "true";
                
                // Each of the three page kinds chooses its font family separately; only "true" in
                // some case selects serif, otherwise sans-serif.
                if (Program.getFromINI("GRAPH", "USE_SERIF_FONTS", "false").ToLower() == "true") fontFamGraph = FontFamily.GenericSerif;
                else fontFamGraph = FontFamily.GenericSansSerif;
                if (Program.getFromINI("DATA_PAGE", "USE_SERIF_FONTS", "false").ToLower() == "true") fontFamData = FontFamily.GenericSerif;
                else fontFamData = FontFamily.GenericSansSerif;
                if (Program.getFromINI("TEXT_REPORT", "USE_SERIF_FONTS", "false").ToLower() == "true") fontFamText = FontFamily.GenericSerif;
                else fontFamText = FontFamily.GenericSansSerif;

               OUTLIERS__NO_AUTO_REMOVE_FLAG = Program.getFromINI("OUTLIERS", "NO_AUTO_REMOVE_FLAG", "");
                // A single letter of either case is kept; a value longer than one character, or
                // one character that is not a letter such as "1", is reported and replaced by an
                // empty flag.
                if (OUTLIERS__NO_AUTO_REMOVE_FLAG.Length > 1 || ! "abcdefghijklmnopqrstuvwxyz".Contains(OUTLIERS__NO_AUTO_REMOVE_FLAG.ToLower()))
                {
                    Util.request("Invalid OUTLIERS->NO_AUTO_REMOVE_FLAG in .ini file: ignored.");
                    OUTLIERS__NO_AUTO_REMOVE_FLAG = "";
                }
                Program.strMP = Program.getFromINI("GENERAL", "SAMPLING_LOCATION", "Well");
                Program.strBgIndicator = Program.getFromINI("GENERAL", "BACKGROUND_DATA_INDICATOR", " (Bg)");

                // These two use an uppercase comparison and default to TRUE, so a missing key
                // turns automatic two-tail on, while any value other than "true" in some case
                // turns it off.
                Program.bAutoTwoTail_pH = Program.getFromINI("STATS", "AUTO_TWOTAIL_FOR_pH", "TRUE").ToUpper() == "TRUE";

                Program.bAutoTwoTail_Alk = Program.getFromINI("STATS", "AUTO_TWOTAIL_FOR_ALK", "TRUE").ToUpper() == "TRUE";
            }
            catch (Exception)
            {
                // Reached on an exception from any read or prompt above; the message names a file
                // held open by another program as one cause.
                Util.errorWithEmailOption("Unable to read .ini file.  If it is open in another program, please close it.");
                return false;
            }
            return true;
        }
    }
}
