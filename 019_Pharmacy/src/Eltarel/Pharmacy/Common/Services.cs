using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System;
using System.IO;
using System.Windows.Forms;
using Eltarel.Common;
using Microsoft.Win32;
using Microsoft.VisualBasic.CompilerServices;
using System.Xml.Serialization;

namespace Eltarel.Pharmacy.Common
{
    /// <summary>
    /// Reads key/value pairs from an INI file into a single flat dictionary, without section names.
    /// </summary>
    public class IniFileHandler
    {
        private static SectionRegExHolder _sectionRegExHolder;

        #region Public Methods

        /// <summary>

        /// Read All Data from All Sections in Specified INI file and return as 

        /// Dictionary Object

        /// </summary>

        /// <param name="filePath">Path to the INI file.</param>

        /// <returns>Dictionary collection“filedata” containing All file entries as key value pair.</returns>

        public Dictionary<string, string> LoadAllValues(string filePath, FileMode createToDeleteMode = FileMode.OpenOrCreate)
        {
            Dictionary<string, string> filedata = new Dictionary<string, string>();

            string section = "";

            foreach (string line in File.ReadAllLines(filePath))
            {
                if (_sectionRegExHolder == null)
                {
                    _sectionRegExHolder = new SectionRegExHolder();
                }
                if (_sectionRegExHolder.SectionRegEx == null)
                {
                    // Built once on first use and shared by all instances through the static
                    // holder.
                    _sectionRegExHolder.SectionRegEx = new Regex(@"^\s*\[([a-zA-Z0-z_<>][^[]*)\]\s*$");
                }
                Match result = _sectionRegExHolder.SectionRegEx.Match(line);

                if (result.Success)
                {
                    section = result.Groups[1].Value;
                }
                else
                {
                    // Lines before the first section header are ignored.
                    if (String.IsNullOrEmpty(section) == false)
                    {
                        // The line is split at the first '=' only, e.g. "a=b=c" gives key "a",
                        // value "b=c". Nothing is trimmed, so "k = v" gives key "k ". A key repeated
                        // in the same or another section keeps the value read last.
                        string[] values = line.Split(new char[] { Convert.ToChar("=") }, 2);
                        if (values.Length > 1)
                            filedata[values[0]] = values[1];
                    }
                }
            }
            return filedata;

        }

        #endregion

    }
    internal sealed class SectionRegExHolder
    {
        private Regex _SectionRegEx;

        public Regex SectionRegEx
        {
            get
            {
                return _SectionRegEx;
            }
            set
            {
                _SectionRegEx = value;
            }
        }
    }
}
