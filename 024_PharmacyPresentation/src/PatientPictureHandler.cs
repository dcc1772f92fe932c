using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Media.Imaging;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Patient;
using PharmacyCommonGlobal = Pharmacy.Common.Resources.Global;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// Gives a patient without a picture the avatar of its type or gender, and a patient consulted in
    /// spying mode the spying avatar.
    /// </summary>
    public static class PatientPictureHandler
    {
        #region Members

        /// <summary>
        /// Name of the picture set by LoadSpyingPicture, so it can be told apart from the patient's own.
        /// </summary>
        public const string SpyingPictureName = "Avatar_Spying";

        private static readonly ConcurrentDictionary<string, byte[]> _avatars = new ConcurrentDictionary<string, byte[]>();

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the avatar of the patient's type or gender when the patient has no picture.
        /// </summary>
        public static void LoadDefaultPicture(PatientDataContract patient)
        {
            if (patient == null || patient.Picture != null)
                return;

            patient.Picture = CreatePicture(GetAvatarName(patient.Gender, patient.Type));
        }

        /// <summary>
        /// Sets the avatar bytes of the patient's type or gender when the summary has no picture.
        /// </summary>
        public static void LoadDefaultPicture(PatientSummaryDataContract patientSummary)
        {
            if (patientSummary == null || patientSummary.Picture != null)
                return;

            patientSummary.Picture = GetAvatar(GetAvatarName(patientSummary.Gender, patientSummary.Type));
        }

        /// <summary>
        /// Replaces the patient's picture by the spying avatar.
        /// </summary>
        public static void LoadSpyingPicture(PatientDataContract patient)
        {
            if (patient == null)
                return;

            patient.Picture = CreatePicture(SpyingPictureName);
        }

        public static BitmapImage GetPictureFromBytes(byte[] picture)
        {
            return picture.GetBitmapImage();
        }

        public static BitmapImage GetPictureFromGenderOrType(PersonGender gender, PersonType type)
        {
            return GetAvatar(GetAvatarName(gender, type)).GetBitmapImage();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// An animal gets the animal avatar whatever its gender; a person without a known gender gets none.
        /// </summary>
        private static string GetAvatarName(PersonGender gender, PersonType type)
        {
            if (type == PersonType.Animal)
                return nameof(PharmacyCommonGlobal.Avatar_Animal);

            switch (gender)
            {
                case PersonGender.Male:
                    return nameof(PharmacyCommonGlobal.Avatar_Male);
                case PersonGender.Female:
                    return nameof(PharmacyCommonGlobal.Avatar_Female);
                default:
                    return nameof(PharmacyCommonGlobal.Avatar_None);
            }
        }

        private static FileInfoDataContract CreatePicture(string avatarName)
        {
            var data = GetAvatar(avatarName);
            if (data == null)
                return null;

            return new FileInfoDataContract
            {
                Name = avatarName,
                Type = FileType.Image,
                Thumbnail = new FileDataContract { Data = data }
            };
        }

        /// <summary>
        /// The avatar bitmaps of Pharmacy.Common's resources, converted once to bytes.
        /// </summary>
        private static byte[] GetAvatar(string avatarName)
        {
            return _avatars.GetOrAdd(avatarName, name =>
            {
                using (var bitmap = (Bitmap)PharmacyCommonGlobal.ResourceManager.GetObject(name, PharmacyCommonGlobal.Culture))
                {
                    return bitmap == null ? null : (byte[])new ImageConverter().ConvertTo(bitmap, typeof(byte[]));
                }
            });
        }

        #endregion
    }
}
