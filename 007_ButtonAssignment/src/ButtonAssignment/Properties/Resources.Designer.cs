namespace ButtonAssignment.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ButtonAssignment.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap alpha_taurus {
            get {
                object obj = ResourceManager.GetObject("alpha_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap alt_taurus {
            get {
                object obj = ResourceManager.GetObject("alt_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ampersand_taurus {
            get {
                object obj = ResourceManager.GetObject("ampersand_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap application_taurus {
            get {
                object obj = ResourceManager.GetObject("application_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_down_taurus {
            get {
                object obj = ResourceManager.GetObject("arrow_down_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_left_taurus {
            get {
                object obj = ResourceManager.GetObject("arrow_left_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_right_taurus {
            get {
                object obj = ResourceManager.GetObject("arrow_right_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_up_taurus {
            get {
                object obj = ResourceManager.GetObject("arrow_up_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap asterisk_taurus {
            get {
                object obj = ResourceManager.GetObject("asterisk_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap at_taurus {
            get {
                object obj = ResourceManager.GetObject("at_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap backlight_taurus {
            get {
                object obj = ResourceManager.GetObject("backlight_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap backspace_taurus {
            get {
                object obj = ResourceManager.GetObject("backspace_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap comma_taurus {
            get {
                object obj = ResourceManager.GetObject("comma_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CP55_num0 {
            get {
                object obj = ResourceManager.GetObject("CP55_num0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CP55_num1 {
            get {
                object obj = ResourceManager.GetObject("CP55_num1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ctrl_taurus {
            get {
                object obj = ResourceManager.GetObject("ctrl_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dash_taurus {
            get {
                object obj = ResourceManager.GetObject("dash_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Disable16 {
            get {
                object obj = ResourceManager.GetObject("Disable16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Disable32 {
            get {
                object obj = ResourceManager.GetObject("Disable32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dollar_taurus {
            get {
                object obj = ResourceManager.GetObject("dollar_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dot_taurus {
            get {
                object obj = ResourceManager.GetObject("dot_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Enable16 {
            get {
                object obj = ResourceManager.GetObject("Enable16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Enable32 {
            get {
                object obj = ResourceManager.GetObject("Enable32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap enter_taurus {
            get {
                object obj = ResourceManager.GetObject("enter_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap esc_taurus {
            get {
                object obj = ResourceManager.GetObject("esc_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f1_taurus {
            get {
                object obj = ResourceManager.GetObject("f1_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f10_taurus {
            get {
                object obj = ResourceManager.GetObject("f10_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f2_taurus {
            get {
                object obj = ResourceManager.GetObject("f2_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f3_taurus {
            get {
                object obj = ResourceManager.GetObject("f3_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f4_taurus {
            get {
                object obj = ResourceManager.GetObject("f4_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f5_taurus {
            get {
                object obj = ResourceManager.GetObject("f5_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f6_taurus {
            get {
                object obj = ResourceManager.GetObject("f6_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f7_taurus {
            get {
                object obj = ResourceManager.GetObject("f7_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f8_taurus {
            get {
                object obj = ResourceManager.GetObject("f8_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f9_taurus {
            get {
                object obj = ResourceManager.GetObject("f9_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap greenBar {
            get {
                object obj = ResourceManager.GetObject("greenBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_taurus {
            get {
                object obj = ResourceManager.GetObject("home_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_a_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_a_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_b_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_b_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_c_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_c_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_d_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_d_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_e_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_e_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_f_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_f_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_g_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_g_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_h_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_h_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_i_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_i_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_j_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_j_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_k_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_k_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_l_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_l_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_m_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_m_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_n_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_n_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_o_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_o_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_p_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_p_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_q_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_q_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_r_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_r_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_s_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_s_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_t_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_t_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_u_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_u_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_v_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_v_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_w_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_w_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_x_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_x_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_y_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_y_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter_z_taurus {
            get {
                object obj = ResourceManager.GetObject("letter_z_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap none_taurus {
            get {
                object obj = ResourceManager.GetObject("none_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_0_taurus {
            get {
                object obj = ResourceManager.GetObject("num_0_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_1_taurus {
            get {
                object obj = ResourceManager.GetObject("num_1_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_2_taurus {
            get {
                object obj = ResourceManager.GetObject("num_2_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_3_taurus {
            get {
                object obj = ResourceManager.GetObject("num_3_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_4_taurus {
            get {
                object obj = ResourceManager.GetObject("num_4_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_5_taurus {
            get {
                object obj = ResourceManager.GetObject("num_5_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_6_taurus {
            get {
                object obj = ResourceManager.GetObject("num_6_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_7_taurus {
            get {
                object obj = ResourceManager.GetObject("num_7_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_8_taurus {
            get {
                object obj = ResourceManager.GetObject("num_8_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap num_9_taurus {
            get {
                object obj = ResourceManager.GetObject("num_9_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap phone_end_taurus {
            get {
                object obj = ResourceManager.GetObject("phone_end_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_send_taurus {
            get {
                object obj = ResourceManager.GetObject("phone_send_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pound_taurus {
            get {
                object obj = ResourceManager.GetObject("pound_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap redBar {
            get {
                object obj = ResourceManager.GetObject("redBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap scan_left_taurus {
            get {
                object obj = ResourceManager.GetObject("scan_left_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap scan_right_taurus {
            get {
                object obj = ResourceManager.GetObject("scan_right_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap scan_taurus {
            get {
                object obj = ResourceManager.GetObject("scan_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap shift_taurus {
            get {
                object obj = ResourceManager.GetObject("shift_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap space_taurus {
            get {
                object obj = ResourceManager.GetObject("space_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_taurus {
            get {
                object obj = ResourceManager.GetObject("tab_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap underline_taurus {
            get {
                object obj = ResourceManager.GetObject("underline_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap volume_down_taurus {
            get {
                object obj = ResourceManager.GetObject("volume_down_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap volume_up_taurus {
            get {
                object obj = ResourceManager.GetObject("volume_up_taurus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
