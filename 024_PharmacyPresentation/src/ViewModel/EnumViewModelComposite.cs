/*
 * Shared registry of enum view model lists keyed by T1, with methods to replace a list and to
 * re-localize every registered list at once.
 */
using Pharmacy.Presentation.Container.Interface;
using System.Collections.Generic;
using System.Windows.Data;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// The dictionary is static, so every instance shares the lists registered by all the
    /// others.
    /// </summary>
    public class EnumViewModelComposite<T1>
    {
        /// <summary>
        /// A static field in a generic class exists once per closed type, so each T1 has its own
        /// dictionary.
        /// </summary>
        private static Dictionary<T1, List<EnumViewModel<System.Enum>>> _viewModelLists;

        public EnumViewModelComposite()
        {
            // Only the first construction creates the dictionary; later instances reuse it, and
            // the indexer and methods need at least one instance created beforehand.
            if (_viewModelLists == null)
            {
                _viewModelLists = new Dictionary<T1, List<EnumViewModel<System.Enum>>>();
            }
        }

        /// <summary>
        /// For an unknown key this returns a new empty list that is not stored, so items added to
        /// it never reach the registry.
        /// </summary>
        public List<EnumViewModel<System.Enum>> this[T1 index]
        {
            get
            {
                if (_viewModelLists.ContainsKey(index))
                {
                    return _viewModelLists[index];
                }
                else return new List<EnumViewModel<System.Enum>>();
            }
        }

        public void CreateList(T1 listType, List<EnumViewModel<System.Enum>> list)
        {
            // A second call with the same key replaces the earlier list instead of throwing on a
            // duplicate key.
            if (_viewModelLists.ContainsKey(listType))
            {
                _viewModelLists.Remove(listType);
            }
            _viewModelLists.Add(listType, list);
        }

        /// <summary>
        /// Passes every registered list, whatever its key, to the static refresh with the same
        /// filter enum and the optional converter.
        /// </summary>
        public void RefreshLocalizationMixed<TFilterEnum>(IValueConverter converter = null)
        {
            foreach (KeyValuePair<T1, List<EnumViewModel<System.Enum>>> viewModelList in _viewModelLists)
            {
                EnumViewModel<System.Enum>.RefreshLocalizationMixed<TFilterEnum>(viewModelList.Value, converter);
            }
        }
    }
}
