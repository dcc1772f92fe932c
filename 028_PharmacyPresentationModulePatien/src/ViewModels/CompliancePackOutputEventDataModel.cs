/*
 * Wraps one compliance-pack output signature and exposes its task type, user, date and reason as
 * display values. Every property returns an empty string, or null for the date, when the wrapped
 * signature is missing.
 */
using System;
using System.Threading;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CompliancePackOutputEventDataModel
    {
        private readonly OutputSignatureDataContract _outputSignature;

        public CompliancePackOutputEventDataModel(OutputSignatureDataContract outputSignature)
        {
            _outputSignature = outputSignature;
        }

        public string TaskName
        {
            get
            {
                if (_outputSignature == null)
                {
                    return string.Empty;
                }
                // The text is localized with the calling thread's current UI culture at the moment
                // of reading, so the result follows a later culture change.
                return EnumHelper.GetLocalizedText(_outputSignature.Type, Thread.CurrentThread.CurrentUICulture);
            }
        }

        public string PerformedBy
        {
            get
            {
                if (_outputSignature == null)
                {
                    return string.Empty;
                }
                return _outputSignature.UserFullName;
            }
        }

        public DateTime? PerformedOn
        {
            // This returns null when the signature or its date is missing; otherwise the stored
            // date is converted to local time.
            get { return _outputSignature?.Date?.ToLocalTime(); }
        }

        public string Reason
        {
            get
            {
                // A signature without a reason object yields an empty string instead of failing on
                // Comment.
                if (_outputSignature == null || _outputSignature.Reason == null)
                {
                    return string.Empty;
                }
                return _outputSignature.Reason.Comment;
            }
        }
    }
}
