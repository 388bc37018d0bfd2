/*
 * Holds LanguageDetail entries in an observable collection and exposes its default collection
 * view, filtered to entries whose Original or Localized text contains the search string, ignoring
 * case. Setting SearchString raises change notification and refreshes the view, so a bound grid
 * re-filters at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.ComponentModel;

namespace MobileDeployment.Helper.Extern
{
    public class DataGridSearchViewModel : PropertyChangedBase
    {

        private string _searchString;
        private ICollectionView _itemsView;
        private ObservableCollection<LanguageDetail> _items; 

        public string SearchString
        {
            get { return _searchString; }
            set
            {
                _searchString = value;
                OnPropertyChanged("SearchString");
                ItemsView.Refresh();
            }
        }

        public ICollectionView ItemsView
        {
            get { return _itemsView; }
        }

        public ObservableCollection<LanguageDetail> Items
        {
            // Created on first access, so the constructor can take the view of the collection
            // before any items are added to it.
            get { return _items ?? (_items = new ObservableCollection<LanguageDetail>()); }
        }

        public DataGridSearchViewModel(List<LanguageDetail> list)
        {
            // GetDefaultView returns the collection's shared default view, so a control bound
            // straight to Items sees the same filter.
            _itemsView = CollectionViewSource.GetDefaultView(Items);
            _itemsView.Filter = (x) =>   Filter(x as LanguageDetail); 


            foreach (LanguageDetail item in list)
            {
                Items.Add(item);
            } 
        }
        private bool Filter(LanguageDetail model)
        {

            // A null search counts as empty, and Contains("") is true, so an empty search keeps
            // every non-null item. Both sides are lower-cased, so "ok" matches "OK".
            string str = (SearchString ?? string.Empty).ToLower();

            if (model != null)
            {
                return (((model.Original ?? string.Empty).ToLower().Contains(str)) ||
                    ((model.Localized ?? string.Empty).ToLower().Contains(str))
                    );
            }
            else
            {
                return false;
            }
        }
    }
}
