/*
 * Holds six week weights, each shown as a percentage, and stores each weight's normalized share in
 * its control's Tag for Data_Distro to read through Get_Ratio_Tag. In auto mode the weights come
 * from CountN0 of each month identity row; otherwise they come from the entered values. Each
 * recalculation also reruns Data_Distro's ratio stage, and Skip prevents the resulting value
 * changes from recursing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Xceed.Wpf.Toolkit;

namespace MonthValDistro.Custom_Controls {
    /// <summary>
    /// Interaction logic for RatioBox.xaml
    /// </summary>
    public partial class RatioBox {
        public  Dictionary<int,     DoubleUpDown> DUD       = new Dictionary<int,     DoubleUpDown>(0);
        /// <summary>
        /// Update_TB walks this dictionary and pairs each entry by position with the weight list.
        /// </summary>
        public  Dictionary<DoubleUpDown, System.Windows.Controls.TextBlock> DUD_TB  = new Dictionary<DoubleUpDown, System.Windows.Controls.TextBlock>(0);

        public RatioBox() {
            InitializeComponent();
            Add_DUD_TB(0, DUP_W1, T1);     Add_DUD_TB(1, DUP_W2, T2); 
            Add_DUD_TB(2, DUP_W3, T3);     Add_DUD_TB(3, DUP_W4, T4); 
            Add_DUD_TB(4, DUP_W5, T5);     Add_DUD_TB(5, DUP_W6, T6);
            // Runs before CB_Auto is hooked, and setting IsChecked afterwards fires Checked, which
            // triggers the first recalculation.
            Set_All_To(1.00);
            
            CB_Auto.Checked   += CB_Auto_CheckChanged; 
            CB_Auto.Unchecked += CB_Auto_CheckChanged;
            CB_Auto.IsChecked  = true;
        }
        public void Set_All_To(double Va) {
			// W1 to W5 change quietly; only setting W6 with Skip cleared fires a single
			// recalculation.
			Skip = true;
			DUP_W5.Value = Va; 			
            DUP_W4.Value = Va; 			
            DUP_W3.Value = Va; 			
            DUP_W2.Value = Va; 			
            DUP_W1.Value = Va;
			Skip = false;
			DUP_W6.Value = Va;
        }
		Boolean Skip;
        private void CB_Auto_CheckChanged(object sender, RoutedEventArgs e) {
                // Manual inputs can be edited only when auto mode is off.
                Main_Grid.IsEnabled = !(bool)CB_Auto.IsChecked; Update_TB();
        }

        private void Add_DUD_TB(int u, DoubleUpDown _DUD, System.Windows.Controls.TextBlock _TB) {
            DUD.Add(u, _DUD); DUD_TB.Add(_DUD, _TB);
            _DUD.ValueChanged += DUP_ValueChanged;
        }
        private void DUP_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) { Update_TB(); }
		
        public void Update_TB() {
			if(!Skip) {
				Skip = true;
				if((bool)CB_Auto.IsChecked) { 
					List<double> DLS = new List<double>(); 
					MainWindow.Month_Display?.Identity?.ForEach(x => DLS.Add(x.CountN0())); 
					// A zero total, for example when there is no month display yet, leaves the
					// tags and the ratio stage untouched.
					if(DLS.Sum() != 0){ Update_TB(DLS); MainWindow.Data_Display?.Update_Merge_Week_Ratio(); }
				} else {
					Update_TB(Get_Ratio_Val()); 
					MainWindow.Data_Display?.Update_Merge_Week_Ratio();
				}
				Skip = false;
			}
        }

        private void Update_TB(List<double> DL) { double sum = DL.Sum();
            int i = 0; foreach(var dud_tb in DUD_TB) {
				// An index past the end of DL is caught and leaves 0; with weights {1,1,1,1,1,0},
				// the sum is 5 and each of the first five becomes 0.2, shown as "20%".
				double nA = 0; try { nA = DL[i] / sum; } catch { } dud_tb.Value.Text = System.Math.Round((nA * 100), 2) + "%";					
				dud_tb.Key.Tag = nA; i++;
            }
        }
        public List<double> Get_Ratio_Tag() { List<double> DL = new List<double>();
            DUD.Values.ToList().ForEach(x => DL.Add(x.Tag.ToDouble()));       return DL;
        }
        /// <summary>
        /// Returns raw entered values, while Get_Ratio_Tag returns the normalized shares.
        /// </summary>
        public List<double> Get_Ratio_Val() { List<double> DL = new List<double>();
            DUD.Values.ToList().ForEach(x => DL.Add(x.Value.ToDouble()));     return DL;
        }
    }
}
