/*
 * Maps time zone labels to their whole-hour offsets behind UTC, with the lookup rebuilding the
 * table on each call.
 */
using System.Collections.Generic;

namespace HydroProcessor
{
    public class utc_timezeone
    {
        public static Dictionary<string, int> load_timezones()
        {
            // Keys must match the selected label exactly, including the abbreviation prefix.
            Dictionary<string, int> tzones = new Dictionary<string, int>{
            { "EST - Eastern Standard", 5},
            { "CST - Central Standard", 6 },
            { "MST - Mountain Standard", 7},
            { "PST - Pacific Standard", 8 },
            { "AKST - Alaskan Standard", 9 },
            { "HST - Hawaiian Standard", 10 }
        };

            return tzones;
        }

        public static int offset(string timesetting)
        {
            int offset = 0;

            Dictionary<string, int> time_zones = new Dictionary<string, int>();

            time_zones = load_timezones();

            // An unrecognised label leaves the offset at 0, the same as UTC; "CST - Central
            // Standard" gives 6.
            time_zones.TryGetValue(timesetting, out offset);

            return offset;
        }
    }
}
