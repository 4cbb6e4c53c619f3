/*
 * A day cell whose public properties forward directly to named elements: two texts, a subtext, a
 * header tab and two background rectangles. The Show properties switch element visibility, and
 * Update colours the text background with the brush DT.Get_Season_Brush returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MonthValDistro.Custom_Controls {
    /// <summary>
    /// Interaction logic for Slot_Day.xaml
    /// </summary>
    public partial class Slot_Day {
        /// <summary>
        /// Hold the last assigned visibility choice; nothing changes on screen until a property
        /// setter runs.
        /// </summary>
        Boolean _Show_Tab       = true;
        Boolean _Show_Text_2    = true;

        public Slot_Day() { InitializeComponent(); 
            // Chained assignment clears both texts at once.
            Text_1 = Text_2 = "";
            InnerBorder.BorderBrush = System.Windows.Media.Brushes.Gold;
        }


        public Boolean Show_Tab  { get { return _Show_Tab;  } set { _Show_Tab = value;
                // The subtext and the header tab are always shown or hidden together, and
                // Collapsed removes their layout space.
                if (_Show_Tab)       {TB_SubText.Visibility = Header_Tab.Visibility = Visibility.Visible ;} 
				else                 {TB_SubText.Visibility = Header_Tab.Visibility = Visibility.Collapsed;}
            }}
        public Boolean Show_Text_2{ get { return _Show_Text_2; } set { _Show_Text_2 = value;
                if (_Show_Text_2)    {TB_Text_2.Visibility = Visibility.Visible;} 
				else                 {TB_Text_2.Visibility = Visibility.Collapsed;} 
			}}

        public String Text_1     {get {return TB_Text_1  .Text; } set { TB_Text_1    .Text = value; }}
        public String Text_2     {get {return TB_Text_2  .Text; } set { TB_Text_2    .Text = value; }}
        public String Text_SubText {get {return TB_SubText .Text; } set { TB_SubText   .Text = value; }}

        public Brush  FG_Text_1  {get {return TB_Text_1  .Foreground; } set { TB_Text_1  .Foreground = value; }}
        public Brush  FG_Text_2  {get {return TB_Text_2  .Foreground; } set { TB_Text_2  .Foreground = value; }}

        /// <summary>
        /// The text background is the one Update replaces, while BG_Block is left for callers to
        /// set.
        /// </summary>
        public Brush  BG_Text    {get {return Rec_BG_Text.Fill;       } set { Rec_BG_Text.Fill       = value; }}
        public Brush  BG_Block   {get {return Rec_BG_Block.Fill;      } set { Rec_BG_Block.Fill      = value; }}
        public HorizontalAlignment HA_Text_2 {get{return TB_Text_2.HorizontalAlignment;} set{TB_Text_2.HorizontalAlignment = value;}}


        public void Update(DateTime DT) { BG_Text = DT.Get_Season_Brush(); }
    }
}
