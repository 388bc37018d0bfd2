using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Builds the plain rows of a settings page in code, one row per property of a settings object
    /// (a label and a CheckBox, a number box, a choice box or a text box), and copies values
    /// between the rows and any object holding those properties: Show fills the rows from an
    /// object, Store writes them back. The pages with many flat fields (the 1D symbologies, the
    /// scanner preferences, the AppLock options, the terminal session) use it; names are given
    /// with nameof, so a renamed property does not compile. Each row's control is named after its
    /// property ("ctl_" + name) and found with Find.
    /// </summary>
    internal class SettingForm
    {
        private enum Kind { Bool, Number, Choice, Text, Char }

        private class Entry
        {
            public string Name;
            public Kind Kind;
            public FrameworkElement Control;
            public int Min;
            public int Max;
        }

        private readonly Panel host;
        private Grid current;
        private readonly List<Entry> entries = new List<Entry>();

        public SettingForm(Panel host)
        {
            this.host = host;
        }

        /// <summary>Starts a titled group; the rows added next go into it.</summary>
        public void Group(string header)
        {
            current = NewGrid();
            GroupBox box = new GroupBox { Header = header, Content = current, Margin = new Thickness(0, 2, 0, 4) };
            host.Children.Add(box);
        }

        public CheckBox Bool(string name, string label)
        {
            CheckBox box = new CheckBox { Content = label, Margin = new Thickness(2, 3, 2, 3), VerticalAlignment = VerticalAlignment.Center };
            Add(name, Kind.Bool, box, null, 0, 0);
            return box;
        }

        /// <summary>A whole number from min to max; the box takes digits only.</summary>
        public TextBox Number(string name, string label, int min, int max)
        {
            TextBox box = new TextBox { Width = 80, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(2) };
            DigitsOnly(box);
            Add(name, Kind.Number, box, label, min, max);
            return box;
        }

        /// <summary>One value out of a list, each with its label.</summary>
        public ComboBox Choice(string name, string label, int[] values, string[] labels)
        {
            ComboBox box = new ComboBox { MinWidth = 160, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(2) };
            Fill(box, values, labels);
            Add(name, Kind.Choice, box, label, 0, 0);
            return box;
        }

        public TextBox Text(string name, string label, int maxLength)
        {
            TextBox box = new TextBox { MinWidth = 200, MaxLength = maxLength, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(2) };
            Add(name, Kind.Text, box, label, 0, 0);
            return box;
        }

        /// <summary>An int property holding a character code, shown as the character (0 = none).</summary>
        public TextBox Char(string name, string label)
        {
            TextBox box = new TextBox { Width = 40, MaxLength = 1, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(2) };
            Add(name, Kind.Char, box, label, 0, 0);
            return box;
        }

        /// <summary>True once Show has filled the rows.</summary>
        public bool Loaded { get; private set; }

        /// <summary>The control of a property's row, or null.</summary>
        public FrameworkElement Find(string name)
        {
            foreach (Entry entry in entries)
            {
                if (entry.Name == name)
                {
                    return entry.Control;
                }
            }
            return null;
        }

        /// <summary>Fills every row from the same-named property of source.</summary>
        public void Show(object source)
        {
            foreach (Entry entry in entries)
            {
                object value = Property(source, entry.Name).GetValue(source, null);
                switch (entry.Kind)
                {
                    case Kind.Bool:
                        ((CheckBox)entry.Control).IsChecked = (bool)value;
                        break;
                    case Kind.Number:
                        ((TextBox)entry.Control).Text = Convert.ToString((int)value);
                        break;
                    case Kind.Choice:
                        Select((ComboBox)entry.Control, (int)value);
                        break;
                    case Kind.Text:
                        ((TextBox)entry.Control).Text = (string)value ?? string.Empty;
                        break;
                    case Kind.Char:
                        int code = Convert.ToInt32(value);
                        ((TextBox)entry.Control).Text = code > 0 ? ((char)code).ToString() : string.Empty;
                        break;
                }
            }
            Loaded = true;
        }

        /// <summary>
        /// Writes every row into the same-named property of target. A number outside its range
        /// is stored as the nearest bound (an empty box as the lower bound).
        /// </summary>
        public void Store(object target)
        {
            foreach (Entry entry in entries)
            {
                PropertyInfo property = Property(target, entry.Name);
                object value = null;
                switch (entry.Kind)
                {
                    case Kind.Bool:
                        value = ((CheckBox)entry.Control).IsChecked == true;
                        break;
                    case Kind.Number:
                        value = ToInt(((TextBox)entry.Control).Text, entry.Min, entry.Max);
                        break;
                    case Kind.Choice:
                        value = SelectedValue((ComboBox)entry.Control, (int)property.GetValue(target, null));
                        break;
                    case Kind.Text:
                        value = ((TextBox)entry.Control).Text;
                        break;
                    case Kind.Char:
                        string text = ((TextBox)entry.Control).Text;
                        int code = text.Length > 0 ? text[0] : 0;
                        value = property.PropertyType == typeof(byte) ? (object)(byte)code : code;
                        break;
                }
                property.SetValue(target, value, null);
            }
        }

        private void Add(string name, Kind kind, FrameworkElement control, string label, int min, int max)
        {
            if (current == null)
            {
                current = NewGrid();
                host.Children.Add(current);
            }
            control.Name = "ctl_" + name;
            int row = current.RowDefinitions.Count;
            current.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            if (label != null)
            {
                TextBlock text = new TextBlock { Text = label, Margin = new Thickness(2, 2, 10, 2), VerticalAlignment = VerticalAlignment.Center };
                Grid.SetRow(text, row);
                current.Children.Add(text);
                Grid.SetColumn(control, 1);
            }
            else
            {
                Grid.SetColumnSpan(control, 2);
            }
            Grid.SetRow(control, row);
            current.Children.Add(control);
            entries.Add(new Entry { Name = name, Kind = kind, Control = control, Min = min, Max = max });
        }

        private static Grid NewGrid()
        {
            Grid grid = new Grid { Margin = new Thickness(4) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            return grid;
        }

        private static PropertyInfo Property(object owner, string name)
        {
            PropertyInfo property = owner.GetType().GetProperty(name);
            if (property == null)
            {
                throw new ArgumentException(owner.GetType().Name + " has no property " + name);
            }
            return property;
        }

        #region The pages of a part of Global's reader definition (Preference1D, PreferenceEX25, Symbology1DPage)

        /// <summary>Writes the rows into part of Global's reader, once they were shown.</summary>
        public bool StoreReader(Func<ReaderDefinition, object> part)
        {
            return Save(() =>
            {
                ReaderDefinition definition = Global.getInstance().GetReader();
                if (Loaded && definition != null)
                {
                    Store(part(definition));
                }
            });
        }

        /// <summary>Shows part of Global's reader.</summary>
        public void ShowReader(Func<ReaderDefinition, object> part)
        {
            try
            {
                ReaderDefinition definition = Global.getInstance().GetReader();
                if (definition != null)
                {
                    Show(part(definition));
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>Shows part of the reader read from the device; may be called from a worker thread.</summary>
        public void SyncReader(Dispatcher dispatcher, string page, Func<ReaderDefinition, object> part)
        {
            Sync(dispatcher, page, Global.getInstance().GetSyncReader, sync => Show(part(sync)));
        }

        #endregion

        #region Shared helpers of the pages

        /// <summary>Logs a page's error and shows it.</summary>
        public static void ShowError(Exception ex)
        {
            Logger.WriteToLogFile(Global.getInstance().LogFile, ex.Message);
            MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>A page's SaveData: runs store; an error is logged, shown and gives false.</summary>
        public static bool Save(Action store)
        {
            try
            {
                store();
                return true;
            }
            catch (Exception ex)
            {
                ShowError(ex);
                return false;
            }
        }

        /// <summary>
        /// A page's SyncDeviceData: on the page's thread, shows what read returns from the device
        /// (nothing when it returns null) and logs "page update ok"; an error is logged and shown.
        /// </summary>
        public static void Sync<T>(Dispatcher dispatcher, string page, Func<T> read, Action<T> show) where T : class
        {
            dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    T sync = read();
                    if (sync != null)
                    {
                        show(sync);
                        Logger.WriteToLogFile(Global.getInstance().LogFile, page + " update ok");
                    }
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }
            }));
        }

        /// <summary>Fills a combo box with values (kept in each item's Tag) and their labels.</summary>
        public static void Fill(ComboBox box, int[] values, string[] labels)
        {
            box.Items.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                box.Items.Add(new ComboBoxItem { Content = labels[i], Tag = values[i] });
            }
        }

        /// <summary>
        /// Selects the item holding value. A value the list does not offer (from a device or a
        /// newer file) is added as an item of its own, so it is shown and saved back unchanged.
        /// </summary>
        public static void Select(ComboBox box, int value)
        {
            foreach (object item in box.Items)
            {
                ComboBoxItem entry = item as ComboBoxItem;
                if (entry != null && entry.Tag is int && (int)entry.Tag == value)
                {
                    box.SelectedItem = entry;
                    return;
                }
            }
            ComboBoxItem extra = new ComboBoxItem { Content = Convert.ToString(value), Tag = value };
            box.Items.Add(extra);
            box.SelectedItem = extra;
        }

        /// <summary>The value of the selected item, or fallback when nothing is selected.</summary>
        public static int SelectedValue(ComboBox box, int fallback)
        {
            ComboBoxItem entry = box.SelectedItem as ComboBoxItem;
            if (entry != null && entry.Tag is int)
            {
                return (int)entry.Tag;
            }
            return fallback;
        }

        /// <summary>The number in text kept within min..max; empty or unreadable text gives min.</summary>
        public static int ToInt(string text, int min, int max)
        {
            long value;
            if (!long.TryParse(text, out value))
            {
                return min;
            }
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return (int)value;
        }

        /// <summary>Lets a text box take digits only, typed or pasted.</summary>
        public static void DigitsOnly(TextBox box)
        {
            box.PreviewTextInput += (s, e) => e.Handled = !IsDigits(e.Text);
            DataObject.AddPastingHandler(box, (s, e) =>
            {
                string text = e.DataObject.GetData(typeof(string)) as string;
                if (text == null || !IsDigits(text))
                {
                    e.CancelCommand();
                }
            });
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return text.Length > 0;
        }

        #endregion
    }
}
