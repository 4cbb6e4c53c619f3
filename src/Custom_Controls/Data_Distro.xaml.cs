/*
 * Keeps a weekly preset matrix and a holiday profile, and rebuilds from them a month base, a
 * holiday base, their merge, per-row ratios and a final matrix of values that sums to the goal. A
 * cell edit in one of the four editable grids writes into the matching matrix and then reruns only
 * the stages downstream of it, in the order month or holiday base, merge, ratio, final. Each stage
 * reads the matrix fields the stage before it left, so the stages must run in that order. RB_Week
 * supplies per-week weights, MainWindow supplies the month identity, holidays and goal, and the
 * result goes back to the month display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace MonthValDistro.Custom_Controls {
    /// <summary>
    /// Interaction logic for Data_Distro.xaml
    /// </summary>
    public partial class Data_Distro : UserControl {
        /// <summary>
        /// Seven rows of seven values, with zeros below the diagonal; Update_Base_Month appends the
        /// Revers form of rows 1 to 6, giving 13 candidate week rows.
        /// </summary>
        public List<List<double>> Matrix_Preset_Week     = new List<List<double>>(){
            new List<double>(){ 4, 3, 2, 1, 2, 3, 4 },
            new List<double>(){ 0, 3, 2, 1, 1, 2, 3 },
            new List<double>(){ 0, 0, 3, 2, 1, 2, 3 },
            new List<double>(){ 0, 0, 0, 1, 2, 3, 4 },
            new List<double>(){ 0, 0, 0, 0, 1, 2, 3 },
            new List<double>(){ 0, 0, 0, 0, 0, 1, 2 },
            new List<double>(){ 0, 0, 0, 0, 0, 0, 1 }};

        /// <summary>
        /// Index 3 is the value for the holiday itself, indices 2, 1 and 0 are for one, two and
        /// three days before it, and indices 4, 5 and 6 are for one, two and three days after it.
        /// </summary>
        public List<double> Matrix_Preset_Holiday        = new List<double>(){ 0, 0, 2, 3, 2, 0, 0 };
        public List<List<double>> Matrix_Base_Month      = new List<List<double>>();
        public List<List<double>> Matrix_Base_Holidays   = new List<List<double>>();
        public List<List<double>> Matrix_MH_Merge        = new List<List<double>>();
        public List<List<double>> Matrix_MH_Ratio        = new List<List<double>>();
        public List<List<double>> Matrix_Final           = new List<List<double>>();

        /// <summary>
        /// While true, matrices are still recomputed but no grid gets a new ItemsSource.
        /// </summary>
        public Boolean Pause_Update;

        /// <summary>
        /// Only the preset grid is filled here; the other grids stay empty until Update_All or an
        /// edit runs the stages.
        /// </summary>
        public Data_Distro(){
            InitializeComponent();
            MA_Pre_Week.CellEditEnding      += CellEditEnding;
            MA_Pre_Holiday.CellEditEnding   += CellEditEnding;
            MA_Base_Month.CellEditEnding    += CellEditEnding;
            MA_Base_Holiday.CellEditEnding  += CellEditEnding;
            Update(MA_Pre_Week, Matrix_Preset_Week);
        }

        /// <summary>
        /// Stops Update_Final from running again while a call to it is still in progress.
        /// </summary>
        Boolean Skip;
        private void CellEditEnding(Object sender, DataGridCellEditEndingEventArgs e){
            var dg = sender as DataGrid;
            // The edited row is taken from the grid's selected row, and the column from its
            // display position.
            int R = dg.SelectedIndex, C = e.Column.DisplayIndex; var A = e.EditingElement as TextBox;
            // A cancelled edit or text that is no number leaves the matrices as they were.
            if (e.EditAction == DataGridEditAction.Cancel || !double.TryParse(A.Text, out double val)) return;

            // An edit to the base month or base holiday grid only remerges, so the next rebuild
            // from the presets overwrites it.
            if(dg == MA_Pre_Week){      Update(Matrix_Preset_Week, R, C, val);      Update_Base_Month();      Update_Merge_Bases(); }
            
            // The holiday grid has a single row, so only the column is used.
            if(dg == MA_Pre_Holiday){   Update(Matrix_Preset_Holiday, C, val);      Update_Base_Holidays();   Update_Merge_Bases(); }

            if(dg == MA_Base_Month){    Update(Matrix_Base_Month, R, C, val);       Update_Merge_Bases(); } 
            
            if(dg == MA_Base_Holiday){  Update(Matrix_Base_Holidays, R, C, val);    Update_Merge_Bases(); }
        }
		/// <summary>
		/// Both bases must be rebuilt before the merge, since Update_Merge_Bases reads both of
		/// them.
		/// </summary>
		public void Update_All(){
			Update_Base_Month();
			Update_Base_Holidays();
			Update_Merge_Bases();
		}
		public void Update_Base_Month(){
            // The new outer list shares its row objects with Matrix_Preset_Week, and List.Reverse
            // then flips the order so that the appended rows come first.
            var mapped = new List<List<double>>(Matrix_Preset_Week);
            for (int row = 1; row <= 6; row++) { mapped.Add(Matrix_Preset_Week[row].Revers()); }
            mapped.Reverse();
            var ident = mapped.Get_Identity();

            // Starts from copies of the identity rows; a row matching any ident entry is replaced
            // by the mapped row at that index, the last match winning, and rows with no match keep
            // their identity values.
            Matrix_Base_Month = MainWindow.Month_Display.Identity.Select(x => new List<double>(x)).ToList();
            for (int i = 0; i < MainWindow.Month_Display.Identity.Count; i++) {
                for (int j = 0; j < ident.Count; j++) {
                    if (MainWindow.Month_Display.Identity[i].SequenceEqual(ident[j])){ Matrix_Base_Month[i] = new List<double>(mapped[j]); }
                }
            }
            Update(MA_Base_Month, Matrix_Base_Month);
		}
		public void Update_Base_Holidays(){
            // Entries equal to 1 mark holidays; the loop tests merge rather than start, so spread
            // values never spread again.
            var merge = MainWindow.Month_Display.Holidays.Merge();
			var start = new List<double>(merge);
            for (int i = 0; i < merge.Count; i++) {
                if(merge[i] == 1){
					Update_Soft(start, i, Matrix_Preset_Holiday[3]);
                    // Update_Soft only raises values, so overlapping holidays keep the maximum;
                    // with the profile {0,0,2,3,2,0,0} and a holiday at 10, index 10 becomes 3, 9
                    // and 11 become 2, and 7, 8, 12 and 13 stay as they were.
                    for (int j = 1; j <= 3; j++) { Update_Soft(start, (i - j), Matrix_Preset_Holiday[(3 - j)]); Update_Soft(start, (i + j), Matrix_Preset_Holiday[(3 + j)]); }
                }
            }
			Matrix_Base_Holidays = start.Stack();
			Update(MA_Pre_Holiday, new List<List<double>>(){Matrix_Preset_Holiday});
            Update(MA_Base_Holiday, Matrix_Base_Holidays);
        }
		public void Update_Merge_Bases(){
			Matrix_MH_Merge = Matrix_Base_Month.AddTo(Matrix_Base_Holidays);
			Update(MA_MH_Merge, Matrix_MH_Merge);
			Update_Merge_Week_Ratio();
		}
		
		public void Update_Merge_Week_Ratio(){
			// Each row is divided by its own sum, so {1,1,2} becomes quarters and halves.
			Matrix_MH_Ratio = new List<List<double>>(Matrix_MH_Merge);
			for (int i = 0; i < Matrix_MH_Merge.Count; i++) { 
				Matrix_MH_Ratio[i] = Utils.DivideBy(Matrix_MH_Merge[i], Matrix_MH_Merge[i].Sum());
			}
			if(Matrix_MH_Ratio.Count > 0){
				var ratio_val = RB_Week.Get_Ratio_Tag();
				var goal      = MainWindow.Main.TX_Goal.Value.Value;
				Matrix_Final = new List<List<double>>(Matrix_MH_Ratio);
				// Row i is weighted by the i-th RatioBox share, so this assumes at least as many
				// merged rows as ratio values; any further rows keep their unweighted ratio.
				for (int i = 0; i < ratio_val.Count; i++) { 
					Matrix_Final[i] = Matrix_MH_Ratio[i].MultiplyBy(ratio_val[i]);
				}
				Matrix_MH_Ratio = Matrix_Final;
				Matrix_Final = Matrix_Final.RMultiplyBy(goal);
				Update_Final();
			}
		}
		
		public void Update_Final(){
			if(!Skip) {
				Skip = true;
				var goal = MainWindow.Main.TX_Goal.Value.Value;
				// Rounded to cents; with a goal of 1000 and a sum of 999.97, the loss is 0.03 and
				// the text shows "r: -0.03", followed by the residual left after RAddToFirst.
				var loss = Math.Round((goal - (Matrix_Final.Sum())), 2);
				MainWindow.Main.TB_Loss.Text = "r: " + (-1.00 * loss);
				Matrix_Final = Matrix_Final.RAddToFirst(loss);
				loss = Math.Round((goal - (Matrix_Final.Sum())), 2);
				MainWindow.Main.TB_Loss.Text += ", " + loss;
				MainWindow.Month_Display.Set_Day_Values(Matrix_Final);

				Update(MA_Final, Matrix_Final);
				Skip = false;
			}
		}
        /// <summary>
        /// Grid items wrap the matrix rows themselves, so edits through a Week_Simple write
        /// straight into the matrix.
        /// </summary>
        public void Update(DataGrid DG, List<List<double>> DDL1){ if(!Pause_Update) { DG.ItemsSource = Get(DDL1); } }
        private void Update(List<List<double>> LLD, int R, int C, double u) { LLD[R][C] = u; }
        private void Update(List<double> LD, int C, double u) { LD[C] = u; }

        /// <summary>
        /// Raises DDL1[x] only when u is larger; an out-of-range index is swallowed, which lets
        /// holiday spreading run past either end of the list.
        /// </summary>
        public void Update_Soft(List<double> DDL1, int x, double u) { try { if (DDL1[x] < u){ DDL1[x] = u; } } catch { } }
        public List<Week_Simple> Get(List<List<double>> Ma) { 
			List<Week_Simple> LST_WS = new List<Week_Simple>();
			Ma.ForEach(x => LST_WS.Add(new Week_Simple(x)));
			return LST_WS; 
		}
        /// <summary>
        /// Ignores Ma and always returns six rows of seven zeros.
        /// </summary>
        public List<List<double>> Get_Month_ID(List<List<double>> Ma) { 
			return new List<List<double>>(){ new List<double>(){ 0, 0, 0, 0, 0, 0, 0 }, new List<double>(){ 0, 0, 0, 0, 0, 0, 0 }, new List<double>(){ 0, 0, 0, 0, 0, 0, 0 }, new List<double>(){ 0, 0, 0, 0, 0, 0, 0 }, new List<double>(){ 0, 0, 0, 0, 0, 0, 0 }, new List<double>(){ 0, 0, 0, 0, 0, 0, 0 }};
			}

    }
}
