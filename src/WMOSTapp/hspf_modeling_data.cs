/*
 * Plain data holders for HSPF processing: parameters of an aggregated HRU, one time step of
 * land-segment output, per-date calculation results keyed by integer id, and meteorological
 * records. The classes have no logic beyond constructors that copy arguments into properties, so
 * anything a constructor leaves out keeps its default, null for nullable and reference properties
 * and 0 for doubles. time_series_calc creates every dictionary empty up front, so callers can add
 * keys without first checking for null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace WMOSTapp
{
    /// <summary>
    /// Parameters of one aggregated HRU; the numeric properties are nullable so a blank entry
    /// carries no value rather than 0.
    /// </summary>
    public class agg_hru
    {
        public int? agg_hru_id { get; set; }
        public double? kgw { get; set; }//GWVS for agwo
        public double? eia { get; set; }//VS *infiltration = ifwat_stor (L)
        public double? infilt_inphr { get; set; }//FOREST  - needed for infiltration equation
        public string hru_name { get; set; }
        /// <summary>
        /// Set by neither constructor, so it stays null until assigned.
        /// </summary>
        public string agg_hru_name { get; set; }
        /// <summary>
        /// constructor for blank entries
        /// </summary>
        public agg_hru()
        { }
        /// <summary>
        /// constructor for reference tables
        /// </summary>
        /// <param name="agg_hru_id"></param>
        /// <param name="kgw"></param>
        /// <param name="eia"></param>
        /// <param name="infilt_inphr"></param>
        /// <param name="hru_name"></param>
        public agg_hru(int? agg_hru_id, double? kgw, double? eia, double? infilt_inphr, string hru_name)
        {
            this.agg_hru_id = agg_hru_id;
            this.kgw = kgw;
            this.eia = eia;
            this.infilt_inphr = infilt_inphr;
            this.hru_name = hru_name;
        }
    }   
    /// <summary>
    /// One time step of land-segment values; each constructor fills a different set of outputs, and
    /// any double it omits stays 0.
    /// </summary>
    public class ls_time_series
    {
        public DateTime date_time { get; set; }
        /// <summary>
        /// Set by no constructor, so it stays null unless assigned.
        /// </summary>
        public string s_date_time { get; set; }
        public double ifwi { get; set; }
        public double suro { get; set; }
        public double agwi { get; set; }
        public double agwet { get; set; }
        public double ils_suro { get; set; }
        public double prec { get; set; }
        public double temp { get; set; }
        public double pet { get; set; }
        public double SOQUAL_TN { get; set; }
        public double SOQUAL_TP { get; set; }
        public double IOQUAL_TN { get; set; }
        public double IOQUAL_TP { get; set; }
        public double AOQUAL_TN { get; set; }
        public double AOQUAL_TP { get; set; }
        public double SOSED { get; set; }
        public double IFWO { get; set; }
        public double AGWO { get; set; }
        public double SOSLD { get; set; }
        public ls_time_series() { }
        public ls_time_series(DateTime date_time, double ifwi, double suro, double agwi, double agwet)
        {
            this.date_time = date_time;
            this.ifwi = ifwi;
            this.suro = suro;
            this.agwi = agwi;
            this.agwet = agwet;
        }
        /// <summary>
        /// Same as the five-value constructor, plus ils_suro.
        /// </summary>
        public ls_time_series(DateTime date_time, double ifwi, double suro, double agwi, double agwet, double ils_suro)
        {
            this.date_time = date_time;
            this.ifwi = ifwi;
            this.suro = suro;
            this.ils_suro = ils_suro;
            this.agwi = agwi;
            this.agwet = agwet;
        }
        /// <summary>
        /// Water-quality overload without ils_suro and SOSLD, which stay 0 here.
        /// </summary>
        public ls_time_series(DateTime date_time, double ifwi, double suro, double agwi, double agwet, double SOQUAL_TN, double SOQUAL_TP, double IOQUAL_TN, double IOQUAL_TP, double AOQUAL_TN, double AOQUAL_TP, double SOSED, double IFWO, double AGWO)
        {
            this.date_time = date_time;
            this.ifwi = ifwi;
            this.suro = suro;
            this.agwi = agwi;
            this.agwet = agwet;
            this.SOQUAL_TN = SOQUAL_TN;
            this.SOQUAL_TP = SOQUAL_TP;
            this.IOQUAL_TN = IOQUAL_TN;
            this.IOQUAL_TP = IOQUAL_TP;
            this.AOQUAL_TN = AOQUAL_TN;
            this.AOQUAL_TP = AOQUAL_TP;
            this.SOSED = SOSED;
            this.IFWO = IFWO;
            this.AGWO = AGWO;
        }
        /// <summary>
        /// Overload with ils_suro and SOSLD; the IOQUAL and AOQUAL values, SOSED, IFWO and AGWO
        /// stay 0.
        /// </summary>
        public ls_time_series(DateTime date_time, double ifwi, double suro, double agwi, double agwet, double ils_suro, double SOQUAL_TN, double SOQUAL_TP, double SOSLD)
        {
            this.date_time = date_time;
            this.ifwi = ifwi;
            this.suro = suro;
            this.ils_suro = ils_suro;
            this.agwi = agwi;
            this.agwet = agwet;
            this.SOQUAL_TN = SOQUAL_TN;
            this.SOQUAL_TP = SOQUAL_TP;
            this.SOSLD = SOSLD;
        }
    }
    /// <summary>
    /// Results for one date, each dictionary keyed by an integer id.
    /// </summary>
    public class time_series_calc
    {
        public DateTime date_time { get; set; }
        public double? prec { get; set; }
        public double? pet { get; set; }
        public double? temp { get; set; }
        /// <summary>
        /// Every dictionary starts empty, so a record built with only a date can be filled key by
        /// key.
        /// </summary>
        public Dictionary<int, double> surbs = new Dictionary<int, double>();
        public Dictionary<int, double> agwbs = new Dictionary<int, double>();
        public Dictionary<int, double> agg_surbs = new Dictionary<int, double>();
        public Dictionary<int, double> agg_agwbs = new Dictionary<int, double>();
        public Dictionary<int, double> RU_TN = new Dictionary<int, double>();
        public Dictionary<int, double> RU_TP = new Dictionary<int, double>();
        public Dictionary<int, double> RU_TSS = new Dictionary<int, double>();
        public Dictionary<int, double> RE_TN = new Dictionary<int, double>();
        public Dictionary<int, double> RE_TP = new Dictionary<int, double>();
        public Dictionary<int, double> RE_TSS = new Dictionary<int, double>();
        public Dictionary<int, double> agg_RU_TN = new Dictionary<int, double>();
        public Dictionary<int, double> agg_RU_TP = new Dictionary<int, double>();
        public Dictionary<int, double> agg_RU_TSS = new Dictionary<int, double>();
        public Dictionary<int, double> agg_RE_TN = new Dictionary<int, double>();
        public Dictionary<int, double> agg_RE_TP = new Dictionary<int, double>();
        public Dictionary<int, double> agg_RE_TSS = new Dictionary<int, double>();
        /// <summary>
        /// Constructor for blank entries
        /// </summary>
        /// <param name="date_time"></param>
        public time_series_calc(DateTime date_time)
        {
            this.date_time = date_time;
        }
        public time_series_calc(DateTime date_time, Dictionary<int,double> surbs, Dictionary<int,double> agwbs)
        {
            this.date_time = date_time;
            // Stores the caller's dictionary objects themselves, so later changes made through
            // either reference are seen by both.
            this.surbs = surbs;
            this.agwbs = agwbs;
        }
        public time_series_calc(DateTime date_time, Dictionary<int,double> surbs, Dictionary<int,double> agwbs,
            double prec, double pet, double temp)
        {
            this.date_time = date_time;
            this.surbs = surbs;
            this.agwbs = agwbs;
            // prec, pet and temp stay null unless this constructor is used.
            this.prec = prec;
            this.pet = pet;
            this.temp = temp;
        }        
    }
    /// <summary>
    /// One meteorological record; unlike time_series_calc its values are not nullable and all must
    /// be given.
    /// </summary>
    public class met
    {
        public DateTime date_time { get; set; }
        public double prec { get; set; }
        public double temp { get; set; }
        public double pet { get; set; }
        public met(DateTime date_time, double prec, double temp, double pet)
        {
            this.date_time = date_time;
            this.prec = prec;
            this.temp = temp;
            this.pet = pet;
        }
    }    
}
