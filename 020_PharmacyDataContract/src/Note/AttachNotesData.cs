namespace Pharmacy.DataContract.Note
{
    using Infrastructure.DataContract.Workflow;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.ProfessionalService;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Helper class for attaching notes from multiple sources to a note.
    /// </summary>
    public class AttachNotesData
    {
        /// <summary>
        /// Aggregates multiple sources for notes of different note type (prescription, drug, etc).
        /// </summary>
        private readonly SortedList<NoteType, List<Parameter>> _parameters;


        /// <summary>
        /// gets or sets a value indicating the module type for the note.
        /// </summary>
        public ModuleType Module { get; set; }

        /// <summary>
        /// gets or sets the uniqueId of the patient for the note.
        /// </summary>
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// gets a value indicating whether there are any note parameters.
        /// </summary>
        public bool HasParameters
        {
            get
            {
                // True only when at least one note type holds at least one parameter; empty lists
                // do not count.
                return _parameters != null && _parameters.Values.Any(p => p.Any());
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are any valid prescriptions in the note parameters.
        /// </summary>
        public bool AnyValidPrescriptions
        {
            get
            {
                // A prescription counts unless it has a local identifier and is OTC.
                return _parameters != null && _parameters.ContainsKey(NoteType.Prescription) &&
                       _parameters[NoteType.Prescription].Any(
                           p => !p.Source.IsLocalIdentifier() || p.ModuleSpecificSourceType != ModuleSpecificType.OTC);
            }
        }

        /// <summary>
        /// gets a value indicating whether there are any valid services in the note parameters.
        /// </summary>
        public bool AnyValidServices
        {
            get
            {
                // Unlike prescriptions, a service counts only when its source is local.
                return _parameters != null && _parameters.ContainsKey(NoteType.Service) &&
                       _parameters[NoteType.Service].Any(p => p.Source.IsLocalIdentifier());
            }
        }

        /// <summary>
        /// gets the prescription dispensation number.
        /// </summary>
        public string DisNumber
        {
            get { return this.FindDisNumber(false); }
        }

        /// <summary>
        /// gets the prescription tx dispensation number.
        /// </summary>
        public string TxDisNumber
        {
            get { return this.FindDisNumber(true); }
        }

        
        /// <summary>
        /// finds a dispensation number within the available notes parameters.
        /// </summary>
        /// <param name="searchTxNumber">value indicating whether we should search for a TxDisNumber.</param>
        /// <returns>The first dispensation number (or tx dispensation number).</returns>
        private string FindDisNumber(bool searchTxNumber)
        {
            // The walk follows SortedList key order, so the lowest NoteType with a value wins.
            if (_parameters == null)
            {
                return null;
            }

            foreach (var lists in _parameters)
            {
                if (lists.Value != null)
                {
                    foreach (var param in lists.Value)
                    {
                        // Only one of the two numbers is searched per call, and empty strings are
                        // skipped.
                        if (!searchTxNumber && !string.IsNullOrEmpty(param.DisNumber))
                        {
                            return param.DisNumber;
                        }

                        if (searchTxNumber && !string.IsNullOrEmpty(param.TxDisNumber))
                        {
                            return param.TxDisNumber;
                        }
                    }
                }
            }

            return null;
        }

        public int NotesCount(NoteType type)
        {
            // An unknown type gives 0 instead of throwing.
            if (this._parameters == null || !this._parameters.ContainsKey(type))
            {
                return 0;
            }

            return this._parameters[type].Count;
        }

        /// <summary>
        /// Gets or sets the professional service data
        /// </summary>
        public ProfessionalServiceDataContract ProfessionalService { get; set; }

        /// <summary>
        /// builds a list of notes from this element source, and the notes data.
        /// </summary>
        /// <param name="notes">ref to the list of notes to add the new notes to.</param>
        /// <param name="type">the note type.</param>
        /// <param name="noteData">the note data.</param>
        public void BuildNotes(ref List<AddNoteDataContract> notes, NoteType type, AddNoteDataContract noteData)
        {
            // A type with no parameters adds nothing; null notes or noteData are ignored quietly.
            if (!this._parameters.ContainsKey(type) || noteData == null || notes == null)
            {
                return;
            }

            foreach (var p in this._parameters[type])
            {
                // A local key is used as the note source; otherwise, or with a null key, the note
                // falls back to the patient.
                var note = new AddNoteDataContract
                {
                    SourceType = noteData.SourceType,
                    Subject = noteData.Subject,
                    Identifier = p.Identifier,
                    Source = p.Source.IsLocalIdentifier() && p.Source.Key != null ?
                               p.Source.Key as Guid? : PatientUniqueId,
                    ModuleSpecificSourceType = p.ModuleSpecificSourceType,
                    NoteDetailData = noteData.NoteDetailData.Clone() as NoteDetailDataContract
                };


                //if we are attaching the note to the patient file because we know from the module level that it should be attached to the patient file.
                if ((note.Source.HasValue == true && this.PatientUniqueId == note.Source.GetValueOrDefault()
                    && this.Module != ModuleType.Patient) || this.Module == ModuleType.Prescription)
                {
                    // The remote key is cast to string, so a non-string key throws here.
                    if (p.Source.IsRemoteIdentifier() && !string.IsNullOrEmpty((string)p.Source.Key))
                    {
                        note.NoteDetailData.DisNumber = (string)p.Source.Key;
                    }
                    else if (!string.IsNullOrEmpty(p.DisNumber))
                    {
                        note.NoteDetailData.DisNumber = p.DisNumber;
                    }
                }
                else if (!note.Source.HasValue || note.Source.Equals(Guid.Empty))
                {
                    continue;
                }

                notes.Add(note);
            }
        }

        /// <summary>
        /// adds a parameter
        /// </summary>
        /// <param name="type">The note type.</param>
        /// <param name="source">The source unique id for the note.</param>
        /// <param name="moduleSpecificType">The source module specific type.</param>
        /// <param name="disNumber">dispensation number.</param>
        /// <param name="identifier">an identifier for the source (prescription id, drug number, etc).</param>
        /// <param name="txDisNumber">Tx Dispensation number.</param>
        public void AddParameter(NoteType type, KeyIdentifier source, ModuleSpecificType moduleSpecificType,
            string disNumber, string identifier, string txDisNumber)
        {
            // A list is created the first time a type is used; repeated calls append, and
            // duplicates are kept.
            if (!_parameters.ContainsKey(type))
            {
                _parameters.Add(type, new List<Parameter>());
            }

            _parameters[type].Add(new Parameter
            {
                Source = source,
                ModuleSpecificSourceType = moduleSpecificType,
                DisNumber = disNumber,
                Identifier = identifier,
                TxDisNumber = txDisNumber
            });
        }

        /// <summary>
        /// initializes a new instance of the AttachNotesData class.
        /// </summary>
        public AttachNotesData()
        {
            // Every method relies on this list existing, even though several of them still check
            // for null.
            this._parameters = new SortedList<Pharmacy.DataContract.Common.NoteType, List<Parameter>>();
        }

        /// <summary>
        /// Internal helper for parameter types.
        /// </summary>
        private class Parameter
        {
            /// <summary>
            /// Either local or remote; BuildNotes reads Key as a Guid or as a string depending on
            /// which.
            /// </summary>
            public KeyIdentifier Source { get; set; }
            public ModuleSpecificType ModuleSpecificSourceType { get; set; }
            public string DisNumber { get; set; }
            public string Identifier { get; set; }

            /// <summary>
            /// Gets or sets the Tx Dispensation number.
            /// </summary>
            public string TxDisNumber { get; set; }

        }
    }
}
