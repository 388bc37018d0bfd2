/*
 * Enlarges a dialog laid out for 240x320 so that it fills a 480x640 VGA screen. The form overload
 * runs only on platforms other than unknown and WM, and only when the VGA type is neither unknown
 * nor QVGA. It then sizes the form to 480x640 at the origin and hands its controls to the
 * collection overload with a factor of 2. That overload multiplies the position and size of each
 * listed control type by the factor and gives it a fixed Tahoma 20 font, except picture boxes. It
 * also recurses into tab controls, tab pages and panels. Each call scales again, so running it
 * twice on one form gives four times the original size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Helper.GUI
{
    public class VGAUIHelper
    {
        //-------------------------------------------------------------------
        #region Update DlgItem's Position and Size

        public static void UpdateDlgItemForVGA(Form root_form, Form form)
        {
            // Only root_form is tested for null; form is the one that gets resized.
            if (root_form == null)
                return;

            //< Only 480 * 640 need to update
            Helper.Platform.EPlatformID pID = Helper.Platform.PlatformInfoHelper.GetPlatformID();
            // CE and any platform ID not listed go on to the screen-type check; unknown and WM
            // leave the form unchanged.
            switch (pID)
            {
                case Helper.Platform.EPlatformID.UnKnow:
                case Helper.Platform.EPlatformID.WM:
                    return;
                case Helper.Platform.EPlatformID.CE:
                default:
                    {
                        Helper.Platform.EVGA_Type vgaType = Helper.Platform.PlatformInfoHelper.GetVGAType();
                        switch (vgaType)
                        {
                            case Helper.Platform.EVGA_Type.UnKnow:
                            case Helper.Platform.EVGA_Type.QVGA:
                                return;
                            // Any VGA type other than UnKnow and QVGA falls through and gets
                            // scaled.
                            default:
                            case Helper.Platform.EVGA_Type.VGA:
                                break;
                        }
                    }
                    break;
            }

            
                    
            //< From 240 * 320 To 480 * 640

            //< Form
            form.Size = new System.Drawing.Size(480, 640);
            form.Location = new System.Drawing.Point(0, 0);

            // Factor 2 matches the step from 240x320 to 480x640.
            UpdateDlgItemForVGA(form.Controls, 2);

            //< Refresh
            form.Refresh();
        }

        public static void UpdateDlgItemForVGA(System.Windows.Forms.Control.ControlCollection collection, int newSize)
        {
            foreach (System.Windows.Forms.Control control in collection)
            {
                if (control is System.Windows.Forms.TabControl ||
                    control is System.Windows.Forms.TabPage ||
                    control is System.Windows.Forms.Panel)
                {
                    // Containers recurse into their children first and then match the list below,
                    // so they are scaled as well; child positions are relative to the parent, so
                    // doubling both keeps the layout in proportion.
                    UpdateDlgItemForVGA(control.Controls, newSize);
                } 
                // Only these types change; a UserControl is scaled itself but its children are not
                // visited, and controls of any other type keep their position and size.
                if(control is System.Windows.Forms.ListView ||
                    control is System.Windows.Forms.TabControl ||
                    control is System.Windows.Forms.Label ||
                    control is System.Windows.Forms.PictureBox ||
                    control is System.Windows.Forms.CheckBox ||
                    control is System.Windows.Forms.ComboBox ||
                    control is System.Windows.Forms.TextBox ||
                    control is System.Windows.Forms.Button ||
                    control is System.Windows.Forms.TabControl ||
                    control is System.Windows.Forms.TabPage ||
                    control is System.Windows.Forms.Panel ||
                    control is System.Windows.Forms.UserControl||
                    control is System.Windows.Forms.RadioButton)
                {
                    Point pointControl = control.Location;
                    Int32 X = pointControl.X;
                    Int32 Y = control.Location.Y;

                    Size sizeControl = control.Size;
                    Int32 Width = sizeControl.Width;
                    Int32 Height = control.Size.Height;

                    // With factor 2, a control at (10, 20) sized 100x24 moves to (20, 40) and
                    // becomes 200x48.
                    X *= newSize;
                    Y *= newSize;
                    Width *= newSize;
                    Height *= newSize;

                    control.Location = new System.Drawing.Point(X, Y);
                    control.Size = new System.Drawing.Size(Width, Height);

                    //-----------------------------------------
                    // PictureBox no Font
                    //-----------------------------------------
                    if ((control is System.Windows.Forms.PictureBox) == false)
                    {
                        // The font is set to a fixed Tahoma 20 rather than scaled from the current
                        // size, and a failure to set it is ignored.
                        try
                        {
                            control.Font = new System.Drawing.Font("Tahoma", 20);
                        }
                        catch
                        { }
                    }
                }
            }
        }

        #endregion

    }
}
