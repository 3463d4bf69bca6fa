/*
 * Supplies the pixel sizes and positions for the DeskApp window through one shared instance. Each
 * control has two kinds of fields: the _width/_height pairs are sizes, and the _l_width/_l_height
 * pairs are its left and top positions. Fields with no initialiser default to 0. The numbers fit a
 * fixed 838 by 622 window.
 */
using System.Windows.Forms;

namespace CaldeNex
{
    /// <summary>
    /// Sizes and position co-ordinates for the DeskApp controls.
    /// </summary>
    public class DeskAppConstants
    {
        /// <summary>
        /// Public, so it can be replaced directly, and instance() then returns whatever is stored
        /// here.
        /// </summary>
        public static DeskAppConstants dac;
        /// <summary>
        /// Creates the object on first call and returns the same object afterwards, so a change to
        /// a field is seen by every caller of instance().
        /// </summary>
        public static DeskAppConstants instance()
        {
            if (dac == null) { dac = new DeskAppConstants(); }
            return dac;
        }

        /// <summary>
        /// The window size of 838 by 622 is the frame that the strips below fill exactly.
        /// </summary>
        internal int Native_Window_width = 838;
        internal int Native_Window_l_width;
        internal int Native_Window_height = 622;
        internal int Native_Window_l_height;

        internal int apptop_width = 838;
        internal int apptop_height = 103;
        internal int apptop_l_width;
        internal int apptop_l_height;
        /// <summary>
        /// The bottom strip starts at 577 and is 45 high, so 577 + 45 = 622 reaches the window's
        /// bottom edge.
        /// </summary>
        internal int appbottom_width = 838;
        internal int appbottom_height = 45;
        internal int appbottom_l_width;
        internal int appbottom_l_height = 577;

        internal int appleft_width = 11;
        internal int appleft_l_width;
        internal int appleft_height = 492;
        internal int appleft_l_height;

        /// <summary>
        /// The right strip starts at 828 and is 10 wide, so 828 + 10 = 838 sits flush with the
        /// right edge.
        /// </summary>
        internal int appright_width = 10;
        internal int appright_height = 477;
        internal int appright_l_width = 828;
        internal int appright_l_height;


        internal int logo_width = 168;
        internal int logo_height = 67;
        internal int logo_l_width;
        internal int logo_l_height;

        internal int monitorBadge_width = 125;
        internal int monitorBadge_height = 43;
        internal int monitorBadge_l_width = 31;
        internal int monitorBadge_l_height = 71;

        internal int UpdatePicBox_width = 17;
        internal int UpdatePicBox_height = 18;
        internal int UpdatePicBox_l_width = 630;
        internal int UpdatePicBox_l_height = 76;

        internal int innerPanel_width = 838;
        internal int innerPanel_Height = 475;
        internal int innerPanel_l_width;
        /// <summary>
        /// The inner panel starts at y 104, just under the 103-high top strip. The monitor panel
        /// below starts at 103.
        /// </summary>
        internal int innerPanel_l_Height = 104;

        internal int monitorInnerPanel_width = 838;
        internal int monitorInnerPanel_height = 475;
        internal int monitorInnerPanel_l_width;
        internal int monitorInnerPanel_l_height = 103;

        
        /// <summary>
        /// The three title buttons are 13 wide and placed 15 apart (785, 800, 815), which leaves 2
        /// px between them. Close ends at 828, 10 px in from the right edge.
        /// </summary>
        internal int minimize_width = 13;
        internal int minimize_height = 13;
        internal int minimize_l_width = 785;
        internal int minimize_l_height = 6;

        internal int maximize_width = 13;
        internal int maximize_height = 13;
        internal int maximize_l_width = 800;
        internal int maximize_l_height = 6;

        internal int close_width = 13;
        internal int close_height = 13;
        internal int close_l_width = 815;
        internal int close_l_height = 6;

        /// <summary>
        /// These hold the same numbers as the UpdatePicBox fields above.
        /// </summary>
        internal int update_pictureBox_width = 17;
        internal int update_pictureBox_height = 18;
        internal int update_pictureBox_l_width = 630;
        internal int update_pictureBox_l_height = 76;

        /// <summary>
        /// Settings spans 656 to 737 and the Logout button starts at 740. The Logout fields list
        /// height before width.
        /// </summary>
        internal int Settings_width = 81;
        internal int Settings_height = 29;
        internal int Settings_l_width = 656;
        internal int Settings_l_height = 71;
        internal int Logout_button_height = 29;
        internal int Logout_button_width = 79;
        internal int Logout_button_l_height = 71;
        internal int Logout_button_l_width = 740;
        /// <summary>
        /// Casing differs within a pair (showLabel_width, showlabel_height), so each name must be
        /// written exactly as declared.
        /// </summary>
        internal int showLabel_width = 44;
        internal int showlabel_height = 14;
        internal int showLabel_l_width = 608;
        internal int showlabel_l_height = 12;
        /// <summary>
        /// The combo box starts at x 656, just right of the label, which ends at 608 + 44 = 652.
        /// </summary>
        internal int comboBox_width = 123;
        internal int comboBox_height = 121;
        internal int comboBox_l_width = 656;
        internal int comboBox_l_height = 10;
        internal int refresh_width = 27;
        internal int refresh_height = 22;
        internal int refresh_l_width = 795;
        internal int refresh_l_height = 10;

        internal int userName_width = 157;
        internal int userName_height = 17;
        internal int userName_l_width = 461;
        internal int userName_l_height = 78;

        internal int timeLabel_width;
        internal int timeLabel_height = 12;
        internal int timeLabel_l_width = 13;
        internal int timeLabel_l_height = 593;

        internal int statusLabel_width;
        internal int statusLabel_height = 12;
        internal int statusLabel_l_width = 350;
        internal int statusLabel_l_height = 593;

        /// <summary>
        /// The three 16 px icons are 22 apart (654, 676, 698), leaving 6 px gaps.
        /// </summary>
        internal int FB_link_pictureBox_width = 16;
        internal int FB_link_pictureBox_height = 16;
        internal int FB_link_pictureBox_l_width = 654;
        internal int FB_link_pictureBox_l_height = 43;
        internal int twitter_pictureBox_width = 16;
        internal int twitter_pictureBox_height = 16;
        internal int twitter_pictureBox_l_width = 676;
        internal int twitter_pictureBox_l_height = 43;
        internal int blog_pictureBox_width = 16;
        internal int blog_pictureBox_height = 16;
        internal int blog_pictureBox_l_width = 698;
        internal int blog_pictureBox_l_height = 43;

        /// <summary>
        /// The grid spans x 16 to 823, inside the 838-wide window.
        /// </summary>
        internal int datagrid_width = 807;
        internal int datagrid_height = 430;
        internal int datagrid_l_width = 16;
        internal int datagrid_l_height = 42;

        internal int HelpLabel_width = 67;
        internal int HelpLabel_height = 12;
        internal int HelpLabel_l_width = 726;
        internal int HelpLabel_l_height = 45;

        internal int Feedback_width = 58;
        internal int Feedback_height = 12;
        internal int Feedback_l_width = 765;
        internal int Feedback_l_height = 45;

        internal int CopyRight_width = 149;
        internal int CopyRight_height = 12;
        internal int CopyRight_l_width = 684;
        internal int CopyRight_l_height = 593;
    }  
}
