/*
 * A dialog for editing the translation table of one language and saving it under a neutral culture
 * picked from a combo box. The constructor fills the grid from EZLocalize and lists every neutral
 * culture except the invariant one, sorted by English name. It then preselects the culture whose
 * LCID matches the given CompareInfo. Saving hands the edited rows to ReplaceLanguage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Xml.Serialization;
using System.Collections.Generic;
using MobileDeployment.Helper.Extern;
using System.ComponentModel;

namespace MobileDeployment
{
	/// <summary>
	/// LanguageWindow.xaml 的互動邏輯
	/// </summary>
	public partial class LanguageWindow : Window
	{
		private EZLocalize localize = EZLocalize.getInstance();
		private bool CreateFlag;

		public string SelectCulture
		{
			get
			{
				CultureInfo ci = cbo_language.SelectedItem as CultureInfo;
				// Needs a selected item; with none, ci is null and this throws.
				return ci.Name;
			}
		}

		public LanguageWindow(CompareInfo compare, bool newitem)
		{
			this.InitializeComponent();

			// newitem both unlocks the language box and marks a save as creating a new language.
			CreateFlag = cbo_language.IsEnabled = newitem;

			this.dataGrid1.Items.SortDescriptions.Add(new SortDescription("Original", ListSortDirection.Descending));

			this.dataGrid1.ItemsSource = localize.ExtractLanguage(compare.Name);

			int i = 0;

			//加入指定的Culture資料
			foreach( CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
			{
				//過濾 Culture 的 IVL
				if (String.Compare(ci.ThreeLetterISOLanguageName, "IVL") != 0)
				{
					cbo_language.Items.Add(ci);
				}
			}

			SortDescription sd = new SortDescription("EnglishName", ListSortDirection.Ascending);

			this.cbo_language.Items.SortDescriptions.Add(sd);

			// The loop walks the sorted view, so i matches SelectedIndex. With no LCID match
			// nothing is selected, and Save then does nothing.
			foreach (CultureInfo ci in cbo_language.Items)
			{
				if (ci.CompareInfo.LCID == compare.LCID)
				{
					cbo_language.SelectedIndex = i;
					break;
				}

				i++;
			}
		}

		private void btn_save_Click(object sender, RoutedEventArgs e)
		{
			if (cbo_language.SelectedIndex != -1)
			{
				// The cast fails unless ExtractLanguage returned a List<LanguageDetail>.
				List<LanguageDetail> langdetail = (List<LanguageDetail>)dataGrid1.ItemsSource;

				//save data to file, id format xx.xml, prefix 2 letters of CompareInfo.Name
				CultureInfo ci = cbo_language.SelectedItem as CultureInfo;

				// Only the exact name en is refused. The list holds neutral cultures only, so
				// names such as en-US never appear.
				if( String.Compare(ci.Name, "en") == 0 )
				{
					//can't replace English, original data is english.
					MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SaveLangFail"),
						(string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}
				else
				{
					//先檢查是否已存在相同的語言，如果有的話就不要Overwrite，用實體檔案的方式修改!!!
					if (CreateFlag && localize.CheckLangExist(ci.Name))
					{
						// A new language whose file already exists ends silently, with no message
						// and the window left open.
						return;
					}

					if (!localize.ReplaceLanguage(langdetail, ci.Name))
					{
						MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SaveLangFail"),
							(string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}

					MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SaveLangSuccess"),
						(string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Information);

					// Setting DialogResult to true tells the ShowDialog caller that the save
					// succeeded.
					this.DialogResult = true;
					this.Close();
				}
			}
		}
	}
}
