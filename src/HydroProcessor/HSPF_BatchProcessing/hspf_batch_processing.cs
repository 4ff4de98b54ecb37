using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using WMOSTapp;

namespace HydroProcessor.HSPF_BatchProcessing
{
  public partial class hspf_batch_processing : Form
  {
    public WMOSTapp.hspf_model mymodel;
    public hspf_model HSPFModel { get => mymodel; set => mymodel = value; }

    /// <summary>
    /// Key becomes agg_hru_name and value the EIA of each developed HRU, added once per processed
    /// subbasin.
    /// </summary>
    public Dictionary<string, decimal> process_developed_hrus = new Dictionary<string, decimal>();
    public Dictionary<string, decimal> process_undeveloped_hrus = new Dictionary<string, decimal>();

    /// <summary>
    /// Key is the subbasin id. Only entries with value true are processed and counted for progress.
    /// </summary>
    public Dictionary<int, bool> batch_out = new Dictionary<int, bool>();
    /// <summary>
    /// Keyed by subbasin id as text. Item2 is parsed as the developed PLS id.
    /// </summary>
    public Dictionary<string, Tuple<string, string>> pls_ils_lut = new Dictionary<string, Tuple<string, string>>();

    List<hru> hlist = new List<hru>();

    public List<int> pls_list = new List<int>();
    bool warning_multpls_agg;

    public string log_output;

    //backgroundworker
    private BackgroundWorker myWorker = new BackgroundWorker();
    public IProgress<int> prcss_update;


    public hspf_batch_processing()
    {
      InitializeComponent();

      //Backgroundworker add event handler
      myWorker.DoWork += new DoWorkEventHandler(myWorker_DoWork);
      myWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(myWorker_RunWorkerCompleted);
      myWorker.ProgressChanged += new ProgressChangedEventHandler(myWorker_ProgressChanged);
      myWorker.WorkerReportsProgress = true;
      myWorker.WorkerSupportsCancellation = true;
    }

    #region Backgroundworker events
    protected void myWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      int i = 1;

      // Only IOException is handled here. Any other exception ends DoWork, and BackgroundWorker
      // passes it to RunWorkerCompleted as e.Error.
      try
      {
        ///Show info dilog on different thread, that can appear on top of processor 
        Thread t = new Thread(() => { MessageBox.Show("Please be patient.\nThe processor may take a few minutes."); });
        // WinForms dialogs require a single-threaded apartment.
        t.SetApartmentState(ApartmentState.STA);
        t.Start();

        //Batch process the subasins including running the WMOST model. (0)
        string input_folder = mymodel.uci.foldername;
        string output_folder = mymodel.uci.outputfolder;

        int run = 0;

        string dbout = mymodel.database_output;

        foreach (var entry in batch_out)
        {
          // Cancellation is only checked between subbasins, so a subbasin already started is
          // finished first.
          if (myWorker.CancellationPending)
          {
            e.Cancel = true;
            break;
          }

          if (entry.Value)
          {
            //Accessing current s-b data
            mymodel.model_hrus.Clear();
            mymodel.agg_hrus.Clear();
            mymodel.dict_agg_hrus.Clear();

            //Clearing met and ts if not first run, due to different .uci and .wdm's being used for different s-b runs
            if (run > 0)
            {
              mymodel.dict_met.Clear();
              mymodel.dict_ts.Clear();
            }

            //update the subbasin id for each subbasin run
            mymodel.subbasin_id = int.Parse(entry.Key.ToString()); //entry.Key is the key (storing s-b id)

            //if there is a subbasin_xyz folder in input folder with uci/wdm inside use that, else use folder as-is
            if (Directory.Exists(input_folder + "\\subbasin_" + entry.Key.ToString("D3")))
            {
              mymodel.uci.foldername = input_folder + "\\subbasin_" + entry.Key.ToString("D3");
            }
            else
            {
              mymodel.uci.foldername = input_folder;
            }

            mymodel.uci.outputfolder = output_folder; //reset the model output folder path

            //create folder if none exists
            Directory.CreateDirectory(mymodel.uci.outputfolder);

            ////Retriving new record for the .uci and dababase output in the model
            //update the dictionary with the new s-b

            List<string> ils_list;
            // A subbasin missing from ils_dict gets an empty list, so ils becomes null.
            if (!mymodel.uci.ils_dict.TryGetValue(entry.Key.ToString(), out ils_list)) ils_list = new List<string>();

            Tuple<string, string> pls_ils;
            pls_ils_lut.TryGetValue(entry.Key.ToString(), out pls_ils);

            //updating ils: a subbasin without IMPLND has none
            int? ils = ils_list.Count > 0 ? int.Parse(ils_list[0]) : (int?)null;

            //HRU properties form text input//
            foreach (var dev_hru in process_developed_hrus)
            {
              hru h = new hru();

              if (pls_ils != null)
              {
                int _pls = int.Parse(pls_ils.Item2);
                string hru_name;

                if (!mymodel.uci.dict_hru_name.TryGetValue(_pls, out hru_name)) hru_name = "DEV"; //if the key matches the PLS, output the value as the HRU name

                h.agg_hru_name = dev_hru.Key.ToString();
                h.hru_name = hru_name;
                h.eia = double.Parse(dev_hru.Value.ToString());
                h.pls_id = _pls;
                h.ils_id = ils;
              }
              else
              {
                h.agg_hru_name = dev_hru.Key.ToString();
                h.hru_name = "DEV";
                h.eia = double.Parse(dev_hru.Value.ToString());
                // Without a lookup entry the ILS id stands in as the PLS id. Both are null when
                // the subbasin has no IMPLND.
                h.pls_id = ils;
                h.ils_id = ils;
              }


              if (h.pls_id != null) mymodel.model_hrus.Add(h); //no DEV PLS and no ILS: the subbasin has no developed HRU
            }

            // From here ils holds the developed PLS id from the lookup. The undeveloped filter
            // below therefore uses that id, not the first IMPLND.
            if (pls_ils != null)
            {
              ils = int.Parse(pls_ils.Item2);
            }

            //Adding the undeveloped HRUs with zero EIA//
            List<string> pls_list;
            if (!mymodel.uci.pls_dict.TryGetValue(entry.Key.ToString(), out pls_list)) pls_list = new List<string>();

            foreach (var u_hru in pls_list)
            {
              // Keeps only PLS ids strictly below ils, or all of them when ils is null. Example:
              // ils 5 and PLS 1..6 keep 1..4.
              if (ils == null || (int.Parse(u_hru) != ils && int.Parse(u_hru) <= ils))
              {
                hru pls_hru = new hru();
                string u_hru_name;

                // An unknown PLS id leaves the name null.
                mymodel.uci.dict_hru_name.TryGetValue(int.Parse(u_hru), out u_hru_name);

                pls_hru.hru_name = u_hru_name;
                pls_hru.eia = 0;
                pls_hru.pls_id = int.Parse(u_hru);

                mymodel.model_hrus.Add(pls_hru);
              }
            }

            // hlist now refers to the same list object as model_hrus. assign_hru_ids sorts into
            // new lists and stores the result back into model_hrus.
            hlist = mymodel.model_hrus;
            assign_hru_ids(); //IDs are calculated for next step
            if (warning_multpls_agg == true)
            {
              return; // cancel 
            }




            //Calculate HRUs here//
            mymodel.calc_hru();
            ///

            //Process outputs (1)
            process wmost_process = new process(mymodel, 1);
            //Exporting metadata//

            if (dbout == "Hydrology")
            {
              export.write_metadata(mymodel.subbasin_id, mymodel.uci.outputfolder, true, false);
            }
            else
            {
              export.write_metadata(mymodel.subbasin_id, mymodel.uci.outputfolder, true, true);
            }

            ////

            run++;

            // The value passed is a running count of processed subbasins, not a percentage.
            // ProgressChanged scales it against the number of selected entries.
            myWorker.ReportProgress(i); //i is used to access data for the progress window
            i++; //increment to match the position of the loop
          }
        } //foreach
      }
      catch (IOException)
      {
        MessageBox.Show("Disk space is full or an output file is open, please clear disk space, close open files, or export outputs to another disk.");
        MessageBox.Show("The application will now close.");
        Application.Exit();
      }
    }

    protected void myWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      Thread.Sleep(100);

      string message = "Processing is complete, the application will close.";
      // Error is checked before Cancelled. Every outcome ends the application.
      if (e.Error != null) message = "Processing failed: " + e.Error.Message + "\nThe application will close.";
      else if (e.Cancelled) message = "Processing was cancelled, the application will close.";
      if (MessageBox.Show(message, "HydroProcessor", MessageBoxButtons.OK) == DialogResult.OK)
      {
        this.Hide();
        Application.Exit();
      } 
    }

    protected void myWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      int subb_cnt; //to store the number of srbs for processing
      int loading_bar_hgt = batch_out.Count(entry => entry.Value);

      progress_bar.Maximum = loading_bar_hgt;


      // ProgressBar.Value throws outside Minimum..Maximum, so the count is capped. Example: 3
      // selected with progress 3 shows "3 of 3".
      if (e.ProgressPercentage >= loading_bar_hgt)
      {
        progress_bar.Value = progress_bar.Maximum;
        subb_cnt = loading_bar_hgt;
      }
      else
      {
        progress_bar.Value = e.ProgressPercentage;
        subb_cnt = e.ProgressPercentage;
      }

      lbl_processor.Text = "Batch processing subbasin " + subb_cnt.ToString() + " of " + loading_bar_hgt + " for HSPF Model";

    }

    #endregion

    /// <summary>
    /// Renumbers the current subbasin's HRUs. Every HRU must have a pls_id, since .Value below
    /// throws on null. hru_id starts as the PLS id, and a repeated PLS id gets a new id above the
    /// highest PLS number. Aggregated HRUs sharing an agg_hru_name get one shared agg_id. Example:
    /// highest PLS 6, pls ids [1,2,5,5] gives the second 5 the hru_id 10; two HRUs named "A" then
    /// both get agg_id 11.
    /// </summary>
    private void assign_hru_ids()
    {
      warning_multpls_agg = false;
      foreach (hru h in mymodel.model_hrus)
      {

        h.hru_id = h.pls_id; //reset ids
        h.agg_id = null; //clear current aggregation and reset agg. ids
        h.hru_agg_id = null; //clear current aggregation and reset agg. ids
      }



      //Associate the PLS_IDs and HRU names, so you can calculate and set the hru_ids;
      //-First, set the initial hru_id equalt to the pls_id
      //2021-12-26 added if statement to correctly reference the number of uci lines


      int chk2 = mymodel.subbasin_id;
      int pls_count = 0;

      List<string> pls_counter = new List<string>();

      //Accessing number of lines in uci
      if (mymodel.uci.pls_dict.TryGetValue(chk2.ToString(), out pls_counter))
      {
        // Parses before sorting so "10" ranks above "9". An entry holding an empty list would make
        // First throw.
        pls_count = int.Parse(pls_counter.OrderByDescending(v => int.Parse(v)).First());
      }

      hlist = hlist.OrderBy(o => o.agg_hru_name).ThenBy(n => n.hru_name).ToList();

      hlist.Where(c => c.agg_hru_name == null).ToList().ForEach(cc => { cc.hru_agg_id = cc.hru_id; });

      int agg_cntr = pls_count; //integer that holds the value for the HRU id
      string tester = "";

      //Order the list
      hlist = hlist.OrderBy(o => o.pls_id).ToList();

      List<int> testy = new List<int>();
      // The first HRU is compared against 0, so it only counts as a repeat when its pls_id is 0.
      int? hold = 0;
      int? hold2 = 0;

      foreach (hru h in hlist) //loop through the HRU list
      {
        //just get pls id here, don't consider h.agg
        int? hplus = h.pls_id;
        hold2 = hplus.Value;

        if (hold2 == hold)//checking plss
        {
          h.hru_id = agg_cntr + 1;
          testy.Add(int.Parse(hold2.ToString()));
        }

        hold = hold2;

        // Advances for every HRU, not only repeats, so new ids always stay above both pls_count
        // and every id handed out earlier.
        agg_cntr++;
      }


      hlist = hlist.OrderBy(o => o.agg_hru_name).ThenBy(n => n.hru_name).ToList();

      //o  r adding the hru_agg_ids for non-aggregated HRUs because they will not change and one loop for the actual ids based on name
      hlist.Where(c => c.agg_hru_name == null).ToList().ForEach(cc => { cc.hru_agg_id = cc.hru_id; });

      foreach (hru h in hlist)
      {
        if (h.agg_id == null && h.agg_hru_name != null)
        {
          if (tester.Equals(h.agg_hru_name))
          {
            h.agg_id = agg_cntr;
          }
          else if (h.agg_id == null && !tester.Equals(h.agg_hru_name))
          {
            h.agg_id = agg_cntr + 1;
            tester = h.agg_hru_name; //"catch" flag
            // Later HRUs with the same name reuse this value through the branch above. This works
            // because the list is sorted by agg_hru_name.
            agg_cntr = (int)h.agg_id;
          }
        }
      }

      // if the agg_id is assigned, assign the agg ids, otherwise just put the pls id
      foreach (hru h in hlist)
      {
        if (h.agg_id == null)
        {
          h.hru_agg_id = h.hru_id;
        }
        else
        {
          h.hru_agg_id = h.agg_id;
        }
      }

      //Updating the models hru list with the new ids
      mymodel.model_hrus = hlist;
    }


    private void run_model(object sender, EventArgs e)
    {
      //Loop through list and verify HRUs were created, i.e. make sure no rows are left empty
      int i = 0;
      int msg = 1;
      for (i = 0; i < mymodel.model_hrus.Count; i++)
      {
        //validate empty rows
        if (mymodel.model_hrus[i].pls_id == null & mymodel.model_hrus[i].ils_id == null & mymodel.model_hrus[i].eia == null &
            mymodel.model_hrus[i].hru_name == null & mymodel.model_hrus[i].agg_hru_name == null)
        {
          mymodel.model_hrus.RemoveAt(i);
          break;
        }

        //validatie empty PLS ID
        if (mymodel.model_hrus[i].pls_id == null)
        {
          MessageBox.Show("Please enter a valid PLS ID for each HRU to continue to the next step.");
          return;
        }

        //validate emtpy ILS ID
        if (mymodel.model_hrus[i].ils_id == null)
        {
          // A missing ILS id only prompts a confirmation, unlike a missing PLS id, which stops the
          // run.
          msg = 0;
        }

        //validate EIA
        if (mymodel.model_hrus[i].eia == null)
        {
          // A missing EIA counts as 0. Valid values run from 0 to 1 inclusive.
          mymodel.model_hrus[i].eia = 0;
        }
        else if (mymodel.model_hrus[i].eia > 1 | mymodel.model_hrus[i].eia < 0)
        {
          MessageBox.Show("Please check the EIA values that you entered.\nValid EIA values are between 0 and 1.");
          return;
        }
      }

      if (msg == 0)
      {
        var msgResult = MessageBox.Show(this, "You did not enter an ILS ID for one or more of your HRUs.\n Are you sure that you want to continue?", "DataValidation", MessageBoxButtons.YesNo);
        if (msgResult == DialogResult.No)
        {
          return;
        }
      }

      /////
      assign_hru_ids(); //IDs are calculated for next step
      if (warning_multpls_agg == true)
      {
        return; // cancel 
      }

      hspf_enter_time_period datInput_Form = new hspf_enter_time_period(mymodel);
      datInput_Form.MdiParent = this.ParentForm;
      datInput_Form.WindowState = FormWindowState.Maximized;
      datInput_Form.Show();
      this.Hide();
    }

    private void hspf_batch_processing_Shown(object sender, EventArgs e)
    {
      this.Visible = true;
      this.Refresh();

      // Counts all keys, including unselected ones. Example: 12 keys gives
      // "Subbasin_batch_output12_subbasins_<timestamp>.log".
      int subb_cnt = batch_out.Keys.Count;

      write_log(mymodel.uci.outputfolder, subb_cnt, log_output);

      // The log is written before the worker starts, into the output folder as it was before any
      // subbasin run.
      myWorker.RunWorkerAsync(); //run the backgeound worker


    }

    public void write_log(string outputfolder, int subbasin_id, string log)
    {
      try
      {
        // The timestamp has one-second resolution. A second log in the same second replaces the
        // first, because WriteAllText overwrites.
        string output_name = "Subbasin_batch_output" + subbasin_id.ToString() + "_subbasins_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
        string filePath = outputfolder + "\\" + output_name;

        StringBuilder sb = new StringBuilder();
        sb.AppendLine("Date and time of model run: " + DateTime.Now.ToString() + Environment.NewLine + Environment.NewLine);
        sb.Append(log);

        File.WriteAllText(filePath, sb.ToString());
      }
      catch (IOException)
      {
        MessageBox.Show("Disk space is full or an output file is open, please clear disk space, close open files, or export outputs to another disk.");
        MessageBox.Show("The application will now close.");
        Application.Exit();
      }
    }

    private void btn_cancel_Click(object sender, EventArgs e)
    {
      lbl_processor.Text = "Closing application...";
      // CancelAsync only sets a flag that DoWork reads. Disabling the form blocks further clicks
      // until RunWorkerCompleted exits.
      myWorker.CancelAsync();
      this.Enabled = false;
    }
  }
}
