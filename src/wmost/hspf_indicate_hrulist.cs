using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace WMOST
{
    public partial class hspf_indicate_hrulist : Form
    {
        BindingSource bs = new BindingSource();
        private List<WMOSTapp.hru> hlist = new List<WMOSTapp.hru>();
        private bool warning_multpls_agg;
        public List<int> pls_list = new List<int>();
        public WMOSTapp.hspf_model mymodel { get; set; }

        public hspf_indicate_hrulist()
        {
            InitializeComponent();
            Text = ""; //remove default text so that datagridview can show on default
            add_datagrid();
        }
        public hspf_indicate_hrulist(WMOSTapp.hspf_model m)
        {
            InitializeComponent();
            Text = ""; //remove default text so that datagridview can show on default
            mymodel = m;
            add_datagrid();
        }

        //Add a DataGrid to the column
        public void add_datagrid()
        {
            if (mymodel != null)
            {
                if (mymodel.model_hrus != null || mymodel.model_hrus.Count > 0)
                {
                    hlist = mymodel.model_hrus; // this is important to keep the WATER row from being removed when B_edit is clicked
                }
            }

            DataGridViewComboBoxColumn Column1 = new DataGridViewComboBoxColumn();
            var values = mymodel.uci.pls_dict;

            DataGridViewComboBoxColumn Column2 = new DataGridViewComboBoxColumn();
            var values2 = mymodel.uci.ils_dict;
            // When hlist was taken from the model, the grid edits mymodel.model_hrus itself, which
            // b_next reads.
            bs.DataSource = hlist;
            dataGridView1.DataSource = bs;

            // Column indexes follow the order of the hru properties the binding generates. The PLS
            // handler also writes HRU names into column 4, so reordering those properties breaks
            // both.
            dataGridView1.Columns[0].HeaderText = "Aggregate ID";
            dataGridView1.Columns[0].Visible = false;
            dataGridView1.Columns[1].HeaderText = "HRU ID";
            dataGridView1.Columns[1].Visible = false;
            dataGridView1.Columns[2].HeaderText = "PLS ID";
            dataGridView1.Columns[3].HeaderText = "ILS ID";
            Column1.HeaderText = "PLS ID";
            Column2.HeaderText = "ILS ID";
            dataGridView1.Columns[6].HeaderText = "EIA";
            dataGridView1.Columns[4].HeaderText = "HRU Name";
            dataGridView1.Columns[5].HeaderText = "Agg HRU Name";
            dataGridView1.Columns[5].Visible = true;
            for (int c = 7; c <= dataGridView1.Columns.Count - 1; c++)
            {
                dataGridView1.Columns[c].Visible = false;
            }
            dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2; 
            dataGridView1.ReadOnly = false;
            dataGridView1.AllowUserToAddRows = Type.GetType("Mono.Runtime") == null; // Mono cannot add rows to the bound list: hspf_select_latlong fills it
        }

        //Validate
        public void bs_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            Type formattedType = e.FormattedValue.GetType();
            if (formattedType != dataGridView1.CurrentCell.ValueType.UnderlyingSystemType)
            {
                MessageBox.Show("Input type is wrong.");
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            add_datagrid(); // Formatting the dataGridview again as users may remove any columns
        }

        private void hspf_indicate_hrulist_Shown(object sender, EventArgs e)
        {
            add_datagrid(); // Mono builds the columns of the bound grid again when the form shows
        }

        //This function Takes all the inputs and assigns HRU IDs
        //Identifies unique combinations of PLS, ILS and EIAs and assigns them unique IDs.
        //If aggregate HRUs are entered then those get aggregated as well and given an ID
        private void assign_hru_ids()
        {

            // Reset so a value from an earlier click does not stop this one.
            warning_multpls_agg = false;
            bool water_row_exists = false;


            //set hru_id to pls_id by default.
            foreach (WMOSTapp.hru h in mymodel.model_hrus)
            {
                // Ids are rebuilt from scratch on every Next click: each HRU starts from its PLS
                // id with no aggregate.
                h.hru_id = h.pls_id;
                h.agg_id = null;
                h.hru_agg_id = null;

                if (h.hru_name == "WATER")
                {
                    water_row_exists = true;
                }
            }

            if (water_row_exists == false)
            {
                //get all the pls in catchment that are valid
                List<string> PLS_ids;
                if (!mymodel.uci.pls_dict.TryGetValue(mymodel.subbasin_id.ToString(), out PLS_ids)) PLS_ids = new List<string>();
                IDictionary<string, string> pls_names = new Dictionary<string, string>();
                foreach (string id in PLS_ids)
                {
                    string hruname = "";
                    // Int32.Parse throws if a PLS id in the subbasin list is not an integer.
                    if (mymodel.uci.dict_hru_name.ContainsKey(Int32.Parse(id)))
                    {
                        hruname = mymodel.uci.dict_hru_name[Int32.Parse(id)];

                    }
                    // With a shared name, the last PLS in list order is kept.
                    pls_names[hruname] = id; //several PLS may share a name, or have none
                }
                string water_id = "";
                // TryGetValue sets water_id to null when no PLS is named WATER, so no water row is
                // added. An id that is not an integer gives wat_id 0.
                pls_names.TryGetValue("WATER", out water_id);
                int wat_id = 0;
                int.TryParse(water_id, out wat_id);
                if (water_id != null)
                {
                    WMOSTapp.hru wat = new WMOSTapp.hru();
                    wat = WMOSTapp.hru.add_water_hru(wat, wat_id);
                    // The row goes into model_hrus. The numbering below works on hlist, which sees
                    // it only while both name the same list.
                    mymodel.model_hrus.Add(wat);
                }
            }

            // first add a row for WATER LANDUSE with WATER pls_id, then go on from here forward
            int subid = mymodel.subbasin_id;
            int hru_count = 0;//HRUs always increment from lowest highest pls_id. the pls_id for WATER will always be lower than luse pls_ids
            List<string> PLS_name = new List<string>();
            if (mymodel.uci.pls_dict.TryGetValue(subid.ToString(), out PLS_name)) //name of each unique land use
            {
                // New ids start above the highest PLS id of the subbasin so they never collide
                // with one. The ids are compared as numbers: for "3","10","7" this gives 10, where
                // string order would give 7.
                hru_count = int.Parse(PLS_name.OrderByDescending(v => int.Parse(v)).First());

            }

            //set hru_agg_id to hru_id by default.
            hlist = hlist.OrderBy(o => o.agg_hru_name).ThenBy(n => n.hru_name).ToList();
            hlist.Where(c => c.agg_hru_name == null).ToList().ForEach(cc => cc.hru_agg_id = cc.hru_id);

            //Assign HRU_IDs
            //HRU_IDs are different from the PLS_IDs to add unique elements to the PLS, ILS, EIAs 
            //that the user has input into the lsid table.
            //There are certain EIAs that have the same PLS and ILS combination but different EIAs
            //Assumptions: PLS number uniquely defines a land use/soil/slope combo. 
            //                 PLS1 is land use 1, soil 1, slope 1
            //ILS number uniquely defines a stream conditions: speed, order, depth
            //Within a catchment there are multiple ILS and will typically be as many ILSs as land uses (PLS)
            //ILS can otherwise be thought of as an area in the catchment with a representative stream for that area

            // Arrangement of IDs for the A ls file 
            // PLS_id ILS_id
            // 1      1
            // 2      1
            // 3      2 //this means that PLSs 1, 2 have ILS1 and PLSs 3 and 4 have ILS 2
            // 4      3
            // 5      4
            // 6      5
            // 7      6
            // Total n (PLS too)
            // 31 11 //this means that HRU 31 has ILS 11 (instead of both HRUs 31 and 32 having ILS 3)

            hlist = hlist.OrderBy(o => o.pls_id).ToList();

            List<int> ils_id = new List<int>();
            int? last_pls = 0;
            int? current_pls = 0;
            foreach (WMOSTapp.hru h in hlist)
            {
                current_pls = h.pls_id.Value;
                if (last_pls == current_pls )
                {
                    // Rows are sorted by PLS, so only the second and later rows of a PLS get a
                    // fresh id, and the first keeps its PLS id. hru_count rises for every row, so
                    // ids skip. With highest PLS 10 and rows 3,3,5,5, the ids become 3,12,5,14.
                    h.hru_id = hru_count + 1;
                    ils_id.Add(current_pls.Value);
                }
                last_pls = current_pls;
                hru_count = hru_count + 1;
            }

            // Now that the IDs have been assigned into a temporary list
            // Add the IDs to Project.hrus
            // AGGREGATE HRUS SECTION
            // Some users will want to aggregate certain HRUs spatially because of similarity in geography and parameters.
            // At the ouput (.out) the results of the aggregated HRUs will be combined.
            // Note the PLS_ID, ILS_ID, EIA, etc. for the hru_id and agg_id are retained but the results are combined afterwards.
            // The user can enter text under agg_hru_name in the users table to name the combined timeseries and aggregate entities.
            hlist = hlist.OrderBy(o => o.agg_hru_name).ThenBy(n => n.hru_name).ToList();

            //set agg_hru_id to hru_id by default.
            hlist.Where(c => c.agg_hru_name == null).ToList().ForEach(cc => cc.hru_agg_id = cc.hru_id);

            // Aggregate ids continue after the last HRU id. In the example above, the first
            // aggregate name gets 15.
            int? aggid = hru_count;

            string lname = "";
            // The list is sorted by agg_hru_name, so equal names sit together and each new name
            // takes the next id. Rows without a name keep agg_id null.
            foreach (WMOSTapp.hru h in hlist)
            {
                if (h.agg_id == null && h.agg_hru_name != null)
                {
                    if (lname.Equals(h.agg_hru_name))
                    {
                        h.agg_id = aggid;
                    }
                    else if (h.agg_id == null && (!lname.Equals(h.agg_hru_name)))
                    {
                        h.agg_id = aggid + 1;
                        lname = h.agg_hru_name;
                        aggid = h.agg_id.Value; 
                    }
                }
            }

            // Aggregated rows report under their aggregate id, others under their own HRU id.
            foreach (WMOSTapp.hru h in hlist)
            {
                if (h.agg_id != null)
                {
                    h.hru_agg_id = h.agg_id;
                }
                else
                {
                    h.hru_agg_id = h.hru_id;
                }
            }

            mymodel.model_hrus = hlist;

        }


        //Next confrim the datagridview and change to spreadsheet
        private void b_next_Click(object sender, EventArgs e)
        {
            int i = 0;
            int ils_true = 1;
            int hru_count = mymodel.model_hrus.Count;

            for (i = 0; i < mymodel.model_hrus.Count; i++)
            {
                if (mymodel.model_hrus[i].pls_id == null &&
                    mymodel.model_hrus[i].ils_id == null &&
                    mymodel.model_hrus[i].eia == null &&
                    mymodel.model_hrus[i].hru_name == null &&
                    mymodel.model_hrus[i].agg_hru_name == null)
                {
                    // Fully blank rows, such as an empty row added by the grid, are dropped. i is
                    // stepped back so the row that moves into this slot is still checked.
                    mymodel.model_hrus.RemoveAt(i);
                    i--;
                    continue;
                }

                if (mymodel.model_hrus[i].pls_id == null)
                {
                    // Validation stops at the first row without a PLS. Blank rows already removed
                    // and EIA defaults already written stay.
                    MessageBox.Show("Please enter a valid PLS ID for each HRU to continue to the next step.");
                    return;
                }
                if (mymodel.model_hrus[i].ils_id == null)
                {
                    // A missing ILS only raises the confirmation below and never blocks.
                    ils_true = 0;
                }
                if (mymodel.model_hrus[i].eia == null)
                {
                    // A missing EIA is stored as 0 in the model, not just for this check.
                    double eia = 0.0;
                    mymodel.model_hrus[i].eia = eia;
                }
                else
                {
                    // 0 and 1 themselves are valid.
                    if (mymodel.model_hrus[i].eia.Value > 1.0 | mymodel.model_hrus[i].eia.Value < 0.0)
                    {
                        MessageBox.Show("Please check the EIA values that you entered.\n" + "Valid EIA values are between 0 and 1.");
                        return;
                    }
                }
            }
            if (ils_true == 0) // add a pop to make sure the user wanted to leave ils empty.
            {
                string mesg = "You did not enter an ILS ID for one or more of your HRUs.\n Are you sure that you want to continue?";
                string caption = "DataValidation";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;

                result = MessageBox.Show(this, mesg, caption, buttons);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            // Runs only after every remaining row has a PLS id, which the numbering relies on when
            // it reads pls_id.Value.
            assign_hru_ids();

            if (warning_multpls_agg)
            {
                return;
            }

            //code to next form
            WMOSTapp.hspf_enter_time_period t = new WMOSTapp.hspf_enter_time_period(mymodel);
            t.WindowState = FormWindowState.Maximized;
            // This form is hidden, not closed, so it keeps its state. The next form shares the
            // same MDI parent and model.
            t.MdiParent = this.ParentForm;
            t.Show();
            this.Hide();
        }

        //go back to the select land use datagrid
        private void b_back_Click(object sender, EventArgs e)
        {
            // A new form is built on the same model, so edits made here are kept when going back.
            WMOSTapp.hspf_select_latlong h = new WMOSTapp.hspf_select_latlong(mymodel);
            h.MdiParent = this.ParentForm;
            h.Show();
            this.Hide();
        }

        private void b_LS_Click(object sender, EventArgs e)
        {
            ls_list h = new ls_list(mymodel);
            h.Show();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentCell != null) {

                int row = dataGridView1.CurrentCell.RowIndex;
                int col = dataGridView1.CurrentCell.ColumnIndex;
                
                string name = dataGridView1.Columns[col].HeaderText;
                // Columns are found by header text, so these strings must match the headers set in
                // add_datagrid.
                if (name.Equals("ILS ID"))
                {
                    string ils_input;
                    int ils_id;
                    if (dataGridView1.CurrentCell.Value != null)
                    {
                        ils_input = dataGridView1.CurrentCell.Value.ToString();
                    }
                    else ils_input = "";
                    if (int.TryParse(ils_input, out ils_id))
                    {
                        if (mymodel.uci.ils_dict.ContainsKey(mymodel.subbasin_id.ToString()))
                        {
                            // The match is on strings, so "07" is rejected when the subbasin lists
                            // "7". When the subbasin has no entry, any integer is accepted.
                            if (!mymodel.uci.ils_dict[mymodel.subbasin_id.ToString()].Contains(ils_input))
                            {
                                MessageBox.Show("The ILS ID you entered is not valid for the selected subbasin.");
                                // Clearing the cell raises CellValueChanged again. The null value
                                // becomes "" and fails TryParse, so the handler does not loop.
                                dataGridView1.Rows[row].Cells[col].Value = null;
                            }
                        }
                    }
                }
                if (name.Equals("PLS ID"))
                {                    
                    string pls_input;
                    int pls_id;
                    if (dataGridView1.CurrentCell.Value != null)
                    {
                        pls_input = dataGridView1.CurrentCell.Value.ToString();
                    }
                    else pls_input = "";
                    if (int.TryParse(pls_input, out pls_id))
                    {
                        if (mymodel.uci.dict_hru_name.ContainsKey(pls_id))
                        {
                            // The name is filled in before the subbasin check, so it stays even
                            // when the PLS is then cleared.
                            dataGridView1.Rows[row].Cells[4].Value = mymodel.uci.dict_hru_name[pls_id];
                        }
                        if (mymodel.uci.pls_dict.ContainsKey((mymodel.subbasin_id.ToString())))
                        {
                            if (!mymodel.uci.pls_dict[mymodel.subbasin_id.ToString()].Contains(pls_input))
                            {
                                MessageBox.Show("The PLS ID you entered is not valid for the selected subbasin.");
                                dataGridView1.Rows[row].Cells[col].Value = null;
                            }
                        }
                    }
                }
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            // Handling DataError stops the grid's own error dialog. This message is shown instead
            // for any value that cannot be converted to the column type.
            MessageBox.Show("PLS IDs and ILS IDs should be integers. \nThe EIA fraction should be a numeric value between 0 and 1.");
        }
    }
}
