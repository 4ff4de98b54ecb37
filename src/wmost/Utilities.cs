using System;
using System.Linq;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace WMOST
{
    public class Utilities
    {
        //set the datetime from the match date
        //should be called in Get Date to set the Date

        public DateTime setDateTime(Match mymatch)
        {
            int year;       int.TryParse(mymatch.Groups[1].Value.ToString(), out year);
            int month;      int.TryParse(mymatch.Groups[2].Value.ToString(), out month);
            int day;        int.TryParse(mymatch.Groups[3].Value.ToString(), out day);
            int hr;         int.TryParse(mymatch.Groups[4].Value.ToString(), out hr);
            int min;        int.TryParse(mymatch.Groups[5].Value.ToString(), out min);

            DateTime dt;
            //if the hour is 24, then convert to day + 1, hour = 00.
            if(hr == 24)
            {
                dt = new DateTime(year, month, day);                
                dt = dt.AddDays(1.0d); //adds day
                TimeSpan ts = new TimeSpan(0, 0, 0, 0);
                dt.Add(ts);
            }//otherwise
            else
            {
                dt = new DateTime(year, month, day, hr, min, 0);
            }
            return dt;        
        }

        //set the date from the match date
        //should be called in Get Date to set the Date
        public DateTime setDate(Match mymatch)
        {
            int year;       int.TryParse(mymatch.Groups[1].Value.ToString(), out year);
            int month;      int.TryParse(mymatch.Groups[2].Value.ToString(), out month);
            int day;        int.TryParse(mymatch.Groups[3].Value.ToString(), out day);
          
            DateTime dt;
            dt = new DateTime(year, month, day);
            return dt;
        }

        //get date and set datetime. this function replaces datetime.parse, which interfered with the culture that the users computer was in and had different effects on certain inputs
        //this one uses regular expression and works independnet of culture setting
        public DateTime getDate(string sdate)
        {
            //YYYY/MM/DD HH:MM
            Regex pattern_3 = new Regex(@"(\d{4})/(\d\d?)/(\d\d?)\s(\d\d?):(\d\d?)");
            Match match_3 = pattern_3.Match(sdate);

            Regex pattern_4 = new Regex(@"(\d{4})-(\d\d?)-(\d\d?)\s(\d\d?):(\d\d?)");
            Match match_4 = pattern_4.Match(sdate);

            Regex pattern_5 = new Regex(@"(\d{4})/(\d\d?)/(\d\d?)");
            Match match_5 = pattern_5.Match(sdate);

            Regex pattern_6 = new Regex(@"(\d{4})-(\d\d?)-(\d\d?)");
            Match match_6 = pattern_6.Match(sdate);
            //0   full string
            //1   YYYY
            //2   MM
            //3   DD
            //4   hh
            //5   mm

            DateTime date = new DateTime();
            if (match_4.Length > 0)
            {
                date = setDateTime(match_4);
            }
            else if (match_3.Length > 0)
            {
                date = setDateTime(match_3);
            }
            else if (match_5.Length > 0)
            {
                date = setDate(match_5);
            }
            else if (match_6.Length > 0)
            {
                date = setDate(match_6);
            }

            return date;

        }

        public static string getBetween(string strSource, string strStart, string strEnd)
        {
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                int Start, End;
                Start = strSource.IndexOf(strStart, 0) + strStart.Length;
                End = strSource.IndexOf(strEnd, Start);
                if (End < 0)
                {
                    return "";
                }
                return strSource.Substring(Start, End - Start);
            }
            else
            {
                return "";
            }
        }

    }
}
