/*
 * Shows one uploaded document of a refill request as a tree row, with a child row for each of its
 * files. The constructor turns each file in Document.Files into a sub view model. The display
 * properties show dates in local time using the "g" pattern, localize the pickup type and join the
 * non-empty comments. On a language change the localized properties are re-raised and every file
 * child receives the new culture.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class TorsaTroRefillRequestTransactionDocumentTreeItemViewModel : TorsaTroRefillRequestTransactionMasterTreeItemViewModel
    {
        public TorsaTroRefillRequestTransactionDocumentTreeItemViewModel(TorsaTroDocumentDataContract document)
            : base(typeof(TorsaTroRefillRequestTransactionDocumentTreeItemViewModel).Name)
        {
            Document = document;
            // The children are built once here, so later changes to Document.Files do not appear
            // in Files.
            Files = new ObservableCollection<TorsaTroRefillRequestTransactionDocumentSubTreeItemViewModel>(Document.Files.Select(f => new TorsaTroRefillRequestTransactionDocumentSubTreeItemViewModel(f)));
        }

        public TorsaTroDocumentDataContract Document { get; }
        public ObservableCollection<TorsaTroRefillRequestTransactionDocumentSubTreeItemViewModel> Files { get; }
        public string FilesCount
        {
            get
            {
                // Zero files gives an empty string and one file uses the singular resource with no
                // number. Any larger count, such as 3, is placed into the plural format string.
                if (Files == null || Files.Count == 0)
                {
                    return string.Empty;
                }

                if (Files.Count == 1)
                {
                    return Resources.TorsaTroRefillRequestTransactionDocumentTreeItemViewModel.FileCount;
                }

                return string.Format(Resources.TorsaTroRefillRequestTransactionDocumentTreeItemViewModel.FilesCount, Files.Count);
            }
        }

        public string Title
        {
            get { return Resources.TorsaTroPatientRequestTreeItemViewModel.DocumentTitleText; }
        }

        public string DocumentOID
        {
            get { return Document.OID; }
        }

        public string UploadDate
        {
            // The "g" pattern gives the short date and short time in the current culture.
            get { return Document.UploadDate.ToLocalTime().ToString("g"); }
        }

        public string ReleaseDate
        {
            get
            {
                // A document without a pickup date shows an empty string instead of a formatted
                // date.
                if (!Document.PickupDate.HasValue)
                {
                    return string.Empty;
                }

                return Document.PickupDate.Value.ToLocalTime().ToString("g");
            }
        }

        public string ReleaseMode
        {
            get
            {
                return EnumHelper<TorsaTroDocumentPickupType>.GetLocalizedText(
                    Document.PickupType,
                    null);
            }
        }

        public bool IsDeliveryInfoVisible
        {
            get
            {
                return false;
            }
        }

        public string Comments
        {
            get
            {
                // A null comment list shows as empty rather than throwing inside string.Join.
                if (Document.Comments == null)
                {
                    return string.Empty;
                }

                // Null and empty entries are skipped, and the rest are joined with a bare comma;
                // for example "a", "" and "b" become "a,b".
                return string.Join(
                    ",",
                    Document.Comments.Where(c => !string.IsNullOrEmpty(c)));
            }
        }

        public override int ItemCount
        {
            // The row always counts as one item, whatever the number of files.
            get { return 1; }
        }

        public override DateTime? RequestReleaseDate
        {
            // A null document or a null pickup date yields null through the null-conditional
            // chain.
            get { return Document?.PickupDate?.ToLocalTime(); }
        }

        public override bool HasNote
        {
            get
            {
                // Uses IsNullOrWhiteSpace, while Comments uses IsNullOrEmpty, so a whitespace-only
                // comment is shown but does not count as a note.
                return Document.Comments != null && Document.Comments.Any(c => !string.IsNullOrWhiteSpace(c));
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => ReleaseDate);
            RaisePropertyChanged(() => ReleaseMode);
            RaisePropertyChanged(() => FilesCount);
            Files.ForEach(p => p.OnLanguageChange(culture));
        }
    }
}
