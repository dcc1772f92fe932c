/*
 * Caches resource dictionaries by source URI in a static map shared by all instances. The first
 * instance given a URI loads it and registers itself. Later instances merge that first instance
 * instead of loading the source again.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Infrastructure.WPF
{
    public class SharedResourceDictionary : ResourceDictionary
    {
        public static Dictionary<Uri, ResourceDictionary> _sharedDictionaries = new Dictionary<Uri, ResourceDictionary>();

        private Uri _sourceUri;
        public new Uri Source
        {
            get { return _sourceUri; }
            set
            {
                _sourceUri = value;

                if (!_sharedDictionaries.ContainsKey(value))
                {
                    base.Source = value;
                    _sharedDictionaries.Add(value, this);
                }
                else
                    MergedDictionaries.Add(_sharedDictionaries[value]);
            }
        }
    }
}
