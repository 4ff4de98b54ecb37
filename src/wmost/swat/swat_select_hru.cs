/*
 * Lets the user pick which hydrologic response units of one subbasin to process and name how they
 * are aggregated, then passes the picks on to the date selection form. On load it reads the HRU
 * offset and hydrologic groups from the input folder, reads each HRU's soil input, computes
 * effective impervious area and a soil value, and adds one grid row per HRU. When reload_data is
 * nonzero, ticks and aggregation names are restored from datgrid, which is then emptied. Next
 * turns the ticked rows into hru_agg_method records and hands them to swat_select_date; Back
 * rebuilds the subbasin form. A failed load sets clearload, which makes Next refuse to continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace WMOST.SWAT
{
    public class swat_select_hru : Form
    {
        public string folderpath;
        public string output_folder_path;
        public string version;
        public int subbasin_id;
        /// <summary>
        /// HRU number of the row last added; it is the hru_load key minus hru_file_offset.
        /// </summary>
        public int offsetkey;
        /// <summary>
        /// Next free id for aggregated HRUs; set and advanced by Next, then passed to the date
        /// form.
        /// </summary>
        public int maxhru;
        private string luse;
        private string slope;
        private double EIA;
        /// <summary>
        /// Nonzero means the grid's ticks and aggregation names are restored from datgrid after
        /// loading.
        /// </summary>
        public int reload_data;
        /// <summary>
        /// Set to 1 when loading throws; Next then shows the missing .sol files message instead of
        /// continuing.
        /// </summary>
        public int clearload;
        public Dictionary<int, wmost.load_inputs.hruhydro> hru_load;
        /// <summary>
        /// Replaced by each sol_input call, so after loading it holds only the last HRU's soil
        /// input, which Next reads for maxhru.
        /// </summary>
        private Dictionary<int, wmost.load_inputs.hrusol> dict_hru_input;
        private List<int> sw_hru_list = new List<int>();
        private BindingSource bs = new BindingSource();
        /// <summary>
        /// Subtracted from each hru_load key to get the HRU number used for soil input and grid
        /// column 1.
        /// </summary>
        public int hru_file_offset;
        /// <summary>
        /// Earlier selections keyed by HRU number; read only when reload_data is nonzero and
        /// cleared right after.
        /// </summary>
        public Dictionary<int, wmost.load_inputs.hru_agg_method> datgrid = new Dictionary<int, wmost.load_inputs.hru_agg_method>();
        public string database_output;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView hru_datagrid;
        private System.Windows.Forms.Button hru_select_next;
        private System.Windows.Forms.Button hru_select_back;
        private System.Windows.Forms.Button prcss_all;
        private System.Windows.Forms.Button prcss_none;
        private System.Windows.Forms.Button prcss_inverse;
        public System.Windows.Forms.Label hru_select_lbl;
        private System.Windows.Forms.Label lbl_instruct;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subbasin;
        private System.Windows.Forms.DataGridViewTextBoxColumn swat_hru_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn HRUName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lnd_Use_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn EIU;
        private System.Windows.Forms.DataGridViewTextBoxColumn agg_hru;
        private System.Windows.Forms.DataGridViewCheckBoxColumn prcss;
        private System.Windows.Forms.DataGridViewTextBoxColumn Infilt;

        public swat_select_hru()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both branches build the same rows; the reload branch then overwrites ticks and
        /// aggregation names from datgrid. Any exception is swallowed and recorded in clearload, so
        /// the grid may be left part-filled.
        /// </summary>
        private void swat_select_hru_Load(object sender, EventArgs e)
        {
            try
            {
                if (reload_data == 0)
                {
                    hru_datagrid.Rows.Clear();
                    hru_file_offset = wmost.load_inputs.load_hruid_lut(folderpath, subbasin_id);
                    hru_load = wmost.load_inputs.load_hydrogroups(folderpath, subbasin_id);
                    foreach (KeyValuePair<int, wmost.load_inputs.hruhydro> hru in hru_load)
                    {
                        offsetkey = hru.Key - hru_file_offset;
                        // One soil-input read per HRU; its result must contain the key offsetkey
                        // or the indexing below throws and clearload is set.
                        dict_hru_input = wmost.load_inputs.sol_input(folderpath, offsetkey, subbasin_id, version);
                        wmost.load_inputs.hrusol hrusol = new wmost.load_inputs.hrusol();
                        luse = dict_hru_input[offsetkey].luse.ToString();
                        // Slope range as "min-max", used in the row name and the default
                        // aggregation name.
                        slope = dict_hru_input[offsetkey].slopemin.ToString() + '-' + dict_hru_input[offsetkey].slopemax.ToString();

                        ///Calculate Effective Impervious Area
                        EIA = wmost.swat.swat_hru.eia_calc(folderpath, luse);
                        // Rounded to three places to match the N3 format of the EIA column.
                        EIA = Math.Round(EIA, 3);

                        // This value goes to the hidden Infilt column (index 7), which Next parses
                        // into infilt.
                        double kd = wmost.swat.swat_model.sol_kd_calc(dict_hru_input[offsetkey].depthstring, dict_hru_input[offsetkey].ksatstring);

                        ///Add each of these fields as a row to the datagridview for user input
                        hru_datagrid.Rows.Add(subbasin_id, offsetkey, luse + " HSG:" + hru_load[hru.Key].hydgrp + " SLP:" + slope, luse, EIA, offsetkey.ToString() + " " + luse + " HSG:" + hru_load[hru.Key].hydgrp + " SLP:" + slope, true, kd);
                    }
                    hru_datagrid.Refresh();
                }
                else 
                {
                    hru_datagrid.Rows.Clear();
                    hru_file_offset = wmost.load_inputs.load_hruid_lut(folderpath, subbasin_id);
                    hru_load = wmost.load_inputs.load_hydrogroups(folderpath, subbasin_id);
                    foreach (KeyValuePair<int, wmost.load_inputs.hruhydro> hru in hru_load)
                    {
                        offsetkey = hru.Key - hru_file_offset;
                        dict_hru_input = wmost.load_inputs.sol_input(folderpath, offsetkey, subbasin_id, version);
                        wmost.load_inputs.hrusol hrusol = new wmost.load_inputs.hrusol();
                        luse = dict_hru_input[offsetkey].luse.ToString();
                        slope = dict_hru_input[offsetkey].slopemin.ToString() + '-' + dict_hru_input[offsetkey].slopemax.ToString();

                        ///Calculate Effective Impervious Area
                        EIA = wmost.swat.swat_hru.eia_calc(folderpath, luse);
                        EIA = Math.Round(EIA, 3);

                        double kd = wmost.swat.swat_model.sol_kd_calc(dict_hru_input[offsetkey].depthstring, dict_hru_input[offsetkey].ksatstring);

                        ///Add each of these fields as a row to the datagridview for user input
                        hru_datagrid.Rows.Add(subbasin_id, offsetkey, luse + " HSG:" + hru_load[hru.Key].hydgrp + " SLP:" + slope, luse, EIA, offsetkey.ToString() + " " + luse + " HSG:" + hru_load[hru.Key].hydgrp + " SLP:" + slope, true, kd);
                    }
                    foreach (DataGridViewRow row in hru_datagrid.Rows)
                    {
                        // Column 1 holds the HRU number, the same key datgrid uses.
                        int key = int.Parse(row.Cells[1].Value.ToString());
                        if (!datgrid.Keys.Contains(key))
                        {
                            // HRUs missing from the earlier selection are unticked, overriding the
                            // true every row was added with.
                            row.Cells[6].Value = false;
                        }
                        else if (datgrid.Keys.Contains(key))
                        {
                            row.Cells[6].Value = true;
                            row.Cells[5].Value = datgrid[key].agg_hru;
                        }
                    }
                    // Emptied so the next Next click builds its selection from the grid alone.
                    datgrid.Clear();
                }
            }
            catch { this.clearload = 1; }

        }

        private void hru_datagrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Validates that at least one row is ticked, assigns aggregated ids, builds the hrus
        /// dictionary from ticked rows and opens the date form.
        /// </summary>
        private void hru_select_next_Click(object sender, EventArgs e)
        {
            int count = 0;
            DateTime startdate = new DateTime();
            DateTime enddate = new DateTime();
            Dictionary<int, wmost.load_inputs.hru_agg_method> hrus = new Dictionary<int, wmost.load_inputs.hru_agg_method>();
            //Check to see if any HRUs were selected, if not, provide error message
            if (this.clearload == 0)
            {
                // One more than the largest key of the last soil-input dictionary read; aggregated
                // ids are numbered from here.
                this.maxhru = dict_hru_input.Keys.Max() + 1;
                // Sorting by HRU number fixes the order in which hrus is filled and in which
                // aggregated ids are handed out.
                hru_datagrid.Sort(hru_datagrid.Columns[1], ListSortDirection.Ascending);
                foreach (DataGridViewRow row in hru_datagrid.Rows)
                {
                    if (row.Cells[6].Value.ToString() == "True")
                    {
                        count++;
                        // One ticked row is enough, so the scan stops at the first.
                        break;
                    }
                    else if (row.Cells[6].Value.ToString() == "False")
                    {
                        continue;
                    }
                }
                if (count == 0)
                {
                    MessageBox.Show("You must select at least one HRU before continuing.");
                    return;
                }
                else if (count > 0)
                {
                    List<string> agg_table = new List<string>();
                    Dictionary<string, int> agg_ids = new Dictionary<string, int>();
                    foreach (DataGridViewRow row in hru_datagrid.Rows)
                    {
                        agg_table.Add(row.Cells[5].Value.ToString()); //First get the HRU aggregation codes from the table
                    }

                    //Identify and replace all aggregation codes with more than one row
                    var user_agg_list = agg_table.GroupBy(agg => agg).Select(g => new { Key = g.Key, Count = g.Count() }); //Group by the different values, and count the instances
                    foreach (var val in user_agg_list)
                    {
                        // Example: names A, A, B with maxhru 10 give A the id 10 and leave maxhru
                        // at 11; B appears once and gets no entry.
                        if (val.Count > 1) { agg_ids.Add(val.Key, maxhru); maxhru++; } //this assigns a new hru id for HRUs with the same id
                    }
                    foreach (DataGridViewRow row in hru_datagrid.Rows)
                    {
                        if (row.Cells[6].Value.ToString() == "False")
                        {
                            continue; ;
                        }
                        else
                        {
                            wmost.load_inputs.hru_agg_method hru_agg = new wmost.load_inputs.hru_agg_method();
                            hru_agg.swat_hru_id = int.Parse(row.Cells[1].Value.ToString());
                            hru_agg.hruname = row.Cells[2].Value.ToString();
                            hru_agg.lnd_use_type = row.Cells[3].Value.ToString();
                            hru_agg.EIA = double.Parse(row.Cells[4].Value.ToString());
                            hru_agg.agg_hru = row.Cells[5].Value.ToString();
                            hru_agg.infilt = double.Parse(row.Cells[7].Value.ToString());
                            // TryGetValue leaves agg_hru_id at 0 when the name is not shared.
                            agg_ids.TryGetValue(hru_agg.agg_hru, out hru_agg.agg_hru_id);
                            // An unshared name keeps the HRU's own number as its aggregated id.
                            if (hru_agg.agg_hru_id == 0) { hru_agg.agg_hru_id = hru_agg.swat_hru_id; }
                            hrus.Add(hru_agg.swat_hru_id, hru_agg);
                        }
                    }

                    // Item1 is the first and Item2 the last date available in the input folder;
                    // they become the default model period.
                    Tuple<DateTime, DateTime> date_range = wmost.load_inputs.load_dates(folderpath);
                    startdate = date_range.Item1;
                    enddate = date_range.Item2;

                    swat_select_date sl = new swat_select_date();
                    sl.maxhru = maxhru;
                    sl.hrus = hrus;
                    sl.folderpath = folderpath;
                    sl.output_folder_path = output_folder_path;
                    sl.subbasin = this.subbasin_id;
                    sl.lbl_date.Text = "Enter the time period that you will model and for which to process data. The available dates are " + startdate.Month.ToString() + "/" + startdate.Day.ToString() + "/" + startdate.Year.ToString() + " to " + enddate.Month.ToString() + "/" + enddate.Day.ToString() + "/" + enddate.Year.ToString() + ".";
                    sl.modelstart = startdate;
                    sl.modelend = enddate;
                    sl.version = this.version;
                    sl.database_output = this.database_output;
                    // This form is hidden rather than closed, since closing it exits the
                    // application.
                    sl.Show();
                    this.Hide();
                }
            }
            else
            {
                MessageBox.Show("One or more .sol files are missing for this subbasin, you must return to the subbasin selection screen and add these files to your selected input folder before you can proceed.");
                return;
            }
            
        }

        /// <summary>
        /// Rebuilds the subbasin form with this form's folders, version and subbasin id prefilled,
        /// then hides this one.
        /// </summary>
        private void hru_select_back_Click(object sender, EventArgs e)
        {
            hru_datagrid.Rows.Clear();
            wmost.swat_select_subbasin ss = new wmost.swat_select_subbasin();
            ss.in_select_subbasin.Text = this.subbasin_id.ToString();
            ss.folder_path = folderpath;
            ss.output_folder_path = output_folder_path;
            // Subbasin count is read from input.std in the input folder and shown to the user and
            // stored on the form.
            int available_subbasins = wmost.load_inputs.count_subbasins(folderpath + @"\input.std");
            ss.swt_sub_lbl.Text = "There are " + available_subbasins.ToString() + "  subbasins available, use model documentation to specify the number of the desired subbasin for processing." + Environment.NewLine + Environment.NewLine + "You can only process one subbasin at a time as this represents the spatial scale that is most appropriate for use of WMOST.";
            ss.subbasins = available_subbasins;
            ss.version = this.version;
            ss.database_output = this.database_output;
            ss.Show();
            this.Hide();
        }

        private void process_all(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in hru_datagrid.Rows)
            {
                row.Cells[6].Value = true;
            }
            hru_datagrid.Refresh();
        }

        private void process_none(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in hru_datagrid.Rows)
            {
                row.Cells[6].Value = false;
            }
            hru_datagrid.Refresh();
        }
        /// <summary>
        /// Any value other than "False" is treated as ticked and becomes false.
        /// </summary>
        private void prcss_inverse_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in hru_datagrid.Rows)
            {
                if (row.Cells[6].Value.ToString() == "False"){ row.Cells[6].Value = true; }
                else { row.Cells[6].Value = false; }
            }
            hru_datagrid.Refresh();
        }

        private void swat_select_hru_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing this form ends the whole application, so navigation elsewhere hides forms
        /// instead.
        /// </summary>
        private void swat_select_hru_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column positions 0 to 7 set here are the indices every handler uses. Only the
        /// aggregation name and process tick columns are editable, and the land use and
        /// infiltration columns are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(swat_select_hru));
            this.hru_datagrid = new System.Windows.Forms.DataGridView();
            this.Subbasin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.swat_hru_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HRUName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lnd_Use_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EIU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.agg_hru = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prcss = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Infilt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hru_select_next = new System.Windows.Forms.Button();
            this.hru_select_back = new System.Windows.Forms.Button();
            this.prcss_all = new System.Windows.Forms.Button();
            this.prcss_none = new System.Windows.Forms.Button();
            this.prcss_inverse = new System.Windows.Forms.Button();
            this.hru_select_lbl = new System.Windows.Forms.Label();
            this.lbl_instruct = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.hru_datagrid)).BeginInit();
            this.SuspendLayout();
            // 
            // hru_datagrid
            // 
            this.hru_datagrid.AllowUserToAddRows = false;
            this.hru_datagrid.AllowUserToDeleteRows = false;
            this.hru_datagrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hru_datagrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.hru_datagrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.hru_datagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.hru_datagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Subbasin,
            this.swat_hru_id,
            this.HRUName,
            this.Lnd_Use_Type,
            this.EIU,
            this.agg_hru,
            this.prcss,
            this.Infilt});
            this.hru_datagrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.hru_datagrid.Location = new System.Drawing.Point(12, 147);
            this.hru_datagrid.Name = "hru_datagrid";
            this.hru_datagrid.Size = new System.Drawing.Size(760, 318);
            this.hru_datagrid.TabIndex = 0;
            this.hru_datagrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.hru_datagrid_CellContentClick);
            // 
            // Subbasin
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.Subbasin.DefaultCellStyle = dataGridViewCellStyle1;
            this.Subbasin.HeaderText = "Subbasin ID";
            this.Subbasin.Name = "Subbasin";
            this.Subbasin.ReadOnly = true;
            // 
            // swat_hru_id
            // 
            this.swat_hru_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.swat_hru_id.DefaultCellStyle = dataGridViewCellStyle2;
            this.swat_hru_id.HeaderText = "SWAT HRU ID";
            this.swat_hru_id.Name = "swat_hru_id";
            this.swat_hru_id.ReadOnly = true;
            this.swat_hru_id.Width = 87;
            // 
            // HRUName
            // 
            this.HRUName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.HRUName.DefaultCellStyle = dataGridViewCellStyle3;
            this.HRUName.HeaderText = "Name";
            this.HRUName.Name = "HRUName";
            this.HRUName.ReadOnly = true;
            this.HRUName.Width = 60;
            // 
            // Lnd_Use_Type
            // 
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.Lnd_Use_Type.DefaultCellStyle = dataGridViewCellStyle4;
            this.Lnd_Use_Type.HeaderText = "Urban Land Use Type";
            this.Lnd_Use_Type.Name = "Lnd_Use_Type";
            this.Lnd_Use_Type.ReadOnly = true;
            this.Lnd_Use_Type.Visible = false;
            // 
            // EIU
            // 
            dataGridViewCellStyle5.Format = "N3";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.EIU.DefaultCellStyle = dataGridViewCellStyle5;
            this.EIU.HeaderText = "Effective Impervious Area";
            this.EIU.Name = "EIU";
            this.EIU.ReadOnly = true;
            // 
            // agg_hru
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            this.agg_hru.DefaultCellStyle = dataGridViewCellStyle6;
            this.agg_hru.HeaderText = "Aggregated HRU Name";
            this.agg_hru.Name = "agg_hru";
            // 
            // prcss
            // 
            this.prcss.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.NullValue = false;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.prcss.DefaultCellStyle = dataGridViewCellStyle7;
            this.prcss.HeaderText = "Process HRU";
            this.prcss.Name = "prcss";
            this.prcss.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.prcss.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prcss.Width = 89;
            // 
            // Infilt
            // 
            this.Infilt.HeaderText = "Infiltration";
            this.Infilt.Name = "Infilt";
            this.Infilt.Visible = false;
            // 
            // hru_select_next
            // 
            this.hru_select_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hru_select_next.Location = new System.Drawing.Point(697, 477);
            this.hru_select_next.Name = "hru_select_next";
            this.hru_select_next.Size = new System.Drawing.Size(75, 23);
            this.hru_select_next.TabIndex = 1;
            this.hru_select_next.Text = "Next";
            this.hru_select_next.UseVisualStyleBackColor = true;
            this.hru_select_next.Click += new System.EventHandler(this.hru_select_next_Click);
            // 
            // hru_select_back
            // 
            this.hru_select_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hru_select_back.Location = new System.Drawing.Point(12, 477);
            this.hru_select_back.Name = "hru_select_back";
            this.hru_select_back.Size = new System.Drawing.Size(75, 23);
            this.hru_select_back.TabIndex = 2;
            this.hru_select_back.Text = "Back";
            this.hru_select_back.UseVisualStyleBackColor = true;
            this.hru_select_back.Click += new System.EventHandler(this.hru_select_back_Click);
            // 
            // prcss_all
            // 
            this.prcss_all.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_all.Location = new System.Drawing.Point(655, 12);
            this.prcss_all.Name = "prcss_all";
            this.prcss_all.Size = new System.Drawing.Size(117, 23);
            this.prcss_all.TabIndex = 3;
            this.prcss_all.Text = "Select All";
            this.prcss_all.UseVisualStyleBackColor = true;
            this.prcss_all.Click += new System.EventHandler(this.process_all);
            // 
            // prcss_none
            // 
            this.prcss_none.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_none.Location = new System.Drawing.Point(655, 41);
            this.prcss_none.Name = "prcss_none";
            this.prcss_none.Size = new System.Drawing.Size(117, 23);
            this.prcss_none.TabIndex = 4;
            this.prcss_none.Text = "Select None";
            this.prcss_none.UseVisualStyleBackColor = true;
            this.prcss_none.Click += new System.EventHandler(this.process_none);
            // 
            // prcss_inverse
            // 
            this.prcss_inverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_inverse.Location = new System.Drawing.Point(655, 70);
            this.prcss_inverse.Name = "prcss_inverse";
            this.prcss_inverse.Size = new System.Drawing.Size(117, 23);
            this.prcss_inverse.TabIndex = 5;
            this.prcss_inverse.Text = "Invert Selection";
            this.prcss_inverse.UseVisualStyleBackColor = true;
            this.prcss_inverse.Click += new System.EventHandler(this.prcss_inverse_Click);
            // 
            // hru_select_lbl
            // 
            this.hru_select_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hru_select_lbl.AutoSize = true;
            this.hru_select_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hru_select_lbl.Location = new System.Drawing.Point(12, 124);
            this.hru_select_lbl.Name = "hru_select_lbl";
            this.hru_select_lbl.Size = new System.Drawing.Size(35, 13);
            this.hru_select_lbl.TabIndex = 6;
            this.hru_select_lbl.Text = "label1";
            // 
            // lbl_instruct
            // 
            this.lbl_instruct.AutoEllipsis = true;
            this.lbl_instruct.AutoSize = true;
            this.lbl_instruct.Location = new System.Drawing.Point(10, 6);
            this.lbl_instruct.MaximumSize = new System.Drawing.Size(640, 0);
            this.lbl_instruct.Name = "lbl_instruct";
            this.lbl_instruct.Size = new System.Drawing.Size(630, 78);
            this.lbl_instruct.TabIndex = 7;
            this.lbl_instruct.Text = resources.GetString("lbl_instruct.Text");
            // 
            // swat_select_hru
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Controls.Add(this.lbl_instruct);
            this.Controls.Add(this.hru_select_lbl);
            this.Controls.Add(this.prcss_inverse);
            this.Controls.Add(this.prcss_none);
            this.Controls.Add(this.prcss_all);
            this.Controls.Add(this.hru_select_back);
            this.Controls.Add(this.hru_select_next);
            this.Controls.Add(this.hru_datagrid);
            this.MinimumSize = new System.Drawing.Size(800, 550);
            this.Name = "swat_select_hru";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Hydrologic Response Units";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.swat_select_hru_FormClosed);
            this.Load += new System.EventHandler(this.swat_select_hru_Load);
            this.Shown += new System.EventHandler(this.swat_select_hru_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.hru_datagrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
