/*
 * Builds a ReaderLayout of control sizes for the reader screens from the platform ID, the device
 * model and the primary screen width, and shares it through a lazily created single instance.
 * getInstance creates Global on its first call and returns the same object afterwards, and
 * GetLayout exposes the layout computed once in the constructor. Sizes are assigned only for the
 * four listed device models, and only on the listed CE and Windows Mobile platform IDs.
 */
using System;

namespace ReaderConfig
{
    public class Global
    {
        /// <summary>
        /// Holds the shared object returned by getInstance and stays null until the first call.
        /// </summary>
        private static volatile Global instance;

        private ReaderLayout layout;

        public Global()
        {

            //取得 執行平台 ID
            TaltaTo.Mobile.Utility.Platform.PlatformID platform = TaltaTo.Mobile.Utility.Platform.GetID();
            TaltaTo.Mobile.Utility.DeviceModel model = TaltaTo.Mobile.Utility.Platform.GetModelID();

            layout = new ReaderLayout();
            int height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;  //取得螢幕高度
            int width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;    //取得螢幕寬度
            // Models outside the four cases reach default and leave the layout as constructed,
            // with no sizes assigned.
            switch (model)
            {
                default: break;

                case TaltaTo.Mobile.Utility.DeviceModel.TalvaVel_UnKnown:
                case TaltaTo.Mobile.Utility.DeviceModel.TalvaVel_CP60:
                case TaltaTo.Mobile.Utility.DeviceModel.TalvaVel_CP55:
                case TaltaTo.Mobile.Utility.DeviceModel.TalvaVel_9700:
                    if (platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_5 ||
                        platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_6 ||
                        platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_7) {

                            // On CE 5 to 7 the ratio, height, space and button sizes are the same
                            // at every width, and only the Title, Label and Label2 widths depend
                            // on the screen.
                            layout.Ratio = 1;
                            layout.Height = 22;
                            layout.Space = 25;
                            layout.Button = new System.Drawing.Size(24, 24);
                            layout.Button2 = new System.Drawing.Size(26, 18);

                        // Widths 240 and 320 share the narrow sizes, and any width outside both
                        // branches leaves Title, Label and Label2 unset.
                        if (width == 240 || width == 320) 
                        {
                            layout.Title = new System.Drawing.Size(235, 22);
                            layout.Label = new System.Drawing.Size(220, 22);
                            layout.Label2 = new System.Drawing.Size(185, 22);

                            break;
                        }
                        else if (width == 480 || width == 640)
                        {
                            layout.Title = new System.Drawing.Size(470, 22);
                            layout.Label = new System.Drawing.Size(440, 22);
                            layout.Label2 = new System.Drawing.Size(370, 22);

                            break;
                        }
                    }
                    else if (platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_WM_6_1 ||
                             platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_WM_6_5) 
                    {

                           // On Windows Mobile 6.1 and 6.5 every value depends on the width, so
                           // any other width sets nothing at all.
                           if (width == 240 || width == 320) 
                           {
                               layout.Ratio = 1;
                               layout.Height = 22;
                               layout.Space = 25;
                             layout.Title = new System.Drawing.Size(235, 22);
                             layout.Label = new System.Drawing.Size(220, 22);
                             layout.Label2 = new System.Drawing.Size(185, 22);
                             layout.Button = new System.Drawing.Size(24, 24);
                             layout.Button2 = new System.Drawing.Size(26, 18);

                            break;
                        }
                        else if (width == 480 || width == 640)
                        {
                            // The wide branch doubles the narrow one throughout: Height 44 = 2 ×
                            // 22, Space 50 = 2 × 25, Button 48 = 2 × 24, Button2 52 × 36 = 2 × (26
                            // × 18), and Title 470 = 2 × 235.
                            layout.Ratio = 2;
                            layout.Height = 44;
                            layout.Space = 50;
                            layout.Title = new System.Drawing.Size(470, 44);
                            layout.Label = new System.Drawing.Size(440, 44);
                            layout.Label2 = new System.Drawing.Size(370, 44);
                            layout.Button = new System.Drawing.Size(48, 48);
                            layout.Button2 = new System.Drawing.Size(52, 36);

                            break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 取得 執行個體
        /// </summary>
        /// <returns></returns>
        public static Global getInstance()
        {
            // Only the first call runs the constructor, so the platform and the screen width are
            // read once, and later changes are not reflected.
            if (instance == null)
            {
                instance = new Global();
            }
            return instance;
        }

        /// <summary>
        /// 排版
        /// </summary>
        public ReaderLayout GetLayout
        {
            // Returns the layout fixed in the constructor, without recalculating it.
            get { return this.layout; }
        }
    }
}
