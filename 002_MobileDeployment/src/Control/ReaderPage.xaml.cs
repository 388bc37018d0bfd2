/*
 * Edits a reader definition's code-ID preferences: the AIM code ID flag, whether the code ID is
 * customised, and a list of modifier-character codes. UserControl_Loaded gets the definition from
 * the shared Global instance, fills the controls and keeps the reference. SaveData later writes
 * the control state back into that same object. SyncDeviceData refreshes the controls from the
 * synced reader on the UI thread, but it leaves the stored reference unchanged. The modifier list
 * is stored as one string: three-character codes joined in list order, which the load paths split
 * back into three-character pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using Ionic.Zip;

namespace MobileDeployment.Control
{
    public partial class ReaderPage : UserControl
    {
        /// <summary>
        /// Shared Global singleton that supplies the log file path and both reader definitions.
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();
        /// <summary>
        /// Set by UserControl_Loaded from GetReader, and SaveData changes its mPreference in place.
        /// If it is still null, SaveData's first access throws, the catch block handles it and
        /// SaveData returns false.
        /// </summary>
        private ReaderDefinition definition = null;

        public ReaderPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the AIM flag, the customise choice and the joined modifier codes into
        /// definition.mPreference. Returns true on success, or false after logging the error and
        /// showing it to the user.
        /// </summary>
        public Boolean SaveData()
        {
            Boolean bRslt;
            string strModChar;

            try
            {
                // IsChecked is a nullable bool, so .Value throws if the box is ever indeterminate.
                // That exception lands in the catch block below.
                definition.mPreference.AIMCodeID =chk_aim.IsChecked.Value;

                strModChar = String.Empty;
                // Index 0 means no customisation and 1 means customised. Any other index, such as
                // -1 with nothing selected, leaves CustomizeCodeID unchanged.
                switch(cbo_type.SelectedIndex)
                {
                    case 0:
                        definition.mPreference.CustomizeCodeID = false;
                    break;
                    case 1:
                        definition.mPreference.CustomizeCodeID =  true;
                    break;
                }

                // Joins the items in display order, so "]A0" then "]C1" gives "]A0]C1". An empty
                // list leaves the empty string, which clears any stored codes.
                if(list_white.Items.Count != 0)
                {
                    foreach (string item in list_white.Items)
                    {
                        strModChar += item;
                    }
                }

                // The codes are written even when customisation is off, so switching it back on
                // later restores them.
                definition.mPreference.ModifierChar = strModChar;

                bRslt = true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                    System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                bRslt = false;
            }

            return bRslt;
        }

        /// <summary>
        /// Resets only the controls, and definition is unchanged until SaveData runs. Setting the
        /// type to index 0 fires cbo_type_SelectionChanged when the index actually changes, and
        /// that disables the list editing controls.
        /// </summary>
        public void ResetData()
        {
             chk_aim.IsChecked = false;
             cbo_type.SelectedIndex = 0;
             list_white.Items.Clear();
        }

        /// <summary>
        /// Dispatcher.Invoke runs the body synchronously on the UI thread, so this can be called
        /// from a worker thread, which blocks until the controls are updated.
        /// </summary>
        public void SyncDeviceData()
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    // A null result leaves every control as it was. The stored definition is not
                    // replaced, so a later SaveData writes the synced values into the object from
                    // GetReader.
                    ReaderDefinition rb = CYVATRAHelper.GetSyncReader();

                    if (rb != null)
                    {
                        chk_aim.IsChecked = rb.mPreference.AIMCodeID;

                        // Setting the index fires cbo_type_SelectionChanged, which enables or
                        // disables the editing controls to match.
                        if (rb.mPreference.CustomizeCodeID)
                        {
                            cbo_type.SelectedIndex = 1;
                        }
                        else
                        {
                            cbo_type.SelectedIndex = 0;
                        }

                        list_white.Items.Clear();
                        if (!string.IsNullOrEmpty(rb.mPreference.ModifierChar))
                        {
                            // Splits the stored string into three-character codes: "]A0]C1" gives
                            // "]A0" at i=0 and "]C1" at i=3. If the length is not a multiple of
                            // three, Substring throws on the last piece. The catch block then
                            // reports it, and the items added before it stay in the list.
                            for (int i = 0; i < rb.mPreference.ModifierChar.Length; i += 3)
                            {
                                string value = rb.mPreference.ModifierChar.Substring(i, 3);
                                list_white.Items.Add(value);
                            }
                        }

                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, "ReaderPage update ok");
                    }

                }
                catch (Exception ex)
                {
                    // Errors are logged and shown but not rethrown, so the caller cannot tell
                    // whether the sync succeeded.
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                    MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                        System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }

        /// <summary>
        /// Each table pairs a label looked up in the application resources with a three-character
        /// code. All codes are three characters long, which the split on load relies on. The labels
        /// are resolved once, when the static fields are initialised, and FindResource throws if a
        /// key is absent.
        /// </summary>
        private static CustomDefineItem[] Code39Choice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_AllDataTxmitted"), Value="]A0" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_ValidatedOne"), Value="]A1" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_ValidatedAndStrippedThree"), Value="]A3" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_FullASCIIConver"), Value="]A4" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_OptionValues1"), Value="]A5" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_OptionValues3"), Value="]A7" }
        };

        private static CustomDefineItem[] TriopticCode39Choice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_TransmitZero"), Value="]X0" }
        };

        private static CustomDefineItem[] Code93Choice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_TransmitZero"), Value="]G0" }
        };

        private static CustomDefineItem[] Code128Choice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_NoFNC1"), Value="]C0" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_FNC1"), Value="]C1" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_FNC2"), Value="]C2" }
        };

        private static CustomDefineItem[] Interleaved25Choice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_NoCheckCharValidation"), Value="]I0" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_ValidatedOne"), Value="]I1" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_ValidatedAndStrippedThree"), Value="]I3" }
        };

        private static CustomDefineItem[] Discrete25Choice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_TransmitZero"), Value="]S0" }
        };

        private static CustomDefineItem[] CodabarChoice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_NoSpecialProcessing"), Value="]F0" }
        };

        /// <summary>
        /// Used for three symbology indices, 7 to 9, in cbo_symbology_SelectionChanged.
        /// </summary>
        private static CustomDefineItem[] GS1DataBarChoice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_TransmitZero"), Value="]e0" }
        };

        private static CustomDefineItem[] MSIChoice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_ValidatedZero"), Value="]M0" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_ValidatedAndStrippedOne"), Value="]M1" }
        };

        private static CustomDefineItem[] UPCChoice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_StdData"), Value="]E0" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_DataWithAddon"), Value="]E3" },
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_Ean8DataPacket"), Value="]E4" }
        };

        /// <summary>
        /// Uses the same code as TriopticCode39Choice, so after adding one of them, adding the
        /// other is rejected as a duplicate.
        /// </summary>
        private static CustomDefineItem[] BooklandEANChoice = new CustomDefineItem[] {
            new CustomDefineItem(){Text=(string)System.Windows.Application.Current.FindResource("STR_TransmitZero"), Value="]X0" }
        };

        /// <summary>
        /// Adds the selected entry's code, not its label. Contains compares strings, so a code
        /// already in the list is refused with a message instead of being added twice.
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            CustomDefineItem select = cbo_char.SelectedItem as CustomDefineItem;

            if (select != null)
            {
                if (!list_white.Items.Contains(select.Value))
                {
                    list_white.Items.Add(select.Value);
                }
                else
                {
                    MessageBox.Show((string)Application.Current.FindResource("MSG_DuplicateItem"), (string)Application.Current.FindResource("STR_AppName"),
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

        }

        /// <summary>
        /// Removes the selected code and keeps a selection near the same position so repeated
        /// deletes work. With three items, deleting index 2 selects the new last item, index 1.
        /// Deleting index 0 selects the new item 0.
        /// </summary>
        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            if (list_white.SelectedIndex != -1)
            {
                int currIdx = list_white.SelectedIndex;

                // Remove takes the first item equal to the selected string.
                list_white.Items.Remove(list_white.SelectedItem);
                if (list_white.Items.Count == 0)
                {
                    // With nothing left to select, delete is disabled. list_white_SelectionChanged
                    // enables it again on the next selection.
                    btn_del.IsEnabled = false;
                }
                else
                {
                    // Deleting anywhere but the end keeps currIdx valid, so the item that moved
                    // into that slot becomes selected.
                    if (currIdx <= list_white.Items.Count - 1)
                    {
                        list_white.SelectedIndex = currIdx;
                    }
                    else if (currIdx > list_white.Items.Count - 1)
                    {
                        list_white.SelectedIndex = list_white.Items.Count - 1;
                    }
                    else
                    {
                        list_white.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Fills cbo_char with the code table for the chosen symbology and selects its first entry,
        /// so btn_add always has an item to add. The case numbers must follow the order in which
        /// UserControl_Loaded adds the symbology labels: 0 is Codabar and 12 is Bookland.
        /// </summary>
        private void cbo_symbology_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbo = sender as ComboBox;
            // The index is -1 after UserControl_Loaded clears the items. Skipping that case leaves
            // cbo_char untouched until a real selection arrives.
            if (cbo.SelectedIndex != -1)
            {
                cbo_char.Items.Clear();
                int index = cbo.SelectedIndex;
                switch (index)
                {
                    case 0:
                        foreach (CustomDefineItem item in CodabarChoice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 1:
                        foreach (CustomDefineItem item in Code39Choice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 2:
                        foreach (CustomDefineItem item in TriopticCode39Choice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 3:
                        foreach (CustomDefineItem item in Code93Choice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 4:
                        foreach (CustomDefineItem item in Code128Choice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 5:
                        foreach (CustomDefineItem item in Interleaved25Choice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 6:
                        foreach (CustomDefineItem item in Discrete25Choice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 7:
                    // Indices 7, 8 and 9 are GS1 DataBar 14, Limited and Expanded, which share a
                    // single code table.
                    case 8:
                    case 9:
                        foreach (CustomDefineItem item in GS1DataBarChoice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 10:
                        foreach (CustomDefineItem item in MSIChoice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 11:
                        foreach (CustomDefineItem item in UPCChoice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                    case 12:
                        foreach (CustomDefineItem item in BooklandEANChoice)
                        {
                            cbo_char.Items.Add(item);
                        }

                        cbo_char.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Only enables delete. Disabling is left to btn_del_Click and cbo_type_SelectionChanged.
        /// </summary>
        private void list_white_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv.SelectedIndex != -1)
            {
                btn_del.IsEnabled = true;
            }
        }

        /// <summary>
        /// Index 0 (no customisation) disables the symbology picker, the code picker, the add and
        /// delete buttons and the list. Index 1 enables all of them except delete, which waits for
        /// a list selection.
        /// </summary>
        private void cbo_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbo = sender as ComboBox;
            if (cbo.SelectedIndex != -1)
            {
                int index = cbo.SelectedIndex;
                switch (index)
                {
                    case 0:
                        cbo_symbology.IsEnabled = cbo_char.IsEnabled = btn_add.IsEnabled = btn_del.IsEnabled = list_white.IsEnabled = false;
                        break;
                    case 1:
                        cbo_symbology.IsEnabled = cbo_char.IsEnabled = btn_add.IsEnabled = list_white.IsEnabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Turning AIM code IDs off also forces customisation off. Turning them on leaves the type
        /// choice unchanged.
        /// </summary>
        private void chk_aim_Unchecked(object sender, RoutedEventArgs e)
        {
            cbo_type.SelectedIndex = 0;
        }

        /// <summary>
        /// Loaded can fire again when the control re-enters the visual tree. Each run fetches the
        /// definition again and clears each list before refilling it, so entries are not
        /// duplicated.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If this returns null, every control keeps its current state and definition stays
                // null for SaveData.
                definition = CYVATRAHelper.GetReader();

                if (definition != null)
                {
                    chk_aim.IsChecked = definition.mPreference.AIMCodeID;

                    if (definition.mPreference.CustomizeCodeID)
                    {
                        cbo_type.SelectedIndex = 1;
                    }
                    else
                    {
                        cbo_type.SelectedIndex = 0;
                    }

                    list_white.Items.Clear();
                    if (!string.IsNullOrEmpty(definition.mPreference.ModifierChar))
                    {
                        for (int i = 0; i < definition.mPreference.ModifierChar.Length; i += 3)
                        {
                            string value = definition.mPreference.ModifierChar.Substring(i, 3);
                            list_white.Items.Add(value);
                        }
                    }

                    // The order of these labels defines the indices that
                    // cbo_symbology_SelectionChanged switches on, so the two must change together.
                    cbo_symbology.Items.Clear();
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_CodaBar"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_Code39"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_Trioptic"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_Code93"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_Code128Collection"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_Interleaved25"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_Discrete25"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_GS1DataBar14"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_GS1DataBarLimited"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_GS1DataBarExpanded"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_MSI"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_EanUpc"));
                    cbo_symbology.Items.Add((string)Application.Current.FindResource("STR_Bookland"));

                    // Selecting index 0 fires cbo_symbology_SelectionChanged, which fills cbo_char
                    // with the Codabar codes.
                    cbo_symbology.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                    System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Holds a display label and a code. ToString returns the label, so the combo box shows
        /// Text while btn_add reads Value.
        /// </summary>
        private class CustomDefineItem
        {
            public string Text { get; set; }
            public string Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
